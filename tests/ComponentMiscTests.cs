using System;
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation;
using GooglePlayGames;
using GooglePlayGames.Native;
using UnityEngine;
using Xunit;

/// <summary>Jobs 33 to 36: ExitButton, the inventory examples, the small scripts and the SDK pieces.</summary>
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
		fire.Press();
		Host.Frame(1f / 60f);
		fire.Release();
		Host.Frame(1f / 60f);
		Assert.Contains("Error: Scene 'StartMenu' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.", Host.Printed);
		Assert.Equal("", Application.loadedLevelName);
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
			db.items.Add(new InvBaseItem { id16 = 1, slot = InvBaseItem.Slot.Weapon, minItemLevel = 3, maxItemLevel = 5 });
			db.items.Add(new InvBaseItem { id16 = 2, slot = InvBaseItem.Slot.Shield });
			hero = Make<EquipItems>("Hero").gameObject;
			hero.GetComponent<EquipItems>().itemIDs = new[] { 1, 99 };
			button = Make<EquipRandomItem>("RandomItem");
		});
		Host.Frame(1f / 60f);
		InvGameItem sword = hero.GetComponent<InvEquipment>().equippedItems[(int)InvBaseItem.Slot.Weapon];
		Assert.Same(db.items[0], sword.baseItem);
		Assert.Equal(1, sword.id);
		Assert.InRange(sword.itemLevel, 3, 5);
		Assert.InRange((int)sword.quality, 0, 11);
		Assert.Contains("Warning: Can't resolve the item ID of 99", Host.Printed);
		Assert.Null(hero.GetComponent<EquipItems>());
		button.SendMessage("OnClick"); // no equipment: nothing
		InvEquipment dummy = Make<InvEquipment>("Dummy");
		button.equipment = dummy;
		button.SendMessage("OnClick");
		InvGameItem item = dummy.equippedItems.Single(i => i != null);
		Assert.Equal(db.items.IndexOf(item.baseItem), item.id);
	}

	[Fact]
	public void FruitSalad_and_V_log_in_order_Damage_Test_logs_and_Fake_does_nothing()
	{
		Damage_Test dummy = null;
		Host.Build(() =>
		{
			Make<FruitSalad>("Salad");
			Make<V>("V");
			Make<Fake>("Fake");
			dummy = Make<Damage_Test>("Dummy");
		});
		Wait(0.1f);
		Assert.Equal(new[] { "I AM Parent FRUIT", "I AM Child FRUIT", "I AM Rowan", "I AM Rowan", "I AM Ellis via new" }, Host.Printed);
		dummy.SendMessage("Damage_weldenia");
		Assert.Equal("MEIN MARR GAI RAFAEL MOON", Host.Printed.Last());
	}

	[Fact]
	public void EventManager_UIStatus_reaches_its_listeners_and_throws_without_one()
	{
		Assert.Throws<NullReferenceException>(() => EventManager.UIStatus(1));
		var got = new List<int>();
		Action<int> listener = got.Add;
		EventManager.updateUI += listener;
		try { EventManager.UIStatus(3); }
		finally { EventManager.updateUI -= listener; }
		Assert.Equal(new[] { 3 }, got);
	}

	[Fact]
	public void WeaponsHandler_registers_in_Awake_and_Template_Settings_hands_out_fonts_and_backgrounds()
	{
		WeaponsHandler weapons = null;
		Host.Build(() => weapons = Make<WeaponsHandler>("Weapons"));
		Assert.Same(weapons, Game_Controller.Instance.ref_weaponsHandler);
		Template_Settings t = Make<Template_Settings>("Template");
		t.ref_Text_Font = new[] { new Font(), new Font() };
		t.ref_bg_Sprite = new[] { new Sprite() };
		Assert.Same(t.ref_Text_Font[1], t.get_Font(1));
		Assert.Same(t.ref_bg_Sprite[0], t.get_BG(0));
	}

	[Fact]
	public void UnsupportedAppStateClient_refuses_every_call_with_its_message_and_a_null_message()
	{
		var client = new UnsupportedAppStateClient("Cloud save is not supported here");
		Assert.Equal("Cloud save is not supported here", Assert.Throws<NotImplementedException>(() => client.LoadState(0, null)).Message);
		Assert.Equal("Cloud save is not supported here", Assert.Throws<NotImplementedException>(() => client.UpdateState(1, new byte[1], null)).Message);
		Assert.Throws<ArgumentNullException>(() => new UnsupportedAppStateClient(null));
	}

	sealed class Extras : MediationExtras
	{
		public override string AndroidMediationExtraBuilderClassName { get { return "a.Builder"; } }
		public override string IOSMediationExtraBuilderClassName { get { return "IOSBuilder"; } }
	}

	[Fact]
	public void PluginVersion_ad_event_args_and_MediationExtras()
	{
		Assert.Equal(Convert.ToInt32(PluginVersion.VersionKey, 16), PluginVersion.VersionInt);
		string failed = null;
		EventHandler<AdFailedToLoadEventArgs> onFailed = (s, e) => failed = e.Message;
		onFailed(null, new AdFailedToLoadEventArgs { Message = "No fill" });
		Assert.Equal("No fill", failed);
		var reward = new Reward { Type = "coins", Amount = 100 };
		Assert.Equal(("coins", 100.0), (reward.Type, reward.Amount));
		Assert.Null(new CustomNativeEventArgs().nativeAd);
		var extras = new Extras();
		Assert.Empty(extras.Extras);
		extras.Extras["npa"] = "1";
		Assert.Equal("1", extras.Extras["npa"]);
	}
}
