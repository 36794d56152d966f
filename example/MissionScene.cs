/*
 * Builds a mission scene in code, laid out the same for every mission. Build creates the session
 * managers, then the player, world and level data, HUD, status panels, tutorial and hostage, in
 * that order. The shared Parts object carries objects made by earlier steps to later ones, so the
 * order matters: Hud needs the camera and scene controller, Panels needs the HUD's top and
 * controls groups, and Tutorial needs the skip and intro panels. Several objects are found again
 * by name, so their names must stay in step. PointerRelease turns a button's click into a press
 * and then a release on the next Update.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>The mission scenes named in the menu's loadingScene.ref_sceneList: one builder for all.
/// Each holds every mission's levels; the one played comes from Game_Controller's selection.</summary>
public static class MissionScene
{
	public static readonly string[] Names = { "Mission1", "Mission2", "Mission3" };
	/// <summary>
	/// Sets both the size of each mission's level array and the number of levels built.
	/// </summary>
	public const int LevelsPerMission = 5;

	/// <summary>Enemies per wave of level 1..5 (mission n adds n-1 to the first wave).</summary>
	static readonly int[][] Waves = { new[] { 2, 1 }, new[] { 3 }, new[] { 3, 2 }, new[] { 4, 2 }, new[] { 4, 3, 2 } };

	/// <summary>Objects that several parts of the scene point at.</summary>
	class Parts
	{
		/// <summary>
		/// Filled in as Build's steps run; each field is read only by later steps.
		/// </summary>
		public GameObject player, camera, crossHair, companion, joystick, damageSplash, gun3rd, skipPanel, introPanel, hudCanvas, hudTop, hudControls;
		public InputControl input;
		public Scene_Controller scene;
		public UI_Controller hud;
		public UIController status;
		public UI_helpingHand helpingHand;
		public Image crossHairImage;
	}

	public static void Build(string sceneName)
	{
		var p = new Parts();
		// The session's managers, as in the menu: kept across loads, a later copy removes itself.
		MenuScene.Managers();
		// Player comes first: Game_Controls reads p.input, and World and Hud read the player's
		// components.
		Player(p);
		Make.Add<Game_Controls>("Game_Controls").ref_input_Controller = p.input;
		World(p);
		Hud(p);
		Panels(p);
		Tutorial(p);
		Hostage();
	}

	/// <summary>The player (hidden until the tutorial is skipped), its gun, camera and hit points, and
	/// the companion soldier.</summary>
	static void Player(Parts p)
	{
		// Created as an inactive root object.
		p.player = Make.Obj("FPS Player", null, false);
		p.player.tag = "Player";
		p.input = p.player.AddComponent<InputControl>();
		p.player.AddComponent<FPSPlayer>();
		p.player.AddComponent<PlayerWeapons>();
		p.player.AddComponent<FPSRigidBodyWalker>();
		Smooth_Camera_Movement look = p.player.AddComponent<Smooth_Camera_Movement>();
		// A look-sensitivity slider with a maximum of 10, starting at 4, is a child of the player
		// and goes to Smooth_Camera_Movement as sliderObj.
		Slider sensitivity = Make.Add<Slider>("Look_Sensitivity", p.player);
		sensitivity.maxValue = 10f;
		sensitivity.value = 4f;
		look.sliderObj = sensitivity.gameObject;

		// A 0.8 by 1.8 by 0.8 box centred 0.9 up runs from the player's feet to 1.8; Panels finds
		// it by the name Player_Controller.
		BoxCollider body = Make.Add<BoxCollider>("Player_Controller", p.player);
		body.size = new Vector3(0.8f, 1.8f, 0.8f);
		body.center = new Vector3(0f, 0.9f, 0f);
		GameObject pivot = Make.Obj("FPS_Player_Pivot", p.player);
		// The pivot puts the camera 1.6 up, at eye height.
		pivot.transform.localPosition = new Vector3(0f, 1.6f, 0f);
		p.camera = Make.Obj("FPS Camera", pivot);
		p.camera.tag = "MainCamera";
		p.camera.AddComponent<Camera>();
		p.camera.AddComponent<RotatingExample>();
		// The first-person weapon renderer rides on the camera; Panels finds it by the name FPS
		// Weapons.
		Make.Add<MeshRenderer>("FPS Weapons", p.camera).material = Make.Material("rifle");
		p.gun3rd = Make.Obj("Gun_3rd_Person", p.player, false);
		p.gun3rd.AddComponent<MeshRenderer>().material = Make.Material("rifle_3rd_person");
		// World looks up the three hit points and the look-at point by name, so these names must
		// stay as they are.
		Make.Obj("Hit_Point_1", p.player).transform.localPosition = new Vector3(0f, 1.1f, 0f);
		Make.Obj("Hit_Point_2", p.player).transform.localPosition = new Vector3(0.3f, 1.3f, 0f);
		Make.Obj("Hit_Point_3", p.player).transform.localPosition = new Vector3(-0.3f, 1.3f, 0f);
		Make.Obj("LookAt_Point", p.player).transform.localPosition = new Vector3(0f, 1.5f, 0f);

		// The companion is a separate inactive root object at (2.5, 0, -1), not a child of the
		// player.
		p.companion = Make.Obj("Companion_Soldier", null, false);
		p.companion.tag = "Companion";
		p.companion.transform.position = new Vector3(2.5f, 0f, -1f);
		p.companion.AddComponent<CharacterDamage>();
		p.companion.AddComponent<Animator>();
		p.companion.AddComponent<MeshRenderer>().material = Make.Material("companion");
	}

	/// <summary>Scene_Controller with the missions' level data, the environments, weathers and
	/// boundaries, and the enemy prefab.</summary>
	static void World(Parts p)
	{
		// Level_Scripts starts inactive; Tutorial lists it as the scripting object.
		GameObject scripts = Make.Obj("Level_Scripts", null, false);
		Scene_Controller sc = p.scene = scripts.AddComponent<Scene_Controller>();
		scripts.AddComponent<NPCRegistry>();
		// Both player fields get the same object.
		sc.ref_player = sc.ref_Player = p.player;
		sc.ref_FPSPlayer = p.player.GetComponent<FPSPlayer>();
		sc.ref_playerWeapon = p.player.GetComponent<PlayerWeapons>();
		sc.ref_companion_Soldier = p.companion;
		// Find searches inactive children too, which the inactive player needs.
		sc.ref_Player_Hit_Pts = new[] { Find(p.player, "Hit_Point_1"), Find(p.player, "Hit_Point_2"), Find(p.player, "Hit_Point_3") };
		sc.ref_player_LookAt = Find(p.player, "LookAt_Point").gameObject;
		sc.ref_deathSoldierSprite = Make.Sprite("companion_dead");
		// The enemy list holds the single enemy prefab.
		sc.ref_enemies_List = new[] { EnemyPrefab() };
		GameObject blood = Make.Obj("Blood_Splashes");
		sc.ref_bloodSplashes = new[] { Make.Obj("Blood_1", blood, false), Make.Obj("Blood_2", blood, false) };

		GameObject envs = Make.Obj("Environments");
		string[] grounds = { "land", "cave", "base_land", "industry" };
		sc.ref_total_Environments = new Scene_Controller.Environment_details[grounds.Length];
		for (int i = 0; i < grounds.Length; i++)
		{
			GameObject ground = Make.Obj("Ground_" + grounds[i], envs);
			ground.AddComponent<MeshRenderer>().material = Make.Material(grounds[i]);
			// Each ground gets four weather materials named ground plus variant, so land gives
			// land_snowy, land_rain, land_storm and land_wind.
			sc.ref_total_Environments[i] = new Scene_Controller.Environment_details
			{
				ref_env = ground,
				ref_TotalMaterials = System.Array.ConvertAll(new[] { "snowy", "rain", "storm", "wind" }, v => Make.Material(grounds[i] + "_" + v)),
			};
		}
		// env1 and env2 are the land and cave grounds, indexes 0 and 1.
		sc.ref_env1 = sc.ref_total_Environments[0].ref_env;
		sc.ref_env2 = sc.ref_total_Environments[1].ref_env;
		sc.ref_weathers = new[] { Make.Obj("Weather_Snow", envs, false), Make.Obj("Weather_Rain", envs, false), Make.Obj("Weather_Storm", envs, false) };
		sc.ref_boundries = new GameObject[4];
		for (int i = 0; i < 4; i++)
			sc.ref_boundries[i] = Make.Obj("Boundary_" + (i + 1), envs, false);

		GameObject levels = Make.Obj("Missions");
		// One slot more than there are missions: index 0 stays null and mission m sits at index m,
		// 1 to 3.
		sc.ref_modes = new MissionMetas[Names.Length + 1];
		for (int m = 1; m <= Names.Length; m++)
		{
			MissionMetas mission = sc.ref_modes[m] = Make.Add<MissionMetas>("Mission_" + m, levels);
			mission.ref_levelMetas = new LevelMeta[LevelsPerMission];
			// Levels are numbered from 1 but stored from 0.
			for (int l = 1; l <= LevelsPerMission; l++)
				mission.ref_levelMetas[l - 1] = Level(mission.gameObject, m, l);
		}
	}

	static LevelMeta Level(GameObject mission, int m, int l)
	{
		LevelMeta level = Make.Add<LevelMeta>("Level_" + l, mission);
		// Time grows 30 seconds per level: level 1 has 150 seconds and level 5 has 270.
		level.ref_LevelTime = 150f + 30f * (l - 1);
		// Clone keeps the shared Waves row unchanged; without it each mission's offset would add
		// to the same array and pile up over the calls.
		int[] waves = (int[])Waves[l - 1].Clone();
		// Mission 3, level 5: {4, 3, 2} becomes {6, 3, 2}.
		waves[0] += m - 1;
		level.ref_SelectedEnemy = LevelMeta.enemyType.shark;
		// The environment is cast straight from the mission number, 1 to 3.
		level.ref_Selected_Environment = (LevelMeta.environment_Type)m;
		// The variation cycles 1 to 4 with the level: levels 1 to 4 give 1 to 4, and level 5 gives
		// 1 again.
		level.ref_Selected_Variation = (LevelMeta.environment_Variation)(1 + (l - 1) % 4);
		level.ref_PlayerPOS = Make.Obj("Player_POS", level.gameObject).transform;
		// The player's start moves 2 units back per level: level 3 starts at z = -4.
		level.ref_PlayerPOS.position = new Vector3(0f, 0f, -2f * (l - 1));
		Transform root = Make.Obj("Spawn_Root", level.gameObject).transform;
		// One spawn point per enemy of the largest wave; for {6, 3, 2} that is 6.
		int points = System.Linq.Enumerable.Max(waves);
		for (int i = 0; i < points; i++)
			Make.Obj("Spawn_" + (i + 1), root.gameObject).transform.position = new Vector3((i - (points - 1) / 2f) * 4f, 0f, 18f + (i % 2) * 1.5f);
		level.ref_desire_Level = new LevelMeta.Level_Details { ref_total_Waves = waves, ref_POS_Root = root };
		// Each level's world starts inactive under its LevelMeta.
		level.ref_World = Make.Obj("World_" + m + "_" + l, level.gameObject, false);
		level.ref_World.AddComponent<MeshRenderer>().material = Make.Material("world_" + m + "_" + l);
		return level;
	}

	/// <summary>The enemy soldier, a prefab asset copied at each spawn: tagged Enemy, hit zones with
	/// Enemy_Body, a muzzle flash, and the aim-assist point (EnemyLiner, which reads DamageEnemy on
	/// the root).</summary>
	static GameObject EnemyPrefab()
	{
		// The enemy is built as an active root object and then turned into the prefab at the end.
		GameObject e = Make.Obj("Enemy_Soldier");
		e.tag = "Enemy";
		e.AddComponent<NavMeshAgent>();
		e.AddComponent<Animator>();
		e.AddComponent<AudioSource>();
		e.AddComponent<Animation>();
		e.AddComponent<AI>();
		e.AddComponent<DamageEnemy>();
		Enemy_AI_Human ai = e.AddComponent<Enemy_AI_Human>();
		// Starts in happy mode and idle; the distances, threshold, damage and speeds below are its
		// tuning values.
		ai.ref_enemyMode = Enemy_AI_Human.enemyMode.happy;
		ai.ref_enemyStatus = Enemy_AI_Human.enemyStatus.idle;
		ai.enemy_alert_Dist = 14f;
		ai.player_damage_Dist = 30f;
		ai.petroling_area = 4f;
		ai.firing_dist = 10f;
		ai.anger_Threshold = 80f;
		ai.damgae_per_hit = 6f;
		ai.basic_speed = 1.5f;
		ai.player_chase_speed = 4f;
		ai.fake_chase_speed = 3f;
		ai.ref_audios = Make.Clips("enemy_fire", "enemy_reload");
		ai.eye_sight_ray_point = Make.Obj("Eye_Point", e);
		ai.eye_sight_ray_point.transform.localPosition = new Vector3(0f, 1.7f, 0.2f);
		ai.ref_muzzle = Make.Obj("Muzzle", e, false);
		ai.ref_muzzle.transform.localPosition = new Vector3(0.2f, 1.3f, 0.7f);
		ai.ref_muzzle.AddComponent<MeshRenderer>().material = Make.Material("muzzle_flash");
		ai.ref_blood = Make.Obj("Blood", e, false);
		Make.Add<SkinnedMeshRenderer>("Soldier_Mesh", e).material = Make.Material("soldier");

		// Hit zones by height above the root: head sphere at 1.7 with radius 0.25, chest 1.2, arms
		// 1.3 (typed FullBody), legs 0.45.
		SphereCollider head = Zone<SphereCollider>(e, "Head", Enemy_Body.Body_Type.Head, 1.7f);
		head.radius = 0.25f;
		Zone<BoxCollider>(e, "Chest", Enemy_Body.Body_Type.Chest, 1.2f).size = new Vector3(0.6f, 0.7f, 0.4f);
		Zone<BoxCollider>(e, "Arms", Enemy_Body.Body_Type.FullBody, 1.3f).size = new Vector3(1.1f, 0.25f, 0.3f);
		Zone<BoxCollider>(e, "Legs", Enemy_Body.Body_Type.Legs, 0.45f).size = new Vector3(0.5f, 0.8f, 0.4f);
		EnemyLiner liner = Make.Add<EnemyLiner>("Aim_Point", e);
		liner.transform.localPosition = new Vector3(0f, 1.2f, 0f);
		liner.RotationSpeed = 3f;
		// Parked 100 units below the origin before being passed to Host.Prefab, whose result is
		// returned.
		e.transform.position = new Vector3(0f, -100f, 0f);
		return Host.Prefab(e);
	}

	static T Zone<T>(GameObject enemy, string name, Enemy_Body.Body_Type part, float height) where T : Collider
	{
		// Each zone is a child at the given height with its Enemy_Body part set; the collider is
		// returned so the caller can size it.
		GameObject go = Make.Obj(name, enemy);
		go.transform.localPosition = new Vector3(0f, height, 0f);
		go.AddComponent<Enemy_Body>().Selected_Body_Part = part;
		return go.AddComponent<T>();
	}

	/// <summary>The HUD: UI_Controller's controls and readouts, the crosshair, the joystick, the
	/// helping hand and the damage splash.</summary>
	static void Hud(Parts p)
	{
		GameObject canvas = p.hudCanvas = Make.Obj("HUD_Canvas");
		UI_Controller hud = p.hud = canvas.AddComponent<UI_Controller>();
		// UI_Controller starts disabled; Tutorial receives it as ref_UI_hud.
		hud.enabled = false;
		hud.ref_FPSPlayer_component = p.player.GetComponent<FPSPlayer>();
		hud.gun_3rd_person = p.gun3rd;
		p.crossHair = Make.Obj("Crosshair", canvas);
		p.crossHairImage = p.crossHair.AddComponent<Image>();
		p.crossHairImage.sprite = Make.Sprite("crosshair");
		// The scene controller and the camera's alerter share the one crosshair.
		p.scene.ref_crossHair = p.crossHair;
		Camera_CrossAlerter alerter = p.camera.AddComponent<Camera_CrossAlerter>();
		alerter.ref_crossHair = p.crossHairImage;
		// The alerter starts disabled; Tutorial receives it as ref_cross_autoShooter.
		alerter.enabled = false;

		// The top readouts and the controls start hidden and are listed in Panels' arrays.
		GameObject top = p.hudTop = Make.Obj("HUD_Top", canvas, false);
		p.scene.ref_time = Make.Text("Timer", top);
		hud.ref_enemy_counter = Make.Text("Enemy_Counter", top);
		hud.ref_bullets = Make.Text("Bullets_Text", top);
		hud.ref_Health_bg = Make.Image("Health_Bar_BG", top, "health_bg");
		// The health fill is a child of its background.
		hud.ref_Health = Make.Image("Health_Bar", hud.ref_Health_bg.gameObject, "health_fill");
		hud.ref_painKiller = Make.Text("Medkit_Count", top);
		p.scene.ref_fake_soldierImage = Make.Image("Companion_Icon", top, "companion");

		GameObject controls = p.hudControls = Make.Obj("HUD_Controls", canvas, false);
		// Seven hold buttons, each with a down and an up action; index 5 is Pick_Up, also kept as
		// ref_pickUP_btn.
		hud.ref_btns_controls = new[]
		{
			Hold("Fire", controls, hud.weapon_Fire_Down, hud.weapon_Fire_UP),
			Hold("Zoom", controls, hud.weapon_Zoom_Down, hud.weapon_Zoom_UP),
			Hold("Jump", controls, hud.Jump_Pressed, hud.Jump_UP),
			Hold("Switch_Weapon", controls, hud.weapon_Switch_Down, hud.weapon_Switch_UP),
			Hold("Grenade", controls, hud.weapon_gernade_Down, hud.weapon_gernade_Up),
			Hold("Pick_Up", controls, hud.invenotry_Pick_Down, hud.invenotry_Pick_Up),
			Hold("Camera_Switch", controls, hud.switch_Player_Down, hud.switch_Player_UP),
		};
		hud.ref_pickUP_btn = hud.ref_btns_controls[5];
		// Medkit is a plain click button with no release step.
		Make.Button("Medkit", controls, hud.consume_Health);

		p.joystick = Make.Obj("MovingPlayer", canvas, false);
		p.joystick.AddComponent<Image>().sprite = Make.Sprite("joystick");
		// joystickName equals the object's name, MovingPlayer.
		p.joystick.AddComponent<EasyJoystick>().joystickName = "MovingPlayer";
		Joystic_Controller stick = p.joystick.AddComponent<Joystic_Controller>();
		// A dead zone of 0.2 and a run threshold of 0.8 on both axes, the same values
		// MovingPlayerEvents gets below.
		stick.minX = stick.minY = 0.2f;
		stick.maxX = stick.maxY = stick.run_threshold = 0.8f;
		stick.ref_input = p.input;
		stick.FPSWalkerComponent = p.player.GetComponent<FPSRigidBodyWalker>();
		stick.PlayerWeaponsComponent = p.player.GetComponent<PlayerWeapons>();
		MovingPlayerEvents events = p.joystick.AddComponent<MovingPlayerEvents>();
		events.minX = events.minY = 0.2f;
		events.maxX = events.maxY = events.run_threshold = 0.8f;
		// Both joystick components drive the same FPSRigidBodyWalker.
		events.ref_FPSRigidBodyWalker = stick.FPSWalkerComponent;
		p.scene.ref_joystic = p.joystick;

		p.helpingHand = canvas.AddComponent<UI_helpingHand>();
		p.helpingHand.enabled = false;
		// The helping hand starts disabled and is handed to Tutorial as ref_UI_Special_Tasker.
		p.helpingHand.loading_value = 0.01f;
		p.helpingHand.helpingHand = Make.Image("Helping_Hand", canvas, "helping_hand", false);
		p.helpingHand.helping_Loader = Make.Image("Helping_Loader", p.helpingHand.helpingHand.gameObject, "loader");
		p.helpingHand.helping_Loader.fillAmount = 0f;
		p.helpingHand.ref_healing = Make.Text("Healing_Text", p.helpingHand.helpingHand.gameObject);

		p.damageSplash = Make.Obj("Damage_Splash", canvas, false);
		DamageSplash splash = p.damageSplash.AddComponent<DamageSplash>();
		// rf_imgs[0] is the splash object's own Image with blood_splash; rf_imgs[1] is a
		// Blood_Edge child.
		splash.rf_imgs = new[] { p.damageSplash.AddComponent<Image>(), Make.Image("Blood_Edge", p.damageSplash, "blood_edge") };
		splash.rf_imgs[0].sprite = Make.Sprite("blood_splash");
		hud.ref_painObj = p.damageSplash;
	}

	/// <summary>A HUD button held down by a touch: the press sets the input, the release (the next
	/// frame, as the pointer lifts) clears it.</summary>
	static GameObject Hold(string name, GameObject parent, UnityAction down, UnityAction up)
	{
		// Make.Button adds down first and release.Press second, so one click runs down and arms
		// the release; PointerRelease calls up at its next Update.
		Button b = Make.Button(name, parent, down);
		PointerRelease release = b.gameObject.AddComponent<PointerRelease>();
		release.onRelease = up;
		b.onClick.AddListener(release.Press);
		return b.gameObject;
	}

	/// <summary>UIController with the intro, start, pause, win and fail panels, GamePlayCanvasPanel,
	/// and the loading screen back to the menu.</summary>
	static void Panels(Parts p)
	{
		GameObject canvas = Make.Obj("GamePlay_Canvas");
		UIController ui = p.status = canvas.AddComponent<UIController>();
		// UIController starts disabled; Tutorial receives it as ref_UIhud2.
		ui.enabled = false;
		GamePlayCanvasPanel panel = canvas.AddComponent<GamePlayCanvasPanel>();
		ui.ref_fpsPlayer_root = p.player;
		// These names come from Player, and Find searches inside the inactive player.
		ui.ref_fpsPlayer = Find(p.player, "Player_Controller").gameObject;
		ui.ref_fpsWeapons = Find(p.player, "FPS Weapons").gameObject;
		ui.ref_mainCam = p.camera.GetComponent<Camera>();
		// The pain object and damage fader are the same splash object.
		ui.ref_painObj = ui.ref_damgaeFader = p.damageSplash;
		ui.ref_oxygenSoud = canvas.AddComponent<AudioSource>();
		// The scope goes on the HUD canvas, not this one, with its Image turned off.
		ui.ref_crossHair = Make.Image("Scope", p.hudCanvas, "scope");
		ui.ref_crossHair.enabled = false;
		GameObject top = p.hudTop, controls = p.hudControls;
		// These readouts are the same Text and Image objects the scene controller and
		// UI_Controller already hold, so both controllers write to one display.
		ui.Remaining_Time = p.scene.ref_time;
		ui.ref_ammos_Info = p.hud.ref_bullets;
		ui.ref_HealthBar = p.hud.ref_Health;
		ui.ref_availble_HealthTEXT = p.hud.ref_painKiller;
		ui.ref_OxygenBar = Make.Image("Oxygen_Bar", top, "oxygen");
		Make.Button("Pause", top, () => ui.ButtonClicked("Pause"));
		ui.ChangeModeButton = Make.Button("Change_Mode", controls, ui.weaponChange).gameObject;
		Make.Button("Oxygen_Kit", controls, ui.consume_Health);
		// Fire's click now runs weapon_Fire_Down, then the release arming, then firePressed.
		Button fire = Find(controls, "Fire").GetComponent<Button>();
		fire.onClick.AddListener(ui.firePressed);
		// += keeps weapon_Fire_UP from Hold and adds fireReleased after it, so both run on
		// release.
		fire.GetComponent<PointerRelease>().onRelease += ui.fireReleased;
		Find(controls, "Zoom").GetComponent<Button>().onClick.AddListener(ui.zoom);
		Find(controls, "Jump").GetComponent<Button>().onClick.AddListener(ui.jump);

		p.introPanel = Make.Obj("Intro_Panel", canvas, false);
		Make.Text("Intro_Text", p.introPanel, "Hostiles hold the area. Clear every wave before the time runs out.");
		Make.Button("Skip_Intro", p.introPanel, () => ui.ButtonClicked("Skip_Intro"));
		Make.Button("Featured_Game", p.introPanel, () => ui.ButtonClicked("featured_game"));
		ui.ref_objects_fake_Intro = new[] { p.introPanel };
		p.skipPanel = Make.Obj("Start_Panel", canvas, false);
		Make.Text("Objective_Text", p.skipPanel, "Objective: eliminate all enemies");
		ui.ref_skip = p.skipPanel;
		// Top and controls appear in all three arrays; the start panel is only in the gameplay
		// list and the joystick only in the hide list.
		ui.ref_GamePlay_panels = new[] { top, controls, p.skipPanel };
		ui.ref_basicUI = new[] { top, controls };
		ui.ref_objs_To_Hide = new[] { top, controls, p.joystick };

		GameObject pause = Make.Obj("Pause_Panel", canvas, false);
		pause.AddComponent<PausePanel>();
		Make.Text("Pause_Title", pause, "Game Paused");
		// Each pause and win button calls ResetTime before ButtonClicked.
		Make.Button("Resume", pause, () => { ui.ResetTime(); ui.ButtonClicked("Resume"); });
		Make.Button("Restart", pause, () => { ui.ResetTime(); ui.ButtonClicked("Restart"); });
		Make.Button("Home", pause, () => { ui.ResetTime(); ui.ButtonClicked("Home"); });

		GameObject win = Make.Obj("Win_Panel", canvas, false);
		Make.Text("Win_Title", win, "Mission Complete");
		Make.Text("Reward_Label", win, "Reward");
		GameCompletePanel complete = win.AddComponent<GameCompletePanel>();
		complete.multiplier = 50;
		complete.ref_Reward = Make.Text("Reward_Text", win);
		Make.Button("Next", win, () => { ui.ResetTime(); ui.ButtonClicked("Next"); });
		Make.Button("Restart", win, () => { ui.ResetTime(); ui.ButtonClicked("Restart"); });
		Make.Button("Home", win, () => { ui.ResetTime(); ui.ButtonClicked("Home"); });

		GameObject fail = Make.Obj("Fail_Panel", canvas, false);
		fail.AddComponent<LevelFailedPanel>();
		fail.AddComponent<GameOverPanel>();
		Make.Text("Fail_Title", fail, "Mission Failed");
		Make.Obj("Fail_Video", fail).AddComponent<Tutorial_Act>();
		// Fail buttons go to GamePlayCanvasPanel rather than UIController.
		Make.Button("Restart", fail, () => { panel.ResetTime(); panel.ButtonClicked("Restart"); });
		Make.Button("Home", fail, () => { panel.ResetTime(); panel.ButtonClicked("Home"); });

		// One array serves both components: 0 pause, 1 win, 2 fail.
		ui.ref_gameStatusPanel = panel.ref_gameStatusPanel = new[] { pause, win, fail };
		ui.ref_LoadingScreen = panel.ref_LoadingScreen = LoadingScreen();
	}

	static GameObject LoadingScreen()
	{
		GameObject go = Make.Obj("Loading_Screen", null, false);
		loadingScene loading = go.AddComponent<loadingScene>();
		loading.isGamePlay = true;
		// Marks this as the gameplay loader and names the menu scene, Main_MenuS, as the next
		// scene.
		loading.next_Scene = "Main_MenuS";
		// The same array object as Names, not a copy.
		loading.ref_sceneList = Names;
		loading.ref_selectSceneType = loadingScene.SceneType.home;
		loading.BG_Image = Make.Image("Loading_BG", go, "loading_bg");
		loading.ref_Image = loading.BG_Image.gameObject;
		loading.ref_Loadig_Bar = Make.Image("Loading_Bar", go, "loading_bar").gameObject;
		loading.ref_Loadig_Bar.GetComponent<Image>().fillAmount = 0f;
		loading.ref_Loadig_Bar_percentage = Make.Text("Loading_Percent", go, "0 %");
		return go;
	}

	/// <summary>Tutorial_Video starts skipped: the black screen hides the swap, then the level's
	/// scripts, HUDs and intro appear. Skip (start) plays its sound.</summary>
	static void Tutorial(Parts p)
	{
		GameObject go = Make.Obj("Tutorial");
		Tutorial_Video tutorial = go.AddComponent<Tutorial_Video>();
		tutorial.ref_tutorial_objs = new[] { Make.Image("Tutorial_Panel", go, "tutorial").gameObject };
		// The black screen starts hidden.
		tutorial.ref_Black_loading = Make.Image("Black_Screen", go, "black", false).gameObject;
		tutorial.ref_FSP = p.player;
		tutorial.ref_fakeCam = Make.Obj("Fake_Camera", go, false);
		// Level_Scripts is the only scripting object and the intro panel the only UI object given
		// to Tutorial_Video.
		tutorial.ref_scripting_objs = new[] { p.scene.gameObject };
		tutorial.ref_UIObjs = new[] { p.introPanel };
		tutorial.ref_UI_hud = p.hud;
		tutorial.ref_UIhud2 = p.status;
		tutorial.ref_UI_Special_Tasker = p.helpingHand;
		tutorial.ref_cross_autoShooter = p.camera.GetComponent<Camera_CrossAlerter>();
		// Skip sits on the start panel; it plays the skip sound before UIController handles Skip.
		Make.Button("Skip", p.skipPanel, () => { tutorial.play_skipSound(); p.status.ButtonClicked("Skip"); });
	}

	/// <summary>The hostage: standing in its trigger fills the helping hand's loader, then it runs off.</summary>
	static void Hostage()
	{
		GameObject go = Make.Obj("Hostage");
		go.tag = "Hostage";
		go.transform.position = new Vector3(-6f, 0f, -3f);
		// Configured as a hostage task with its own Animator and NavMeshAgent.
		Special_Task task = go.AddComponent<Special_Task>();
		task.selected_Task = Special_Task.TaskType.Hostages;
		task.ref_anim = go.AddComponent<Animator>();
		task.ref_agent = go.AddComponent<NavMeshAgent>();
		// The agent moves at 3 units per second, and destroyTime is 3.
		task.ref_agent.speed = 3f;
		task.destroyTime = 3f;
		// The escape point is a separate root object at (-20, 0, -15).
		task.ref_fakeDest = Make.Obj("Hostage_Escape").transform;
		task.ref_fakeDest.position = new Vector3(-20f, 0f, -15f);
		// A trigger sphere of radius 2; GetComponent fetches the collider just added.
		go.AddComponent<SphereCollider>().isTrigger = true;
		go.GetComponent<SphereCollider>().radius = 2f;
		go.AddComponent<MeshRenderer>().material = Make.Material("hostage");
	}

	static Transform Find(GameObject root, string name)
	{
		// The search includes inactive objects and the root itself; the first match in the
		// returned order wins, and a name not found gives null.
		foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
			if (t.name == name)
				return t;
		return null;
	}
}

/// <summary>The event system's pointer-up for a HUD button held by a touch: a tap presses it, and it
/// is released at the next Update.</summary>
public class PointerRelease : MonoBehaviour
{
	/// <summary>
	/// Hold sets this delegate and Panels adds to it, so it can hold several actions.
	/// </summary>
	public UnityAction onRelease;
	bool pressed;

	public void Press() { pressed = true; }

	/// <summary>
	/// Runs only while this object is active and the component enabled.
	/// </summary>
	void Update()
	{
		if (!pressed)
			return;
		// The flag is cleared before invoking, so each press gives one release; several presses in
		// one frame still give only one.
		pressed = false;
		// With no release action set, the press is just cleared.
		onRelease?.Invoke();
	}
}
