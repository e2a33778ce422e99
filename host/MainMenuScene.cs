/*
 * Builds the whole main menu scene from code in a fixed order: camera, save data, sounds, then
 * MenuManager and its eight menus, then the HUD and each menu's widgets. Menus exist before any
 * button so the buttons' EventDelegates can target them, and the go helper pairs each navigation
 * call to LoadMenu with a sound. The per-menu helpers fill the fields each menu script reads,
 * leave modals, pop-ups and store buttons inactive, and hand one KSModal and one GP_Upgrades to
 * both the character and armory menus.
 */
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;

// MainMenuRedux02: the menu camera and its transition clips, the menus (title, options, credits,
// characters, armory, hacks, level select, store), their HUD, modals, save data, store window,
// sounds and social buttons.
public static class MainMenuScene
{
	public static void Build()
	{
		Camera camera = Make.Add<Camera>("MenuCamera");
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 2, -10);
		// Each transition clip is registered by name with the value 1; each name pairs two menu
		// states.
		Animation clips = camera.gameObject.AddComponent<Animation>();
		foreach (string clip in new[] { "Title-Options", "Title-Characters", "Characters-Armory", "Characters-Hacks", "Characters-Game" })
			clips.AddClip(clip, 1);

		// Built first so SaveDataFirstTimeLoad can be handed this same manager instance.
		SaveDataManager save = SaveData();
		Make.Add<SaveDataFirstTimeLoad>("SaveDataFirstTimeLoad").saveDataManager = save;

		MenuSoundManager sounds = Make.Add<MenuSoundManager>("MenuSounds");
		List<AudioSource> jukebox = new List<AudioSource>();
		// One AudioSource per menuSound value except none, in the order Enum.GetValues returns,
		// which is ascending underlying value.
		foreach (menuSound s in System.Enum.GetValues(typeof(menuSound)))
			if (s != menuSound.none)
				jukebox.Add(Make.Sound("Sound" + s, sounds.transform));
		sounds.jukebox = jukebox.ToArray();

		MenuManager manager = Make.Add<MenuManager>("MenuManager");
		manager.menuCamera = camera;
		KSSwipe swipe = manager.gameObject.AddComponent<KSSwipe>();
		swipe.enabled = false;

		KSTitle title = Menu<KSTitle>("Title", MenuState.Title);
		KSOptions options = Menu<KSOptions>("Options", MenuState.Options);
		// Options and Credits share the KSOptions script and differ only in state and
		// creditsObjects: an empty array here, one credits label for Credits.
		options.creditsObjects = new GameObject[0];
		KSOptions credits = Menu<KSOptions>("Credits", MenuState.Credits);
		credits.creditsObjects = new[] { Make.Label("CreditsText", credits.transform, "Made by the knights of the studio", false).gameObject };
		KSCharSelect characters = Menu<KSCharSelect>("Characters", MenuState.Characters);
		KSWeapons armory = Menu<KSWeapons>("Armory", MenuState.Weapons);
		KSHacks hacks = Menu<KSHacks>("Hacks", MenuState.Hacks);
		KSLevelSelect levels = Menu<KSLevelSelect>("LevelSelect", MenuState.Levels);
		KSStore store = Menu<KSStore>("Store", MenuState.Store);
		manager.menus = new List<KSMenu> { title, options, credits, characters, armory, hacks, levels, store };
		swipe.associatedMenu = title;

		// Gives a button two delegates in order: manager.LoadMenu(menu), then
		// sounds.playSound(sound). Example: go(store, menuSound.Gold) makes the Store button
		// switch menu and then play the Gold sound.
		System.Func<KSMenu, menuSound, EventDelegate[]> go = (menu, sound) => new[] { Make.Call(manager, "LoadMenu", menu), Make.Call(sounds, "playSound", sound) };

