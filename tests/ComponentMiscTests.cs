/*
 * Runs a mix of small components through the host and checks their visible effects: scene-load
 * errors, equipped items, printed lines, a registered handler and a static event. ExitButton
 * reacts to EasyButton press and release. The inventory tests fill an InvDatabase that EquipItems
 * and EquipRandomItem draw from. UnsupportedAppStateClient is called directly, without the host.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.Native;
using UnityEngine;
using Xunit;

/// <summary>ExitButton, the inventory examples, the small scripts and the SDK pieces.</summary>
public class ComponentMiscTests : ComponentTest
{
	[Fact]
	public void ExitButton_loads_StartMenu_on_any_button_release_and_it_is_not_in_the_build()
	{
		ExitButton exit = null;
		EasyButton fire = null;
		Host.Build(() =>
		{
			exit = Make<ExitButton>("Exit");
			fire = Make<EasyButton>("Fire");
			fire.buttonName = "Fire";
		});
		// A press and release across frames must try to load StartMenu. That scene isn't in the
		// build, so the load only logs an error and no level becomes loaded.
		fire.Press();
		Host.Frame(1f / 60f);
		fire.Release();
		Host.Frame(1f / 60f);
		Assert.Contains("Error: Scene 'StartMenu' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.", Host.Printed);
		Assert.Equal("", Application.loadedLevelName);
		// Once disabled, the exit button must leave nothing printed after a press and release.
		exit.enabled = false;
		Host.Printed.Clear();
		fire.Press();
		fire.Release();
		Assert.Empty(Host.Printed);
	}

	[Fact]
	public void EquipItems_equips_known_ids_and_goes_and_EquipRandomItem_equips_from_the_first_database()
	{
		InvDatabase db = null;
		GameObject hero = null;
		EquipRandomItem button = null;
		Host.Build(() =>
		{
			db = Make<InvDatabase>("Items");
			// Item id 1 is a weapon with levels 3 to 5 and id 2 a shield; EquipItems asks for 1
			// and for 99, which no item has.
			db.items.Add(new InvBaseItem { id16 = 1, slot = InvBaseItem.Slot.Weapon, minItemLevel = 3, maxItemLevel = 5 });
			db.items.Add(new InvBaseItem { id16 = 2, slot = InvBaseItem.Slot.Shield });
			hero = Make<EquipItems>("Hero").gameObject;
			hero.GetComponent<EquipItems>().itemIDs = new[] { 1, 99 };
			button = Make<EquipRandomItem>("RandomItem");
		});
		Host.Frame(1f / 60f);
		// The equipped weapon keeps the database entry as its base item, with a level in 3 to 5
		// and a quality in 0 to 11. Id 99 only logs a warning, and EquipItems removes itself
		// afterwards.
		InvGameItem sword = hero.GetComponent<InvEquipment>().equippedItems[(int)InvBaseItem.Slot.Weapon];
		Assert.Same(db.items[0], sword.baseItem);
		Assert.Equal(1, sword.id);
		Assert.InRange(sword.itemLevel, 3, 5);
		Assert.InRange((int)sword.quality, 0, 11);
		Assert.Contains("Warning: Can't resolve the item ID of 99", Host.Printed);
		Assert.Null(hero.GetComponent<EquipItems>());
		// With no equipment set, the click does nothing. With one set, exactly one slot fills, and
		// the item's id is its base item's index in the database.
		button.SendMessage("OnClick"); // no equipment: nothing
		InvEquipment dummy = Make<InvEquipment>("Dummy");
		button.equipment = dummy;
		button.SendMessage("OnClick");
		InvGameItem item = dummy.equippedItems.Single(i => i != null);
		Assert.Equal(db.items.IndexOf(item.baseItem), item.id);
	}

	[Fact]
	public void FruitSalad_Over_Ride_and_Damage_Test_log_WeaponsHandler_registers_and_EventManager_reaches_its_listener()
	{
		Damage_Test dummy = null;
		WeaponsHandler weapons = null;
		Host.Build(() =>
		{
			Make<FruitSalad>("Salad");
			Make<Over_Ride>("Over_Ride");
			dummy = Make<Damage_Test>("Dummy");
			weapons = Make<WeaponsHandler>("Weapons");
		});
		Wait(0.1f);
		// The five construction lines must appear in this order within 0.1 s of the build.
		Assert.Equal(new[] { "I AM Parent FRUIT", "I AM Child FRUIT", "I AM Rowan", "I AM Rowan", "I AM Ellis via new" }, Host.Printed);
		dummy.SendMessage("Damage_weldenia");
		Assert.Equal("MEIN MARR GAI RAFAEL MOON", Host.Printed.Last());
		Assert.Same(weapons, Game_Controller.Instance.ref_weaponsHandler);
		var got = new List<int>();
		Action<int> listener = got.Add;
		// The listener is removed in finally, so the static event doesn't keep it past this test
		// even when UIStatus throws.
		EventManager.updateUI += listener;
		try { EventManager.UIStatus(3); }
		finally { EventManager.updateUI -= listener; }
		Assert.Equal(new[] { 3 }, got);
	}

	[Fact]
	public void UnsupportedAppStateClient_refuses_every_call_with_its_message_and_a_null_message()
	{
		var client = new UnsupportedAppStateClient("Cloud save is not supported here");
		// Each call throws NotImplementedException carrying the constructor's message, and a null
		// message is refused at construction.
		Assert.Equal("Cloud save is not supported here", Assert.Throws<NotImplementedException>(() => client.LoadState(0, null)).Message);
		Assert.Equal("Cloud save is not supported here", Assert.Throws<NotImplementedException>(() => client.UpdateState(1, new byte[1], null)).Message);
		Assert.Throws<ArgumentNullException>(() => new UnsupportedAppStateClient(null));
	}
}
