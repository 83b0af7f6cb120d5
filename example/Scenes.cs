// The host's part of the engine: builds each scene that the game's code loads, with the objects
// that the scripts look up by name and every script where the game uses it. Scene files are not
// written; public fields that a scene leaves unset get blank placeholders named after the field, and
// textures and sound clips left empty get blank ones named after their object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every builder goes through Make, which records each new object and script in the two shared
/// static lists below. Placeholders then fills in whatever is unset and empties both lists. Each
/// builder here ends with Placeholders; a builder that skipped it would leave its objects for the
/// next scene's pass.
/// </summary>
public static class Scenes
{
	/// <summary>The race scene's name in the build settings; MainLevel is mapped to the same scene.</summary>
	public const string Race = "FastFive";
	/// <summary>
	/// Order matters here. RaceScene pairs index i with the i-th entry of its car field list, so
	/// both lists must hold the same seven names in the same order. Car gives the extra police
	/// crash script only to the entry spelled exactly PoliceCharger.
	/// </summary>
	public static readonly string[] CarNames = { "Charger", "Challenger", "Porsche", "GT40", "PoliceCharger", "Skyline", "ClassicCharger" };
	/// <summary>
	/// Only scripts attached through Make are listed here. Components added straight with
	/// AddComponent, such as the camera effects and the police crash script, are not, so their
	/// unset fields get no placeholders.
	/// </summary>
	private static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	/// <summary>
	/// Holds every object made by Make since the last Placeholders call, including placeholder
	/// children, so their textures and clips get filled too.
	/// </summary>
	private static readonly List<GameObject> made = new List<GameObject>();

	/// <summary>
	/// Race and MainLevel both map to RaceScene, so loading either name builds the same race scene.
	/// </summary>
	public static void Register()
	{
		Player.Register("StartScreen", StartScreen);
		Player.Register("HideoutGarage", Garage);
		Player.Register(Race, RaceScene);
		Player.Register("MainLevel", RaceScene);
	}

	/// <summary>
	/// Types are added in the given order, so a script listed after GUITexture and AudioSource
	/// finds both already on its object. Only components that are MonoBehaviours are recorded for
	/// Placeholders.
	/// </summary>
	private static GameObject Make(string name, GameObject parent = null, params Type[] types)
	{
		GameObject go = new GameObject(name);
		made.Add(go);
		// Setting a Transform's parent keeps its world position, so the child stays at the world
		// origin rather than at the parent's origin; place it afterwards with At.
		if (parent != null) go.transform.parent = parent.transform;
		foreach (Type type in types)
			if (go.AddComponent(type) is MonoBehaviour script) scripts.Add(script);
		return go;
	}

	/// <summary>
	/// The object takes the script type's name, for example Button_CloseHelp, and Placeholders
	/// later gives its blank texture and clip that name too.
	/// </summary>
	private static GameObject Button(Type script, GameObject parent = null)
	{
		return Quiet(Make(script.Name, parent, typeof(GUITexture), typeof(AudioSource), script));
	}

	/// <summary>A sound that the object's script plays itself, so it does not play on awake.</summary>
	private static GameObject Quiet(GameObject go)
	{
		// The object must already carry an AudioSource, since audio is read here without a check.
		go.audio.playOnAwake = false;
		return go;
	}

