/*
 * Drives whole missions as a player would: level start and timer, soldier behaviour, firing,
 * health and medkits, HUD buttons, pause and failure flows, winning from the menu, joystick
 * movement, aim assist, the hostage and the intros. LevelTest gives the shared steps, starting a
 * level and turning away, plus lookups for the living enemies, the input state and the health bar.
 * Tests read state by object names and printed lines such as played clips.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A mission scene as the example builds it: the menu's selection, then Skip_Intro and Skip.</summary>
public abstract class LevelTest : MenuTest
{
	/// <summary>
	/// Fixes the selection and the totals of 3 missions and 5 levels before loading, so a scene
	/// reads them as it starts. The 1.2 s wait outlasts the black screen, which ends at about 1.05
	/// s, before the intro buttons are tapped.
	/// </summary>
	protected static void Start(int mission = 1, int level = 1)
	{
		Game.selected_Mission = mission;
		Game.selected_Level = level;
		Game.totalMissions = 3;
		Game.totalLevels = 5;
		Load("Mission" + mission);
		Wait(1.2f);
		Tap("Skip_Intro");
		Tap("Skip");
	}

	/// <summary>Turns the view about 150 degrees away from the spawn points (no aim assist, no auto-fire).</summary>
	protected static void TurnAway()
	{
		for (int i = 0; i < 3; i++)
			Assert.Equal("", Do("drag 250 0"));
	}

	/// <summary>The living soldiers, in spawn order.</summary>
	protected static Enemy_AI_Human[] Enemies()
	{
		// Soldiers that are inactive, or marked dead but not yet destroyed, are left out.
		return Host.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Enemy_AI_Human>())
			.Where(e => e != null && e.ref_enemyStatus != Enemy_AI_Human.enemyStatus.death).ToArray();
	}

	protected static InputControl Controls { get { return Singleton<Game_Controls>.Instance.ref_input_Controller; } }
	protected static Image Health { get { return At("Health_Bar").GetComponent<Image>(); } }
	protected static Color HealthColour { get { return At("Health_Bar_BG").GetComponent<Image>().color; } }
}

public class LevelTests : LevelTest
{
	[Fact]
	public void Skip_starts_the_selected_level_timer_waves_one_a_second_companion_voices_and_time_out_fails()
	{
		Start(2, 3);
		Transform level = At("Mission_2/Level_3").transform;
		// Level 3 of mission 2 starts with 209 on the timer and the player at z -4.
		Assert.Equal(("209", new Vector3(0f, 0f, -4f)), (TextOf("Timer"), At("FPS Player").transform.position));
		Assert.True(level.Find("World_2_3").gameObject.activeSelf);
		Assert.Equal("cave_storm", At("Ground_cave").GetComponent<MeshRenderer>().material.name);
		// Only boundaries 3 and 4 are shown for this level.
		Assert.Equal(new[] { false, false, true, true }, new[] { 1, 2, 3, 4 }.Select(n => Shown("Boundary_" + n)));
		TurnAway();
		Wait(0.1f);
		// Right after Skip nothing has spawned, and the counter shows the level's 6 soldiers.
		Assert.Equal(("0/6", 0), (TextOf("Enemy_Counter"), Enemies().Length));
		Assert.False(Shown("Companion_Soldier"));
		for (int n = 1; n <= 2; n++)
		{
			Wait(1f);
			Assert.Equal(n, Enemies().Length);
			Vector3 spawn = level.Find("Spawn_Root").Find("Spawn_" + n).position;
			// Soldiers appear one a second, the nth within a metre of its Spawn_n.
			Assert.True(Vector3.Distance(spawn, Enemies()[n - 1].transform.position) < 1f);
		}
		// The companion appears once spawning has begun.
		Assert.True(Shown("Companion_Soldier"));
		Wait(7f);
		Assert.Contains(Host.Printed, l => l.StartsWith("clip: voice"));
		// About nine seconds after Skip, the timer reads 200.
		Assert.Equal("200", TextOf("Timer"));
		Host.Run(205f, 0.1f);
		// When the timer runs out, it stops at 0, time freezes and the level fails rather than
		// wins.
		Assert.Equal(("0", 0f), (TextOf("Timer"), Time.timeScale));
		Assert.True(Shown("Fail_Panel") && !Shown("Win_Panel"));
	}

	[Fact]
	public void Soldier_patrols_alerts_when_hurt_chases_shoots_relocates_and_dies_once()
	{
		Start();
		TurnAway();
		Wait(1f);
		Enemy_AI_Human e = Enemies().Single();
		Animator anim = e.GetComponent<Animator>();
		// An unhurt soldier patrols with the walking rifle animation and is registered as an NPC.
		Assert.Equal((Enemy_AI_Human.enemyStatus.petroling, "WalkCarryRifle1"), (e.ref_enemyStatus, anim.currentState));
		Assert.Contains(e.GetComponent<AI>(), NPCRegistry.current.Npcs);
		e.ref_gameObj_origin = new Vector3(0f, 50f, 0f); // no point near it lies on the ground
		e.ApplyDamage(30f);
		Assert.Equal(Enemy_AI_Human.enemyMode.aggressive, e.ref_enemyMode);
		Assert.Contains("clip: alert1", Host.Printed);
		Wait(0.1f);
		// A tenth of a second after being hurt, it runs toward the player.
		Assert.Equal((Enemy_AI_Human.enemyStatus.chasing, "RunCarryRifle"), (e.ref_enemyStatus, anim.currentState));
		Until(() => e.ref_enemyStatus == Enemy_AI_Human.enemyStatus.attacking, 30f);
		Assert.True(e.ref_muzzle.activeSelf);
		Assert.Contains("clip: enemy_fire", Host.Printed);
		Until(() => e.ref_enemyStatus == Enemy_AI_Human.enemyStatus.fake_attacking, 10f);
		// It then switches to crouched shots.
		Assert.Equal("CrouchShot 0", anim.currentState);
		Wait(4f);
		// Its shots hurt both the player and the companion.
		Assert.True(Health.fillAmount < 1f && At("Companion_Soldier").GetComponent<CharacterDamage>().hitPoints < 100f);
		e.ApplyDamage(100f);
		e.ApplyDamage(100f);
		// A second fatal hit neither counts again nor plays a second death clip.
		Assert.Equal(("1/3", 1), (TextOf("Enemy_Counter"), Host.Printed.Count(l => l.StartsWith("clip: death"))));
		Assert.DoesNotContain(e.GetComponent<AI>(), NPCRegistry.current.Npcs);
		Wait(2.9f);
		Assert.True(e != null);
		Wait(0.2f);
		// The dead soldier is destroyed between 2.9 and 3.1 s after death.
		Assert.True(e == null);
	}

	[Fact]
	public void Fire_held_on_the_crosshair_shoots_the_enemy_and_the_bullets_text_counts_down()
	{
		Start();
		Assert.Equal("30/90", TextOf("Bullets_Text"));
		// Without turning away, aim assist and auto-fire kill the first soldier by themselves,
		// printing a damage of 100 or 50.
		Until(() => TextOf("Enemy_Counter") == "1/3", 30f);
		Assert.Contains(Host.Printed, l => l == "robin damage is 100" || l == "robin damage is 50");
		TurnAway();
		Wait(0.2f);
		int left = int.Parse(TextOf("Bullets_Text").Split('/')[0]);
		// That kill spends between 1 and 10 rounds of the 30 in the clip.
		Assert.InRange(left, 20, 29);
		Tap("Fire");
		// A single tap of Fire spends exactly one more round.
		Assert.Equal((left - 1) + "/90", TextOf("Bullets_Text"));
	}

	[Fact]
	public void A_hit_lowers_the_bar_and_turns_it_yellow_and_a_medkit_heals_25_and_is_spent()
	{
		Start();
		TurnAway();
		FPSPlayer player = Find<FPSPlayer>();
		player.ApplyDamage(35f);
		// 35 damage leaves 65 points and a 0.65 fill.
		Assert.Equal((0.65f, 65f), (Mathf.Round(Health.fillAmount * 100f) / 100f, player.hitPoints));
		Assert.Equal(Color.yellow, HealthColour);
		Assert.True(Shown("Damage_Splash"));
		Tap("Medkit");
		// One medkit heals 25: 65 + 25 = 90, and the bar turns green again.
		Assert.Equal((0.9f, 90f), (Mathf.Round(Health.fillAmount * 100f) / 100f, player.hitPoints));
		Assert.Equal(Color.green, HealthColour);
		// The one medkit owned is spent, both on screen and in saved prefs.
		Assert.Equal(("0", 0), (TextOf("Medkit_Count"), PlayerPrefs.GetInt("Madikit")));
	}

	[Fact]
	public void HUD_buttons_set_their_input_while_pressed_and_clear_it_on_release()
	{
		Start();
		TurnAway();
		(string, Func<bool>)[] buttons =
		{
			("Fire", () => Controls.fireHold && Controls.firePress), ("Zoom", () => Controls.zoomHold && Controls.zoomPress),
			("Jump", () => Controls.jumpHold && Controls.jumpPress), ("Switch_Weapon", () => Controls.mouseWheel == 0.1f),
			("Grenade", () => Controls.grenadeHold), ("Pick_Up", () => Controls.useHold), ("Camera_Switch", () => Controls.toggleCameraDown),
		};
		Image crossHair = At("Crosshair").GetComponent<Image>();
		foreach (var (name, held) in buttons)
		{
			// Invoking onClick directly presses the button for one frame.
			At(name).GetComponent<Button>().onClick.Invoke();
			// The input flags are set in the same frame as the press.
			Assert.True(held(), name);
			Host.Frame(1f / 60f);
			// One frame later the flags are cleared again.
			Assert.False(held(), name);
		}
		// The Zoom press in the loop hid the crosshair, and a second Zoom shows it again.
		Assert.False(crossHair.enabled);
		Assert.False(Shown("Pick_Up"));
		Tap("Zoom");
		Assert.True(crossHair.enabled);
	}

	[Fact]
	public void Intro_pause_escape_fail_restart_and_home_and_the_status_controls()
	{
		Load("Mission1");
		Wait(1.2f);
		// The HUD stays hidden until the intro is skipped.
		Assert.False(Shown("HUD_Top"));
		Tap("Skip_Intro");
		Assert.True(Shown("HUD_Top") && Shown("HUD_Controls") && !Shown("Intro_Panel"));
		Tap("Skip");
		Do("key Escape");
		Assert.Equal((true, 0f), (Shown("Pause_Panel"), Time.timeScale));
		Tap("Resume");
		Assert.Equal((false, 1f), (Shown("Pause_Panel"), Time.timeScale));
		// The three UI controllers each handle "Resume", and each must restore time within 0.2 s.
		foreach (Action<string> click in new Action<string>[] { Find<UIController>().ButtonClicked, Find<GamePlayCanvasPanel>().ButtonClicked, Find<UI_Controller>().ButtonClicked })
		{
			Do("key Escape");
			click("Resume");
			Wait(0.2f);
			Assert.Equal(1f, Time.timeScale);
		}
		Tap("Pause");
		// Pausing also hides the moving player.
		Assert.True(Shown("Pause_Panel") && !Shown("MovingPlayer"));
		Tap("Resume");
		Assert.True(Shown("MovingPlayer"));

		UIController ui = Find<UIController>();
		Tap("Change_Mode");
		Assert.False(At("Change_Mode").GetComponent<Button>().interactable);
		Wait(2f);
		// Change_Mode stays disabled for about two seconds after a tap.
		Assert.True(At("Change_Mode").GetComponent<Button>().interactable);
		Do("tap Jump");
		Assert.True(ui.can_Jump);
		Wait(0.2f);
		// The jump flag lasts under 0.2 s.
		Assert.False(ui.can_Jump);
		Find<FPSPlayer>().ApplyDamage(50f);
		Tap("Oxygen_Kit");
		// The oxygen kit fills the bar and resets the oxygen value to 0.
		Assert.Equal((1f, 0f, 0), (Health.fillAmount, ui.oxygen_Value, PlayerPrefs.GetInt("Madikit")));
		Wait(1f);
		// Oxygen then rises to 15 after one second.
		Assert.Equal(15f, ui.oxygen_Value);

		Host.Printed.Clear();
		Find<FPSPlayer>().ApplyDamage(100f);
		Wait(0.2f);
		Assert.False(Shown("Fail_Panel"));
		Wait(0.1f);
		// The fail panel comes between 0.2 and 0.3 s after the fatal hit, and time freezes.
		Assert.Equal((true, 0f), (Shown("Fail_Panel"), Time.timeScale));
		Assert.Contains("ad stand-in: video", Host.Printed);
		Tap("Restart");
		// Restart reloads the mission and sets the time scale back to 1.
		Assert.Equal((true, 1f), (Host.Printed.Contains("scene loaded: Mission1"), Time.timeScale));
		Assert.True(Shown("Tutorial/Black_Screen"));
		Wait(1.2f);
		Tap("Skip_Intro");
		Tap("Pause");
		Tap("Home");
		Assert.True(Shown("Loading_Screen"));
		Wait(2.5f);
		// Home shows the loading screen, and the menu scene is loaded after 2.5 s.
		Assert.Equal("Main_MenuS", Application.loadedLevelName);
	}

	[Fact]
	public void From_the_menu_a_won_level_pays_its_reward_unlocks_the_next_freezes_and_Next_plays_it()
	{
		Menu();
		Tap("Play");
		Tap("Mission1");
		Tap("Level1");
		Tap("Next");
		Tap("Continue");
		// Continue loads the selected mission after a loading delay of under 2.5 s.
		Wait(2.5f);
		Assert.Equal("Mission1", Application.loadedLevelName);
		Wait(1.2f);
		Tap("Skip_Intro");
		Tap("Skip");
		Until(() => TextOf("Enemy_Counter") == "3/3", 60f);
		Host.Printed.Clear();
		Wait(5.2f);
		// Within 5.2 s of the last kill, the game complete clip plays once.
		Assert.Equal("clip: game_complete", Host.Printed.Single(l => l.StartsWith("clip: game")));
		Assert.False(Shown("Win_Panel"));
		Wait(5f);
		// The win panel comes between 5.2 and 10.2 s after the last kill.
		Assert.True(Shown("Win_Panel"));
		Assert.Contains("ad stand-in: interstitial", Host.Printed);
		// Level 1 pays 150 gold, unlocks level 2 and freezes time.
		Assert.Equal(("150", 150, 2, 0f), (TextOf("Reward_Text"), PlayerPrefs.GetInt("Gold"), PlayerPrefs.GetInt("Mission1Levels"), Time.timeScale));
		string timer = TextOf("Timer");
		Wait(3f);
		// With time frozen, the timer does not move.
		Assert.Equal(timer, TextOf("Timer"));
		Tap("Next");
		// Next selects the following level and restores time.
		Assert.Equal((2, 1f), (Game.selected_Level, Time.timeScale));
		Wait(1.2f);
		Tap("Skip_Intro");
		Tap("Skip");
		// Level 2 starts with 179 on the timer and the player at z -2.
		Assert.Equal(("179", new Vector3(0f, 0f, -2f)), (TextOf("Timer"), At("FPS Player").transform.position));
	}

	[Fact]
	public void Joystick_walks_a_deep_push_sprints_with_the_third_person_gun_and_release_restores()
	{
		Start();
		Do("stick 0 0.5");
		Assert.True(Controls.forwardHold && !Controls.sprintHold);
		Wait(1f);
		// Walking at half push covers about 4 units in a second.
		Assert.InRange(At("FPS Player").transform.position.z, 3.5f, 4.5f);
		Do("stick 0 1");
		Assert.True(Controls.forwardHold && Controls.sprintHold);
		// A full push sprints, shows the third-person gun and hides the crosshair, Fire and Zoom.
		Assert.True(Shown("Gun_3rd_Person") && !Shown("Crosshair") && !Shown("Fire") && !Shown("Zoom"));
		EasyJoystick aim = new GameObject("Aim_Stick").AddComponent<EasyJoystick>();
		aim.joystickName = "Aim";
		aim.Touch(new Vector2(1f, 1f));
		aim.Release();
		// Releasing a different joystick, here named "Aim", leaves the movement flags and the gun
		// as they were.
		Assert.True(Controls.forwardHold && Controls.sprintHold && Shown("Gun_3rd_Person"));
		Do("stick up");
		// Lifting the movement stick clears every movement flag, and the first-person HUD comes
		// back.
		Assert.False(Controls.forwardHold || Controls.sprintHold || Controls.toggleCameraHold);
		Assert.True(!Shown("Gun_3rd_Person") && Shown("Crosshair") && Shown("Fire"));
	}

	[Fact]
	public void Crosshair_turns_red_and_holds_fire_on_an_enemy_and_aim_assist_turns_the_view()
	{
		Game.selected_Mission = 1;
		Load("Mission1");
		// With canMOVE off, the camera does not turn for four seconds after Skip.
		Find<RotatingExample>().canMOVE = false;
		Wait(1.2f);
		Tap("Skip_Intro");
		Tap("Skip");
		Transform cam = At("FPS Camera").transform;
		Image crossHair = At("Crosshair").GetComponent<Image>();
		Wait(4f);
		Assert.Equal(Quaternion.identity, cam.rotation);
		Find<RotatingExample>().canMOVE = true;
		Until(() => cam.rotation != Quaternion.identity, 10f);
		Until(() => crossHair.color == Color.red, 10f);
		// With the crosshair on an enemy, it turns red and fire is held.
		Assert.True(Controls.fireHold);
		TurnAway();
		Assert.Equal(Color.white, crossHair.color);
		// Looking away turns the crosshair white and releases fire.
		Assert.False(Controls.fireHold);
	}

	[Fact]
	public void In_the_hostage_trigger_the_helping_hand_fills_then_the_hostage_runs_off()
	{
		Start();
		Do("stick 0.5 -0.5");
		Wait(1f);
		Do("stick up");
		Do("stick 0.5 0");
		Wait(0.6f);
		Do("stick up");
		// Walking into the hostage trigger shows the helping hand and plays the help clip.
		Assert.True(Shown("Helping_Hand"));
		Assert.Contains("clip: vip_help", Host.Printed);
		Wait(0.3f);
		Assert.StartsWith("Healing ", TextOf("Healing_Text"));
		Do("stick -0.5 0");
		Wait(0.6f);
		Do("stick up");
		// Stepping back out of the trigger hides the hand.
		Assert.False(Shown("Helping_Hand"));
		Do("stick 0.5 0");
		Wait(0.6f);
		Do("stick up");
		Until(() => Host.Printed.Contains("clip: vip_thanks"), 3f);
		GameObject hostage = At("Hostage");
		// After staying in the trigger, the thanks clip plays, the hand hides and the trigger
		// collider is disabled.
		Assert.False(Shown("Helping_Hand") || hostage.GetComponent<SphereCollider>().enabled);
		Wait(1f);
		Assert.True(hostage.transform.position.x < -7f);
		Wait(2.1f);
		// The hostage runs off past x -7 and is destroyed about three seconds after the thanks
		// clip.
		Assert.True(hostage == null);
	}

	[Fact]
	public void Tutorial_is_skipped_at_start_black_screen_then_scripts_HUDs_and_intro_and_Skip_sounds()
	{
		Load("Mission1");
		Assert.True(Shown("Black_Screen") && Shown("FPS Player") && !Shown("Tutorial_Panel"));
		// At load, the black screen is up while the level scripts and UI controllers are off.
		Assert.False(Shown("Level_Scripts") || Find<UI_Controller>().enabled || Find<UIController>().enabled);
		Wait(1.05f);
		// By 1.05 s the black screen gives way to the intro, and the scripts are enabled.
		Assert.True(Shown("Level_Scripts") && Shown("Intro_Panel") && !Shown("Black_Screen"));
		Assert.True(Find<UI_Controller>().enabled && Find<UIController>().enabled && Find<UI_helpingHand>().enabled && Find<Camera_CrossAlerter>().enabled);
		Tap("Skip_Intro");
		Tap("Skip");
		Assert.Contains("clip: voice_skip", Host.Printed);
	}

	[Fact]
	public void Heli_intro_types_the_story_then_the_player_runs_off_its_perch()
	{
		GameObject heli = new GameObject("Heli");
		GameObject player = new GameObject("Player");
		player.transform.SetParent(heli.transform, false);
		TweenPosition tween = player.AddComponent<TweenPosition>();
		// The tween stays disabled until the player anim starts it.
		tween.enabled = false;
		tween.to = new Vector3(0f, 0f, 10f);
		var intro = heli.AddComponent<Heli_Intro>();
		intro.ref_player_Root = player;
		intro.ref_player_Anim = player.AddComponent<Animation>();
		intro.ref_copyFrom_txt = new GameObject("Story").AddComponent<Text>();
		intro.ref_copyFrom_txt.text = "Go now";
		intro.ref_Typer_txt = new GameObject("Typer").AddComponent<Text>();
		Host.Frame(0.01f);
		// Typing copies the story one character at a time, so after the first frame only "G"
		// shows.
		Assert.Equal("G", intro.ref_Typer_txt.text);
		Wait(0.2f);
		Assert.Equal("Go ", intro.ref_Typer_txt.text);
		Wait(0.5f);
		Assert.Equal("Go now", intro.ref_Typer_txt.text);
		intro.play_player_Anim();
		Assert.Null(player.transform.parent);
		// Playing the run unparents the player and hides both the story text and the typed text.
		Assert.Equal(("run", false, false), (intro.ref_player_Anim.clipPlaying, intro.ref_copyFrom_txt.enabled, intro.ref_Typer_txt.enabled));
		Wait(1.1f);
		// The enabled tween brings the player to its target within 1.1 s.
		Assert.Equal(new Vector3(0f, 0f, 10f), player.transform.localPosition);
	}
}
