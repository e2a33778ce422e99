/*
 * Build assembles one arena scene in code, and its order matters. DickBox is created early as the
 * hub that later steps fill and read. The sound manager exists before LevelManager shares it.
 * chartboostScript is set before either EndScreen reads it, and the wall exists before
 * GameObject.Find looks it up. The private helpers each build one part and return it for Build to
 * wire in. Waves pulls the enemy prefabs from Enemies and passes the scene name on, so the knight
 * gets that level's special.
 */
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;

// CourtyardRedux, MountainRedux and FallsRedux: one arena each, with the player's spawn, the
// cameras, the HUD and thumbsticks, the waves and their spawn points, the RAD spawner, the
// pathfinding nodes around a wall, and the pause, continue, game-over and victory screens.
public static class LevelScene
{
	public static void Build(string scene)
	{
		Transform world = Make.Object("World").transform;
		// The ground is an 80x80 slab, 1 thick, centred half a unit down so its top surface is at
		// y 0.
		Box("Ground", world, Prefabs.GroundLayer, new Vector3(0, -0.5f, 0), new Vector3(80, 1, 80));
		// The wall covers x -6 to 6, z 7.5 to 8.5 and y 0 to 3. The pathfinding nodes are placed
		// around it.
		Box("Wall", world, Prefabs.WallLayer, new Vector3(0, 1.5f, 8), new Vector3(12, 3, 1));
		foreach (Vector3 spot in new[] { new Vector3(-14, 0, -14), new Vector3(14, 0, -14), new Vector3(-14, 0, 22), new Vector3(14, 0, 22) })
		{
			GameObject teleport = Make.Object("TeleportSpot", world);
			teleport.tag = "Spots";
			teleport.transform.position = spot;
		}
		Fire brazier = Make.Add<Fire>("Fire", world);
		brazier.endless = true;
		brazier.fireLength = 10;
		brazier.gameObject.AddComponent<ParticleSystem>().Play();
		brazier.transform.position = new Vector3(12, 0, -8);

		HacksManager hacks = Make.Add<HacksManager>("HacksManager");
		DickBox box = Make.Add<DickBox>("DickBox");
		Make.Add<Globals>("Globals").dickBoxAssigner = box;
		box.weaponPrefabs = new List<Weapon>();
		// Weapon prefabs are stored in Weapons enum value order. Characters follow
		// GameData.CharacterOrder.
		foreach (Weapons w in System.Enum.GetValues(typeof(Weapons)))
			box.weaponPrefabs.Add(Prefabs.Weapon(w));
		box.playerPrefabs = new List<Player>();
		foreach (Characters c in GameData.CharacterOrder)
			box.playerPrefabs.Add(Prefabs.Character(c));
		box.chartboostScript = Make.Add<KS_ChartBoost>("Chartboost");

		// Cameras: the rig follows the player; the GUI camera holds the HUD far from the arena.
		GameObject rig = Make.Object("CameraRig");
		CameraControl follow = rig.AddComponent<CameraControl>();
		Transform tilt = Make.Object("CameraTilt", rig.transform).transform;
		// The camera sits 15 up and 10 back from the rig, pitched 55 degrees down. That is close
		// to the 56 degrees that would point it at the rig's origin.
		tilt.localPosition = new Vector3(0, 15, -10);
		tilt.localRotation = Quaternion.Euler(55, 0, 0);
		Camera game = Make.Add<Camera>("GameCam", tilt);
		game.tag = "MainCamera";
		game.gameObject.AddComponent<CameraShake>();
		// Player.cs mirrors both sticks in FallsRedux, whose camera looks the other way.
		if (scene == "FallsRedux")
			rig.transform.rotation = Quaternion.Euler(0, 180, 0);
		box.gameCam = game.gameObject;
		Make.Add<CameraRotationAdjust>("ControlsFrame");
		Camera gui = Make.Add<Camera>("GUICam");
		gui.orthographic = true;
		gui.transform.position = new Vector3(1000, 0, 0);
		box.guiCam = gui.gameObject;

		// The music source comes back through the out parameter straight into box.soundObject.
		box.soundManager = Sounds(out box.soundObject);
		LevelManager levels = Make.Add<LevelManager>("LevelManager");
		box.levelManager = levels;
		levels.soundManager = box.soundManager;
		levels.playerSpawnLocation = Make.Object("PlayerSpawn").transform;
		// LevelManager's fixed order: Bolts, Dozer, TripleA, UltraCircuit.
		levels.characterPrefabs = new[] { Characters.Bolts, Characters.Dozer, Characters.TripleA, Characters.UltraCircuit }
			.Select(c => box.playerPrefabs[System.Array.IndexOf(GameData.CharacterOrder, c)].gameObject);

		GameObject hud = Make.Object("HUD");
		// The HUD shares the GUI camera's position, 1000 units along x from the arena.
		hud.transform.position = gui.transform.position;
		levels.joystickLeft = Stick("JoystickLeft", hud.transform, gui, CustomThumbstick.joystickSide.LEFT);
		levels.joystickRight = Stick("JoystickRight", hud.transform, gui, CustomThumbstick.joystickSide.RIGHT);
		box.hudManager = Hud(hud.transform, box);
		box.weaponSwitchButton = SwitchButton(hud.transform);
		box.overclockMeter1 = Meter("OverclockMeter1");
		box.overclockMeter2 = Meter("OverclockMeter2");

		box.pathfindingManager = Pathfinding();
		// Waves needs the GUI camera, and it needs box.chartboostScript already set, because it
		// builds the VillageComplete EndScreen.
		box.waveController = Waves(gui, box, scene).gameObject;
		box.radSpawner = Rads().gameObject;
		// The bounds form a 60x60 square inside the 80x80 ground, with the four corner spawn
		// points on its corners.
		box.min_bounds = new Vector2(-30, -30);
		box.max_bounds = new Vector2(30, 30);
		// Find locates the wall created at the top of Build by its name.
		box.obstacles = new List<GameObject> { GameObject.Find("Wall") };
		box.teleportation_points = new List<Vector3> { new Vector3(-12, 0, -12), new Vector3(12, 0, -12), new Vector3(-12, 0, 20), new Vector3(12, 0, 20) };
		// The list constructor copies the points, so item spawn points and teleport points are
		// separate lists.
		box.item_spawn_points = new List<Vector3>(box.teleportation_points);

		// Placed under the GUI camera, unlike the VillageComplete screen, which has no parent.
		box.victoryScreen = EndScreen("GameOverScreen", gui.transform, box, true);
		box.continueMenu = ContinueMenu(hud.transform);
		Pause(hud.transform);
		Hacks(hacks, hud);
	}

