/*
 * Builds the main menu scene in code and wires each component's references and button listeners.
 * Build first creates the session managers and the fake world, then a canvas that holds
 * Store_Inventroy and UIScreens, then each screen in turn. The array given to
 * UIScreens.ref_screens fixes each screen's index, so its order must stay in step with the
 * screens. The video dialog and loading screen are made last, and each is shared by two screens.
 * Buttons and labels go through Btn and Label, which attach localisation handlers keyed by BN or
 * TN values.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using BN = Buttons_Handler.Buttons_Name;
using TN = Text_Handler.Text_Name;

/// <summary>The "Main_MenuS" scene: kept managers, the fake world, the top bar, the screens in
/// UIScreenSpot order (index 0 is the main menu), the reward dialog and the loading screen.</summary>
public static class MenuScene
{
	/// <summary>Language_Handler's order (0 to 6) and the placeholder art's suffixes.</summary>
	static readonly string[] Languages = { "English", "Chinese", "Dutch", "Japanese", "Portuguese", "French", "Arabic" };
	/// <summary>
	/// Native is each language's own name and becomes the button label; Codes drives the flag and
	/// loading-background sprite names. All three arrays share one order, so index i always names
	/// the same language.
	/// </summary>
	static readonly string[] Native = { "English", "中文", "Nederlands", "日本語", "Português", "Français", "العربية" };
	static readonly string[] Codes = { "en", "zh", "nl", "ja", "pt", "fr", "ar" };

	public static void Build()
	{
		// The managers are root objects outside the canvas and are created before anything else.
		Managers();
		GameObject fake = Make.Obj("Fake_World");
		Handle_fakeWorld world = fake.AddComponent<Handle_fakeWorld>();
		// ref_World gets the world Image's object, the part of the fake world that the FreeCoins,
		// daily and settings buttons hide or show through is_worldActive.
		world.ref_World = Make.Image("World", fake, "fake_world").gameObject;

		GameObject canvas = Make.Obj("Canvas");
		Store_Inventroy inventory = canvas.AddComponent<Store_Inventroy>();
		UIScreens screens = canvas.AddComponent<UIScreens>();
		TopBar(canvas);
		MainMenuUI menu = MainMenu(canvas, world);
		// Index 1 is an empty inactive object, so the screens after it keep the indexes the array
		// below gives them.
		GameObject unused = Make.Obj("Unused_Screen1", canvas, false);
		Level_SelectionUI levels = GameModes(canvas);
		Store_ScreenUI store = Store(canvas, inventory);
		GameObject iap = IAP(canvas);
		GameObject weaponSelection = Make.Obj("WeaponSelection_Screen", canvas, false);
		// The languages screen is kept on the main menu as Language_Pannel and reused as index 6
		// below.
		menu.Language_Pannel = LanguagesScreen(canvas);
		GameObject friends = Make.Obj("FriendSelection_Screen", canvas, false);
		// Indexes: 0 main menu, 1 empty, 2 game modes, 3 store, 4 IAP, 5 weapon selection, 6
		// languages, 7 friend selection. Level_SelectionUI sits on the Levels panel inside
		// GameModes_Screen, so its parent's object is the screen itself.
		screens.ref_screens = new[] { menu.gameObject, unused, levels.transform.parent.gameObject, store.gameObject, iap,
			weaponSelection, menu.Language_Pannel, friends };

		// The chained assignments hand one video dialog and one loading screen to both fields, so
		// both screens open the same objects.
		menu.Video_Dialouge = store.Video_Dialouge = VideoDialog(canvas);
		levels.LoadingScreen = store.LoadingScreen = Loading(canvas);
	}

	/// <summary>The managers the menu keeps for the whole session (later copies destroy themselves).</summary>
	public static void Managers()
	{
		// Each manager is its own root object with one component, apart from Sound_Controller,
		// which also owns child audio sources.
		Make.Add<Constants>("Constants");
		GameObject go = Make.Obj("Sound_Controller");
		// The menu music goes on the Sound_Controller object's own AudioSource; the enemy and VIP
		// sources are child objects, so each has a separate player.
		go.AddComponent<AudioSource>().clip = Make.Clip("menu_music");
		Sound_Controller sound = go.AddComponent<Sound_Controller>();
		sound.ref_AudioSource_Enemies = Make.Add<AudioSource>("Enemies_Source", go);
		sound.ref_AudioSource_VIP = Make.Add<AudioSource>("VIP_Source", go);
		sound.ButtonSound = Make.Clip("button");
		sound.civilianIntraction_Sound = Make.Clip("civilian");
		sound.head_shoot = Make.Clip("head_shot");
		sound.cage_hit = Make.Clip("cage_hit");
		sound.ref_bombPlanted = Make.Clip("bomb_planted");
		sound.ref_bombDefused = Make.Clip("bomb_defused");
		sound.ref_terrorsitWin = Make.Clip("terrorists_win");
		sound.gameComplete = Make.Clip("game_complete");
		sound.gameFailed = Make.Clip("game_failed");
		// Eight voice-over clips, with the skip voice last after voice1 to voice7.
		sound.VoiceOvers = Make.Clips("voice1", "voice2", "voice3", "voice4", "voice5", "voice6", "voice7", "voice_skip");
		sound.Voices_Alert = Make.Clips("alert1", "alert2", "alert3");
		sound.ref_vip_voices = Make.Clips("vip_help", "vip_thanks");
		sound.DeathVoiceOvers = Make.Clips("death1", "death2", "death3");
		sound.ref_whistles = Make.Clips("whistle1", "whistle2", "whistle3");
		UI_Theme theme = Make.Add<UI_Theme>("UI_Theme");
		// One font per script group, going by their names: Latin, CJK and Arabic.
		theme.ref_Text_Font = new[] { Make.Font("font_latin"), Make.Font("font_cjk"), Make.Font("font_arabic") };
		theme.ref_bg_Sprite = Make.Sprites("button_bg_blue", "button_bg_green");
		Make.Add<ActionHandler>("ActionHandler");
	}

	static void TopBar(GameObject canvas)
	{
		// The bar is created active, unlike the screens; only Back starts hidden. Each button
		// passes its own name to TopBarUI.ButtonClicked.
		GameObject bar = Make.Obj("TopBar", canvas);
		TopBarUI top = bar.AddComponent<TopBarUI>();
		Make.Image("Gold_Icon", bar, "gold_icon");
		top.Gold_text = Make.Text("Gold", bar, "0");
		Make.Image("Gems_Icon", bar, "gems_icon");
		top.Gems_Text = Make.Text("Gems", bar, "0");
		top.ExitButton = Btn("Exit", bar, () => top.ButtonClicked("Exit"), BN.exith).gameObject;
		top.BackButton = Btn("Back", bar, () => top.ButtonClicked("Back"), BN.back, false).gameObject;
		Btn("Store", bar, () => top.ButtonClicked("Store"), BN.store);
		// IAP takes a TN key, so its label is localised by a Text_Handler on the label rather than
		// by a Buttons_Handler on the button.
		Btn("IAP", bar, () => top.ButtonClicked("IAP"), TN.inapp);
		Btn("MoreApps", bar, () => top.ButtonClicked("MoreApps"), BN.more);
	}

	static MainMenuUI MainMenu(GameObject canvas, Handle_fakeWorld world)
	{
		GameObject screen = Make.Obj("MainMenu_Screen", canvas);
		MainMenuUI menu = screen.AddComponent<MainMenuUI>();
		// click builds a listener that passes a fixed name to ButtonClicked; each call captures
		// its own string.
		UnityAction click(string name) => () => menu.ButtonClicked(name);
		Btn("Play", screen, click("Play"), BN.play);
		Btn("Setting", screen, click("Setting"), BN.setting);
		// The reward dialog hides the fake world that its BACK shows again.
		Btn("FreeCoins", screen, click("FreeCoins"), BN.free).onClick.AddListener(() => world.is_worldActive(false));
		Btn("Daily_Reward", screen, click("Daily_Reward"), TN.daily);
		Btn("Language", screen, click("Language"), BN.languages);
		Btn("Game_Featured", screen, click("Game_Featured"), TN.hotgames);
		Btn("RateUs", screen, click("RateUs"), BN.rate);
		// This button sends lower-case remove_ads and has a fixed English label, so it is not
		// localised.
		menu.removeAdsButton = Btn("Remove_Ads", screen, click("remove_ads"), "No Ads").gameObject;
		// Both dialogs start inactive under the main menu screen; MainMenuUI reaches them through
		// these fields.
		menu.SettingDialouge = Settings(screen, world);
		menu.ExitDialouge = ExitDialog(screen);

		// The daily panel starts hidden. Its close button hides the panel and shows the world
		// again on its own, without calling MainMenuUI.
		GameObject daily = menu.Daily_Panel = Make.Obj("Daily_Panel", screen, false);
		Label("Daily_Title", daily, TN.daily);
		Label("Daily_Text", daily, TN.youcanclaimyourreward);
		Button close = Btn("Daily_Close", daily, () => daily.SetActive(false), BN.back);
		close.onClick.AddListener(() => world.is_worldActive(true));
		return menu;
	}

	static GameObject Settings(GameObject parent, Handle_fakeWorld world)
	{
		// Inactive under the main menu screen, so it appears only when MainMenuUI activates
		// SettingDialouge.
		GameObject dialog = Make.Obj("Settings_Dialog", parent, false);
		Setting_Screen settings = dialog.AddComponent<Setting_Screen>();
		Label("Settings_Title", dialog, TN.setting);
		Label("Sound_Label", dialog, TN.sound);
		// Sound and Music are plain buttons with no label child; Setting_Screen gets OnSprite and
		// OffSprite below for them.
		settings.Sound_btn = Make.Button("Sound", dialog, () => settings.ButtonClicked("Sound")).gameObject;
		Label("Music_Label", dialog, TN.music);
		settings.Music_btn = Make.Button("Music", dialog, () => settings.ButtonClicked("Music")).gameObject;
		Label("Sensitivity_Label", dialog, TN.sensitivity);
		settings.sensitivity_Slider = Make.Add<Slider>("Sensitivity", dialog);
		// The slider's new value is discarded: every change calls Set_Sensitivity with no
		// argument.
		settings.sensitivity_Slider.onValueChanged.AddListener(value => settings.Set_Sensitivity());
		settings.OnSprite = Make.Sprite("toggle_on");
		settings.OffSprite = Make.Sprite("toggle_off");
		// OK first reports to Setting_Screen and then shows the fake world again, in the order the
		// listeners were added.
		Btn("Settings_OK", dialog, () => settings.ButtonClicked("OK"), "OK").onClick.AddListener(() => world.is_worldActive(true));
		return dialog;
	}

	static GameObject ExitDialog(GameObject parent)
	{
		GameObject dialog = Make.Obj("Exit_Dialog", parent, false);
		Exit_Screen exit = dialog.AddComponent<Exit_Screen>();
		Label("Exit_Title", dialog, TN.exith);
		Label("Exit_Question", dialog, TN.exitd);
		Label("Hot_Games", dialog, TN.hotgames);
		// Three hot-game entries with iD 0 to 2, each with a name, a sprite and the Image of its
		// own clickable button.
		exit.ref_Hot_Games = new Exit_Screen.Ref_HotGames_Meta[3];
		for (int i = 0; i < 3; i++)
		{
			// id copies i, so each listener keeps its own value; capturing i itself would leave
			// all three passing the loop's final value, 3.
			int id = i;
			exit.ref_Hot_Games[i] = new Exit_Screen.Ref_HotGames_Meta
			{
				item_Name = "Promo Game " + (i + 1), iD = i, game_Sprite = Make.Sprite("promo_game" + (i + 1)),
				game_Image = Make.Button("Hot_Game" + (i + 1), dialog, () => exit.ButtonClicked(id)).GetComponent<Image>()
			};
		}
		// YES and NO go to BaiscButton, while the hot-game buttons use ButtonClicked with an
		// index.
		Btn("YES", dialog, () => exit.BaiscButton("YES"), BN.yes);
		Btn("NO", dialog, () => exit.BaiscButton("NO"), BN.no);
		return dialog;
	}

	/// <summary>Screen 2: the missions and the chosen mission's levels with their animals.</summary>
	static Level_SelectionUI GameModes(GameObject canvas)
	{
		// The screen holds two panels, Missions and Levels, both active whenever the screen is.
		GameObject screen = Make.Obj("GameModes_Screen", canvas, false);
		GameObject missions = Make.Obj("Missions", screen);
		Mission_SelectionUI ms = missions.AddComponent<Mission_SelectionUI>();
		Label("Missions_Title", missions, TN.missions);
		// Mission 1 costs 0 gold, mission 2 300 and mission 3 600; prices[i] sets both the lock's
		// price text and Missions_Meta.price.
		int[] prices = { 0, 300, 600 };
		TN[] names = { TN.deathvalley, TN.mysteriousland, TN.unleashthebeast };
		ms.ref_total_missions = new Mission_SelectionUI.Missions_Meta[3];
		for (int i = 0; i < 3; i++)
		{
			// ButtonClicked gets the 1-based mission number while ref_total_missions is 0-based:
			// Mission2 calls ButtonClicked(2) and sits at index 1.
			int n = i + 1;
			Button b = Btn("Mission" + n, missions, () => ms.ButtonClicked(n), names[i]);
			Image lockImg = Make.Image("Lock", b.gameObject, "lock");
			Make.Text("Price", lockImg.gameObject, prices[i] + " gold");
			ms.ref_total_missions[i] = new Mission_SelectionUI.Missions_Meta { ref_mission = b.gameObject, ref_lockImg = lockImg.gameObject, price = prices[i] };
		}
		// The popup starts hidden; its OK button calls Disable_POPUP directly.
		ms.ref_popUP = Make.Obj("Mission_Popup", missions, false);
		ms.ref_heading = Make.Text("Heading", ms.ref_popUP);
		ms.ref_msg = Make.Text("Message", ms.ref_popUP);
		Btn("Popup_OK", ms.ref_popUP, ms.Disable_POPUP, "OK");

		GameObject panel = Make.Obj("Levels", screen);
		Level_SelectionUI levels = panel.AddComponent<Level_SelectionUI>();
		Animal_Selection_Handler animals = panel.AddComponent<Animal_Selection_Handler>();
		Label("Levels_Title", panel, TN.levels);
		levels.NormalSprite = Make.Sprite("level_normal");
		levels.ClickedSprite = Make.Sprite("level_selected");
		// Five animals, one per level; the array length sizes both the level and animal arrays.
		string[] animal = { "Stag", "Lion", "Elephant", "Bear", "Giraffe" };
		levels.ref_total_levels = new Level_SelectionUI.Levels_Meta[animal.Length];
		animals.ref_Animals_Details = new Animal_Selection_Handler.Animals_Details[animal.Length];
		for (int i = 0; i < animal.Length; i++)
		{
			int n = i + 1;
			// One click reaches two handlers: Level_SelectionUI gets the 1-based level n,
			// Animal_Selection_Handler the 0-based n - 1, so Level3 sends 3 and 2.
			Button b = Btn("Level" + n, panel, () => levels.ButtonClicked(n), "" + n);
			b.onClick.AddListener(() => animals.Click_Animal(n - 1));
			// The sprite name is animal_ plus the lower-case animal, so Stag gives animal_stag.
			Image picture = Make.Image("Animal", b.gameObject, "animal_" + animal[i].ToLower());
			// Each level button gets a Lock child and an inactive Selected child, which
			// Levels_Meta holds as objects.
			levels.ref_total_levels[i] = new Level_SelectionUI.Levels_Meta
			{
				ref_level = b.gameObject, ref_lockImg = Make.Image("Lock", b.gameObject, "lock").gameObject,
				ref_SelectedImg = Make.Image("Selected", b.gameObject, "level_normal", false).gameObject
			};
			// picture.sprite is read after Make.Image has set it, so the details hold the same
			// Sprite object the button shows.
			animals.ref_Animals_Details[i] = new Animal_Selection_Handler.Animals_Details
			{ ref_animal_name = animal[i], ref_animal_sprite = picture.sprite, ref_animal_image = picture };
		}
		// The name label and picture start on the stag, the first animal.
		animals.animal_name = Label("Animal_Name", panel, TN.stag);
		animals.animal_Image = Make.Image("Animal_Picture", panel, "animal_stag");
		animals.Next_Btn = Btn("Next", panel, () => levels.BasicButtonClick("Next"), BN.next).gameObject;
		return levels;
	}

	/// <summary>Screen 3: category tabs and panels (0 medkits, 1 weapons, 2 armor) and the purchase popup.</summary>
	static Store_ScreenUI Store(GameObject canvas, Store_Inventroy inventory)
	{
		GameObject screen = Make.Obj("Store_Screen", canvas, false);
		Store_ScreenUI store = screen.AddComponent<Store_ScreenUI>();
		// Store_Selection_Handler is added with no fields set here.
		screen.AddComponent<Store_Selection_Handler>();
		Label("Store_Title", screen, TN.store);
		inventory.ref_Madikit_Text = Make.Text("Medkits_Owned", screen, "0");
		// Tab i calls ButtonClicked(i) and matches ref_Pannles[i] and ref_Inventory_Types[i]: 0
		// medkits, 1 weapons, 2 armor.
		store.ref_Btns = new[]
		{
			Btn("Tab_Medkits", screen, () => store.ButtonClicked(0), BN.medikit).gameObject,
			Btn("Tab_Weapons", screen, () => store.ButtonClicked(1), BN.weapons).gameObject,
			Btn("Tab_Armor", screen, () => store.ButtonClicked(2), "Armor").gameObject,
		};
		// Only the weapons panel starts active, so the store opens showing weapons.
		GameObject medkits = Make.Obj("Medkits_Panel", screen, false);
		GameObject weapons = Make.Obj("Weapons_Panel", screen);
		GameObject armor = Make.Obj("Armor_Panel", screen, false);
		store.ref_Pannles = new[] { medkits, weapons, armor };
		// Medkits and armor share Consumables with their own keys, Madikit and Armor. Medkit packs
		// are 1 for 50 and 5 for 200 gold, armor packs 1 for 100 and 5 for 400.
		inventory.ref_Inventory_Types = new[]
		{
			Consumables(medkits, "Medkits", "Madikit", "Medkit", store, (1, 50), (5, 200)),
			Weapons(weapons, store),
			Consumables(armor, "Armor", "Armor", "Armor", store, (1, 100), (5, 400)),
		};

		store.videoBtn = Btn("Video_Offer", screen, () => store.BasicButtonClicked("Video"), BN.video).gameObject;
		store.Continue_Btn = Btn("Continue", screen, store.continueBtn, BN.continuee).gameObject;
		// Both result groups start inactive inside an inactive popup, so showing either one also
		// needs the popup itself active.
		GameObject popup = store.IsPurchaseSuccessDialouge = Make.Obj("Purchase_Popup", screen, false);
		GameObject congrats = store.congrats_Dialouge_Btns = Make.Obj("Purchase_Done", popup, false);
		Label("Congrats_Heading", congrats, TN.congratsh);
		Make.Text("Congrats_Text", congrats, "Purchase successful.");
		// OK after a purchase sends Cancel, the same name the refused group's back button sends.
		Btn("Purchase_OK", congrats, () => store.BasicButtonClicked("Cancel"), "OK");
		GameObject noCash = store.not_Enough_Cash_Dialouge_Btns = Make.Obj("Purchase_Refused", popup, false);
		Make.Text("Refused_Text", noCash, "Not enough gold.");
		Btn("Buy_Coins", noCash, () => store.BasicButtonClicked("Store"), BN.store);
		Btn("Watch_Video", noCash, () => store.BasicButtonClicked("Video"), BN.video);
		Btn("Purchase_Cancel", noCash, () => store.BasicButtonClicked("Cancel"), BN.back);
		return store;
	}

	/// <summary>A consumable category: each pack adds its quantity under the category's key.</summary>
	static Store_Inventroy.Inventory_Types Consumables(GameObject panel, string category, string key, string item,
		Store_ScreenUI store, params (int quantity, int price)[] packs)
	{
		// One sub-type and one Buy button per pack. Packs (1, 50) and (5, 200) give Medkit1 at 50
		// gold showing x1 and Medkit2 at 200 gold showing x5.
		var subs = new Store_Inventroy.Inventory_subTypes[packs.Length];
		for (int i = 0; i < packs.Length; i++)
		{
			// child copies i so each Buy button passes its own pack index.
			int child = i;
			Button buy = Btn("Buy_" + item + (i + 1), panel, () => store.SubItemClicked(child), BN.buy);
			subs[i] = new Store_Inventroy.Inventory_subTypes
			{
				inventory_Sub_name = item + (i + 1), ref_obj = buy, price = packs[i].price, quantity = packs[i].quantity,
				ref_quantityText = Make.Text("Quantity", buy.gameObject, "x" + packs[i].quantity),
				ref_priceText = Make.Text("Price", buy.gameObject, packs[i].price + " gold")
			};
		}
		// inventory_name labels the category, and _PlayerPrefesKey is the key named by the caller.
		return new Store_Inventroy.Inventory_Types { inventory_name = category, _PlayerPrefesKey = key, ref_Inventory_Sub_Types = subs };
	}

	/// <summary>The weapons category: one weapon shown at a time, Back/Next cycle them.</summary>
	static Store_Inventroy.Inventory_Types Weapons(GameObject panel, Store_ScreenUI store)
	{
		// Change_Weapons_Button is given the weapon item objects, not their Buy buttons, and the
		// Back and Next buttons below call it.
		Change_Weapons_Button cycle = panel.AddComponent<Change_Weapons_Button>();
		string[] guns = { "Pistol", "Rifle", "Shotgun", "Sniper" };
		// Pistol and Rifle cost 0, Shotgun 200 and Sniper 800 gold; each weapon counts as quantity
		// 1.
		int[] prices = { 0, 0, 200, 800 };
		var subs = new Store_Inventroy.Inventory_subTypes[guns.Length];
		cycle.weapons_Buttons = new GameObject[guns.Length];
		for (int i = 0; i < guns.Length; i++)
		{
			int child = i;
			// i == 0 makes only Weapon1 start active.
			GameObject item = cycle.weapons_Buttons[i] = Make.Obj("Weapon" + (i + 1), panel, i == 0);
			Make.Image("Picture", item, "weapon_" + guns[i].ToLower());
			Make.Text("Name", item, guns[i]);
			subs[i] = new Store_Inventroy.Inventory_subTypes
			{
				inventory_Sub_name = guns[i], price = prices[i], quantity = 1,
				ref_obj = Btn("Buy_Weapon" + (i + 1), item, () => store.SubItemClicked(child), BN.buy),
				equipped_text = Label("Equipped", item, TN.equipped),
				ref_priceText = Make.Text("Price", item, prices[i] + " gold")
			};
		}
		Btn("Back_Weapon", panel, cycle.Back_button, "<");
		Btn("Next_Weapon", panel, cycle.Next_button, ">");
		// Weapons use the same string as both category name and key.
		return new Store_Inventroy.Inventory_Types { inventory_name = "Weapons", _PlayerPrefesKey = "Weapons", ref_Inventory_Sub_Types = subs };
	}

	/// <summary>Screen 4: guns bought by id with gold (Weapons_Screen).</summary>
	static GameObject IAP(GameObject canvas)
	{
		GameObject screen = Make.Obj("IAP_Screen", canvas, false);
		// The Weapons_Screen component holds the gun list and the result dialog.
		Weapons_Screen shop = screen.AddComponent<Weapons_Screen>();
		Label("IAP_Title", screen, TN.inapp);
		string[] guns = { "Assault Rifle", "Machine Gun", "Rocket Launcher" };
		// Prices of 250, 500 and 1000 gold line up with the guns by index.
		int[] prices = { 250, 500, 1000 };
		shop.ref_Weapons_Meta = new Weapons_Screen.Weapons_Meta[guns.Length];
		for (int i = 0; i < guns.Length; i++)
		{
			int index = i;
			Button b = Btn("Gun" + (i + 1), screen, () => shop.ButtonClicked(index), guns[i]);
			Make.Text("Price", b.gameObject, prices[i] + " gold");
			// Weapon_Id is 1-based while ButtonClicked gets the 0-based index: Gun2 calls
			// ButtonClicked(1) for Machine Gun, id 2, at 500 gold.
			shop.ref_Weapons_Meta[i] = new Weapons_Screen.Weapons_Meta
			{ Weapon_Name = guns[i], Weapon_Id = i + 1, Weapon_Price = prices[i], EquiptSprite = Make.Sprite("equipped_gun" + (i + 1)) };
		}
		GameObject dialog = shop.IsPurchaseSuccesDialouge = Make.Obj("Weapons_Dialog", screen, false);
		shop.DialougeHeadingText = Make.Text("Heading", dialog);
		shop.DialougeDescriptionText = Make.Text("Description", dialog);
		// OK calls BasicButtonClicked(0) and then hides the dialog itself.
		Btn("Weapons_Dialog_OK", dialog, () => shop.BasicButtonClicked(0), "OK").onClick.AddListener(() => dialog.SetActive(false));
		return screen;
	}

	/// <summary>Screen 6: the seven languages with the device's default and its flag.</summary>
	static GameObject LanguagesScreen(GameObject canvas)
	{
		GameObject screen = Make.Obj("Languages_Screen", canvas, false);
		Language_Handler handler = screen.AddComponent<Language_Handler>();
		// The default-language text and flag start empty for Language_Handler to fill.
		handler.ref_Default_language_Text = Make.Text("Default_Language", screen);
		handler.ref_Default_Language_img = Make.Image("Default_Flag", screen);
		// One flag per code in Codes order, flag_en to flag_ar, so flag_sprites[i] matches
		// ref_languages[i].
		handler.flag_sprites = System.Array.ConvertAll(Codes, c => Make.Sprite("flag_" + c));
		handler.normal_Sprite = Make.Sprite("language_normal");
		handler.selected_Sprite = Make.Sprite("language_selected");
		handler.ref_languages = new GameObject[Languages.Length];
		for (int i = 0; i < Languages.Length; i++)
		{
			int index = i;
			// Change_Lang gets the index in Languages order, from 0 for English to 6 for Arabic;
			// the button label is the native name.
			handler.ref_languages[i] = Btn(Languages[i], screen, () => handler.Change_Lang(index), Native[i]).gameObject;
		}
		return screen;
	}

	static GameObject VideoDialog(GameObject canvas)
	{
		GameObject dialog = Make.Obj("Video_Dialog", canvas, false);
		Video_Screen video = dialog.AddComponent<Video_Screen>();
		Label("Video_Title", dialog, TN.reward);
		// The reward and no-video texts are kept on Video_Screen as objects; both are active
		// children of the inactive dialog.
		video.Congrats_Text = Label("Reward_Text", dialog, TN.congratsreward).gameObject;
		video.Failed_Text = Label("No_Video_Text", dialog, TN.videoisnotavailable).gameObject;
		Btn("BACK", dialog, () => video.ButtonClicked("BACK"), BN.back);
		return dialog;
	}

	static GameObject Loading(GameObject canvas)
	{
		GameObject screen = Make.Obj("Loading_Screen", canvas, false);
		loadingScene loading = screen.AddComponent<loadingScene>();
		loading.BG_Image = Make.Image("Loading_BG", screen);
		// One loading background per language code, in the same order as Codes.
		loading.Bg_Sprites = System.Array.ConvertAll(Codes, c => Make.Sprite("loading_bg_" + c));
		loading.ref_Image = loading.BG_Image.gameObject;
		Label("Loading_Text", screen, TN.loading);
		Image bar = Make.Image("Loading_Bar", screen, "loading_bar");
		// The bar starts at zero fill, and the percentage text starts at 0 %.
		bar.fillAmount = 0f;
		loading.ref_Loadig_Bar = bar.gameObject;
		loading.ref_Loadig_Bar_percentage = Make.Text("Loading_Percent", screen, "0 %");
		loading.ref_selectSceneType = loadingScene.SceneType.mainUI;
		// These scene names are the ones MissionScene.Names holds.
		loading.ref_sceneList = new[] { "Mission1", "Mission2", "Mission3" };
		return screen;
	}

	/// <summary>A label that Text_Handler fills in the saved language.</summary>
	static Text Label(string name, GameObject parent, TN key)
	{
		Text text = Make.Text(name, parent);
		// The Text starts empty; its Text_Handler is given the key.
		text.gameObject.AddComponent<Text_Handler>().txt_Name = key;
		return text;
	}

	/// <summary>A button whose label (child 0) Buttons_Handler fills in the saved language.</summary>
	static Button Btn(string name, GameObject parent, UnityAction onClick, BN key, bool active = true)
	{
		Button b = Make.Button(name, parent, onClick, active);
		// Make.Button adds no child objects, so this Text becomes child 0, the label
		// Buttons_Handler fills.
		Make.Text("Label", b.gameObject);
		b.gameObject.AddComponent<Buttons_Handler>().btn_Name = key;
		return b;
	}

	static Button Btn(string name, GameObject parent, UnityAction onClick, TN key)
	{
		// A TN key is localised through a Text_Handler label instead of a Buttons_Handler; this
		// overload has no active flag, so the button always starts active.
		Button b = Make.Button(name, parent, onClick);
		Label("Label", b.gameObject, key);
		return b;
	}

	static Button Btn(string name, GameObject parent, UnityAction onClick, string label)
	{
		Button b = Make.Button(name, parent, onClick);
		// A fixed label with no handler, so it stays the same in every language.
		Make.Text("Label", b.gameObject, label);
		return b;
	}
}
