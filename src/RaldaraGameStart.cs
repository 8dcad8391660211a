/*
 * Builds, in code, the whole scene the game's scripts expect. It creates each object, adds
 * components and wires every field between them before the scene is started. CreateGame runs the
 * steps in a fixed order because they share the static fields below: CreateEngines makes the
 * materials and the models root, CreateWorld makes the players and spawn points, CreateGui makes
 * the menus, and CreateMissions last reads all of those. Buttons are tied to their handlers only
 * by a script reference and a method name, which the host later invokes by reflection. The helpers
 * at the end make one object per call and set its active state as it is created.
 */
using UnityEngine;

/// <summary>
/// The start: what the Unity scene did. Creates the game manager and every object the scripts reach,
/// fills the fields they read, then starts the scene. Art is blank: materials carry colours only.
/// </summary>
public static class RaldaraGameStart
{
	/// <summary>
	/// The manager under construction. Every step writes its engines, menus and panels into it.
	/// </summary>
	static RaldaraGameManager gm;
	/// <summary>
	/// Created in CreateGui and then filled by CreateNoMoneyAndContinue and CreateHeroesMenu, which
	/// share it.
	/// </summary>
	static RaldaraGuiHeroesMenu heroesMenu;
	/// <summary>
	/// Set in CreateEngines and read by every later step, so CreateEngines must run first.
	/// </summary>
	static Material playerMaterial1, playerMaterial2, enemyMaterial1, enemyMaterial2, frameMaterial;
	static Material heroSelectedMaterial, heroNotSelectedMaterial, trophyLockedMaterial, trophyUnlockedMaterial;
	/// <summary>
	/// Set in CreateWorld. Every mission gets these same two arrays.
	/// </summary>
	static RaldaraSpawnPoint[] hSpawnPoints, vSpawnPoints;
	/// <summary>
	/// Player 0, set in CreateWorld before DemoTrigger reads it.
	/// </summary>
	static RaldaraPlayerScript firstPlayer;
	/// <summary>
	/// Parent object for all enemy model packages. It is set at the end of CreateEngines.
	/// </summary>
	static GameObject enemyModelsRoot;
	/// <summary>
	/// The number of model packages made so far. It always equals the length of
	/// modlesPackagesArray, and CreateGame resets it.
	/// </summary>
	static int numOfModelsPackages;

	/// <summary>
	/// Eight colours, always indexed modulo 8 by the colour steps and the missions.
	/// </summary>
	static Color[] palette = new Color[] {
		new Color (1f, 0.2f, 0.2f), new Color (0.2f, 0.9f, 1f), new Color (1f, 0.9f, 0.1f), new Color (0.3f, 0.3f, 1f),
		new Color (0.2f, 1f, 0.3f), new Color (1f, 0.2f, 1f), new Color (1f, 0.6f, 0.1f), new Color (0.6f, 0.2f, 1f)
	};

	/// <summary>
	/// Trophy i takes entry i, so this list must stay as long as trophiesArray (20).
	/// </summary>
	static string[] achievementIds = new string[] {
		GPGSIds.achievement_01__first_day, GPGSIds.achievement_02__friends, GPGSIds.achievement_03__good_job, GPGSIds.achievement_04__hundred,
		GPGSIds.achievement_05__group, GPGSIds.achievement_06__free_time, GPGSIds.achievement_07__second_hand, GPGSIds.achievement_08__band,
		GPGSIds.achievement_09__night, GPGSIds.achievement_10__nice_trip, GPGSIds.achievement_11__warriors, GPGSIds.achievement_12__40_days,
		GPGSIds.achievement_13__one_year, GPGSIds.achievement_14__army, GPGSIds.achievement_15__half, GPGSIds.achievement_16__war,
		GPGSIds.achievement_17__empire, GPGSIds.achievement_18__happiness, GPGSIds.achievement_19__peace, GPGSIds.achievement_20__party
	};

	// trophy n: type n % 3 (score, heroes, missions), value from the matching lgTrophy texts
	static int[] trophyValues = new int[] { 50, 5, 10, 100, 10, 20, 200, 20, 30, 250, 30, 40, 300, 60, 50, 400, 80, 60, 500, 90 };

	/// <summary>
	/// Order matters: engines before the world (materials), world before missions (spawn points,
	/// first player), GUI before missions (mission boxes). Everything comes before StartScene.
	/// </summary>
	public static RaldaraGameManager CreateGame ()
	{
		Engine.NewScene ();
		// A fresh scene has a fresh models engine with no packages, so the count must go back to
		// zero to match.
		numOfModelsPackages = 0;

		// The manager is a root object and exists before any step that writes into it.
		gm = Add<RaldaraGameManager> ("GameManager", null);
		CreateEngines ();
		CreateWorld ();
		CreateGui ();
		CreateMissions ();

		// Added after the other steps because it takes frameMaterial, which CreateEngines sets.
		Mover mover = Add<Mover> ("Mover", null);
		mover.speed = 1f;
		mover.gameObject.AddComponent<MeshRenderer> ().material = frameMaterial;
		Add<GoogleMobileAdsDemoScript> ("GoogleMobileAds", null);

		// Started only after every field is filled, so scripts that read their fields at start
		// find them set.
		Engine.StartScene ();
		return gm;
	}

	//******************** ENGINES ************************