	/// <summary>
	/// An extension method on Characters[] used for LevelManager's order. For Bolts, IndexOf in
	/// CharacterOrder gives 2, so the pick returns playerPrefabs[2]. ConvertAll keeps the input's
	/// length and order.
	/// </summary>
	static GameObject[] Select(this Characters[] order, System.Func<Characters, GameObject> pick)
	{
		return System.Array.ConvertAll(order, c => pick(c));
	}

	/// <summary>
	/// A box collider placed in world space, with no renderer.
	/// </summary>
	static GameObject Box(string name, Transform parent, int layer, Vector3 center, Vector3 size)
	{
		GameObject go = Make.Object(name, parent);
		go.layer = layer;
		go.transform.position = center;
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	static SoundManager Sounds(out GameObject music)
	{
		SoundManager sounds = Make.Add<SoundManager>("SoundManager");
		Transform t = sounds.transform;
		sounds.weaponSource = Make.Sound("WeaponSound", t);
		sounds.AOESource = Make.Sound("AOESound", t);
		sounds.footStepSource = Make.Sound("FootSteps", t).gameObject.AddComponent<FootStepSound>();
		// Clip counts per source: 2 steps, 8 deaths, 4 overclock starts and 4 overclock loops.
		sounds.footStepSource.footStepSounds = Clips("Step", 2);
		sounds.deathSource = Make.Sound("DeathSound", t).gameObject.AddComponent<DeathSound>();
		sounds.deathSource.deathSounds = Clips("Death", 8);
		sounds.ocStartSource = Make.Sound("OverclockStart", t).gameObject.AddComponent<OverclockStartSound>();
		sounds.ocStartSource.overclockStartSounds = Clips("OverclockStart", 4);
		sounds.ocLoopSource = Make.Sound("OverclockLoop", t).gameObject.AddComponent<OverclockLoopSound>();
		sounds.ocLoopSource.overclockLoopSounds = Clips("OverclockLoop", 4);
		// The music source has no parent, so it sits outside SoundManager. It loops and starts
		// playing during Build.
		AudioSource song = Make.Sound("Music", null, 120);
		song.loop = true;
		song.Play();
		music = song.gameObject;
		return sounds;
	}

	/// <summary>
	/// Returns count empty clips named name plus an index, for example Step0 and Step1.
	/// </summary>
	static AudioClip[] Clips(string name, int count)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
			clips[i] = new AudioClip { name = name + i };
		return clips;
	}

