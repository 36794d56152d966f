/*
 * Checks menu rules against saved PlayerPrefs: how many missions and levels open, weapon, medkit
 * and armor purchases with their refusal popup, and the back history of screens. Each test opens
 * the menu, then taps buttons by name and reads screens, lock icons, gold and saved counts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the menus rest on: unlock counts, purchases, history.</summary>
public class MenuRuleTests : MenuTest
{
	[Fact]
	public void Saved_mission_count_past_the_three_shown_opens_all_three()
	{
		PlayerPrefs.SetInt("UnlockedMissions", 7);
		Menu();
		Tap("Play");
		// A saved count of 7 opens all three missions shown and no more.
		Assert.Equal(new[] { false, false, false }, new[] { 1, 2, 3 }.Select(n => Shown("Mission" + n + "/Lock")));
		Tap("Mission3");
		// Tapping the third mission selects it.
		Assert.Equal(3, Game.selected_Mission);
	}

	[Fact]
	public void Finishing_level_five_of_the_first_mission_on_a_first_run_unlocks_the_second()
	{
		Menu();
		Tap("Play");
		Game.selected_Level = 5;
		Game.unlockNextLevel();
		// Finishing level 5 with no saved mission count raises the unlocked missions to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedMissions"));
	}

	[Fact]
	public void Levels_open_by_the_chosen_missions_own_count_which_defaults_to_one()
	{
		PlayerPrefs.SetInt("UnlockedMissions", 2);
		PlayerPrefs.SetInt("Mission1Levels", 5);
		Menu();
		Tap("Play");
		Tap("Mission2");
		int[] levels = { 1, 2, 3, 4, 5 };
		// Mission 2 has no saved level count, so only level 1 opens, whatever mission 1's count
		// is.
		Assert.Equal(levels.Select(n => n == 1), levels.Select(n => At("Level" + n).GetComponent<Button>().enabled));
		Assert.Equal(levels.Select(n => n > 1), levels.Select(n => Shown("Level" + n + "/Lock")));
	}

	[Fact]
	public void Weapon_is_refused_without_the_gold_then_bought_once_with_it()
	{
		Menu();
		Tap("Store");
		Tap("Next_Weapon");
		Tap("Next_Weapon");
		Tap("Buy_Weapon3");
		Assert.True(Shown("Purchase_Refused") && !Shown("Purchase_Done"));
		// Without gold, the purchase is refused, and neither gold nor ownership changes.
		Assert.Equal((0, 0), (Gold, PlayerPrefs.GetInt("Weapon_Sub_Item2")));
		Tap("Purchase_Cancel");
		Assert.False(Shown("Purchase_Popup"));
		PlayerPrefs.SetInt("Gold", 500);
		Tap("Buy_Weapon3");
		Assert.True(Shown("Purchase_Done") && !Shown("Purchase_Refused"));
		// With 500 gold, weapon 3 costs 200, is saved as owned and is equipped.
		Assert.Equal((300, 1, 1), (Gold, PlayerPrefs.GetInt("Weapon_Sub_Item2"), PlayerPrefs.GetInt("Shotgun")));
		Assert.True(At("Weapon3/Equipped").GetComponent<Text>().enabled);
		Tap("Purchase_OK");
		// An owned weapon's buy button is no longer interactable.
		Assert.Equal("Buy_Weapon3 is not interactable", Do("tap Buy_Weapon3"));
		Find<Store_Inventroy>().ItemClicked(1, 2);
		// Clicking the owned item through ItemClicked again takes no gold and opens no popup.
		Assert.Equal(300, Gold);
		Assert.False(Shown("Purchase_Popup"));
	}

	[Fact]
	public void Medkits_and_armor_add_their_pack_quantity_on_every_purchase_until_the_gold_runs_out()
	{
		PlayerPrefs.SetInt("Gold", 1000);
		Menu();
		Tap("Store");
		Tap("Tab_Medkits");
		foreach (string pack in new[] { "Buy_Medkit1", "Buy_Medkit2", "Buy_Medkit1" })
		{
			Tap(pack);
			Tap("Purchase_OK");
		}
		// Two packs of one kind and one of the other give 8 medkits for 300 gold.
		Assert.Equal((8, "8", 700), (PlayerPrefs.GetInt("Madikit"), TextOf("Medkits_Owned"), Gold));
		Tap("Tab_Armor");
		Tap("Buy_Armor2");
		Tap("Purchase_OK");
		Tap("Buy_Armor2");
		Assert.True(Shown("Purchase_Refused"));
		// One armor pack gives 5 armor for 400 gold. The second tap, with only 300 left, is
		// refused.
		Assert.Equal((5, 300), (PlayerPrefs.GetInt("Armor"), Gold));
	}

	[Fact]
	public void Refusal_popup_offers_the_IAP_screen_the_reward_video_and_Cancel_which_redraws_the_saved_weapons()
	{
		Menu();
		Tap("Store");
		Tap("Next_Weapon");
		Tap("Next_Weapon");
		Tap("Buy_Weapon3");
		Tap("Watch_Video");
		Assert.True(Shown("Video_Dialog"));
		// Watching the video from the refusal popup gives 100 gold here.
		Assert.Equal(100, Gold);
		Tap("BACK");
		PlayerPrefs.SetInt("Weapon_Sub_Item3", 1);
		Tap("Purchase_Cancel");
		Assert.True(!Shown("Purchase_Popup") && !Constants.isDialougeScreen);
		// Cancel redraws the weapons from saved prefs, so weapon 4, set as owned, can no longer be
		// bought.
		Assert.False(At("Buy_Weapon4").GetComponent<Button>().interactable);
		Tap("Buy_Weapon3");
		Tap("Buy_Coins");
		// Buy_Coins leaves the store for the IAP screen.
		Assert.True(Shown("IAP_Screen") && !Shown("Store_Screen"));
	}

	[Fact]
	public void Back_retraces_each_screen_once_down_to_the_main_menu()
	{
		Menu();
		GameObject[] screens = Game.ref_UIScreens.ref_screens;
		foreach (string button in new[] { "Play", "Mission1", "Next", "IAP" })
			Tap(button);
		foreach (string screen in new[] { "IAP_Screen", "Store_Screen", "GameModes_Screen", "MainMenu_Screen" })
		{
			// Exactly one screen is active at each step, and Back pops them in reverse order.
			Assert.Equal(new[] { screen }, screens.Where(s => s.activeSelf).Select(s => s.name));
			if (screen != "MainMenu_Screen")
				Tap("Back");
		}
		// Back at the main menu, Exit and World are shown.
		Assert.True(Shown("Exit") && Shown("World"));
	}
}