	static void CreateEngines ()
	{
		// Every engine is a child of one "Engines" object.
		Transform engines = Obj ("Engines", null).transform;
		gm.gameDataEngine = Add<RaldaraGameDataEngine> ("GameDataEngine", engines);
		gm.purchaserEngine = Add<RaldaraPurchaser> ("Purchaser", engines);
		gm.socialEngine = Add<RaldaraSocialEngine> ("SocialEngine", engines);
		gm.analyticsEngine = Add<RaldaraAnalyticsEngine> ("AnalyticsEngine", engines);

		RaldaraAudioEngine audio = gm.audioEngine = Add<RaldaraAudioEngine> ("AudioEngine", engines);
		// Music, effects and voice each get their own source, all at half volume.
		audio.musicAudioSource = AudioSourceObj ("Music", audio.transform, 0.5f);
		audio.sfxAudioSource = AudioSourceObj ("Sfx", audio.transform, 0.5f);
		audio.voiceAudioSource = AudioSourceObj ("Voice", audio.transform, 0.5f);
		audio.colorChangeAudioClipsArray = new AudioClip[] { new AudioClip ("colorChange01") };
		audio.sameColorAudioClipsArray = new AudioClip[] { new AudioClip ("sameColor01") };
		audio.gameOverAudioClipsArray = new AudioClip[] { new AudioClip ("gameOver01") };
		audio.missionCompleteAudioClipsArray = new AudioClip[] { new AudioClip ("missionComplete01") };
		audio.missionFailedAudioClipsArray = new AudioClip[] { new AudioClip ("missionFailed01") };
		// Endless mode is the only clip list with two entries.
		audio.endlessGameAudioClipsArray = new AudioClip[] { new AudioClip ("musicEndless01"), new AudioClip ("musicEndless02") };
		audio.continueCountFx = new AudioClip ("continueCount");
		audio.continueCountEndFx = new AudioClip ("continueCountEnd");
		audio.buttonAudioClip = new AudioClip ("button");
		// every voice clip is named after its field
		foreach (System.Reflection.FieldInfo field in typeof(RaldaraAudioEngine).GetFields ()) {
			// Only public fields of type AudioClip whose names start with "voice" get a clip.
			// Adding such a field to the audio engine gives it a clip with no change here.
			if (field.FieldType == typeof(AudioClip) && field.Name.StartsWith ("voice")) {
				field.SetValue (audio, new AudioClip (field.Name));
			}
		}

		// The first two palette colours, the same pair that colour step 0 uses (palette[0],
		// palette[1]), so the scene starts matching the first step.
		playerMaterial1 = Mat ("PlayerColor1", palette [0]);
		playerMaterial2 = Mat ("PlayerColor2", palette [1]);
		enemyMaterial1 = Mat ("EnemyColor1", palette [0]);
		enemyMaterial2 = Mat ("EnemyColor2", palette [1]);
		frameMaterial = Mat ("Frame", Color.grey);
		heroSelectedMaterial = Mat ("HeroSelected", Color.white);
		heroNotSelectedMaterial = Mat ("HeroNotSelected", Color.grey);
		trophyLockedMaterial = Mat ("TrophyLocked", Color.grey);
		trophyUnlockedMaterial = Mat ("TrophyUnlocked", new Color (1f, 0.84f, 0f));
		// The background starts black. Endless mode gets its own list of five dark colours.
		gm.backgroundMaterial = Mat ("Background", Color.black);
		gm.backgroundColorsArrayForEndless = new Color[] {
			new Color (0.1f, 0.1f, 0.2f), new Color (0.2f, 0.1f, 0.1f), new Color (0.1f, 0.2f, 0.1f), new Color (0.2f, 0.2f, 0.1f), new Color (0.1f, 0.2f, 0.2f)
		};

		// The colour engine holds the same material objects as the players, the enemies and the
		// background.
		RaldaraColorChangeEffectEngine colorEngine = gm.colorChangeEffectEngine = Add<RaldaraColorChangeEffectEngine> ("ColorChangeEffectEngine", engines);
		colorEngine.playerMaterial1 = playerMaterial1;
		colorEngine.playerMaterial2 = playerMaterial2;
		colorEngine.enemyMaterial1 = enemyMaterial1;
		colorEngine.enemyMaterial2 = enemyMaterial2;
		colorEngine.backgroundMaterial = gm.backgroundMaterial;
		// The start effect is built with i = 0, which gives the same colours as step 0.
		colorEngine.startEffect = ColorStep ("ColorStepStart", colorEngine.transform, 0);
		// Sixteen steps, which use up the full range of the i / 8 shift in ColorStep.
		colorEngine.effectStepsArray = new RaldaraColorChangeEffectStep[16];
		for (int i = 0; i < colorEngine.effectStepsArray.Length; i++) {
			colorEngine.effectStepsArray [i] = ColorStep ("ColorStep" + i, colorEngine.transform, i);
		}

		RaldaraPatternChangeEffectEngine patternEngine = gm.patternChangeEffectEngine = Add<RaldaraPatternChangeEffectEngine> ("PatternChangeEffectEngine", engines);
		// A black pattern material is the default the pattern engine starts with.
		patternEngine.defaultPatternMaterial = PatternMat ("PatternPlain", Color.black);

		RaldaraHeroesEngine heroesEngine = gm.heroesEngine = Add<RaldaraHeroesEngine> ("HeroesEngine", engines);
		heroesEngine.heroesArray = new RaldaraHero[9];
		// One price per hero, so this list must stay at length 9. Index 0 and index 4 cost 0, and
		// index 4 is the only hero with the unlock flag set.
		int[] prices = new int[] { 0, 100, 150, 200, 0, 250, 300, 400, 500 };
		for (int i = 0; i < heroesEngine.heroesArray.Length; i++) {
			RaldaraHero hero = heroesEngine.heroesArray [i] = Add<RaldaraHero> ("Hero" + i, heroesEngine.transform);
			hero.heroID = i;
			hero.heroPrice = prices [i];
			hero.isFacebookUnlock = (i == 4);
		}
		// Only hero 0 starts unlocked and selected. selectedHero must be that same object.
		heroesEngine.heroesArray [0].isUnlocked = true;
		heroesEngine.heroesArray [0].isSelected = true;
		heroesEngine.selectedHero = heroesEngine.heroesArray [0];

		RaldaraTrophiesEngine trophiesEngine = gm.trophiesEngine = Add<RaldaraTrophiesEngine> ("TrophiesEngine", engines);
		trophiesEngine.trophiesArray = new RaldaraTrophy[20];
		for (int i = 0; i < trophiesEngine.trophiesArray.Length; i++) {
			RaldaraTrophy trophy = trophiesEngine.trophiesArray [i] = Add<RaldaraTrophy> ("Trophy" + i, trophiesEngine.transform);
			trophy.trophyID = i;
			// The type cycles with i % 3: trophy 4 is type 1 with value 10, and trophy 5 is type 2
			// with value 20.
			trophy.trophyType = (RaldaraTrophyType)(i % 3);
			trophy.trophyValue = trophyValues [i];
			trophy.achievementID = achievementIds [i];
		}

		gm.enemyModelsEngine = Add<RaldaraEnemyModelsEngine> ("EnemyModelsEngine", engines);
		// ModelsPackage hangs every package under this object until CreateMissions moves some of
		// them.
		enemyModelsRoot = gm.enemyModelsEngine.gameObject;
	}

	static RaldaraColorChangeEffectStep ColorStep (string name, Transform parent, int i)
	{
		// The logo, player and enemy slots share one colour pair per step.
		RaldaraColorChangeEffectStep step = Add<RaldaraColorChangeEffectStep> (name, parent);
		// Worked: i = 3 gives palette[6] and palette[7]. i = 8 gives palette[0] and palette[2],
		// because i / 8 moves the second colour one place in steps 8–15. For i from 0 to 15 the
		// two colours always differ by one or two places.
		step.logoColor1 = step.playerColor1 = step.enemyColor1 = palette [(i * 2) % 8];
		step.logoColor2 = step.playerColor2 = step.enemyColor2 = palette [(i * 2 + 1 + i / 8) % 8];
		// Darkened copy of another palette entry: i = 3 gives palette[0] × 0.3.
		step.backgroundColor = palette [(i + 5) % 8] * 0.3f;
		// Multiplying a Color scales alpha as well, so alpha is reset to 1 to keep the background
		// opaque.
		step.backgroundColor.a = 1f;
		return step;
	}

	//******************** CAMERA, BACKGROUND, PLAYERS ************************

	static void CreateWorld ()
	{
		GameObject cameraObject = Obj ("MainCamera", null);
		// The tag lets Camera.main find this camera, and GameHost.Screen reads its effects through
		// it.
		cameraObject.tag = "MainCamera";
		// The camera sits at z −10 and the background at z 10, on either side of the play plane at
		// z 0.
		cameraObject.transform.position = new Vector3 (0f, 0f, -10f);
		cameraObject.AddComponent<Camera> ();
		// Every camera effect is added disabled by Effect. Screen lists only the enabled ones, so
		// the list shows which mods are running.
		gm.cameraEffectDream2 = Effect<CameraFilterPack_Distortion_Dream2> (cameraObject);
		gm.cameraEffectChromatical = Effect<CameraFilterPack_TV_Chromatical> (cameraObject);
		gm.cameraEffectSuperHexagon = Effect<CameraFilterPack_AAA_SuperHexagon> (cameraObject);
		gm.cameraEffectGlitch1 = Effect<CameraFilterPack_FX_Glitch1> (cameraObject);
		gm.cameraEffectArcadeFast = Effect<CameraFilterPack_TV_ARCADE_Fast> (cameraObject);
		gm.cameraEffectLED = Effect<CameraFilterPack_TV_LED> (cameraObject);
		gm.cameraEffectVisionTunnel = Effect<CameraFilterPack_Vision_Tunnel> (cameraObject);
		gm.cameraEffectCompression = Effect<CameraFilterPack_TV_CompressionFX> (cameraObject);
		gm.cameraEffectBigFace = Effect<CameraFilterPack_Distortion_BigFace> (cameraObject);
		gm.cameraEffectFishEye = Effect<CameraFilterPack_Distortion_FishEye> (cameraObject);
		gm.cameraEffectRain01 = Effect<CameraFilterPack_Atmosphere_Rain> (cameraObject);
		gm.cameraEffectRain02 = Effect<CameraFilterPack_Rain_RainFX> (cameraObject);
		// Inactive children of the camera, so they move with it once turned on.
		gm.cameraNewRainEffect01GameObject = Obj ("NewRainEffect01", cameraObject.transform, false);
		gm.cameraNewBlizzardEffectGameObject = Obj ("NewBlizzardEffect", cameraObject.transform, false);

		Mesh ("Background", null, gm.backgroundMaterial, 0f, 0f).transform.position = new Vector3 (0f, 0f, 10f);
		gm.pointLight = Add<Light> ("PointLight", null);

		RaldaraPlayerContainer container = gm.playerContainer = Add<RaldaraPlayerContainer> ("PlayerContainer", null);
		// Nine player objects, one per hero. Only Player0 starts active.
		container.playerScriptsArray = new RaldaraPlayerScript[9];
		for (int i = 0; i < container.playerScriptsArray.Length; i++) {
			GameObject playerObject = Obj ("Player" + i, container.transform, i == 0);
			RaldaraPlayerScript player = container.playerScriptsArray [i] = playerObject.AddComponent<RaldaraPlayerScript> ();
			player.meshRenderersArray = new MeshRenderer[] { playerObject.AddComponent<MeshRenderer> () };
			player.meshRenderersArray [0].material = playerMaterial1;
			playerObject.AddComponent<SphereCollider> ().radius = 0.5f;
		}
		// Both fields hold player 0. firstPlayer must be set here before DemoTrigger runs below.
		container.currentPlayerScript = firstPlayer = container.playerScriptsArray [0];

		// enemies come from the left and from the top, through the demo triggers
		hSpawnPoints = new RaldaraSpawnPoint[] { SpawnPoint ("SpawnLeft1", -8f, 0f, 1f, 0f), SpawnPoint ("SpawnLeft2", -10f, 0f, 1f, 0f) };
		// Mirrors the left pair: y 8 and 10, moving in −y.
		vSpawnPoints = new RaldaraSpawnPoint[] { SpawnPoint ("SpawnTop1", 0f, 8f, 0f, -1f), SpawnPoint ("SpawnTop2", 0f, 10f, 0f, -1f) };
		// Both triggers start inactive, 2.6 units from the centre on each enemy's path.
		gm.demoModetriggerGameObject1 = DemoTrigger ("DemoTriggerLeft", -2.6f, 0f);
		gm.demoModetriggerGameObject2 = DemoTrigger ("DemoTriggerTop", 0f, 2.6f);
	}