	static CustomThumbstick Stick(string name, Transform parent, Camera gui, CustomThumbstick.joystickSide side)
	{
		CustomThumbstick stick = Make.Add<CustomThumbstick>(name, parent);
		stick.gameObject.AddComponent<MeshRenderer>();
		stick.side = side;
		// On a phone the sticks follow touches; elsewhere the gamepad's axes.
		stick.useController = Application.platform != RuntimePlatform.Android;
		stick.guiCam = gui;
		stick.thumbstickBackground = Make.Object(name + "Background", parent);
		stick.thumbstickBackground.AddComponent<MeshRenderer>();
		stick.octMarkerParent = Make.Object(name + "Markers", parent);
		// Eight marker children under one parent.
		for (int i = 0; i < 8; i++)
			Make.Object("Marker" + i, stick.octMarkerParent.transform).AddComponent<MeshRenderer>();
		// Only the right stick gets overclockCircling.
		stick.overclockCircling = side == CustomThumbstick.joystickSide.RIGHT;
		return stick;
	}

	static InGameHUD Hud(Transform hud, DickBox box)
	{
		InGameHUD manager = Make.Add<InGameHUD>("InGameHUD", hud);
		// The HUD's labels and bar are children of the HUD object, so they are drawn through the
		// GUI camera.
		manager.healthBar = Make.Sprite("HealthBar", hud, "HealthBar");
		manager.goldLabel = Make.Label("Gold", hud);
		manager.WaveBonus = Make.Label("WaveBonus", hud);
		Make.Label("Multiplier", hud).gameObject.AddComponent<HUDMultiplier>().textColor = Color.yellow;
		Make.Label("MultiplierX", hud).gameObject.AddComponent<HUDMultiplierX>().textColor = Color.yellow;
		Make.Label("Lives", hud).gameObject.AddComponent<LifeCounter>();
		GameObject tutorial = Make.Object("Tutorial", hud, false);
		Tutorial t = tutorial.AddComponent<Tutorial>();
		t.tutorialTexture = Make.Object("TutorialImage", tutorial.transform);
		t.tutorialTexture.AddComponent<MeshRenderer>();
		t.material01 = new Material { name = "Controls1" };
		t.material02 = new Material { name = "Controls2" };
		// manager.tutorial and t.tutorialGO point at the same object, which holds the image and
		// the confirm button.
		t.tutorialGO = tutorial;
		Make.Button("TutorialConfirm", tutorial.transform, Make.Call(t, "ConfirmClicked"));
		manager.tutorial = tutorial;
		Make.Button("HelpButton", hud, Make.Call(manager, "HelpButtonClicked"));
		return manager;
	}