	/// <summary>
	/// Looks the field up by name, so loops can fill numbered fields such as car3 or
	/// bar4GUITexture. GetField finds only public fields; for a name that does not exist it gives
	/// null, and the SetValue call then throws a NullReferenceException.
	/// </summary>
	private static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}

	/// <summary>
	/// Sets the world position, not the local one, and returns the same object so the call can wrap
	/// Make.
	/// </summary>
	private static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>Gives each unset public field of the scene's scripts a blank placeholder named after it, and each
	/// empty GUITexture and AudioSource one named after its object (the white flashes take the white texture).</summary>
	private static void Placeholders()
	{
		// Iterates a copy because the Make calls below add to scripts while the loop runs. Scripts
		// added that way are not visited, so their own fields stay unset.
		foreach (MonoBehaviour script in scripts.ToList())
		{
			// Value-type fields box to a non-null object, so they are never picked. String and
			// array fields are picked, but they match no branch below and stay null.
			foreach (var field in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
			{
				Type type = field.FieldType;
				object value = null;
				if (type == typeof(Texture2D)) value = new Texture2D(4, 4) { name = field.Name };
				else if (type == typeof(AudioClip)) value = new AudioClip { name = field.Name };
				else if (type == typeof(Font)) value = new Font { name = field.Name };
				else if (type == typeof(GameObject)) value = Make(field.Name, script.gameObject);
				else if (typeof(Component).IsAssignableFrom(type) && type != typeof(Transform)) value = Make(field.Name, script.gameObject, type).GetComponent(type);
				if (value != null) field.SetValue(script, value);
			}
		}
		// This pass also covers the children made in the first pass, so a placeholder child with a
		// GUITexture or AudioSource gets its texture or clip too.
		foreach (GameObject go in made)
		{
			if (go.guiTexture && go.guiTexture.texture == null)
				go.guiTexture.texture = go.name.ToLowerInvariant() == "whiteflash" ? Texture2D.whiteTexture : new Texture2D(4, 4) { name = go.name };
			if (go.audio && go.audio.clip == null) go.audio.clip = new AudioClip { name = go.name };
		}
		// Emptying both static lists lets the next scene's pass start from nothing; otherwise this
		// scene's objects would be visited again.
		scripts.Clear();
		made.Clear();
	}

	private static GameObject Common()
	{
		// If an object named Globals can already be found, for instance one kept from an earlier
		// scene, no second one is made. The camera, by contrast, is made for every scene.
		if (GameObject.Find("Globals") == null) Make("Globals", null, typeof(Globals));
		GameObject cam = Make("Main Camera", null, typeof(Camera), typeof(CameraFade));
		cam.tag = "MainCamera";
		// The camera is returned so that RaceScene can add its follow script and image effects to
		// it.
		return cam;
	}

	private static void StartScreen()
	{
		Common();
		GameObject help = Make("Help");
		Button(typeof(Button_CloseHelp), help);
		// The help object is deactivated after its close button is attached, so the recursive call
		// switches the button off as well. The inactive object is then handed to StartScreen
		// through helpGO.
		help.SetActiveRecursively(false);
		Make("MainGO", null, typeof(AudioSource), typeof(StartScreen)).GetComponent<StartScreen>().helpGO = help;
		foreach (Type t in new[] { typeof(Button_StartGame), typeof(Button_Help), typeof(Button_Options), typeof(Button_FreeRoam), typeof(Button_ResumeGame), typeof(Button_WatchTrailer), typeof(ButtonFullscreen), typeof(ButtonBragFacebook), typeof(ButtonToggleAudio), typeof(ButtonTogglePerformance) })
			Button(t);
		Make("Menu", null, typeof(MenuController)).GetComponent<MenuController>().carouselHolder = Make("Carousel");
		Quiet(Make("IntroVideo", null, typeof(IntroVideo))).GetComponent<IntroVideo>().url = "movies/intro.ogg";
		Placeholders();
	}

	private static void Garage()
	{
		Common();
		MainGarageController garage = Make("MainGO", null, typeof(AudioSource), typeof(MainGarageController)).GetComponent<MainGarageController>();
		garage.garageWalls = Make("GarageWalls");
		garage.elevator = Quiet(Make("Elevator", null, typeof(AudioSource)));
		for (int i = 0; i < 7; i++)
			Set(garage, "car" + i, At(Quiet(Make("car" + i, garage.elevator, typeof(AudioSource), typeof(ShowcaseCar))), 0, -i * 9.725f, 0));
		// Bars are numbered from 1 to match levelNum. Each bar fills two fields: bar{i} gets the
		// object and bar{i}GUITexture gets its GUITexture.
		for (int i = 1; i <= 9; i++)
		{
			GameObject bar = Quiet(Make("bar" + i, null, typeof(GUITexture), typeof(AudioSource), typeof(LevelSelector)));
			bar.GetComponent<LevelSelector>().levelNum = i;
			Set(garage, "bar" + i, bar);
			Set(garage, "bar" + i + "GUITexture", bar.guiTexture);
		}
		garage.carSelectorHolder = Make("CarSelector");
		garage.arrowUp = Button(typeof(ButtonArrowUp), garage.carSelectorHolder).guiTexture;
		garage.arrowDown = Button(typeof(ButtonArrowDown), garage.carSelectorHolder).guiTexture;
		garage.carStatDisplayGO = Make("CarStats", garage.carSelectorHolder, typeof(GUITexture));
		garage.carStatDisplay = garage.carStatDisplayGO.guiTexture;
		Button(typeof(Button_ResumeGame));
		Make("ButtonDistrictLeft", null, typeof(GUITexture), typeof(ButtonDistrictLeft));
		Make("ButtonDistrictRight", null, typeof(GUITexture), typeof(ButtonDistrictRight));
		Placeholders();
	}

	private static void RaceScene()
	{
		GameObject cam = Common();
		// These are added straight to the camera, so they are not in the Placeholders list.
		foreach (Type t in new[] { typeof(SmoothFollow), typeof(BloomAndFlares), typeof(ContrastStretchEffect) }) cam.AddComponent(t);
		MainGame game = Make("MainGO", null, typeof(AudioSource), typeof(MainGame)).GetComponent<MainGame>();
		// The spawn point sits at (20, 1, 40), turned 90 degrees about y, so its forward axis (0,
		// 0, 1) points along +x. Car.Respawn copies this position and rotation onto the car.
		At(Make("SpawnPoint"), 20, 1, 40).transform.rotation = Quaternion.Euler(0, 90, 0);
		game.levelsHolder = Make("LevelsHolder", null, typeof(ChildCounter));
		for (int i = 0; i <= 9; i++) Make("Level" + i, game.levelsHolder);
		game.freeRoamSetup = Make("FreeRoamSetup");
		game.HUDlowerBar = At(Make("HUDlowerBar", null, typeof(ProgressBar)), 0, -0.2f, 0);
		game.guiTimer = Make("Timer", game.HUDlowerBar, typeof(GUIText)).guiText;
		game.timerBarBG = Make("TimerBarBG", game.HUDlowerBar, typeof(GUITexture)).guiTexture;
		game.scoreDisplay = Make("ScoreDisplay", game.HUDlowerBar, typeof(GUIText), typeof(ScoreDisplayController)).guiText;
		GameObject pause = Make("PauseScreen");
		foreach (Type t in new[] { typeof(ButtonResume), typeof(ButtonRetryFromPause), typeof(ButtonQuitToStartScreen), typeof(ButtonHelpFromPause), typeof(ButtonTrailerFromPause) })
			Button(t, pause);
		Button(typeof(ButtonPause), game.HUDlowerBar).GetComponent<ButtonPause>().pauseScreen = pause;
		game.endScreen = EndScreen();
		game.levelIntro = Make("LevelIntro", null, typeof(LevelIntro));
		game.whiteFlashRespawn = Make("WhiteFlash", null, typeof(GUITexture));
		game.introSequence = IntroSequence();
		// The emitter is switched on once here. This object is later registered as a prefab, and
		// each car's CarCollisionDetector gets its transform as sparksPrefab.
		GameObject sparks = Make("Sparks", null, typeof(ParticleEmitter));
		sparks.GetComponent<ParticleEmitter>().emit = true;
		GameObject[] cars = CarNames.Select(name => Car(name, sparks)).ToArray();
		string[] carFields = { "car_charger", "car_challenger", "car_porsche", "car_gt40", "car_policeCharger", "car_skyline", "car_classicCharger" };
		// The loop runs to cars.Length, which is seven, so carFields needs at least that many
		// entries, in CarNames order.
		for (int i = 0; i < cars.Length; i++) Set(game, carFields[i], cars[i]);

		// "Finish Line" with a space and "FinishLine" further down are two separate objects at
		// different places; a Find must use the exact name.
		At(Make("Finish Line"), 300, 0, 100);
		At(Make("JesusCamTarget"), 0, 700, 0);
		At(Make("StatueCam", null, typeof(Camera), typeof(CamLookAtController)), 50, 20, -100);
		Make("DeathZone", null, typeof(Collider));
		Make("collision_walls", null, typeof(Collider));
		Make("StartTrigger", null, typeof(LevelStartTrigger));
		Make("StopTrigger", null, typeof(LevelStopTrigger));
		Make("Money1", null, typeof(MoneyPowerupController));
		Make("Money2", null, typeof(MoneyPowerupController));
		Make("NOSCan", null, typeof(NOSCanController));
		Make("InstructionsTrigger", null, typeof(InstructionsTrigger));
		Make("SoundZone", null, typeof(SoundToggler));
		ShowOnlyOneWaterObject water = Make("Water", null, typeof(ShowOnlyOneWaterObject)).GetComponent<ShowOnlyOneWaterObject>();
		water.nearWaterObject = Make("NearWater", water.gameObject, typeof(Renderer));
		water.farWaterObject = Make("FarWater", water.gameObject, typeof(Renderer));
		Make("Billboard", null, typeof(Renderer), typeof(BillboardController));
		Make("FPS", null, typeof(GUIText), typeof(FPSCounter));
		Make("FlyCam", null, typeof(Camera), typeof(CameraFlyScript));
		// The path has three nodes: (0, 0, 0), (0, 0, 100) and (100, 0, 100). The same array
		// instance goes to both OpponentAI and PathDrawer, so a change made through one is seen by
		// the other.
		Transform[] path = { At(Make("PathNode0"), 0, 0, 0).transform, At(Make("PathNode1"), 0, 0, 100).transform, At(Make("PathNode2"), 100, 0, 100).transform };
		At(Make("FinishLine"), 50, 0, 100);
		Make("Opponent", null, typeof(OpponentAI)).GetComponent<OpponentAI>().path = path;
		Make("Path", null, typeof(PathDrawer)).GetComponent<PathDrawer>().path = path;
		// Placeholders runs before the prefabs are registered, so these objects already hold their
		// blank textures, clips and field values when they are handed to Player.Prefab.
		Placeholders();
		foreach (GameObject prefab in cars.Concat(new[] { pause, game.endScreen, game.levelIntro, game.whiteFlashRespawn, game.introSequence, sparks }))
			Player.Prefab(prefab);
	}

	private static GameObject Car(string name, GameObject sparks)
	{
		GameObject car = Make(name, null, typeof(AudioSource), typeof(Rigidbody), typeof(Collider), typeof(Car), typeof(SoundController), typeof(NitroController), typeof(CrashController), typeof(CarCollisionDetector));
		// This script is added after Make, so it is not in the Placeholders list and its unset
		// fields stay unset.
		if (name == "PoliceCharger") car.AddComponent(typeof(PoliceCrashController));
		car.GetComponent<CarCollisionDetector>().sparksPrefab = sparks.transform;
		// At sets the world position, but the new car is still at the origin, so CamTarget also
		// ends 2 up and 1 back in the car's own frame.
		At(Make("CamTarget", car), 0, 2, -1);
		foreach (string part in new[] { "Collider_Bottom", "Collider_Top" }) Make(part, car, typeof(Collider));
		foreach (string part in new[] { "Car_RearBumperGO", "Car_FrontBumperGO", "Car_TrunkGO", "Headlight" }) Make(part, car);
		Make("MiniMapCam", car, typeof(Camera), typeof(MiniMap)).GetComponent<MiniMap>().target = car.transform;
		Make("Arrow", car, typeof(ArrowController));
		return car;
	}

	private static GameObject EndScreen()
	{
		EndScreenController end = Make("EndScreen", null, typeof(EndScreenController)).GetComponent<EndScreenController>();
		// The lower-case name whiteFlash still gets the white texture, because Placeholders
		// compares names ignoring case.
		end.whiteFlash = Make("whiteFlash", end.gameObject, typeof(GUITexture));
		end.medalAchieved = Make("medalAchieved", end.gameObject, typeof(GUITexture));
		end.medalAchievedGUITexture = end.medalAchieved.guiTexture;
		for (int i = 1; i <= 3; i++)
		{
			GameObject message = Make("message" + i, end.gameObject, typeof(GUIText));
			Set(end, "message" + i, message);
			Set(end, "message" + i + "Txt", message.guiText);
		}
		end.subNav = Make("subNav", end.gameObject);
		foreach (Type t in new[] { typeof(ButtonContinue), typeof(ButtonMenu), typeof(ButtonRetry), typeof(ButtonSubmitScore) })
			Button(t, end.subNav);
		end.leaderboardHolder = Make("Leaderboard", end.gameObject);
		end.leaderboardItem = Make("LeaderboardItem", end.leaderboardHolder, typeof(GUIText)).guiText;
		return end.gameObject;
	}

	private static GameObject IntroSequence()
	{
		GameObject sequence = Make("IntroSequence");
		IntroCamController intro = Make("IntroCam", sequence, typeof(IntroCamController)).GetComponent<IntroCamController>();
		intro.cam1 = Make("cam1", intro.gameObject, typeof(Camera), typeof(CameraFade)).camera;
		intro.cam2 = Make("cam2", intro.gameObject, typeof(Camera)).camera;
		intro.cam3 = Make("cam3", intro.gameObject, typeof(Camera)).camera;
		// The pans run along z at x = i × 100 and height 50; for example, panStart2 is at (200,
		// 50, 0) and panEnd2 at (200, 50, 200).
		for (int i = 1; i <= 3; i++)
		{
			Set(intro, "panStart" + i, At(Make("panStart" + i, sequence), i * 100, 50, 0).transform);
			Set(intro, "panEnd" + i, At(Make("panEnd" + i, sequence), i * 100, 50, 200).transform);
		}
		intro.rioText = Make("RioText", sequence, typeof(GUIText)).guiText;
		return sequence;
	}
}