	static RaldaraSpawnPoint SpawnPoint (string name, float x, float y, float dirX, float dirY)
	{
		RaldaraSpawnPoint point = Add<RaldaraSpawnPoint> (name, null);
		// Spawn points are root objects in the scene.
		point.transform.position = new Vector3 (x, y, 0f);
		point.dirX = dirX;
		point.dirY = dirY;
		return point;
	}

	static GameObject DemoTrigger (string name, float x, float y)
	{
		// Inactive until something turns it on. It is bound to the first player, so CreateWorld
		// must have set that player.
		RaldaraDemoTrigger trigger = Add<RaldaraDemoTrigger> (name, null, false);
		trigger.playerScript = firstPlayer;
		trigger.transform.position = new Vector3 (x, y, 0f);
		trigger.gameObject.AddComponent<SphereCollider> ().radius = 0.5f;
		return trigger.gameObject;
	}

	//******************** MISSIONS ************************

	static void CreateMissions ()
	{
		// All missions live under one "Missions" object.
		Transform missions = Obj ("Missions", null).transform;

		// The endless mission has id 0 and a collect target of 0. The collect missions below are
		// numbered from 1.
		RaldaraMissionEngine endless = gm.endlessMissionEngine = Mission (missions, "ENDLESS", 0, RaldaraMissionType.Endless, 0);
		// Each mod's end score equals the next mod's start score, and the last one ends at 0.
		endless.missionModAray = new RaldaraMissionMod[] {
			Mod (endless, 30, 60, m => { m.enablePlayerRotation = true; m.playerRotationSpeed = 45f; }),
			Mod (endless, 60, 90, m => { m.enableDream2PostFx = true; m.dream2Distortion = 6f; m.dream2Speed = 3f; }),
			Mod (endless, 90, 0, m => { m.enableColorSwitching = true; m.colorSwitchMode = 3; m.changeBackgroundColor = true; })
		};
		// From score 20, both enemy indexes 0 and 1, one for each entry in a mission's
		// enemiesArray.
		endless.missionEnemySpawnModArray = new RaldaraMissionEnemySpawnMod[] { SpawnMod (endless, 20, 0, 0, 1) };
		// the scene starts on the endless mission, its enemies holding their model packages
		gm.currentMissionEngine = endless;
		// Each endless enemy takes the package at its own index. This relies on Mission having
		// made at least as many packages as enemies.
		for (int i = 0; i < endless.enemiesArray.Length; i++) {
			RaldaraEnemyModelsPackage package = gm.enemyModelsEngine.modlesPackagesArray [i];
			package.transform.SetParent (endless.enemiesArray [i].transform, false);
			// The package is moved under its enemy with local values kept, and its first model
			// (the cube) is turned on with the first enemy material.
			endless.enemiesArray [i].currentModelsPackage = package;
			package.currentEnemyModel = package.enemyModelsArray [0];
			package.currentEnemyModel.gameObject.SetActive (true);
			package.currentEnemyModel.ChangeMaterialsTo (enemyMaterial1);
		}

		// Filled by CreateGui, which must already have run. Its three mission boxes match the
		// three packages here, in the same order.
		RaldaraGuiMissionsMenu menu = gm.guiMissionsMenu;
		string[] keys = new string[] { "lgMissionTitleRain", "lgMissionTitleColors", "lgMissionTitleGlitch" };
		string[] names = new string[] { "RAIN", "COLORS", "GLITCH" };
		// Ids run on across packages: rain 1–8, colors 9–14, glitch 15–20.
		int[] counts = new int[] { 8, 6, 6 };
		// Starts at 1 because the endless mission already has id 0.
		int missionID = 1;
		for (int p = 0; p < names.Length; p++) {
			RaldaraMissionPackage package = Add<RaldaraMissionPackage> ("Package" + names [p], missions);
			package.missionsArray = new RaldaraMissionEngine[counts [p]];
			for (int i = 0; i < counts [p]; i++) {
				// The target grows with position in the package: the first mission needs 3, and
				// RAIN 8 needs 10.
				RaldaraMissionEngine mission = Mission (package.transform, names [p] + " " + (i + 1), missionID++, RaldaraMissionType.Collect, 3 + i);
				// Each collect mission starts inactive, so only the endless mission is live at
				// start.
				mission.gameObject.SetActive (false);
				mission.missionBonus = 3;
				// True for every second mission of a package (i = 1, 3, 5…).
				mission.spawnOnlyTargetAmountOfEnemies = (i % 2 == 1);
				// The start speed goes 1.0, 1.1, and so on, up to 1.7 for the eighth rain mission.
				mission.levelStartSpeedMod = 1f + 0.1f * i;
				// Two darkened palette colours offset by three: p = 1, i = 2 gives palette[3] and
				// palette[6], each × 0.25.
				mission.missionBackgroundsColorsArray = new Color[] { palette [(p + i) % 8] * 0.25f, palette [(p + i + 3) % 8] * 0.25f };
				mission.missionModAray = MissionMods (mission, p, i);
				// The spawn mods split at score 2, the same split that MissionMods uses for the
				// two mission mods.
				mission.missionEnemySpawnModArray = new RaldaraMissionEnemySpawnMod[] { SpawnMod (mission, 0, 2, 0), SpawnMod (mission, 2, 0, 1, 2) };
				package.missionsArray [i] = mission;
			}
			// Box p opens package p. Its title is looked up by key, not taken from the mission
			// names.
			menu.missionBoxesArray [p].missionPackage = package;
			menu.missionBoxesArray [p].missionTitleLgKey = keys [p];
		}
	}

	static RaldaraMissionEngine Mission (Transform parent, string name, int id, RaldaraMissionType type, int target)
	{
		// The object name is "Mission " plus the mission name, for example "Mission RAIN 1".
		RaldaraMissionEngine mission = Add<RaldaraMissionEngine> ("Mission " + name, parent);
		mission.missionName = name;
		mission.missionID = id;
		mission.missionType = type;
		mission.missionCollectTarget = target;
		// Every mission holds the same spawn point arrays.
		mission.hSpawnPoints = hSpawnPoints;
		mission.vSpawnPoints = vSpawnPoints;
		// Empty arrays by default, so a mission that is never given its own lists still has
		// non-null ones.
		mission.missionBackgroundsColorsArray = new Color[0];
		mission.missionEnemySpawnModArray = new RaldaraMissionEnemySpawnMod[0];
		// Two enemies per mission: one from the left at x −7 moving +x, one from the top at y 11
		// moving −y.
		mission.enemiesArray = new RaldaraEnemyScript[] {
			Enemy (mission.transform, name + " EnemyLeft", -7f, 0f, 1f, 0f),
			Enemy (mission.transform, name + " EnemyTop", 0f, 11f, 0f, -1f)
		};
		// Keeps the package count at least as large as the number of enemies. Because every
		// mission has two enemies, only the first call makes packages (two in total).
		while (numOfModelsPackages < mission.enemiesArray.Length) {
			ModelsPackage ();
		}
		return mission;
	}