		// HUD
		MenuHUD hud = Make.Add<MenuHUD>("MenuHUD");
		manager.menuHUD = hud;
		hud.hacksButton = Make.Button("HacksButton", hud.transform, go(hacks, menuSound.Chains));
		hud.armoryButton = Make.Button("ArmoryButton", hud.transform, go(armory, menuSound.Chains));
		hud.levelSelectButton = Make.Button("LevelSelectButton", hud.transform, go(levels, menuSound.Chains));
		hud.storeButton = Make.Button("StoreButton", hud.transform, go(store, menuSound.Gold));
		// Built with no delegates because its click target, the BackButton component, can only be
		// added once the button object exists; goBack and the Back sound are appended just after.
		hud.backButton = Make.Button("BackButton", hud.transform);
		BackButton back = hud.backButton.AddComponent<BackButton>();
		back.manager = manager;
		hud.backButton.GetComponent<UIButton>().onClick.AddRange(new[] { Make.Call(back, "goBack"), Make.Call(sounds, "playSound", menuSound.Back) });
		hud.swipeLeftButton = Make.Button("SwipeLeftButton", hud.transform, Make.Call(hud, "SwipeLeft"), Make.Call(sounds, "playSound", menuSound.Flap1));
		hud.swipeRightButton = Make.Button("SwipeRightButton", hud.transform, Make.Call(hud, "SwipeRight"), Make.Call(sounds, "playSound", menuSound.Flap2));
		AlphaPulse pulse = hud.gameObject.AddComponent<AlphaPulse>();
		pulse.leftArrow = hud.swipeLeftButton.GetComponent<UISprite>();
		pulse.rightArrow = hud.swipeRightButton.GetComponent<UISprite>();
		// All seven HUD buttons are built active and then switched off, so none is visible at
		// start.
		foreach (GameObject b in new[] { hud.hacksButton, hud.armoryButton, hud.levelSelectButton, hud.storeButton, hud.backButton, hud.swipeLeftButton, hud.swipeRightButton })
			b.SetActive(false);
		hud.SoshMeeds = Social(hud.transform);

		// Title and options
		Make.Button("StartButton", title.transform, go(characters, menuSound.Horns));
		Make.Button("OptionsButton", title.transform, go(options, menuSound.Steam));
		options.audioButton = Make.Button("AudioButton", options.transform, Make.Call(options, "ToggleAudio")).GetComponent<UISprite>();
		options.handButton = Make.Button("HandButton", options.transform, Make.Call(options, "ToggleHandedness")).GetComponent<UISprite>();
		Make.Button("CreditsButton", options.transform, go(credits, menuSound.PageTurn));
		Quality(options.transform);

		// Menu passes no parent, so every menu is a root object, characters.transform.parent is
		// null and the modal is created at the root too. This single modal, like the single
		// GP_Upgrades, is given to both the character and armory menus.
		KSModal modal = Modal(characters.transform.parent);
		GP_Upgrades achievements = Make.Add<GP_Upgrades>("Achievements");
		CharacterMenu(characters, modal, achievements, sounds);
		ArmoryMenu(armory, modal, achievements);
		HacksMenu(hacks);
		LevelMenu(levels, manager);
		StoreMenu(store);