	static WeaponSwitchButton SwitchButton(Transform hud)
	{
		WeaponSwitchButton s = Make.Add<WeaponSwitchButton>("WeaponSwitch", hud);
		s.primaryWeaponButton = Make.Object("PrimaryWeaponButton", s.transform);
		s.secondaryWeaponButton = Make.Object("SecondaryWeaponButton", s.transform);
		s.primaryWeaponButtonPositionObject = Make.Object("PrimarySlot", s.transform);
		s.secondaryWeaponButtonPositionObject = Make.Object("SecondarySlot", s.transform);
		// The primary slot stays at the origin, and the secondary slot is 2 units to its right.
		s.secondaryWeaponButtonPositionObject.transform.localPosition = new Vector3(2, 0, 0);
		s.primaryWeaponIcon = Make.Object("PrimaryWeaponIcon", s.primaryWeaponButton.transform);
		s.primaryWeaponIcon.AddComponent<MeshRenderer>();
		s.secondaryWeaponIcon = Make.Object("SecondaryWeaponIcon", s.secondaryWeaponButton.transform);
		s.secondaryWeaponIcon.AddComponent<MeshRenderer>();
		return s;
	}

	static GameObject Meter(string name)
	{
		CircleRenderer circle = Make.Add<CircleRenderer>(name);
		// numSegments and the line's vertex count are both 16 and must change together.
		circle.numSegments = 16;
		circle.circleRadius = 1.5f;
		circle.lineRenderer = circle.gameObject.AddComponent<LineRenderer>();
		circle.lineRenderer.SetVertexCount(16);
		return circle.gameObject;
	}

	// Nodes around the wall; PathfindingManager links those that see each other.
	static PathfindingManager Pathfinding()
	{
		PathfindingManager manager = Make.Add<PathfindingManager>("PathfindingManager");
		// Nodes at x ±9 clear the wall's ends at ±6, and z 4 and 12 lie on either side of it.
		// (0,2) and (0,14) sit in front of and behind the wall, and (±15,8) beside it.
		float[][] spots = { new[] { -9f, 4 }, new[] { 9f, 4 }, new[] { -9f, 12 }, new[] { 9f, 12 }, new[] { 0f, 2 }, new[] { 0f, 14 }, new[] { -15f, 8 }, new[] { 15f, 8 } };
		for (int i = 0; i < spots.Length; i++)
		{
			PathfindingNode node = Make.Add<PathfindingNode>("Node" + i, manager.transform);
			node.gameObject.AddComponent<MeshRenderer>();
			node.transform.position = new Vector3(spots[i][0], 1, spots[i][1]);
		}
		return manager;
	}

	static GameObject Title(string name, string text)
	{
		GameObject title = Make.Object(name);
		title.AddComponent<TextMesh>();
		// Each title is a TextMesh prefab whose WaveTitle holds the given text.
		title.AddComponent<WaveTitle>().titleText = text;
		return Make.Prefab(title);
	}