	static RaldaraEnemyScript Enemy (Transform parent, string name, float x, float y, float dirX, float dirY)
	{
		RaldaraEnemyScript enemy = Add<RaldaraEnemyScript> (name, parent);
		// Each enemy is tagged RaldaraEnemy and given a collider and a Rigidbody.
		enemy.gameObject.tag = "RaldaraEnemy";
		enemy.transform.position = new Vector3 (x, y, 0f);
		// The axis flags follow from which direction is non-zero, so (1, 0) gives a horizontal
		// enemy only.
		enemy.isHorizontal = (dirX != 0f);
		enemy.isVertical = (dirY != 0f);
		enemy.speedX = enemy.speedY = 2f;
		enemy.dirX = dirX;
		enemy.dirY = dirY;
		// Each enemy can take either of the two shared enemy materials.
		enemy.enemyMaterialsArray = new Material[] { enemyMaterial1, enemyMaterial2 };
		enemy.gameObject.AddComponent<SphereCollider> ().radius = 0.5f;
		enemy.gameObject.AddComponent<Rigidbody> ();
		return enemy;
	}

	static void ModelsPackage ()
	{
		// Names use the count before it goes up, so the first call makes "EnemyModels0" with
		// "EnemyCube0".
		RaldaraEnemyModelsPackage package = Add<RaldaraEnemyModelsPackage> ("EnemyModels" + numOfModelsPackages, enemyModelsRoot.transform);
		string[] shapes = new string[] { "Cube", "Sphere", "Star" };
		package.enemyModelsArray = new RaldaraEnemyModel[shapes.Length];
		for (int i = 0; i < shapes.Length; i++) {
			// Every model starts inactive. Only the one CreateMissions picks is turned on.
			RaldaraEnemyModel model = Add<RaldaraEnemyModel> ("Enemy" + shapes [i] + numOfModelsPackages, package.transform, false);
			model.meshRenderersArray = new MeshRenderer[] { model.gameObject.AddComponent<MeshRenderer> () };
			package.enemyModelsArray [i] = model;
		}
		// The array grows by one on every call: the old entries are copied over and the new
		// package goes at the end. On the second call, one entry is copied, the new package is
		// stored at index 1, and the count becomes 2.
		RaldaraEnemyModelsPackage[] packages = new RaldaraEnemyModelsPackage[numOfModelsPackages + 1];
		// The array is null before the first package exists.
		if (gm.enemyModelsEngine.modlesPackagesArray != null) {
			gm.enemyModelsEngine.modlesPackagesArray.CopyTo (packages, 0);
		}
		packages [numOfModelsPackages++] = package;
		gm.enemyModelsEngine.modlesPackagesArray = packages;
	}

	static RaldaraMissionEnemySpawnMod SpawnMod (RaldaraMissionEngine mission, int start, int end, params int[] indexes)
	{
		// The object sits under its mission. Its name carries only the start score, so names can
		// repeat.
		RaldaraMissionEnemySpawnMod mod = Add<RaldaraMissionEnemySpawnMod> ("SpawnMod " + start, mission.transform);
		mod.modStartScore = start;
		mod.modEndScore = end;
		// The params array is stored exactly as passed.
		mod.enemiesIndexesArray = indexes;
		return mod;
	}

	static RaldaraMissionMod Mod (RaldaraMissionEngine mission, int start, int end, System.Action<RaldaraMissionMod> setup)
	{
		RaldaraMissionMod mod = Add<RaldaraMissionMod> ("Mod " + start, mission.transform);
		mod.modStartScore = start;
		mod.modEndScore = end;
		// Every mod starts with rotation values −1 and 1. The setup runs last and can change
		// these.
		mod.rotateAroundZValuesArray = new float[] { -1f, 1f };
		// The setup runs after the scores are set, so it overrides anything above that it touches.
		setup (mod);
		return mod;
	}

	/// <summary>
	/// Rain missions use the weather effects, colors missions the colour and pattern switching, glitch missions
	/// the remaining camera effects, rotations, speed and scale.
	/// </summary>
	static RaldaraMissionMod[] MissionMods (RaldaraMissionEngine mission, int package, int i)
	{
		// The first mod covers scores 0–2. The second covers scores from 2 on, using the next
		// entry of the same list.
		System.Action<RaldaraMissionMod> first, second;
		if (package == 0) {
			System.Action<RaldaraMissionMod>[] rain = new System.Action<RaldaraMissionMod>[] {
				m => m.enableCameraRain01 = true, m => m.enableCameraRain02 = true,
				m => { m.enable8BitSnowPostFx = true; m.snowDeirectionX = 1f; }, m => m.enableCameraBlizzard = true
			};
			// Rain has four variants and eight missions, so missions i and i + 4 get the same
			// pair: i = 3 gives blizzard, then rain[0].
			first = rain [i % 4];
			second = rain [(i + 1) % 4];
		} else if (package == 1) {
			// Each colors mission makes its own stripes material in a palette colour that shifts
			// with i, shared by that mission's pattern variants.
			Material stripes = PatternMat ("PatternStripes", palette [(i + 2) % 8] * 0.3f);
			// The lambdas capture i and stripes. Mission i = 5 gets colour switch mode 10.
			System.Action<RaldaraMissionMod>[] colors = new System.Action<RaldaraMissionMod>[] {
				m => { m.enableColorSwitching = true; m.colorSwitchMode = (i * 2) % 16; m.changeBackgroundColor = true; },
				m => m.randomColorSwitchOnAddPoint = true,
				m => { m.enablePatternSwitching = true; m.patternMaterial = stripes; m.usePatternBackgroundColor = true; m.usePatternAnimation = true; m.patternSpeedX = 0.5f; },
				m => { m.enablePatternSwitching = true; m.patternMaterial = stripes; m.usePatternScaling = true; m.patternScaleSpeedY = 0.2f; },
				m => { m.enablePatternSwitching = true; m.patternMaterial = stripes; m.changePatternToDefault = true; m.enableColorSwitching = true; m.colorSwitchMode = 15; m.changeBackgroundToo = false; }
			};
			// Five variants for six missions: i = 5 gets colors[0] first and colors[1] second.
			first = colors [i % 5];
			second = colors [(i + 1) % 5];
		} else {
			System.Action<RaldaraMissionMod>[] glitch = new System.Action<RaldaraMissionMod>[] {
				m => { m.enableGlitch1PostFx = true; m.enableChromaticalPostFx = true; },
				m => { m.enableSuperHexagonPostFx = true; m.enableCameraArcadeFast = true; m.changeSpeedMod = true; m.newSpeedMod = 1.5f; },
				m => { m.enableCameraLCD = true; m.enableVisionTunnel = true; m.enablePlayerRotation = true; },
				m => { m.enableCameraCompression = true; m.enableCameraBigFace = true; m.rotateCameraAround = true; m.rotationSpeedMod = 20f; },
				m => { m.enableCameraFishEye = true; m.enableDream2PostFx = true; m.changeScaleMod = true; m.newScaleMod = 1.5f; },
				m => { m.enableGlitch1PostFx = true; m.enablePlayerRotation = true; m.rotateCameraAround = true; m.rotationSpeedMod = 10f; }
			};
			// Six variants for six missions, so each glitch mission starts with a different one. i
			// = 5 wraps around to glitch[0] for its second mod.
			first = glitch [i % 6];
			second = glitch [(i + 1) % 6];
		}
		// Both mods are made here, after the choice, through Mod.
		return new RaldaraMissionMod[] { Mod (mission, 0, 2, first), Mod (mission, 2, 0, second) };
	}

	//******************** GUI ************************

	static void CreateGui ()
	{
		Transform gui = Obj ("Gui", null).transform;
		// A camera panel, separate from the menu panels.
		gm.cameraPanel = Add<UIPanel> ("CameraPanel", gui);

		// created first: the buttons of other menus call them
		heroesMenu = gm.guiHeroesMenu = Add<RaldaraGuiHeroesMenu> ("HeroesMenu", gui, false);
		// Created now, but its panel and buttons are added later by CreateBuyCreditsMenu.
		gm.guiBuyCreditsMenu = Add<RaldaraGuiBuyCreditsMenu> ("BuyCreditsMenu", gui);

		// These steps fill menus already created above, so the order among them matters only where
		// noted.
		CreateTitleScreen (gui);
		CreateHud (gui);
		CreateNoMoneyAndContinue (gui);
		CreateHeroesMenu ();
		CreateTrophiesMenu (gui);
		CreateMissionsMenu (gui);
		CreateOptionsAndPause (gui);
		CreateBuyCreditsMenu ();
		CreateGameOver (gui);

		// This must come after CreateGameOver: the colour engine reuses the game over logo's
		// sprite texts.
		gm.colorChangeEffectEngine.extraSpriteText = gm.guiGameOverMenu.gameOverGameLogoUpLabelAnimator.targetSpriteText;
		gm.colorChangeEffectEngine.colorSpriteText = gm.guiGameOverMenu.gameOverGameLogoDownLabelAnimator.targetSpriteText;
	}