		// The currency labels are children of the menus that show them: two under Characters, one
		// under Armory.
		KS_SoomlaWindow window = Make.Add<KS_SoomlaWindow>("SoomlaWindow");
		window.charGold = Make.Label("CharGold", characters.transform);
		window.charCoolant = Make.Label("CharCoolant", characters.transform);
		window.weaponGold = Make.Label("WeaponGold", armory.transform);
		Make.Add<ShaderQuality>("ShaderQuality");
		Make.Add<GooglePlay>("GooglePlay");
	}

	/// <summary>
	/// Creates the menu script on its own root object and tags it with its MenuState; the generic
	/// return lets callers set script-specific fields without a cast.
	/// </summary>
	static T Menu<T>(string name, MenuState state) where T : KSMenu
	{
		T menu = Make.Add<T>(name);
		menu.menuType = state;
		return menu;
	}

	/// <summary>
	/// Player prefabs follow GameData.CharacterOrder, the order CharacterMenu uses for
	/// characterModels; weapon prefabs follow Enum.GetValues, the order ArmoryMenu uses for
	/// weaponModels. Index i therefore names the same character or weapon in both lists.
	/// </summary>
	static SaveDataManager SaveData()
	{
		SaveDataManager save = Make.Add<SaveDataManager>("SaveDataManager");
		save.playerPrefabs = new List<Player>();
		foreach (Characters c in GameData.CharacterOrder)
			save.playerPrefabs.Add(Prefabs.Character(c));
		save.weaponPrefabs = new List<Weapon>();
		foreach (Weapons w in System.Enum.GetValues(typeof(Weapons)))
			save.weaponPrefabs.Add(Prefabs.Weapon(w));
		save.defaultLevels = GameData.Levels();
		save.defaultHacks = GameData.HackDefaults();
		save.defaultSession = GameData.Session();
		save.defaultSettings = GameData.Settings();
		return save;
	}

	/// <summary>
	/// Builds the share and Google Play panel. SocialButtons gets 0 from the Facebook button and 1
	/// from the Twitter one, PlayButtons 0 for achievements and 1 for leaderboards; the Twitter
	/// confirm menu and the post-successful notice start inactive.
	/// </summary>
	static GameObject Social(Transform parent)
	{
		GameObject panel = Make.Object("SoshMeeds", parent);
		SocialButtons social = panel.AddComponent<SocialButtons>();
		SocialEvents events = panel.AddComponent<SocialEvents>();
		events.shareText = Make.Label("ShareText", panel.transform, "Share For 5000G!");
		events.postSuccessful = Make.Object("PostSuccessful", panel.transform, false);
		PostSuccessful posted = events.postSuccessful.AddComponent<PostSuccessful>();
		posted.postSuccessful = Make.Label("PostSuccessfulText", events.postSuccessful.transform, "Posted!");
		Make.Button("FacebookButton", panel.transform, Make.Call(social, "SocialClick", 0));
		Make.Button("TwitterButton", panel.transform, Make.Call(social, "SocialClick", 1));
		social.twitterMenu = Make.Object("TwitterMenu", panel.transform, false);
		Make.Button("TwitterConfirm", social.twitterMenu.transform, Make.Call(social, "twitterConfirm"));
		Make.Button("TwitterCancel", social.twitterMenu.transform, Make.Call(social, "twitterCancel"));
		PlayButtons play = panel.AddComponent<PlayButtons>();
		Make.Button("AchievementsButton", panel.transform, Make.Call(play, "PlayClick", 0));
		Make.Button("LeaderboardsButton", panel.transform, Make.Call(play, "PlayClick", 1));
		return panel;
	}

	/// <summary>
	/// Button i passes i to OpenPopup (0 Low, 1 Medium, 2 High), and textObjects[i] is the label
	/// inside button i, so both line up by that index. The confirm popup starts inactive and holds
	/// the prompt plus the ChangeQuality and ClosePopup buttons.
	/// </summary>
	static void Quality(Transform parent)
	{
		QualitySetting quality = Make.Add<QualitySetting>("QualitySetting", parent);
		quality.textObjects = new UILabel[3];
		string[] names = { "Low", "Medium", "High" };
		for (int i = 0; i < 3; i++)
		{
			GameObject b = Make.Button("Quality" + names[i], quality.transform, Make.Call(quality, "OpenPopup", i));
			quality.textObjects[i] = Make.Label("Quality" + names[i] + "Label", b.transform, names[i]);
		}
		quality.popupMenu = Make.Object("QualityPopup", quality.transform, false);
		Make.Label("QualityPrompt", quality.popupMenu.transform, "The game quits to apply the quality. Continue?");
		Make.Button("QualityConfirm", quality.popupMenu.transform, Make.Call(quality, "ChangeQuality"));
		Make.Button("QualityCancel", quality.popupMenu.transform, Make.Call(quality, "ClosePopup"));
	}

	/// <summary>
	/// Background and prompt are created inactive; Make.Button takes no active flag, so confirm and
	/// cancel are built visible and switched off afterwards.
	/// </summary>
	static KSModal Modal(Transform parent)
	{
		KSModal modal = Make.Add<KSModal>("Modal", parent);
		modal.background = Make.Sprite("ModalBackground", modal.transform, "Modal", false);
		modal.prompt = Make.Label("ModalPrompt", modal.transform, "", false);
		modal.confirm = Make.Button("ModalConfirm", modal.transform, Make.Call(modal, "confirmClicked"));
		modal.cancel = Make.Button("ModalCancel", modal.transform, Make.Call(modal, "cancelClicked"));
		modal.confirm.SetActive(false);
		modal.cancel.SetActive(false);
		return modal;
	}

	/// <summary>
	/// characterModels gets one inactive model per CharacterOrder entry, each with an Animator and
	/// ExtraIdle, in the same order as SaveData's player prefabs.
	/// </summary>
	static void CharacterMenu(KSCharSelect menu, KSModal modal, GP_Upgrades achievements, MenuSoundManager sounds)
	{
		Transform t = menu.transform;
		menu.modal = modal;
		menu.achievementChecker = achievements;
		menu.characterModels = new GameObject[GameData.CharacterOrder.Length];
		for (int i = 0; i < menu.characterModels.Length; i++)
		{
			GameObject model = Make.Object(GameData.CharacterOrder[i] + "Model", t, false);
			model.AddComponent<Animator>();
			model.AddComponent<ExtraIdle>();
			menu.characterModels[i] = model;
		}
		menu.labelPlayer = Make.Sprite("CharacterName", t);
		menu.labelDescription = Make.Label("CharacterDescription", t);
		menu.valueCoolant = Make.Label("CoolantValue", t);
		menu.valueATK = Make.Label("ATKValue", t);
		menu.valueDEF = Make.Label("DEFValue", t);
		menu.valueSPD = Make.Label("SPDValue", t);
		menu.valueAOE = Make.Label("AOEValue", t);
		menu.attackBar = Bar(menu, "ATK", SkillBar.SkillType.ATK, SkillBar.CurrencyType.Gold, sounds);
		menu.defenseBar = Bar(menu, "DEF", SkillBar.SkillType.DEF, SkillBar.CurrencyType.Gold, sounds);
		// Overclock is the only bar paid in coolant; the other three use gold.
		menu.overclockBar = Bar(menu, "OVC", SkillBar.SkillType.OVC, SkillBar.CurrencyType.Coolant, sounds);
		menu.aoeBar = Bar(menu, "AOE", SkillBar.SkillType.AOE, SkillBar.CurrencyType.Gold, sounds);
		// Six costs per table against five level sprites per bar; gold doubles from 500 to 8000,
		// and the last entry of each table is 0.
		menu.goldUpgradeCosts = new[] { 500, 1000, 2000, 4000, 8000, 0 };
		menu.coolantUpgradeCosts = new[] { 1, 2, 3, 4, 5, 0 };
	}

	/// <summary>
	/// Builds one skill bar: five level sprites, then an upgrade button that passes this SkillBar
	/// to menu.Upgrade, so one method serves all four bars, and then plays the Gold sound. Example:
	/// name ATK gives ATKBar, ATKLevel3 showing Lvl3_Inactive, and ATKUpgradeButton holding
	/// ATKUpgradeLabel and ATKPriceLabel.
	/// </summary>
	static SkillBar Bar(KSCharSelect menu, string name, SkillBar.SkillType type, SkillBar.CurrencyType currency, MenuSoundManager sounds)
	{
		SkillBar bar = Make.Add<SkillBar>(name + "Bar", menu.transform);
		bar.type = type;
		bar.currency = currency;
		UISprite[] levels = new UISprite[5];
		for (int i = 0; i < 5; i++)
			levels[i] = Make.Sprite(name + "Level" + (i + 1), bar.transform, "Lvl" + (i + 1) + "_Inactive");
		bar.level1 = levels[0]; bar.level2 = levels[1]; bar.level3 = levels[2]; bar.level4 = levels[3]; bar.level5 = levels[4];
		GameObject button = Make.Button(name + "UpgradeButton", bar.transform, Make.Call(menu, "Upgrade", bar), Make.Call(sounds, "playSound", menuSound.Gold));
		bar.UpgradeLabel = Make.Label(name + "UpgradeLabel", button.transform, "Upgrade");
		bar.priceLabel = Make.Label(name + "PriceLabel", button.transform);
		return bar;
	}

	static void ArmoryMenu(KSWeapons menu, KSModal modal, GP_Upgrades achievements)
	{
		Transform t = menu.transform;
		menu.modal = modal;
		menu.achievementChecker = achievements;
		menu.weaponsLayer = Make.Object("WeaponsLayer", t);
		// Same Enum.GetValues order as save.weaponPrefabs, so weaponModels[i] and the i-th prefab
		// are the same weapon; the models are inactive children of WeaponsLayer.
		Weapons[] all = (Weapons[])System.Enum.GetValues(typeof(Weapons));
		menu.weaponModels = new GameObject[all.Length];
		for (int i = 0; i < all.Length; i++)
			menu.weaponModels[i] = Make.Object(all[i] + "Model", menu.weaponsLayer.transform, false);
		menu.weaponName = Make.Label("WeaponName", t);
		menu.weaponDescription = Make.Label("WeaponDescription", t);
		menu.attackValue = Make.Label("WeaponAttack", t);
		menu.speedValue = Make.Label("WeaponSpeed", t);
		GameObject equip = Make.Button("EquipButton", t, Make.Call(menu, "Equip"));
		menu.labelEquip = Make.Label("EquipLabel", equip.transform);
		GameObject buy = Make.Button("WeaponBuyButton", t, Make.Call(menu, "Upgrade"));
		menu.labelPurchaseText = Make.Label("WeaponPurchaseText", buy.transform);
		menu.labelPurchasePrice = Make.Label("WeaponPurchasePrice", buy.transform);
		menu.levelSprites = new UISprite[3];
		for (int i = 0; i < 3; i++)
			menu.levelSprites[i] = Make.Sprite("WeaponLevel" + (i + 1), t);
		// The slot chooser is built like Modal: background and prompt inactive, option buttons
		// built active and then switched off.
		KSModalOption select = Make.Add<KSModalOption>("WeaponSlotModal", t);
		select.background = Make.Sprite("SlotBackground", select.transform, "Modal", false);
		select.prompt = Make.Label("SlotPrompt", select.transform, "", false);
		select.option1 = Make.Button("EquipPrimary", select.transform, Make.Call(select, "option1Clicked"));
		select.option2 = Make.Button("EquipSecondary", select.transform, Make.Call(select, "option2Clicked"));
		select.option1.SetActive(false);
		select.option2.SetActive(false);
		menu.weaponSelect = select;
	}

	static void HacksMenu(KSHacks menu)
	{
		List<GameObject> buttons = new List<GameObject>();
		foreach (HackStats h in GameData.HackDefaults())
		{
			GameObject b = Make.Button("Hack" + h.hack, menu.transform);
			HackButton hack = b.AddComponent<HackButton>();
			hack.hack = h.hack;
			List<Hacks> incompatible = new List<Hacks>();
			// A hack's incompatible list gathers the other members of every IncompatibleHacks
			// group that contains it. Example: groups {A, B} and {A, C} give A [B, C], B [A] and C
			// [A]; a partner shared in two groups is listed twice.
			foreach (Hacks[] pair in GameData.IncompatibleHacks)
				if (System.Array.IndexOf(pair, h.hack) >= 0)
					incompatible.AddRange(System.Array.FindAll(pair, x => x != h.hack));
			hack.incompatibleHacks = incompatible.ToArray();
			// Added only after HackButton exists, since the delegate passes that component to
			// ToggleHack.
			b.GetComponent<UIButton>().onClick.Add(Make.Call(menu, "ToggleHack", hack));
			buttons.Add(b);
		}
		menu.hackToggleButtons = buttons.ToArray();
	}

	static void LevelMenu(KSLevelSelect menu, MenuManager manager)
	{
		Transform t = menu.transform;
		menu.manager = manager;
		menu.labelCharacter = Make.Label("LevelCharacter", t, "", false);
		menu.labelLevel = Make.Label("LevelName", t, "", false);
		menu.labelPrimaryWeapon = Make.Label("LevelPrimaryWeapon", t, "", false);
		menu.labelSecondaryWeapon = Make.Label("LevelSecondaryWeapon", t, "", false);
		menu.scrollView = Make.Object("LevelScrollView", t, false);
		// The template is made with no parent and turned into a prefab, so the menu holds a
		// template rather than a live button; its BoxCollider lets NGUI clicks reach copies of it.
		GameObject prefab = Make.Sprite("LevelButton", null).gameObject;
		prefab.AddComponent<BoxCollider>();
		prefab.AddComponent<LevelButton>();
		menu.levelButtonPrefab = Make.Prefab(prefab.gameObject);
		Make.Button("ToBattleButton", t, Make.Call(menu, "StartGame")).SetActive(false);
	}

	static void StoreMenu(KSStore menu)
	{
		Transform t = menu.transform;
		menu.selectedCharacter = Make.Label("StoreCharacter", t, "", false);
		menu.selectedCharacterSprite = Make.Sprite("StoreCharacterSprite", t, "", false);
		// Buttons pass their array index to SackOGoldClick, so SmallSackButton sends 0 and
		// AllCharactersMaxButton 3; all four start inactive.
		string[] packs = { "SmallSackButton", "LargeSackButton", "CharacterMaxButton", "AllCharactersMaxButton" };
		for (int i = 0; i < packs.Length; i++)
			Make.Button(packs[i], t, Make.Call(menu, "SackOGoldClick", i)).SetActive(false);
	}
}