	static WaveController Waves(Camera gui, DickBox box, string scene)
	{
		WaveController waves = Make.Add<WaveController>("WaveController");
		// Four spawn points sit on the corners of the bounds and two at z ±35.
		float[][] points = { new[] { -30f, -30 }, new[] { 30f, -30 }, new[] { -30f, 30 }, new[] { 30f, 30 }, new[] { 0f, 35 }, new[] { 0f, -35 } };
		foreach (float[] p in points)
			Make.Add<EnemySpawnPoint>("SpawnPoint", waves.transform).transform.position = new Vector3(p[0], 0, p[1]);
		waves.guiCam = gui;
		waves.enemyList = new List<GameObject>();
		waves.waveNumberTitlePrefab = Title("WaveTitle", "Wave #");
		waves.forQuanolioPrefab = Title("ForQuanolio", "For Quanolio!");
		// defeat is false here, so the prefab gets only the labels.
		waves.villageCompletePrefab = Make.Prefab(EndScreen("VillageComplete", null, box, false));
		waves.knightPrefab = Enemies.Knight(scene);
		waves.enemyTexture = new Texture[10];
		// Ten named 64x64 textures, CatEnemy0 to CatEnemy9.
		for (int i = 0; i < 10; i++)
			waves.enemyTexture[i] = new Texture2D(64, 64) { name = "CatEnemy" + i };
		// This order decides the order in which WaveList brings each kind in.
		GameObject[] kinds = { Enemies.AxeGnome(), Enemies.KamikazeeGnome(), Enemies.Banshee(), Enemies.Goblin(), Enemies.Gargoyle(),
			Enemies.Wraith(), Enemies.HellHound(), Enemies.Slime(), Enemies.Troll() };
		waves.waves = WaveList(kinds);
		// Both the first play-through and "Again" get identical wave lists built from the same
		// kinds array.
		waves.playThru2Waves = new List<PlayThrough2Wave> { new PlayThrough2Wave { playThru2WaveName = "Again", waves = WaveList(kinds) } };
		waves.maxEverTotalWaveThreat = 40;
		waves.maxEverOnScreenThreat = 12;
		return waves;
	}

	// Ten waves a village, each bringing in one more kind of enemy; the knight comes with the last.
	static List<Wave> WaveList(GameObject[] kinds)
	{
		List<Wave> list = new List<Wave>();
		// Kind k is weighted kinds.Length - k once wave i reaches k. With 9 kinds, wave 0 weights
		// only AxeGnome at 9, and wave 2 has 9, 8, 7 for the first three kinds. Waves 8 and 9 both
		// have all kinds, weighted 9 down to 1.
		for (int i = 0; i < 10; i++)
		{
			int[] weights = new int[kinds.Length];
			for (int k = 0; k < kinds.Length; k++)
				weights[k] = k <= i ? kinds.Length - k : 0;
			// Total threat runs from 2 to 11. The on-screen cap uses integer division: 3, 3, 3, 4,
			// 4, 4, 5, 5, 5, 6.
			list.Add(new Wave { totalWaveThreat = 2 + i, maxOnScreenThreat = 3 + i / 3, enemyPrefabs = kinds, enemyPrefabsWeights = weights, spawnDelay = 1.5f });
		}
		return list;
	}

	static RADSpawner Rads()
	{
		RADSpawner rads = Make.Add<RADSpawner>("RADSpawner");
		rads.radSpawnLocs = new List<GameObject>();
		// Four RAD spots, all 3 units above the ground.
		float[][] spots = { new[] { -10f, -5 }, new[] { 10f, -5 }, new[] { 0f, -12 }, new[] { 0f, 20 } };
		foreach (float[] s in spots)
		{
			GameObject loc = Make.Object("RADSpot", rads.transform);
			loc.transform.position = new Vector3(s[0], 3, s[1]);
			rads.radSpawnLocs.Add(loc);
		}
		rads.radPrefab = Rad();
		GameObject indicator = Make.Sprite("RADIndicator", null, "RADArrow").gameObject;
		indicator.AddComponent<RADIndicator>();
		rads.radIndicator = Make.Prefab(indicator);
		return rads;
	}