	static void CreateTitleScreen (Transform gui)
	{
		// The title menu's panel doubles as the manager's main menu panel.
		RaldaraGuiTitleScreenMenu title = gm.guiTitleScreenMenu = Add<RaldaraGuiTitleScreenMenu> ("TitleScreen", gui);
		Transform t = title.transform;
		title.guiTitleScreenPanel = gm.mainMenuPanel = title.gameObject.AddComponent<UIPanel> ();

		title.gameLogoPanel = Add<UIPanel> ("GameLogoPanel", t);
		title.mainScreenGameLogoUpTMP = LogoTMP ("LogoUp", title.gameLogoPanel.transform);
		title.mainScreenGameLogoDownTMP = LogoTMP ("LogoDown", title.gameLogoPanel.transform);

		title.arrow01Panel = Add<UIPanel> ("Arrow01", t);
		title.startEndlessPanel = Add<UIPanel> ("StartEndlessPanel", t);
		// Each caption is a child of its button, so it is hidden whenever the button's panel is
		// inactive.
		Transform startEndless = Button ("StartEndless", title.startEndlessPanel.transform, gm, "StartEndlessModeClick").transform;
		title.startEndlessCaptionUp = Label ("StartEndlessCaptionUp", startEndless);
		title.startEndlessCaptionDown = Label ("StartEndlessCaptionDown", startEndless);
		title.startEndlessInfoText = Label ("StartEndlessInfo", startEndless);

		title.arrow02Panel = Add<UIPanel> ("Arrow02", t);
		title.startMissionsPanel = Add<UIPanel> ("StartMissionsPanel", t);
		Transform startMissions = Button ("StartMissions", title.startMissionsPanel.transform, gm, "ShowMissionsMenu").transform;
		title.startMissionsCaptionUp = Label ("StartMissionsCaptionUp", startMissions);
		title.startMissionsCaptionDown = Label ("StartMissionsCaptionDown", startMissions);
		title.startMissionsInfoText = Label ("StartMissionsInfo", startMissions);

		title.menuButtonsPanel = Add<UIPanel> ("MenuButtonsPanel", t);
		Transform buttons = title.menuButtonsPanel.transform;
		// These buttons call manager methods by name, so the names must match methods on the
		// manager.
		Button ("Heroes", buttons, gm, "ShowHeroesMenu");
		Button ("Trophies", buttons, gm, "ShowTrophiesMenu");
		Button ("Options", buttons, gm, "ShowOptionsMenu");
		Button ("Demo", buttons, gm, "StartDemoModeClick");

		// The title shows one hero: only the first mesh starts active.
		title.heroesContainer = HeroesContainer ("TitleHero", t, true);

		// shown over the title, the continue menu and the game over screen alike: one object, panel and texts
		RaldaraGuiUpInfoTexts upInfo = title.guiUpInfoTexts = Add<RaldaraGuiUpInfoTexts> ("UpInfoTexts", gui);
		// Parented under the GUI root, not the title, so it stays visible when the title panel is
		// hidden.
		title.upInfoTextsPanel = upInfo.gameObject.AddComponent<UIPanel> ();
		upInfo.leftTextLabelAnimator = Label ("LevelInfo", upInfo.transform);
		upInfo.rightTextLabelAnimator = Label ("CreditsInfo", upInfo.transform);
		upInfo.plusButtonGameObject = Button ("Plus", upInfo.transform, gm, "ShowBuyCreditsMenu", "+").gameObject;
		// The background is an inactive mesh placed 4 units up.
		upInfo.backgroundGameObject = Mesh ("UpInfoBackground", upInfo.transform, frameMaterial, 0f, 4f, false).gameObject;

		// Inactive at start. Its caption label sits on the button object itself.
		RaldaraGuiUpRemoveAdsButton removeAds = gm.guiUpRemoveAdsButton = Add<RaldaraGuiUpRemoveAdsButton> ("RemoveAds", gui, false);
		removeAds.thisUIPanel = removeAds.gameObject.AddComponent<UIPanel> ();
		removeAds.buttonTextLabelAnimator = ButtonLabel (removeAds.gameObject, removeAds, "OnRemoveAdsClick");
	}

	static RaldaraTextMeshProTextAnimator LogoTMP (string name, Transform parent)
	{
		RaldaraTextMeshProTextAnimator logo = Add<RaldaraTextMeshProTextAnimator> (name, parent);
		// A TextMeshPro component, which Screen reads when the object has no SpriteText.
		logo.targetTextMesh = logo.gameObject.AddComponent<TMPro.TextMeshPro> ();
		return logo;
	}

	static void CreateHud (Transform gui)
	{
		// The HUD starts hidden. The score text and pause button are its children, so they hide
		// with it.
		gm.gameplayHudPanel = Add<UIPanel> ("GameplayHud", gui, false);
		gm.scoreSpriteText = Text ("Score", gm.gameplayHudPanel.transform);
		gm.ingamePauseButton = Obj ("PauseButton", gm.gameplayHudPanel.transform, false);
		// The pause button calls its own script, not the manager, and shows "II".
		ButtonOn (gm.ingamePauseButton, gm.ingamePauseButton.AddComponent<RaldaraGuiPauseButtonScript> (), "OnPauseButtonClick", "II");

		// Gameplay has its own top texts, separate from the shared ones under the title.
		RaldaraGuiGameplayUpInfoTexts upInfo = gm.guiGameplayUpInfoTexts = Add<RaldaraGuiGameplayUpInfoTexts> ("GameplayUpInfo", gui, false);
		upInfo.menuGuiPanel = upInfo.gameObject.AddComponent<UIPanel> ();
		upInfo.leftTextLabelAnimator = Label ("GameplayLevelInfo", upInfo.transform);
		upInfo.rightTextLabelAnimator = Label ("GameplayCreditsInfo", upInfo.transform);

		// Status and tutorial labels share one hidden panel.
		RaldaraGuiDownInfoText downInfo = gm.guiDownInfoText = Add<RaldaraGuiDownInfoText> ("DownInfo", gui, false);
		downInfo.menuPanel = downInfo.gameObject.AddComponent<UIPanel> ();
		downInfo.statusTextLabelAnimator = Label ("Status", downInfo.transform);
		downInfo.tutorialTextLabelAnimator = Label ("Tutorial", downInfo.transform);
	}

