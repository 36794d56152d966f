/*
 * Checks level rules in loaded mission scenes: waves and the enemy counter, damage by level and
 * body zone, the health bar and failure, medkits, the first of a win or a failure, saved unlock
 * progress and the movement joystick's bands. Most tests call Start, which picks the mission and
 * level and skips the intro, then TurnAway so that aim assist does not shoot on its own.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules a level rests on: waves, damage, health, medkits, the end of a level,
/// unlocking and the joystick's bands.</summary>
public class LevelRuleTests : LevelTest
{
	[Fact]
	public void Each_wave_spawns_when_the_one_before_is_cleared_and_the_level_completes_only_after_the_last()
	{
		Start();
		TurnAway();
		Wait(2f);
		// The counter shows kills over the level's total.
		Assert.Equal("0/3", TextOf("Enemy_Counter"));
		foreach (Enemy_AI_Human e in Enemies())
			e.ApplyDamage(100f);
		// The first wave has two soldiers here, so killing both reads 2/3.
		Assert.Equal("2/3", TextOf("Enemy_Counter"));
		Wait(5f);
		// The last soldier comes only after the first wave is cleared.
		Assert.Single(Enemies());
		Assert.False(Find<Scene_Controller>().is_GameComplete || Shown("Win_Panel"));
		Enemies()[0].ApplyDamage(100f);
		Assert.Equal("3/3", TextOf("Enemy_Counter"));
		Assert.True(Find<Scene_Controller>().is_GameComplete);
	}

	[Fact]
	public void A_soldier_hit_costs_6_to_level_4_then_8_then_9_from_level_12()
	{
		Start(1, 4);
		TurnAway();
		Wait(1f);
		FPSPlayer player = Find<FPSPlayer>();
		Enemy_AI_Human e = Enemies()[0];
		// Hurting the soldier makes it fight, so it starts shooting the player.
		e.ApplyDamage(30f);
		foreach (var (level, hit) in new[] { (4, 6f), (5, 8f), (12, 9f) })
		{
			// The level is changed while the soldier keeps shooting, so each hit's cost is taken
			// at the time of the hit.
			Game.selected_Level = level;
			float before = player.hitPoints;
			Until(() => player.hitPoints < before, 30f);
			// Levels up to 4 cost 6 points a hit, 5 to 11 cost 8, and 12 on cost 9.
			Assert.Equal(before - hit, player.hitPoints);
		}
	}

	[Fact]
	public void Head_takes_100_chest_50_full_body_the_weapon_damage_and_legs_nothing()
	{
		Start();
		TurnAway();
		Wait(1f);
		Enemy_AI_Human e = Enemies()[0];
		Enemy_Body Zone(string name) => e.transform.Find(name).GetComponent<Enemy_Body>();
		Zone("Legs").Damage_Enemey(25f);
		// A leg hit costs nothing.
		Assert.Equal(100f, e.health);
		Zone("Arms").Damage_Enemey(25f);
		// Arms take the full 25.
		Assert.Equal(75f, e.health);
		Zone("Chest").Damage_Enemey(25f);
		// The chest takes 50, leaving 25.
		Assert.Equal(25f, e.health);
		Zone("Head").Damage_Enemey(25f);
		// The head takes 100, so health goes below zero to -75 and the head shot clip plays.
		Assert.Equal(-75f, e.health);
		Assert.Contains("clip: head_shot", Host.Printed);
	}

	[Fact]
	public void Health_bar_turns_red_when_low_and_the_level_fails_once_when_it_empties()
	{
		Start();
		TurnAway();
		FPSPlayer player = Find<FPSPlayer>();
		player.ApplyDamage(70f);
		// 70 damage leaves 30 points, which colours the bar red.
		Assert.Equal(Color.red, HealthColour);
		Host.Printed.Clear();
		player.ApplyDamage(40f);
		// Two fatal hits land in a row.
		player.ApplyDamage(40f);
		Wait(0.3f);
		Assert.True(Shown("Fail_Panel"));
		// The bar stops at an empty fill rather than going negative, and time freezes.
		Assert.Equal((0f, 0f), (Health.fillAmount, Time.timeScale));
		// The failure runs only once, so its video line is printed a single time despite the two
		// fatal hits.
		Assert.Single(Host.Printed, "ad stand-in: video");
	}

	[Fact]
	public void Medkit_is_spent_only_when_the_bar_is_not_full_and_one_is_owned()
	{
		Start();
		TurnAway();
		Tap("Medkit");
		// With the bar full, tapping Medkit spends nothing and the count stays 1.
		Assert.Equal(("1", 1f), (TextOf("Medkit_Count"), Health.fillAmount));
		PlayerPrefs.SetInt("Madikit", 0);
		Find<FPSPlayer>().ApplyDamage(50f);
		Tap("Medkit");
		// With no medkits saved, a tap at half health neither heals nor changes the saved count.
		Assert.Equal((0, 0.5f), (PlayerPrefs.GetInt("Madikit"), Health.fillAmount));
	}

	[Fact]
	public void Only_the_first_of_a_win_and_a_failure_counts()
	{
		Start();
		TurnAway();
		Find<FPSPlayer>().ApplyDamage(100f);
		// Completing after a failure must not count.
		Find<Scene_Controller>().Game_Complete();
		Wait(0.3f);
		Assert.True(Shown("Fail_Panel"));
		Time.timeScale = 1f;
		Wait(7.5f);
		// Even with time running again for 7.5 s, no win panel comes.
		Assert.False(Shown("Win_Panel"));

		Start();
		TurnAway();
		Wait(2f);
		foreach (Enemy_AI_Human e in Enemies())
			e.ApplyDamage(100f);
		Wait(1.1f);
		Enemies()[0].ApplyDamage(100f);
		// After the last kill, the timer is cut to 1 s and a fatal hit follows 3.1 s later.
		// Neither may turn the win into a failure.
		Find<Scene_Controller>().ref_total_Time = 1f;
		Wait(3.1f);
		Find<FPSPlayer>().ApplyDamage(100f);
		Wait(7.2f);
		Assert.True(Shown("Win_Panel") && !Shown("Fail_Panel"));
	}

	[Fact]
	public void Only_the_furthest_level_moves_progress_and_the_last_level_stays_the_last()
	{
		PlayerPrefs.SetInt("Mission1Levels", 3);
		Menu();
		Tap("Play");
		Game.selected_Level = 2;
		Game.unlockNextLevel();
		// Level 2 is below the saved furthest level 3, so progress stays at 3.
		Assert.Equal(3, PlayerPrefs.GetInt("Mission1Levels"));
		Game.selected_Level = 3;
		Game.unlockNextLevel();
		// Finishing the furthest level raises it by one, and missions are untouched.
		Assert.Equal((4, 1), (PlayerPrefs.GetInt("Mission1Levels"), PlayerPrefs.GetInt("UnlockedMissions", 1)));
		PlayerPrefs.SetInt("UnlockedMissions", 2);
		PlayerPrefs.SetInt("Mission1Levels", 5);
		Game.selected_Level = 5;
		Game.unlockNextLevel();
		// At the last level, progress stays 5, and a mission count already at 2 stays there.
		Assert.Equal((5, 2), (PlayerPrefs.GetInt("Mission1Levels"), PlayerPrefs.GetInt("UnlockedMissions")));
		PlayerPrefs.SetInt("UnlockedMissions", 3);
		Game.selected_Mission = 3;
		PlayerPrefs.SetInt("Mission3Levels", 5);
		Game.unlockNextLevel();
		// The last level of the last mission changes neither count.
		Assert.Equal((5, 3), (PlayerPrefs.GetInt("Mission3Levels"), PlayerPrefs.GetInt("UnlockedMissions")));
	}

	[Fact]
	public void Joystick_bands_walk_inside_sprint_beyond_and_leave_the_flags_on_a_bound()
	{
		Start();
		Do("stick 0.5 -0.5");
		// A push of (0.5, -0.5) sets left and back, without sprint.
		Assert.True(Controls.leftHold && Controls.backHold && !Controls.rightHold && !Controls.sprintHold);
		Do("stick -0.9 -0.9");
		// A deeper push of (-0.9, -0.9) adds sprint. Fire and the crosshair stay shown while it
		// sprints backward.
		Assert.True(Controls.rightHold && Controls.backHold && Controls.sprintHold && !Controls.leftHold);
		Assert.True(Shown("Fire") && Shown("Crosshair"));
		Do("stick up");
		Do("stick 0.5 0.5");
		Do("stick 0.8 0.8");
		// After (0.5, 0.5), a push of 0.8 on both axes keeps forward and left without sprinting.
		Assert.True(Controls.forwardHold && Controls.leftHold && !Controls.sprintHold);
		Do("stick 0.1 0.1");
		// A push of 0.1 leaves the flags the last band set.
		Assert.True(Controls.forwardHold && Controls.leftHold);
	}
}