	// A RAD chest: touching it opens it, and its opening clip sends PickupPrefab.
	static GameObject Rad()
	{
		GameObject rad = Make.Object("RAD");
		BoxCollider lid = rad.AddComponent<BoxCollider>();
		lid.isTrigger = true;
		lid.size = new Vector3(1.5f, 1.5f, 1.5f);
		rad.AddComponent<AudioSource>().clip = new AudioClip { name = "RADOpen" };
		// The AddEvent call is made on the new Animator before the chest is prefabbed.
		rad.AddComponent<Animator>().AddEvent("open", 0.5f, "PickupPrefab");
		PlayerPickUp pickup = rad.AddComponent<PlayerPickUp>();
		// The chest holds one prefab for each pickup it can give: health pack, speed boost,
		// electrical field and nuke.
		pickup.healthPackPrefab = Prefabs.Effect("HealthPackFx", 2);
		pickup.speedBoostPrefab = Prefabs.Effect("SpeedBoostFx", 2, typeof(SpeedBoost));
		pickup.electricalFieldPrefab = Prefabs.ElectricalField();
		pickup.nukePrefab = Prefabs.Nuke();
		return Make.Prefab(rad);
	}

	// The end-of-run screen: gold and coolant banked, waves, kills, villages, survival bonus.
	static GameObject EndScreen(string name, Transform parent, DickBox box, bool defeat)
	{
		// With defeat false only the labels are built and the method returns early. With defeat
		// true the screen also gets sharing, restart, menu and ad controls.
		GameObject screen = Make.Object(name, parent, !defeat);
		Transform t = screen.transform;
		Make.Label(name + "Title", t, defeat ? "Game Over" : "Village Liberated!");
		UILabel gold = Make.Label("GoldEarned", t, "", false);
		gold.gameObject.AddComponent<VictoryCurrency>().coolantLabel = Make.Label("CoolantEarned", t);
		// The gold label is switched on only after VictoryCurrency and its coolantLabel are in
		// place.
		gold.gameObject.SetActive(true);
		Make.Label("WavesCompleted", t).gameObject.AddComponent<WavesCompleted>();
		Make.Label("EnemiesVanquished", t).gameObject.AddComponent<EnemiesVanquished>();
		Make.Label("VillagesLiberated", t).gameObject.AddComponent<VillagesLiberated>();
		Make.Label("SurvivalBonus", t).gameObject.AddComponent<SurvivalBonus>();
		if (!defeat)
			return screen;
		screen.AddComponent<GP_Victory>();
		GameObject share = Make.Object("VictoryShare", t);
		SocialButtons_Victory social = share.AddComponent<SocialButtons_Victory>();
		SocialEvents events = share.AddComponent<SocialEvents>();
		events.shareText = Make.Label("VictoryShareText", share.transform, "Share For 1000G!");
		events.postSuccessful = Make.Object("VictoryPosted", share.transform, false);
		// Both share buttons call SocialClick, with 0 and 1 as the argument.
		Make.Button("VictoryFacebook", share.transform, Make.Call(social, "SocialClick", 0));
		Make.Button("VictoryTwitter", share.transform, Make.Call(social, "SocialClick", 1));
		social.twitterMenu = Make.Object("VictoryTwitterMenu", share.transform, false);
		social.twitterText = Make.Label("VictoryTwitterText", social.twitterMenu.transform);
		Make.Button("VictoryTwitterConfirm", social.twitterMenu.transform, Make.Call(social, "twitterConfirm"));
		Make.Button("VictoryTwitterCancel", social.twitterMenu.transform, Make.Call(social, "twitterCancel"));
		RestartButton restart = screen.AddComponent<RestartButton>();
		restart.pauseScreen = screen;
		Make.Button("MainMenuButton", t, Make.Call(restart, "MainMenu"));
		Make.Button("RetryButton", t, Make.Call(restart, "RestartGame"));
		CP99_Ad ad = Make.Add<CP99_Ad>("CP99Panel", t);
		ad.chartBoostScript = box.chartboostScript;
		Make.Button("CP99Link", ad.transform, Make.Call(ad, "OpenCpLink"));
		Make.Button("CP99Close", ad.transform, Make.Call(ad, "CloseAd"));
		// The ad panel is hidden after its buttons are built. MoreGamesButton calls OpenAd.
		ad.gameObject.SetActive(false);
		Make.Button("MoreGamesButton", t, Make.Call(ad, "OpenAd"));
		return screen;
	}