	static void CreateNoMoneyAndContinue (Transform gui)
	{
		// one no-money menu serves the heroes menu and the continue menu
		RaldaraGuiNoMoneyMenu noMoney = Add<RaldaraGuiNoMoneyMenu> ("NoMoneyMenu", gui);
		// The same panel and texts are stored in both the no-money menu and the heroes menu, so
		// either one shows or hides the same objects.
		UIPanel panel = noMoney.noMoneyPanel = heroesMenu.noMoneyPanel = Add<UIPanel> ("NoMoneyPanel", noMoney.transform, false);
		noMoney.noMoneyCaption1 = heroesMenu.noMoneyCaption1 = Text ("NoMoneyCaption1", panel.transform);
		noMoney.noMoneyCaption2 = heroesMenu.noMoneyCaption2 = Text ("NoMoneyCaption2", panel.transform);
		// These buttons always call the heroes menu, even when the continue menu opens the panel.
		noMoney.noMoneyButton01Caption = heroesMenu.noMoneyButton01Caption = ButtonText ("NoMoneyBuyCredits", panel.transform, heroesMenu, "OnBuyMoreMoneyButtonClick");
		noMoney.noMoneyButton02Caption = heroesMenu.noMoneyButton02Caption = ButtonText ("NoMoneyFreeCredits", panel.transform, heroesMenu, "OnGetFreeMoneyButtonClick");
		noMoney.noMoneyButton03Caption = heroesMenu.noMoneyButton03Caption = ButtonText ("NoMoneyBack", panel.transform, heroesMenu, "HideNoMoneyPanel");
		heroesMenu.noMoneyMenu = noMoney;

		// The continue menu starts hidden and reuses the no-money menu above.
		RaldaraGuiContinueMenu continueMenu = gm.guiContinueMenu = Add<RaldaraGuiContinueMenu> ("ContinueMenu", gui, false);
		Transform c = continueMenu.transform;
		continueMenu.guiNoMoneyMenu = noMoney;
		continueMenu.menuPanel = continueMenu.gameObject.AddComponent<UIPanel> ();
		continueMenu.continueTextPanel = Add<UIPanel> ("ContinueTextPanel", c);
		continueMenu.continueCounterSpriteText = Text ("ContinueCounter", continueMenu.continueTextPanel.transform);
		continueMenu.continueMenuCaption01SpriteText = Text ("ContinueCaption1", c);
		continueMenu.continueMenuCaption02SpriteText = Text ("ContinueCaption2", c);
		// The pay and no buttons keep both their caption and their object. The ad button has only
		// a fixed "AD" caption.
		continueMenu.buttonPaySpriteText = ButtonText ("ContinuePay", c, continueMenu, "OnContinueButton01Click");
		continueMenu.continueButton01GameObject = continueMenu.buttonPaySpriteText.gameObject;
		continueMenu.continueButton02GameObject = Button ("ContinueWatchAd", c, continueMenu, "OnContinueButton02Click", "AD").gameObject;
		continueMenu.buttonNoSpriteText = ButtonText ("ContinueNo", c, continueMenu, "OnContinueButton03Click");
		continueMenu.continueButton03GameObject = continueMenu.buttonNoSpriteText.gameObject;
		// The current score has its own panel inside the continue menu.
		continueMenu.scorePanel = Add<UIPanel> ("ContinueScorePanel", c);
		continueMenu.currentScoreSpriteText = Text ("ContinueScore", continueMenu.scorePanel.transform);
	}

	static void CreateHeroesMenu ()
	{
		Transform h = heroesMenu.transform;
		// The panel sits on the menu object itself, so hiding it hides every box below.
		heroesMenu.menuPanel = heroesMenu.gameObject.AddComponent<UIPanel> ();
		heroesMenu.heroesMenuCaptionTextAnimator = Label ("HeroesCaption", h);
		heroesMenu.unlockedHeroesCounterTextAnimator = Label ("HeroesCounter", h);
		heroesMenu.pageInfoTextLabelAnimator = Label ("HeroesPage", h);
		Button ("HeroesLeft", h, heroesMenu, "OnPagesLeftArrowClick", "<");
		Button ("HeroesRight", h, heroesMenu, "OnPagesRightArrowClick", ">");
		// The back button calls the manager, not the heroes menu.
		heroesMenu.backButtonTextAnimator = ButtonLabel (Obj ("HeroesBack", h), gm, "BackToMainMenuFromHeroesMenu");
		// Four hero boxes per page, each able to show any of the nine heroes.
		heroesMenu.guiHeroesBoxesArray = new RaldaraGuiHeroesBox[4];
		for (int i = 0; i < heroesMenu.guiHeroesBoxesArray.Length; i++) {
			string name = "HeroBox" + (i + 1);
			RaldaraGuiHeroesBox box = heroesMenu.guiHeroesBoxesArray [i] = Add<RaldaraGuiHeroesBox> (name, h);
			box.heroesBoxPanel = box.gameObject.AddComponent<UIPanel> ();
			// The whole box is a button with an empty caption. Its labels are child objects.
			ButtonOn (box.gameObject, box, "OnHeroesBoxClick", "");
			box.guiHeroesContainerPanel = Add<UIPanel> (name + "HeroPanel", box.transform);
			// No hero mesh is active at first (showFirst is false).
			box.guiHeroesContainer = HeroesContainer (name + "Hero", box.guiHeroesContainerPanel.transform, false);
			box.boxTextLabelAnimator = Label (name + "Price", box.transform);
			box.facebookCaptionLabelAnimator = Label (name + "Facebook", box.transform);
			box.lockedFrame = Mesh (name + "Locked", box.transform, frameMaterial, 0f, 0f).gameObject;
			box.unlockedFrame = Mesh (name + "Unlocked", box.transform, frameMaterial, 0f, 0f).gameObject;
			// Three frames per box (locked, unlocked, selected), all active at first.
			box.selectedFrame = Mesh (name + "Selected", box.transform, heroSelectedMaterial, 0f, 0f).gameObject;
		}
	}

	static RaldaraGuiHeroesContainer HeroesContainer (string name, Transform parent, bool showFirst)
	{
		// The object is named with "es" added: "TitleHero" becomes "TitleHeroes", and its meshes
		// are "TitleHero0" to "TitleHero8".
		RaldaraGuiHeroesContainer container = Add<RaldaraGuiHeroesContainer> (name + "es", parent);
		container.selectedMaterial = heroSelectedMaterial;
		container.notSelectedMaterial = heroNotSelectedMaterial;
		// Nine meshes, one per hero in heroesArray.
		container.containerHeroesMeshRenderersAray = new MeshRenderer[9];
		for (int i = 0; i < container.containerHeroesMeshRenderersAray.Length; i++) {
			// Only mesh 0 can start active, and only when showFirst is set.
			container.containerHeroesMeshRenderersAray [i] = Mesh (name + i, container.transform, heroSelectedMaterial, 0f, 0f, showFirst && i == 0);
		}
		if (showFirst) {
			// visibleHero is set only when a hero is shown. Otherwise it stays unset.
			container.visibleHero = container.containerHeroesMeshRenderersAray [0].gameObject;
		}
		return container;
	}

	static void CreateTrophiesMenu (Transform gui)
	{
		RaldaraGuiTrophiesMenu menu = gm.guiTrophiesMenu = Add<RaldaraGuiTrophiesMenu> ("TrophiesMenu", gui, false);
		menu.menuPanel = menu.gameObject.AddComponent<UIPanel> ();
		// Text colours for the details view: grey when locked, white when unlocked.
		menu.detailsViewLockedTextColor = Color.grey;
		menu.detailsViewUnlockedTextColor = Color.white;

		// The normal view holds the caption, paging, online buttons and six boxes. The details
		// view below starts hidden.
		menu.trophiesNormalViewPanel = Add<UIPanel> ("TrophiesNormalView", menu.transform);
		Transform n = menu.trophiesNormalViewPanel.transform;
		menu.trophiesMenuCaptionTextAnimator = Label ("TrophiesCaption", n);
		menu.trophiesCounterTextAnimator = Label ("TrophiesCounter", n);
		menu.pageInfoTextLabelAnimator = Label ("TrophiesPage", n);
		Button ("TrophiesLeft", n, menu, "OnPagesLeftArrowClick", "<");
		Button ("TrophiesRight", n, menu, "OnPagesRightArrowClick", ">");
		menu.normalViewBackButton = ButtonLabel (Obj ("TrophiesBack", n), gm, "BackToMainMenuFromTrophiesMenu");
		menu.onlineLeaderboardsButtonCaption = ButtonLabel (Obj ("OnlineLeaderboards", n), menu, "OnOnlineLeaderboardsButtonClick");
		menu.onlineTrophiesButtonCaption = ButtonLabel (Obj ("OnlineTrophies", n), menu, "OnOnlineTrophiesButtonClick");
		// Six trophy boxes per page, each with a container for all twenty trophies.
		menu.guiTrophiesBoxesArray = new RaldaraGuiTrophiesBox[6];
		for (int i = 0; i < menu.guiTrophiesBoxesArray.Length; i++) {
			string name = "TrophyBox" + (i + 1);
			RaldaraGuiTrophiesBox box = menu.guiTrophiesBoxesArray [i] = Add<RaldaraGuiTrophiesBox> (name, n);
			box.trophiesBoxPanel = box.gameObject.AddComponent<UIPanel> ();
			ButtonOn (box.gameObject, box, "OnTrophiesBoxClick", "");
			box.guiTrophiesContainerPanel = Add<UIPanel> (name + "TrophyPanel", box.transform);
			box.guiTrophiesContainer = TrophiesContainer (name + "Trophy", box.guiTrophiesContainerPanel.transform);
			box.lockedFrameGameObject = Mesh (name + "Locked", box.transform, frameMaterial, 0f, 0f).gameObject;
			box.unlockedFrameGameObject = Mesh (name + "Unlocked", box.transform, trophyUnlockedMaterial, 0f, 0f).gameObject;
		}

		// Hidden until a box opens it. Its back button calls ReturnToNormalView on the menu.
		menu.trophiesDetailsViewPanel = Add<UIPanel> ("TrophyDetailsView", menu.transform, false);
		Transform d = menu.trophiesDetailsViewPanel.transform;
		menu.detailsViewTrophyName = Label ("TrophyName", d);
		menu.detailsViewTrophyDescription = Label ("TrophyDescription", d);
		menu.detailsViewTrophyUnlocked = Label ("TrophyUnlocked", d);
		menu.detailsViewBackButton = ButtonLabel (Obj ("TrophyDetailsBack", d), menu, "ReturnToNormalView");
		menu.detailsViewTrophiesContainer = TrophiesContainer ("TrophyDetails", d);
	}

