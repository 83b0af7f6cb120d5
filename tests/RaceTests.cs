/*
 * Checks the race scene. Most tests start through Play.Race or Play.Drive, which reset or keep
 * Globals and run 3.2 s until driving starts. They then fire triggers and collisions on named
 * colliders, advance time, and check the intro, level setup, finish rules, pickups, nitro, damage,
 * pause, end screen, cameras, opponent and sound zones.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
	[Fact]
	public void J14_IntroPansThreeCamerasThenReloadsWithIntroSeen()
	{
		// A direct load with showIntro at its first value plays the intro, so there is no Main
		// Camera. Cam2 takes over with the Rio caption 4.2 s after the trigger, and cam3 4.1 s
		// later with the caption hidden. After 3.3 s more, showIntro is cleared and the scene has
		// reloaded with the Charger.
		Play.Load(Scenes.Race);
		Player.Run(0.2f);
		Assert.Null(GameObject.Find("Main Camera"));
		IntroCamController intro = Play.Get<IntroCamController>("IntroCam");
		Player.Trigger("InstructionsTrigger", "Collider_Bottom");
		Assert.Equal((2, true), ((int)Play.Private(intro, "curInstructionStep"), (bool)Play.Private(intro, "waitingForInput")));
		Player.Run(4.2f);
		Assert.True(intro.cam2.enabled && !intro.cam1.enabled);
		Assert.Equal("RIO DE JANEIRO, BRAZIL", intro.rioText.text);
		Player.Run(4.1f);
		Assert.True(intro.cam3.enabled && !intro.rioText.enabled);
		Player.Run(3.3f);
		Assert.False(Globals.showIntro);
		Assert.NotNull(GameObject.Find("Charger(Clone)"));
	}

	[Fact]
	public void J15_LevelSetUpSpawnsForcedCarTargetsBannersAndHud()
	{
		// Level 6 forces car 5 whatever car is asked for. The 600-pixel bar starts at −320 and
		// ends at the bronze time of 55 s, so gold at 45 s sits at 45 / 55 × 600 − 320 ≈ 170.9 and
		// bronze at 280.
		MainGame game = Play.Race(6, 2);
		Assert.Equal(5, Globals.curCarNum);
		Assert.Equal(Play.At("SpawnPoint").position, Play.At("PoliceCharger(Clone)").position);
		Assert.NotNull(GameObject.Find("Level6"));
		Assert.Null(GameObject.Find("Level1"));
		Assert.Equal((45f, 50f, 55f), (game.targetTimeGold, game.targetTimeSilver, game.targetTimeBronze));
		Assert.Same(Play.At("CamTarget"), Play.Get<SmoothFollow>("Main Camera").target);
		Assert.Equal("levelTitle6", Play.Texture("levelTitleGUITexture"));
		Assert.True(Globals.drivingIsActive);
		Assert.Matches(@"^00:00\.\d$", Play.Get<GUIText>("Timer").text);
		Assert.Equal(45f / 55 * 600 - 320, Play.Get<GUITexture>("progressGold").pixelInset.x, 2);
		Assert.Equal(50f / 55 * 600 - 320, Play.Get<GUITexture>("progressSilver").pixelInset.x, 2);
		Assert.Equal(280, Play.Get<GUITexture>("progressBronze").pixelInset.x);
		Player.Run(0.5f);
		Assert.Equal(0, Play.At("HUDlowerBar").position.y);
		Assert.Null(GameObject.Find("LevelIntro(Clone)"));
		// A further 55 / 2 − 0.7 = 26.8 s should bring the current-time marker within 6 pixels of
		// −77.
		Player.Run(55f / 2 - 0.7f);
		Assert.InRange(Play.Get<GUITexture>("progressCurTime").pixelInset.x + 77, -6, 6);
	}

	[Fact]
	public void J16_OnlyTheCarsBottomColliderFinishesAndOnlyOnce()
	{
		Play.Race();
		Player.Run(50);
		// Only Collider_Bottom finishes the race. The recorded time of 50 to 50.3 s shows that the
		// clock starts about when Play.Race returns, and a second crossing keeps that time.
		Player.Trigger("StopTrigger", "Collider_Top");
		Assert.Null(GameObject.Find("EndScreen(Clone)"));
		Player.Trigger("StopTrigger", "Collider_Bottom");
		Assert.Equal("silver", Globals.levelAward);
		float time = Globals.levelTime;
		Assert.InRange(time, 50, 50.3f);
		Player.Run(1);
		Player.Trigger("StopTrigger", "Collider_Bottom");
		Assert.Equal(time, Globals.levelTime);
		Assert.NotNull(GameObject.Find("EndScreen(Clone)"));
		Play.Race(6);
		// On level 6, a Collider_BottomAI collision on the PoliceCharger ends the race at once
		// with gold.
		Player.Collide("PoliceCharger(Clone)", "Collider_BottomAI", 5);
		Assert.Equal("gold", Globals.levelAward);
		Assert.NotNull(GameObject.Find("EndScreen(Clone)"));
	}

	[Fact]
	public void J17_MoneyPickupsAddTenThousandEachAndVanish()
	{
		MainGame game = Play.Race();
		// Only Collider_Top collects: the chassis trigger leaves levelScore 0. Each pickup adds
		// 10000, shown with a thousands comma.
		Player.Trigger("Money1", "Collider_Chassis");
		Assert.Equal(0, Globals.levelScore);
		Player.Trigger("Money1", "Collider_Top");
		Player.Run(0.1f);
		Assert.Equal("10,000", game.scoreDisplay.text);
		Assert.Null(GameObject.Find("Money1"));
		Assert.True(((AudioSource)Play.Private(game, "moneyAudioSource")).isPlaying);
		Player.Trigger("Money2", "Collider_Top");
		Assert.Equal("20,000", game.scoreDisplay.text);
	}

	[Fact]
	public void J18_NitroFlamesSoundsAndCameraPullForFiveSeconds()
	{
		Play.Race();
		NitroController nitro = Play.Get<NitroController>("Charger(Clone)");
		AudioSource loop = (AudioSource)Play.Private(nitro, "nitroLoopAudio");
		SmoothFollow follow = Play.Get<SmoothFollow>("Main Camera");
		// The follow distance drops to 5 while the nitro flames and loop burn, and is back to 10
		// by 2.6 s. By 5.1 s the flames and loop are off and the off sound plays.
		Player.Trigger("NOSCan", "Collider_Bottom");
		Player.Run(0.5f);
		Assert.True(nitro.flame1.emit && nitro.flame4.emit && loop.isPlaying);
		Assert.Equal(5, follow.distance);
		Assert.Null(GameObject.Find("NOSCan"));
		Player.Run(2.1f);
		Assert.Equal(10, follow.distance);
		Player.Run(2.6f);
		Assert.False(nitro.flame1.emit || loop.isPlaying);
		Assert.True(((AudioSource)Play.Private(nitro, "nitroOffAudio")).isPlaying);
		Globals.isMute = true;
		Player.Run(0.1f);
		Assert.True(loop.mute);
	}

	[Fact]
	public void J19_WallHitsBendPartsToTheirCapsAndDeathZoneRespawns()
	{
		Play.Race();
		// Hits 0.2 s apart bend each part up to a cap: the trunk to −2 by hit 6, the front bumper
		// to 3.5 by hit 7, and the rear bumper from 3.42 at hit 9 to 3.5 by hit 10. The caps hold
		// after all ten.
		for (int hit = 1; hit <= 10; hit++)
		{
			Player.Collide("Charger(Clone)", "collision_walls", 10);
			Player.Run(0.2f);
			if (hit == 6) Play.Angle(-2, Play.At("Car_TrunkGO").localEulerAngles.z);
			if (hit == 7) Play.Angle(3.5f, Play.At("Car_FrontBumperGO").localEulerAngles.z);
			if (hit == 9) Play.Angle(3.42f, Play.At("Car_RearBumperGO").localEulerAngles.z);
		}
		Play.Angle(3.5f, Play.At("Car_RearBumperGO").localEulerAngles.z);
		Play.Angle(3.5f, Play.At("Car_FrontBumperGO").localEulerAngles.z);
		Play.Angle(-2, Play.At("Car_TrunkGO").localEulerAngles.z);
		Assert.Equal(0.9f, ((AudioSource)Play.Private(Play.Get<SoundController>("Charger(Clone)"), "crashAudio")).volume, 3);
		Assert.True(Play.Get<ParticleEmitter>("Sparks(Clone)").emit);
		Assert.Equal(0, Vector3.Distance(new Vector3(0, 0, -1), Play.At("Sparks(Clone)").rotation * Vector3.up), 3);
		Transform car = Play.At("Charger(Clone)");
		// Falling into the DeathZone puts the car back at SpawnPoint at once; the white flash is
		// gone within 0.5 s.
		car.position = new Vector3(0, -50, 0);
		Player.Collide("Charger(Clone)", "DeathZone", 10);
		Assert.Equal(Play.At("SpawnPoint").position, car.position);
		Assert.NotNull(GameObject.Find("WhiteFlash(Clone)"));
		Player.Run(0.5f);
		Assert.Null(GameObject.Find("WhiteFlash(Clone)"));
	}

	[Fact]
	public void J20_PauseStopsTimeAndEachPauseButtonLeaves()
	{
		Play.Race();
		Player.Click("ButtonPause");
		// Pausing sets timeScale to 0, mutes and stops driving; pausing again or Resume restores
		// all three.
		Assert.Equal((0f, true, false), (Time.timeScale, Globals.isMute, Globals.drivingIsActive));
		Assert.True(Play.Get<AudioSource>("MainGO").mute);
		Assert.NotNull(GameObject.Find("PauseScreen(Clone)"));
		Player.Click("ButtonPause");
		Assert.Equal((1f, false, true), (Time.timeScale, Globals.isMute, Globals.drivingIsActive));
		Assert.Null(GameObject.Find("PauseScreen(Clone)"));
		Player.Click("ButtonPause");
		Player.Click("ButtonResume");
		Assert.Equal((1f, false, true), (Time.timeScale, Globals.isMute, Globals.drivingIsActive));
		Assert.Null(GameObject.Find("PauseScreen(Clone)"));
		Player.Click("ButtonPause");
		Player.Click("ButtonRetryFromPause");
		Player.Run(1.1f);
		Assert.Equal(1, Play.Get<CameraFade>("Main Camera").alpha);
		Player.Run(0.2f);
		// Play.Race cleared the log, so two race loads mean exactly one reload, by Retry.
		Assert.Equal(2, Player.Log.FindAll(line => line == "Loaded level " + Scenes.Race).Count);
		Player.Click("ButtonPause");
		Player.Click("ButtonQuitToStartScreen");
		Assert.NotNull(Play.Get<StartScreen>("MainGO"));
	}

	[Fact]
	public void J21_EndScreenAddsScoreShowsResultsAndUnlocksPerLevel()
	{
		Play.Load("StartScreen");
		Play.Drive(1);
		Player.Trigger("Money1", "Collider_Top");
		// Driving 44.8667 s after the pickup is expected to show 00:45.0 and earn gold, unlocking
		// level 2 and logging the brag ExternalCall with the time and score.
		Player.Run(44.8667f);
		Player.Trigger("StopTrigger", "Collider_Bottom");
		Player.Run(1.2f);
		EndScreenController end = Play.Get<EndScreenController>("EndScreen(Clone)");
		Assert.Equal(10000, Globals.totalScore);
		Assert.Equal("Time: 00:45.0 seconds", end.message1Txt.text);
		Assert.Equal("goldGUITexture", end.medalAchievedGUITexture.texture.name);
		Assert.Equal(("Level score: 10,000", "You've unlocked a new level!"), (end.message2Txt.text, end.message3Txt.text));
		Assert.Equal((2, "gold"), (Globals.levelsUnlocked, Globals.medalLevel1));
		Assert.Contains("ExternalCall showFBbutton(Finished Level 1 in 00:45.0 seconds with a score of 10,000! Beat that!!)", Player.Log);
		end = Play.Finish(2, 60);
		// Level 2 in 60 s shows no score line and unlocks nothing. Level 3 in 11 s is expected to
		// be a loss that stores no medal and unlocks nothing.
		Assert.Equal(("", 2, 1), (end.message2Txt.text, Globals.levelsUnlocked, Globals.carsUnlocked));
		Globals.levelsUnlocked = 3;
		Globals.carsUnlocked = 2;
		end = Play.Finish(3, 11);
		Assert.Equal("You lost! Try again!", end.message2Txt.text);
		Assert.Equal((3, 2, null), (Globals.levelsUnlocked, Globals.carsUnlocked, Globals.medalLevel3));
		Globals.levelsUnlocked = 9;
		// Finishing level 9 unlocks all 7 cars, selects car 7 and opens free roam.
		end = Play.Finish(9, 5);
		Assert.Equal(("Good job! You've taken Rio!", "You've unlocked Free Roam Mode!"), (end.message1Txt.text, end.message3Txt.text));
		Assert.Equal((7, 7, false, "gold"), (Globals.carsUnlocked, Globals.curCarNum, Globals.freeRoamIsLocked, Globals.medalLevel9));
	}

	[Fact]
	public void J24_EndScreenButtonsSlideOutFadeMusicAndLoadTheirScene()
	{
		Play.Load("StartScreen");
		Play.Finish(1, 5);
		// Continue slides message1 and subNav out within 0.6 s while the music fades to 0.5–0.6,
		// and the garage loads by 1.3 s.
		Player.Click("ButtonContinue");
		Player.Run(0.6f);
		Assert.Equal(new Vector3(0.38f, -0.68f, 0), Play.At("message1").localPosition);
		Assert.Equal(1, Play.At("subNav").localPosition.x);
		Assert.InRange(Play.Get<AudioSource>("MainGO").volume, 0.5f, 0.6f);
		Player.Run(0.7f);
		Assert.NotNull(Play.Get<MainGarageController>("MainGO"));
		Globals.levelsUnlocked = 3;
		Globals.carsUnlocked = 2;
		Play.Finish(3, 5);
		// Continue after level 3 selects the newly unlocked car 3 at once. After level 9 it goes
		// to the start screen instead, as Menu does.
		Player.Click("ButtonContinue");
		Assert.Equal(3, Globals.curCarNum);
		Play.Finish(9, 5);
		Player.Click("ButtonContinue");
		Player.Run(1.4f);
		Assert.NotNull(Play.Get<StartScreen>("MainGO"));
		Play.Finish(1, 5);
		Player.Click("ButtonMenu");
		Player.Run(1.4f);
		Assert.NotNull(Play.Get<StartScreen>("MainGO"));
		Play.Finish(1, 5);
		Player.Click("ButtonRetry");
		Player.Run(1.4f);
		Assert.NotNull(Play.Get<MainGame>("MainGO"));
		Assert.Null(GameObject.Find("EndScreen(Clone)"));
	}

	private static void Faces(string viewer, string target)
	{
		Transform eye = Play.At(viewer);
		// A dot product of 1 to three places means the viewer's forward axis points straight at
		// the target.
		Assert.Equal(1, Vector3.Dot((Play.At(target).position - eye.position).normalized, eye.rotation * Vector3.forward), 3);
	}

	[Fact]
	public void J25_CamerasAndHudFollowTheirTargets()
	{
		Play.Race();
		Transform target = Play.At("CamTarget"), cam = Play.At("Main Camera");
		Vector3 behind = cam.position - target.position;
		// The follow camera sits 10 units from the target horizontally and 5 above it, and the
		// minimap camera stays 90 above the car.
		Assert.Equal(10, new Vector3(behind.x, 0, behind.z).magnitude, 3);
		Assert.Equal(target.position.y + 5, cam.position.y, 1);
		Assert.Equal(0, Vector3.Distance(Play.At("Charger(Clone)").position + new Vector3(0, 90, 0), Play.At("MiniMapCam").position), 3);
		Faces("StatueCam", "JesusCamTarget");
		Faces("Arrow", "Finish Line");
		Assert.Equal("30.00", Play.Get<GUIText>("FPS").text);
		Assert.Equal("0", Play.Get<GUIText>("ScoreDisplay").text);
		float z = Play.At("FlyCam").position.z;
		Player.Run(1);
		Assert.Equal(2, Play.At("FlyCam").position.z - z, 3);
		// An FPSCounter added without a GUIText disables itself within 0.1 s and logs its error.
		FPSCounter counter = new GameObject("FPSWithoutText").AddComponent<FPSCounter>();
		Player.Run(0.1f);
		Assert.False(counter.enabled);
		Assert.Contains("FramesPerSecond needs a GUIText component!", Player.Log);
		// A one-second pause must not upset the counter: 0.6 s after resuming it reads 30.00
		// again.
		Player.Click("ButtonPause");
		Player.Run(1);
		Player.Click("ButtonPause");
		Player.Run(0.6f);
		Assert.Equal("30.00", Play.Get<GUIText>("FPS").text);
	}

	[Fact]
	public void J26_OpponentSpeedsUpAlongPathFacingAheadAndStopsAtFinishLine()
	{
		Play.Race();
		Transform opponent = Play.At("Opponent");
		float z = opponent.position.z;
		Player.Run(1);
		float first = opponent.position.z - z;
		z = opponent.position.z;
		Player.Run(1);
		// The z gained in the second second is larger than in the first. After 30 s more the
		// opponent is within 5 units of FinishLine, and it stays at that exact position for
		// another second.
		Assert.True(opponent.position.z - z > first);
		Play.Angle(0, opponent.eulerAngles.y);
		Player.Run(30);
		Vector3 stop = opponent.position;
		Assert.InRange(Vector3.Distance(stop, Play.At("FinishLine").position), 0, 5);
		Player.Run(1);
		Assert.Equal(stop, opponent.position);
	}

	[Fact]
	public void J27_WaterSoundZoneChildCountAndGlobalsKeptAcrossLoads()
	{
		Play.Load("StartScreen");
		GameObject globals = GameObject.Find("Globals");
		Play.Drive(1);
		// The Globals object is the same instance after the race load, so it persists across
		// scenes.
		Assert.Same(globals, GameObject.Find("Globals"));
		Assert.Contains("children count: 10", Player.Log);
		Player.Trigger("Water", "Collider_Bottom");
		Assert.True(Play.Get<Renderer>("NearWater").enabled && !Play.Get<Renderer>("FarWater").enabled);
		Player.Untrigger("Water", "Collider_Bottom");
		Assert.True(!Play.Get<Renderer>("NearWater").enabled && Play.Get<Renderer>("FarWater").enabled);
		AudioSource engine = Play.Get<AudioSource>("Charger(Clone)");
		// Leaving SoundZone fades the engine to 0 within 1.1 s; re-entering brings it to about
		// half in 0.5 s and to full volume 0.6 s later.
		Player.Untrigger("SoundZone", "Collider_Bottom");
		Player.Run(1.1f);
		Assert.Equal(0, engine.volume);
		Player.Trigger("SoundZone", "Collider_Bottom");
		Player.Run(0.5f);
		Assert.InRange(engine.volume, 0.4f, 0.6f);
		Player.Run(0.6f);
		Assert.Equal(1, engine.volume);
	}
}