	static GameObject ContinueMenu(Transform hud)
	{
		GameObject menu = Make.Object("ContinueMenu", hud, false);
		// ContinueUI points back at this menu, whose buttons call CallContinue and CallGameOver.
		EndGame end = menu.AddComponent<EndGame>();
		end.ContinueUI = menu;
		Make.Label("ContinuePrompt", menu.transform, "Out of lives!");
		Make.Button("ContinueButton", menu.transform, Make.Call(end, "CallContinue"));
		Make.Button("GiveUpButton", menu.transform, Make.Call(end, "CallGameOver"));
		return menu;
	}

	// The pause button comes first: when Start resumes, it sees the screen still open and stays idle.
	static void Pause(Transform hud)
	{
		PauseButton button = Make.Button("PauseButton", hud).AddComponent<PauseButton>();
		GameObject screen = Make.Object("PauseMenu", hud, false);
		PauseMenu pause = screen.AddComponent<PauseMenu>();
		// The pause screen has its own 60 second music clip.
		screen.AddComponent<AudioSource>().clip = new AudioClip { name = "PauseMusic", length = 60 };
		pause.gold = Make.Label("PauseGold", screen.transform);
		pause.coolant = Make.Label("PauseCoolant", screen.transform);
		PawsMenu paws = screen.AddComponent<PawsMenu>();
		paws.Paused1 = Make.Label("Paused1", screen.transform, "Paused").gameObject;
		paws.Paused2 = Make.Label("Paused2", screen.transform, "Paused").gameObject;
		paws.Paws = Make.Label("Paws", screen.transform, "Paws").gameObject;
		Make.Button("ResumeButton", screen.transform).AddComponent<ResumeButton>();
		Make.Button("RestartButton", screen.transform).AddComponent<RestartButton>().pauseScreen = screen;
		Make.Button("SoundButton", screen.transform).AddComponent<AudioPause>();
		Make.Button("HandButton", screen.transform).AddComponent<HandButton>();
		GameObject confirm = Make.Object("QuitConfirm", screen.transform, false);
		// QuitButton activates the QuitConfirm panel. QuitYes returns to the main menu through the
		// PauseMenu, and QuitNo hides the panel again.
		ActivateGOButton quit = Make.Button("QuitButton", screen.transform).AddComponent<ActivateGOButton>();
		quit.go = confirm;
		quit.quitButton = true;
		quit.xboxButton = "X";
		Make.Label("QuitPrompt", confirm.transform, "Quit to the main menu?");
		Make.Button("QuitYes", confirm.transform).AddComponent<ReturnToMainMenu>().pauseScreen = pause;
		BackButtonOld no = Make.Button("QuitNo", confirm.transform).AddComponent<BackButtonOld>();
		no.gameObjToDisable = confirm;
		no.unquitButton = true;
		// These references are set only after the screen and the confirm panel are both built.
		button.pauseScreen = screen;
		button.quitConfirm = confirm;
	}

	static void Hacks(HacksManager hacks, GameObject hud)
	{
		// Named empty textures and a material fill the hack effects' fields.
		hacks.NoiseGrainTexture = new Texture2D(64, 64) { name = "NoiseGrain" };
		hacks.NoiseScratchTexture = new Texture2D(64, 64) { name = "NoiseScratch" };
		hacks.prototypeMaterial = new Material { name = "Prototype" };
		hacks.flare = Make.Add<LensFlare>("AbramsLensFlare");
		hacks.flare.gameObject.SetActive(false);
		// enemyFlare and flare are the same hidden LensFlare object.
		hacks.enemyFlare = hacks.flare;
		hacks.noHUD = new[] { hud, hud };
		hacks.mobChoices = new List<GameObject>();
		hacks.beergogs = Make.Object("BeerGoggles");
		hacks.beergogs.AddComponent<DrunkEffect>();
	}
}