	static RaldaraGuiTrophiesContainer TrophiesContainer (string name, Transform parent)
	{
		// The object is named with "Container" added. Elements are named by index, for example
		// "TrophyDetails0".
		RaldaraGuiTrophiesContainer container = Add<RaldaraGuiTrophiesContainer> (name + "Container", parent);
		container.lockedMaterial = trophyLockedMaterial;
		container.unlockedMaterial = trophyUnlockedMaterial;
		// Twenty elements, one per trophy in trophiesArray. All start inactive.
		container.trophiesContainersElementsArray = new RaldaraGuiTrophiesContainerElement[20];
		for (int i = 0; i < container.trophiesContainersElementsArray.Length; i++) {
			RaldaraGuiTrophiesContainerElement element = Add<RaldaraGuiTrophiesContainerElement> (name + i, container.transform, false);
			element.meshRenderersAray = new MeshRenderer[] { element.gameObject.AddComponent<MeshRenderer> () };
			container.trophiesContainersElementsArray [i] = element;
		}
		return container;
	}

	static void CreateMissionsMenu (Transform gui)
	{
		// The three mission boxes made here are filled with packages later by CreateMissions.
		RaldaraGuiMissionsMenu menu = gm.guiMissionsMenu = Add<RaldaraGuiMissionsMenu> ("MissionsMenu", gui, false);
		Transform m = menu.transform;
		menu.menuPanel = menu.gameObject.AddComponent<UIPanel> ();
		menu.missionsMenuCaptionTextAnimator = Label ("MissionsCaption", m);
		menu.missionsAllCaunterTextAnimator = Label ("MissionsCounter", m);
		menu.backButtonMenuPannel = Add<UIPanel> ("MissionsBackPanel", m);
		Button ("MissionsBack", menu.backButtonMenuPannel.transform, menu, "OnBackButtonClick", "<-");
		// The paging controls start hidden, like the detail boxes below.
		menu.detailsPagesPanel = Add<UIPanel> ("MissionsPagesPanel", m, false);
		menu.pageInfoTextLabelAnimator = Label ("MissionsPage", menu.detailsPagesPanel.transform);
		Button ("MissionsLeft", menu.detailsPagesPanel.transform, menu, "OnPagesLeftArrowClick", "<");
		Button ("MissionsRight", menu.detailsPagesPanel.transform, menu, "OnPagesRightArrowClick", ">");

		// The box order must match the package order in CreateMissions (rain, colors, glitch).
		string[] names = new string[] { "Rain", "Colors", "Glitch" };
		menu.missionBoxesArray = new RaldaraGuiMissionBox[3];
		for (int i = 0; i < menu.missionBoxesArray.Length; i++) {
			string name = "MissionBox" + names [i];
			RaldaraGuiMissionBox box = menu.missionBoxesArray [i] = Add<RaldaraGuiMissionBox> (name, m);
			box.missionsMenu = menu;
			box.missionBoxPanel = box.gameObject.AddComponent<UIPanel> ();
			// Method names are used exactly as the box script spells them.
			ButtonOn (box.gameObject, box, "OnMissionBoxCLick", "");
			box.arrowPanel = Add<UIPanel> (name + "Arrow", box.transform);
			box.missionTitleLabelAnimator = Label (name + "Title", box.transform);
			box.missionCompleteCounter = Label (name + "Counter", box.transform);
		}
		// Four detail boxes, all hidden at first, each with locked, completed and selected frames.
		menu.missionDetailsBoxesArray = new RaldaraGuiMissionDetailBox[4];
		for (int i = 0; i < menu.missionDetailsBoxesArray.Length; i++) {
			string name = "MissionDetail" + (i + 1);
			RaldaraGuiMissionDetailBox box = menu.missionDetailsBoxesArray [i] = Add<RaldaraGuiMissionDetailBox> (name, m, false);
			box.boxPanel = box.gameObject.AddComponent<UIPanel> ();
			ButtonOn (box.gameObject, box, "OnDetailBoxClick", "");
			box.missionCaptionTextAnimator = Label (name + "Caption", box.transform);
			box.frameLocked = Mesh (name + "Locked", box.transform, frameMaterial, 0f, 0f).gameObject;
			box.frameCompleted = Mesh (name + "Completed", box.transform, trophyUnlockedMaterial, 0f, 0f).gameObject;
			box.frameSelected = Mesh (name + "Selected", box.transform, heroSelectedMaterial, 0f, 0f).gameObject;
		}
	}

	static void CreateOptionsAndPause (Transform gui)
	{
		// Options and pause have the same controls. The pause ones carry a "Pause" prefix, so each
		// button name is unique for Click.
		RaldaraGuiOptionsMenu options = gm.guiOptionsMenu = Add<RaldaraGuiOptionsMenu> ("OptionsMenu", gui, false);
		Transform o = options.transform;
		options.menuPanel = options.gameObject.AddComponent<UIPanel> ();
		options.optionsCaptionLabelAnimator = Label ("OptionsCaption", o);
		options.musicOnOffLabelAnimator = ButtonLabel (Obj ("MusicOnOff", o), options, "OnMusicOnOffClick");
		options.soundOnOffLabelAnimator = ButtonLabel (Obj ("SoundOnOff", o), options, "OnSoundOnOffClick");
		Button ("MusicVolDown", o, options, "OnMuscicVolLClick", "-");
		options.musicVolLabelAnimator = Label ("MusicVol", o);
		Button ("MusicVolUp", o, options, "OnMuscicVolRClick", "+");
		Button ("SoundVolDown", o, options, "OnSoundVolLClick", "-");
		options.soundVolLabelAnimator = Label ("SoundVol", o);
		Button ("SoundVolUp", o, options, "OnSoundVolRClick", "+");
		options.languageSelectLabelAnimator = ButtonLabel (Obj ("Language", o), options, "OnLanguageChangeClick");
		options.restorePurchasesLabelAnimator = ButtonLabel (Obj ("RestorePurchases", o), options, "OnRestorePurchasesClick");
		// The options back button calls the manager. The pause back button below calls the pause
		// menu.
		options.optionsBackLabelAnimator = ButtonLabel (Obj ("OptionsBack", o), gm, "BackToMainFromOptionsMenu");

		RaldaraGuiPauseMenu pause = gm.guiPauseMenu = Add<RaldaraGuiPauseMenu> ("PauseMenu", gui, false);
		Transform p = pause.transform;
		pause.thisMenuPanel = pause.gameObject.AddComponent<UIPanel> ();
		pause.pauseCaptionLabelAnimator = Label ("PauseCaption", p);
		pause.musicOnOffLabelAnimator = ButtonLabel (Obj ("PauseMusicOnOff", p), pause, "OnMusicOnOffClick");
		pause.soundOnOffLabelAnimator = ButtonLabel (Obj ("PauseSoundOnOff", p), pause, "OnSoundOnOffClick");
		Button ("PauseMusicVolDown", p, pause, "OnMuscicVolLClick", "-");
		pause.musicVolLabelAnimator = Label ("PauseMusicVol", p);
		Button ("PauseMusicVolUp", p, pause, "OnMuscicVolRClick", "+");
		Button ("PauseSoundVolDown", p, pause, "OnSoundVolLClick", "-");
		pause.soundVolLabelAnimator = Label ("PauseSoundVol", p);
		Button ("PauseSoundVolUp", p, pause, "OnSoundVolRClick", "+");
		pause.pauseBackLabelAnimator = ButtonLabel (Obj ("PauseBack", p), pause, "OnBackButtonClick");
		// The quit button is the only control the pause menu has that options does not.
		Button ("PauseQuit", p, pause, "OnQuitButtonClick", "X");
	}

