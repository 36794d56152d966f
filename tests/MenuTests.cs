/*
 * Drives the main menu scene through taps, key presses and direct method calls, then checks
 * visible UI, saved PlayerPrefs values, printed host lines and controller state. MenuTest clears
 * the static game flags and adds helpers. At resolves a path, and Shown, TextOf, SpriteOf and
 * Interactable are built on it. Tap asserts the tap succeeded and then waits. Restart reloads the
 * menu while saved values stay. Each test seeds any PlayerPrefs values it needs, calls Menu, and
 * then acts and asserts in order.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu scene as the example builds it, driven by taps and keys.</summary>
public abstract class MenuTest : GameTest
{
	/// <summary>
	/// Runs after the GameTest constructor, so these flags are cleared on top of a fresh engine and
	/// an empty prefs folder.
	/// </summary>
	protected MenuTest()
	{
		// Static flags of the game that outlive a scene: a popup left open elsewhere must not leak in.
		Constants.isDialougeScreen = false;
		Constants.isValidPurchase = false;
	}

	/// <summary>
	/// Looked up on every use rather than kept, because Quit clears the singleton instance and
	/// Restart creates a new one.
	/// </summary>
	protected static Game_Controller Game { get { return Singleton<Game_Controller>.Instance; } }

	/// <summary>
	/// Reloading after changing a saved value makes the scene read it again, as the first test does
	/// with removeAds.
	/// </summary>
	protected static void Menu() { Load("Main_MenuS"); }

	/// <summary>Taps the button and waits out the button handlers' delays (0.1 s, twice for Exit).</summary>
	protected static void Tap(string name)
	{
		// An empty reply means an active button was found; any other reply, such as "no active
		// button named Level4", fails here.
		Assert.Equal("", Do("tap " + name));
		// 0.3 s covers a single 0.1 s delay and also the two delays of Exit, with 0.1 s to spare.
		Wait(0.3f);
	}

	/// <summary>The object at "Name/Child/..." where Name is the first object so named.</summary>
	protected static GameObject At(string path)
	{
		string[] parts = path.Split('/');
		// Only the first segment is searched across all objects. The rest go through
		// Transform.Find on direct children, so "Mission2/Lock" is the Lock child of the first
		// Mission2; a missing child leaves t null and the next access throws.
		Transform t = Find(parts[0]).transform;
		foreach (string part in parts.Skip(1))
			t = t.Find(part);
		return t.gameObject;
	}

	/// <summary>
	/// Uses activeInHierarchy, so an object whose own flag is on but whose parent is hidden counts
	/// as not shown.
	/// </summary>
	protected static bool Shown(string path) { return At(path).activeInHierarchy; }
	protected static string TextOf(string path) { return At(path).GetComponent<Text>().text; }
	protected static string SpriteOf(string path) { return At(path).GetComponent<Image>().sprite.name; }
	protected static bool Interactable(string path) { return At(path).GetComponent<Button>().interactable; }
	protected static int Gold { get { return PlayerPrefs.GetInt("Gold"); } }

	/// <summary>Quits and starts the game again on the same saved values.</summary>
	protected static void Restart()
	{
		// Quit drops objects and singletons but keeps the prefs folder, so Menu starts again from
		// the values saved before.
		Quit();
		Menu();
	}
}

public class MenuTests : MenuTest
{
	[Fact]
	public void Main_menu_buttons_play_the_button_sound_then_open_their_screens_and_dialogs()
	{
		Menu();
		// The menu writes 0 itself on a first run; the -1 fallback would show if the key were
		// never set.
		Assert.Equal(0, PlayerPrefs.GetInt("removeAds", -1));
		Assert.True(Shown("Remove_Ads"));
		// Cleared so the comparison below sees only what the Play tap printed.
		Host.Printed.Clear();
		Tap("Play");
		Assert.True(Shown("GameModes_Screen"));
		// Only clip and ad lines are kept, in order: the button sound comes before the
		// interstitial.
		Assert.Equal(new[] { "clip: button", "ad stand-in: interstitial" }, Host.Printed.Where(l => l.StartsWith("clip") || l.StartsWith("ad")));
		Tap("Back");
		// Each tuple is a menu button, the dialog it opens and the button that closes it; every
		// dialog hides World while it is open and brings it back on close.
		foreach (var (button, dialog, close) in new[] { ("Setting", "Settings_Dialog", "Settings_OK"), ("FreeCoins", "Video_Dialog", "BACK"), ("Exit", "Exit_Dialog", "NO"), ("Daily_Reward", "Daily_Panel", "Daily_Close") })
		{
			Tap(button);
			Assert.True(Shown(dialog));
			Assert.False(Shown("World"));
			Tap(close);
			Assert.False(Shown(dialog));
			Assert.True(Shown("World"));
		}
		Tap("Language");
		Assert.True(Shown("Languages_Screen"));
		Tap("Back");
		Tap("Game_Featured");
		Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=JaldeRen", Host.Printed);

		// Setting the flag and then reloading hides Remove_Ads, so its visibility is decided when
		// the scene loads.
		PlayerPrefs.SetInt("removeAds", 1);
		Menu();
		Assert.False(Shown("Remove_Ads"));
	}

	[Fact]
	public void One_screen_at_a_time_with_the_fake_world_and_Exit_on_the_main_menu_only_and_Escape_going_back()
	{
		Menu();
		// Screen roots are checked by activeSelf so that exactly one is on at each step.
		GameObject[] screens = Game.ref_UIScreens.ref_screens;
		Assert.Equal(new[] { "MainMenu_Screen" }, screens.Where(s => s.activeSelf).Select(s => s.name));
		Assert.True(Shown("World") && Shown("Exit") && !Shown("Back"));
		Tap("Play");
		Assert.Equal(new[] { "GameModes_Screen" }, screens.Where(s => s.activeSelf).Select(s => s.name));
		Assert.True(!Shown("World") && !Shown("Exit") && Shown("Back"));
		// Escape on a sub-screen returns to the main menu; a second Escape on the main menu opens
		// the Exit dialog instead.
		Do("key Escape");
		Wait(0.3f);
		Assert.Equal(new[] { "MainMenu_Screen" }, screens.Where(s => s.activeSelf).Select(s => s.name));
		Assert.True(Shown("World") && Shown("Exit") && !Shown("Back"));
		Do("key Escape");
		Wait(0.3f);
		Assert.True(Shown("Exit_Dialog"));
	}

	[Fact]
	public void Top_bar_shows_saved_gold_and_gems_refreshes_on_change_and_ignores_taps_under_a_store_popup()
	{
		// Set before Menu so the top bar reads them when the scene loads.
		PlayerPrefs.SetInt("Gold", 250);
		PlayerPrefs.SetInt("Gems", 7);
		Menu();
		Assert.Equal(("250", "7"), (TextOf("Gold"), TextOf("Gems")));
		Tap("MoreApps");
		Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=Ralviro", Host.Printed);
		Tap("Store");
		Assert.True(Shown("Store_Screen"));
		Tap("Tab_Medkits");
		// The medkit costs 200 here: 250 becomes 50, and the label refreshes without a reload.
		Tap("Buy_Medkit2");
		Assert.Equal("50", TextOf("Gold"));
		// While the purchase popup is open, IAP leaves the store in place; after Purchase_OK the
		// same tap opens IAP_Screen.
		Tap("IAP");
		Assert.True(Shown("Store_Screen"));
		Tap("Purchase_OK");
		Tap("IAP");
		Assert.True(Shown("IAP_Screen"));
	}

	[Fact]
	public void Locked_mission_is_bought_with_its_price_or_refused_without_the_gold()
	{
		Menu();
		Tap("Play");
		// Only Mission1 starts unlocked; missions 2 and 3 show their Lock child.
		Assert.Equal(new[] { false, true, true }, new[] { 1, 2, 3 }.Select(n => Shown("Mission" + n + "/Lock")));
		Tap("Mission2");
		Assert.Equal("Not enough Coins", TextOf("Mission_Popup/Heading"));
		Assert.True(Shown("Mission2/Lock"));
		Tap("Popup_OK");
		Assert.False(Shown("Mission_Popup"));
		// Set while the menu is open; the tap reads it then, so no reload is needed.
		PlayerPrefs.SetInt("Gold", 400);
		Tap("Mission2");
		Assert.Equal("Congratulation", TextOf("Mission_Popup/Heading"));
		Assert.False(Shown("Mission2/Lock"));
		// Mission2 costs 300: 400 leaves 100, UnlockedMissions becomes 2, and the top bar shows
		// the new gold.
		Assert.Equal((100, 2, "100"), (Gold, PlayerPrefs.GetInt("UnlockedMissions"), TextOf("Gold")));
		// Once the mission is unlocked, a tap selects it instead of offering the purchase again.
		Tap("Mission2");
		Assert.Equal(2, Game.selected_Mission);
	}

	[Fact]
	public void Levels_past_the_saved_count_are_locked_a_tap_selects_and_highlights_and_Next_opens_the_store()
	{
		PlayerPrefs.SetInt("Mission1Levels", 3);
		Menu();
		Tap("Play");
		Tap("Mission1");
		// A raw command is used because Level4 lies past the saved count of 3 and is not an active
		// button, which would make Tap fail.
		Assert.Equal("no active button named Level4", Do("tap Level4"));
		Tap("Level3");
		Assert.Equal(3, Game.selected_Level);
		Assert.True(Shown("Level3/Selected") && !Shown("Level1/Selected"));
		Assert.Equal("level_selected", SpriteOf("Level3/Selected"));
		// Reopening Mission1 and picking Level2 moves the Selected marker, so only one is on at a
		// time.
		Tap("Mission1");
		Tap("Level2");
		Assert.True(Shown("Level2/Selected") && !Shown("Level3/Selected"));
		// Next leads to the store and sets isplaypressed on the menu UI.
		Tap("Next");
		Assert.True(Shown("Store_Screen"));
		Assert.True(Game.ref_MainMenuUI.isplaypressed);
	}

	[Fact]
	public void Level_animals_show_localized_name_and_picture_colours_by_lock_and_Next_only_when_unlocked()
	{
		PlayerPrefs.SetInt("Mission1Levels", 3);
		PlayerPrefs.SetInt("Mission2Levels", 2);
		PlayerPrefs.SetInt("UnlockedMissions", 2);
		PlayerPrefs.SetString("setlanguage", "French");
		Menu();
		Tap("Play");
		// Reads the tint of the animal images on levels 1 to 5.
		Color[] Colours() => Enumerable.Range(1, 5).Select(n => At("Level" + n + "/Animal").GetComponent<Image>().color).ToArray();
		// With a saved count of 3, level 1 is gray, levels 2 and 3 are white, and levels 4 and 5
		// are black; with Mission2's count of 2, only level 2 stays white.
		Assert.Equal(new[] { Color.gray, Color.white, Color.white, Color.black, Color.black }, Colours());
		// The name follows the saved French setlanguage, while the sprite name stays the same in
		// every language.
		Assert.Equal(("Cerf", "animal_stag"), (TextOf("Animal_Name"), SpriteOf("Animal_Picture")));
		Tap("Level3");
		Assert.Equal(("Éléphant", "animal_elephant"), (TextOf("Animal_Name"), SpriteOf("Animal_Picture")));
		Assert.True(Shown("Next"));
		// A direct call shows an animal other than the Level3 tap does, and Next hides for it.
		Find<Animal_Selection_Handler>().Click_Animal(3);
		Assert.Equal("Ours", TextOf("Animal_Name"));
		Assert.False(Shown("Next"));
		Tap("Mission2");
		Assert.Equal(new[] { Color.gray, Color.white, Color.black, Color.black, Color.black }, Colours());
	}

	[Fact]
	public void Store_opens_on_weapons_with_first_run_grants_tabs_switch_and_Continue_shows_the_loading_screen()
	{
		Menu();
		// First-run grants written by the menu on load: Madikit, Pistol and Rifle at 1, and
		// Shotgun at 0.
		Assert.Equal((1, 1, 1, 0), (PlayerPrefs.GetInt("Madikit"), PlayerPrefs.GetInt("Pistol"), PlayerPrefs.GetInt("Rifle"), PlayerPrefs.GetInt("Shotgun")));
		Tap("Store");
		Assert.True(Shown("Weapons_Panel") && !Shown("Medkits_Panel"));
		// The open tab's button and the owned weapon's buy button are both non-interactable.
		Assert.False(Interactable("Tab_Weapons"));
		Assert.False(Interactable("Buy_Weapon1"));
		// The Equipped marker is checked through Text.enabled, not through the object's active
		// state.
		Assert.True(At("Weapon1/Equipped").GetComponent<Text>().enabled);
		Assert.Equal("1", TextOf("Medkits_Owned"));
		Tap("Tab_Medkits");
		Assert.True(Shown("Medkits_Panel") && !Shown("Weapons_Panel"));
		Assert.True(Interactable("Tab_Weapons") && !Interactable("Tab_Medkits"));
		Host.Printed.Clear();
		Tap("Continue");
		Assert.True(Shown("Loading_Screen"));
		// Continue prints exactly the button sound and then the interstitial, with nothing else.
		Assert.Equal(new[] { "clip: button", "ad stand-in: interstitial" }, Host.Printed);
	}

	[Fact]
	public void Weapons_screen_buys_a_gun_id_with_the_gold_or_says_not_enough_cash()
	{
		Menu();
		Tap("IAP");
		Tap("Gun2");
		Assert.Equal("Not Enough Cash", TextOf("Weapons_Dialog/Heading"));
		// A refused purchase leaves WeaponsId at 0.
		Assert.Equal(0, PlayerPrefs.GetInt("WeaponsId"));
		Tap("Weapons_Dialog_OK");
		Assert.False(Shown("Weapons_Dialog"));
		PlayerPrefs.SetInt("Gold", 600);
		Tap("Gun2");
		Assert.Equal("Congrats", TextOf("Weapons_Dialog/Heading"));
		// Gun2 costs 500: 600 leaves 100, and WeaponsId becomes 2.
		Assert.Equal((100, 2, "100"), (Gold, PlayerPrefs.GetInt("WeaponsId"), TextOf("Gold")));
	}

	[Fact]
	public void Weapon_arrows_cycle_the_shown_weapon_wrapping_both_ways()
	{
		Menu();
		Tap("Store");
		// Joins the names of the shown weapons with commas, so two weapons shown at once would
		// fail the comparison.
		string shown() { return string.Join(",", Enumerable.Range(1, 4).Where(n => Shown("Weapon" + n)).Select(n => "Weapon" + n)); }
		Assert.Equal("Weapon1", shown());
		// Back from Weapon1 wraps to Weapon4, and Next from Weapon4 wraps to Weapon1.
		Tap("Back_Weapon");
		Assert.Equal("Weapon4", shown());
		Tap("Next_Weapon");
		Assert.Equal("Weapon1", shown());
		Tap("Next_Weapon");
		Assert.Equal("Weapon2", shown());
	}

	[Fact]
	public void Settings_toggle_and_save_sound_and_music_and_reload_the_saved_sensitivity()
	{
		// A saved value of 1 means music off, so the background source is silent on load and the
		// toggle shows off.
		PlayerPrefs.SetInt("MusicValue", 1);
		Menu();
		AudioSource music = Game.ref_soundController.ref_AudioSourceBG;
		Assert.False(music.isPlaying);
		Tap("Setting");
		Assert.Equal(("toggle_on", "toggle_off"), (SpriteOf("Sound"), SpriteOf("Music")));
		Assert.Equal(0.5f, At("Sensitivity").GetComponent<Slider>().value);
		// Toggling saves the opposite number: music on writes 0, and sound off writes 1.
		Tap("Music");
		Assert.True(music.isPlaying);
		Assert.Equal((0, "toggle_on"), (PlayerPrefs.GetInt("MusicValue"), SpriteOf("Music")));
		Tap("Sound");
		Assert.Equal((1, "toggle_off"), (PlayerPrefs.GetInt("SoundValue"), SpriteOf("Sound")));
		Tap("Music");
		Assert.False(music.isPlaying);
		// After Restart the slider reads 0.8 instead of the 0.5 default, so the slid value was
		// saved.
		Assert.Equal("", Do("slide Sensitivity 0.8"));
		Tap("Settings_OK");
		Assert.False(Shown("Settings_Dialog"));
		Restart();
		Tap("Setting");
		Assert.Equal(("toggle_off", "toggle_off", 0.8f), (SpriteOf("Sound"), SpriteOf("Music"), At("Sensitivity").GetComponent<Slider>().value));
	}

	[Fact]
	public void Device_language_is_the_default_a_tapped_language_is_saved_redraws_every_label_and_survives_a_restart()
	{
		// The device language is read from this variable; the finally block clears it so later
		// tests do not inherit it.
		Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", "French");
		try
		{
			Menu();
			// Labels are still English on first load and show French only after a visit to the
			// language screen.
			Assert.Equal("Play", TextOf("Play/Label"));
			Tap("Language");
			Assert.Equal(("Default(French)", "flag_fr", "French"), (TextOf("Default_Language"), SpriteOf("Default_Flag"), PlayerPrefs.GetString("setlanguage")));
			Tap("Back");
			Assert.Equal(("Jouer", "Langues"), (TextOf("Play/Label"), TextOf("Language/Label")));
			Tap("Language");
			Tap("Arabic");
			Assert.Equal("Arabic", PlayerPrefs.GetString("setlanguage"));
			// The chosen language gets the selected sprite and a green label; the others get the
			// normal sprite and white.
			Assert.Equal(("language_selected", "language_normal"), (SpriteOf("Arabic"), SpriteOf("French")));
			Assert.Equal((Color.green, Color.white), (At("Arabic/Label").GetComponent<Text>().color, At("French/Label").GetComponent<Text>().color));
			Tap("Back");
			Assert.Equal("بعلا", TextOf("Play/Label"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", null);
		}
		// Runs after the variable is cleared, so Arabic comes back from the saved value, not from
		// the device language.
		Restart();
		Assert.Equal(("بعلا", "Arabic"), (TextOf("Play/Label"), PlayerPrefs.GetString("setlanguage")));
		Tap("Language");
		Assert.Equal(("Arabic", "language_selected"), (PlayerPrefs.GetString("setlanguage"), SpriteOf("Arabic")));
	}

	[Fact]
	public void Exit_dialog_shows_the_promo_games_NO_closes_it_a_promo_opens_the_store_and_YES_quits()
	{
		Menu();
		Host.Printed.Clear();
		Tap("Exit");
		Assert.True(Shown("Exit_Dialog") && !Shown("World"));
		Assert.Contains("ad stand-in: interstitial", Host.Printed);
		Assert.Equal(new[] { "promo_game1", "promo_game2", "promo_game3" }, new[] { 1, 2, 3 }.Select(n => SpriteOf("Hot_Game" + n)));
		// A promo tap prints a store URL and leaves the dialog open; NO then closes it.
		Tap("Hot_Game2");
		Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=ExampleGameStudio", Host.Printed);
		Tap("NO");
		Assert.True(!Shown("Exit_Dialog") && Shown("World"));
		Tap("Exit");
		Tap("YES");
		// YES only sets the host's quit request, which is what is checked.
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void Free_coins_adds_100_gold_on_each_opening_and_BACK_brings_the_fake_world_back()
	{
		Menu();
		// Each opening adds 100 gold: 0 becomes 100, and a second opening makes 200.
		Tap("FreeCoins");
		Assert.Equal((100, "100"), (Gold, TextOf("Gold")));
		Assert.True(Shown("Reward_Text") && !Shown("No_Video_Text") && !Shown("World"));
		Tap("BACK");
		Assert.True(!Shown("Video_Dialog") && Shown("World"));
		Tap("FreeCoins");
		Assert.Equal(200, Gold);
	}

	[Fact]
	public void Loading_screen_waits_2s_then_shows_the_progress_and_loads_the_chosen_mission()
	{
		// Saved as unlocked so the Mission2 tap selects it instead of buying it.
		PlayerPrefs.SetInt("UnlockedMissions", 2);
		PlayerPrefs.SetString("setlanguage", "French");
		Menu();
		Tap("Play");
		Tap("Mission2");
		Tap("Next");
		Tap("Continue");
		Image bar = At("Loading_Bar").GetComponent<Image>();
		// The background sprite and text follow the saved French language.
		Assert.Equal(("loading_bg_fr", "Chargement..."), (SpriteOf("Loading_BG"), TextOf("Loading_Text")));
		// With the 0.3 s from the Continue tap, this is about 1.9 s, under the 2 s wait, so the
		// bar is still empty.
		Wait(1.6f);
		Assert.Equal((0f, "0 %"), (bar.fillAmount, TextOf("Loading_Percent")));
		// Steps one frame at a time, at most 30 frames, until the bar starts to fill, so the next
		// checks land just after the wait.
		for (int i = 0; i < 30 && bar.fillAmount == 0f; i++)
			Wait(1f / 60f);
		Assert.InRange(bar.fillAmount, 0.1f, 0.9f);
		// The label is the fill times 100, rounded, then " %"; a fill of 0.25 shows "25 %".
		Assert.Equal(Mathf.Round(bar.fillAmount * 100) + " %", TextOf("Loading_Percent"));
		Wait(0.5f);
		// Another half second finishes the load, and Mission2 becomes the loaded scene.
		Assert.Equal("Mission2", Application.loadedLevelName);
	}

	[Fact]
	public void Sounds_play_on_their_sources_cycle_their_lists_and_only_one_shots_play_with_sound_off()
	{
		Menu();
		Sound_Controller s = Game.ref_soundController;
		// Every play method on the controller, with the VIP voice called for argument 1.
		Action[] all = { s._BtnSound, s.playVoiceOvers, s.play_alert_Voices, s.playDeathVoice, s.play_whistle_fishes, s.play_Skip_Sound,
			() => s.play_VIP_voice(1), s.play_HeadShoot, s.play_Intraction_Sound, s.cage_HITSound, s.playGameComplete, s.playGameFailed,
			s.ref_bomb_Planted, s.ref_bomb_Difused, s.ref_terrorist_Wins };
		foreach (Action play in all)
			play();
		// The background list starts with the menu music played at load, and then each clip in
		// call order.
		Assert.Equal(new[] { "menu_music", "button", "voice1", "whistle1", "voice_skip", "cage_hit", "game_complete", "game_failed", "bomb_planted", "bomb_defused", "terrorists_win" },
			s.ref_AudioSourceBG.played);
		Assert.Equal(new[] { "alert1", "death1" }, s.ref_AudioSource_Enemies.played);
		Assert.Equal(new[] { "vip_thanks", "head_shot", "civilian" }, s.ref_AudioSource_VIP.played);
		// Voice-overs cycle: after voice1, eight more calls give voice2 to voice7, then
		// voice_skip, then voice1 again; the first 11 entries are skipped.
		for (int i = 0; i < 8; i++)
			s.playVoiceOvers();
		Assert.Equal(new[] { "voice2", "voice3", "voice4", "voice5", "voice6", "voice7", "voice_skip", "voice1" }, s.ref_AudioSourceBG.played.Skip(11));
		// Three more alert calls end on alert1 again, so the alert list wraps.
		for (int i = 0; i < 3; i++)
			s.play_alert_Voices();
		Assert.Equal("alert1", s.ref_AudioSource_Enemies.played.Last());

		// Status 1 turns sound off: replaying every method prints nothing, and only the direct
		// one-shot prints its clip.
		Game.ref_Constants._Set_Sound_Status(1);
		int before = Host.Printed.Count;
		foreach (Action play in all)
			play();
		s.ref_play_one_shot(s.gameComplete);
		Assert.Equal(new[] { "clip: game_complete" }, Host.Printed.Skip(before));
	}
}