	static void CreateBuyCreditsMenu ()
	{
		RaldaraGuiBuyCreditsMenu menu = gm.guiBuyCreditsMenu;
		// The menu object itself stays active. Only this panel, the parent of every control,
		// starts hidden.
		menu.thisMenuPanel = Add<UIPanel> ("BuyCreditsPanel", menu.transform, false);
		Transform b = menu.thisMenuPanel.transform;
		menu.captionMenuTitleSpriteText = Text ("BuyCreditsCaption", b);
		menu.buttonBuy01SpriteText = ButtonText ("Buy1000", b, menu, "OnBuyProduct01Click");
		menu.buttonBuy02SpriteText = ButtonText ("Buy3000", b, menu, "OnBuyProduct02Click");
		menu.buttonBuy03SpriteText = ButtonText ("Buy5000", b, menu, "OnBuyProduct03Click");
		menu.buttonGetForFree01SpriteText = ButtonText ("FreeCredits", b, menu, "OnFreeMoneyButtonClick");
		menu.backButtonSpriteText = ButtonText ("BuyCreditsBack", b, menu, "HideMenu");
		menu.loadingSpriteText = Text ("Loading", b);
		// The loading text is the only one given a fixed value here.
		menu.loadingSpriteText.Text = "...";
	}

	static void CreateGameOver (Transform gui)
	{
		gm.gameOverPanel = Add<UIPanel> ("GameOverPanel", gui, false);
		// The panel and its object are both stored, and the game over menu is placed under the
		// panel so it hides with it.
		gm.gameOverPanelGameObject = gm.gameOverPanel.gameObject;
		RaldaraGuiGameOverMenu menu = gm.guiGameOverMenu = Add<RaldaraGuiGameOverMenu> ("GameOverMenu", gm.gameOverPanel.transform);
		Transform g = menu.transform;
		menu.gameOverGameLogoUpLabelAnimator = Label ("GameOverLogoUp", g);
		menu.gameOverGameLogoDownLabelAnimator = Label ("GameOverLogoDown", g);
		menu.gameOverCaptionLabelAnimator = Label ("GameOverCaption", g);
		menu.gameOverinfoUp01LabelAnimator = Label ("GameOverLevel", g);
		menu.gameOverinfoUp02LabelAnimator = Label ("GameOverCredits", g);
		menu.gameOverinfoDown01LabelAnimator = Label ("GameOverCreditsGained", g);
		menu.gameOverinfoDown02LabelAnimator = Label ("GameOverLevelGained", g);
		menu.gameOverScoreLabelText = Text ("GameOverScoreLabel", g);
		menu.gameOverScorePointsText = Text ("GameOverScore", g);
		menu.gameOverBestPointsText = Text ("GameOverBest", g);
		menu.missionEndMissionCaptionLabelAnimator = Label ("MissionEndCaption", g);
		menu.missionEndProgressLabelAnimator = Label ("MissionEndProgress", g);
		menu.missionEndCompleteLabelAnimator = Label ("MissionEndComplete", g);
		menu.missionEndFailedLabelAnimator = Label ("MissionEndFailed", g);
		// The menu, restart and option buttons call the manager. Only the next mission button
		// calls the game over menu.
		menu.menuButton = Button ("Menu", g, gm, "ReturnToMainMenu");
		menu.restartButton = Button ("Restart", g, gm, "RestartCurrentMission");
		menu.nextMissionButton = Button ("NextMission", g, menu, "OnNextMissionButtonClick");
		Button ("GameOverOptions", g, gm, "ShowOptionsMenuFromGameOver");
		Button ("GameOverHeroes", g, gm, "ShowHeroesMenuFromGameOver");
		Button ("GameOverTrophies", g, gm, "ShowTrophiesMenuFromGameOver");
		menu.heroesContainer = HeroesContainer ("GameOverHero", g, true);
		// Hidden at start, placed 2 units up.
		menu.missionCompleteAnimationGameObject = Mesh ("MissionCompleteAnimation", g, trophyUnlockedMaterial, 0f, 2f, false).gameObject;
	}

	//******************** BUILDING BLOCKS ************************

	static GameObject Obj (string name, Transform parent, bool active = true)
	{
		GameObject newObject = new GameObject (name);
		if (parent != null) {
			// The new object keeps its default local position, rotation and scale relative to the
			// parent.
			newObject.transform.SetParent (parent, false);
		}
		// The active state is set after parenting, so active = false always leaves the object
		// inactive however the parent is set.
		newObject.SetActive (active);
		return newObject;
	}

	static T Add<T> (string name, Transform parent, bool active = true) where T : Component, new()
	{
		// Each call makes its own object, so no two components from this helper share one.
		return Obj (name, parent, active).AddComponent<T> ();
	}

	static SpriteText Text (string name, Transform parent)
	{
		// A bare SpriteText with no animator.
		return Add<SpriteText> (name, parent);
	}

	static RaldaraTextLabelAnimator Label (string name, Transform parent)
	{
		RaldaraTextLabelAnimator label = Add<RaldaraTextLabelAnimator> (name, parent);
		// The animator and the text it drives sit on the same object, and Screen reads that text.
		label.targetSpriteText = label.gameObject.AddComponent<SpriteText> ();
		return label;
	}

	static UIButton3D ButtonOn (GameObject buttonObject, MonoBehaviour script, string method, string caption)
	{
		// The script and method name are stored as given. The method is looked up by name only
		// when the button is clicked.
		UIButton3D button = buttonObject.AddComponent<UIButton3D> ();
		button.scriptWithMethodToInvoke = script;
		button.methodToInvoke = method;
		// Screen shows this caption only when the object has no text of its own.
		button.Text = caption;
		return button;
	}

	static UIButton3D Button (string name, Transform parent, MonoBehaviour script, string method, string caption = "")
	{
		// The caption defaults to empty.
		return ButtonOn (Obj (name, parent), script, method, caption);
	}

	/// <summary>A button whose caption is an animated label on the same object.</summary>
	static RaldaraTextLabelAnimator ButtonLabel (GameObject buttonObject, MonoBehaviour script, string method)
	{
		// The caption is left empty, so Screen shows the label's SpriteText instead.
		ButtonOn (buttonObject, script, method, "");
		RaldaraTextLabelAnimator label = buttonObject.AddComponent<RaldaraTextLabelAnimator> ();
		label.targetSpriteText = buttonObject.AddComponent<SpriteText> ();
		return label;
	}

	/// <summary>A button whose caption is a sprite text on the same object, hidden with it.</summary>
	static SpriteText ButtonText (string name, Transform parent, MonoBehaviour script, string method)
	{
		// Returns the text, not the button. Callers that need the object use its gameObject.
		return ButtonOn (Obj (name, parent), script, method, "").gameObject.AddComponent<SpriteText> ();
	}

	static Material Mat (string name, Color color)
	{
		Material material = new Material ();
		material.name = name;
		// Materials here carry only a name and a colour.
		material.color = color;
		return material;
	}

	static Material PatternMat (string name, Color color)
	{
		Material material = Mat (name, color);
		// The texture gets the same name as the material, with scale 1 × 1.
		material.mainTexture = new Texture ();
		material.mainTexture.name = name;
		material.mainTextureScale = new Vector2 (1f, 1f);
		return material;
	}

	static MeshRenderer Mesh (string name, Transform parent, Material material, float x, float y, bool active = true)
	{
		MeshRenderer mesh = Add<MeshRenderer> (name, parent, active);
		mesh.material = material;
		// Placed in local space on the z = 0 plane of its parent.
		mesh.transform.localPosition = new Vector3 (x, y, 0f);
		return mesh;
	}

	static AudioSource AudioSourceObj (string name, Transform parent, float volume)
	{
		AudioSource source = Add<AudioSource> (name, parent);
		// Every source made here is given the volume passed in, 0.5 for all three.
		source.volume = volume;
		return source;
	}

	static T Effect<T> (GameObject cameraObject) where T : Behaviour, new()
	{
		T effect = cameraObject.AddComponent<T> ();
		// Each effect starts disabled. Mission mods decide which ones to turn on.
		effect.enabled = false;
		return effect;
	}
}
