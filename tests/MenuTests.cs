/*
 * Checks the start screen and the buttons it shares with the pause menu. Each test starts from
 * reset Globals through Play.Load, then clicks, hovers or waits, and checks loaded scenes, button
 * textures, Globals flags and the lines written to Player.Log.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void J1_StartGameFadesOutThenLoadsRaceUntilIntroSeenThenGarage()
	{
		// With showIntro at its first value, Start Game fades out over about 1.1 s (camera alpha
		// 1, music volume 0) and then spawns the intro sequence. With showIntro cleared, the same
		// click reaches the garage within 1.3 s.
		Play.Load("StartScreen");
		Player.Run(1);
		Player.Click("Button_StartGame");
		Player.Run(1.1f);
		Assert.Equal(1, Play.Get<CameraFade>("Main Camera").alpha);
		Assert.Equal(0, Play.Get<AudioSource>("MainGO").volume);
		Player.Run(0.2f);
		Assert.NotNull(GameObject.Find("IntroSequence(Clone)"));

		Play.Load("StartScreen");
		Globals.showIntro = false;
		Player.Click("Button_StartGame");
		Player.Run(1.3f);
		Assert.NotNull(Play.Get<MainGarageController>("MainGO"));
	}

	[Fact]
	public void J2_HelpOpensAndClosesAndPauseHelpPrints()
	{
		Play.Load("StartScreen");
		Player.Click("Button_Help");
		Assert.NotNull(GameObject.Find("Help"));
		Player.Click("Button_CloseHelp");
		Assert.Null(GameObject.Find("Help"));
		// Play.Race clears the log, so the pause help button is judged only by the "show help"
		// line it writes.
		Play.Race();
		Player.Click("ButtonPause");
		Player.Click("ButtonHelpFromPause");
		Assert.Contains("show help", Player.Log);
	}

	[Fact]
	public void J3_FreeRoamOnlyWhenUnlocked()
	{
		Play.Load("StartScreen");
		// Free roam starts locked: hovering shows the locked texture and a click leaves
		// isInFreeRoam false. Once freeRoamIsLocked is cleared, hovering gives the roll-over
		// texture and a click enters free roam in the garage.
		Player.Run(0.1f);
		Player.Hover("Button_FreeRoam");
		Player.Click("Button_FreeRoam");
		Assert.Equal("lockedTexture", Play.Texture("Button_FreeRoam"));
		Assert.False(Globals.isInFreeRoam);
		Globals.freeRoamIsLocked = false;
		Player.Hover("Button_FreeRoam");
		Assert.Equal("rollOverTexture", Play.Texture("Button_FreeRoam"));
		Player.Click("Button_FreeRoam");
		Assert.True(Globals.isInFreeRoam);
		Assert.NotNull(Play.Get<MainGarageController>("MainGO"));
	}

	[Fact]
	public void J4_TrailerOpensOnMouseUpFromMenuAndPause()
	{
		Play.Load("StartScreen");
		Player.Click("Button_WatchTrailer");
		Assert.Single(Player.Log, line => line.StartsWith("OpenURL http://trailers."));
		// Play.Race clears Player.Log between the two clicks, so each Single check counts the
		// trailer call of one click only.
		Play.Race();
		Player.Click("ButtonPause");
		Player.Click("ButtonTrailerFromPause");
		Assert.Single(Player.Log, line => line.StartsWith("OpenURL http://trailers."));
	}

	[Fact]
	public void J5_ResumeGameLoadsMainLevelInFreeRoam()
	{
		Play.Load("StartScreen");
		Globals.showIntro = false;
		Globals.freeRoamIsLocked = false;
		Player.Click("Button_FreeRoam");
		Player.Run(1);
		// The button is clicked one second after free roam opens the garage; four seconds later
		// MainLevel is loaded, with driving active, a blank timer, the timer bar hidden and no
		// level intro.
		Player.Click("Button_ResumeGame");
		Player.Run(4);
		Assert.Contains("Loaded level MainLevel", Player.Log);
		Assert.True(Globals.drivingIsActive);
		Assert.Equal(" ", Play.Get<GUIText>("Timer").text);
		Assert.False(Play.Get<GUITexture>("TimerBarBG").enabled);
		Assert.Null(GameObject.Find("LevelIntro(Clone)"));
	}

	[Fact]
	public void J6_SettingsFlipAndFlipBack()
	{
		Play.Load("StartScreen");
		bool full = Screen.fullScreen;
		// Each check is made against the value read first, so the test holds whether the screen
		// starts full or windowed; the brag button click is expected to return fullScreen to that
		// value.
		Player.Click("ButtonFullscreen");
		Assert.Equal(!full, Screen.fullScreen);
		Player.Click("ButtonBragFacebook");
		Assert.Equal(full, Screen.fullScreen);
		// The first audio toggle leaves both mute flags off and the second sets both. Performance
		// then goes to Good with isHighPerformance false, and back to Fantastic with true.
		Player.Click("ButtonToggleAudio");
		Assert.False(Globals.isMute || Globals.isMuteMusic);
		Player.Click("ButtonToggleAudio");
		Assert.True(Globals.isMute && Globals.isMuteMusic);
		Player.Click("ButtonTogglePerformance");
		Assert.Equal((QualityLevel.Good, false), (QualitySettings.currentLevel, Globals.isHighPerformance));
		Player.Click("ButtonTogglePerformance");
		Assert.Equal((QualityLevel.Fantastic, true), (QualitySettings.currentLevel, Globals.isHighPerformance));
		Globals.isInternational = true;
		// Player.Load keeps Globals, unlike Play.Load, so isInternational applies to the reloaded
		// screen: the Facebook button is moved to x 10 and disabled.
		Player.Load("StartScreen");
		Player.Run(0.1f);
		Assert.Equal(10, Play.At("ButtonBragFacebook").position.x);
		Assert.False(Play.Get<GUITexture>("ButtonBragFacebook").enabled);
	}

	[Fact]
	public void J7_RolloversSwapTexturesUnlessDraggingOrLocked()
	{
		Play.Load("StartScreen");
		Player.Hover("Button_Help");
		Assert.Equal("rollOverTexture", Play.Texture("Button_Help"));
		Assert.True(Play.Get<AudioSource>("Button_Help").isPlaying);
		Player.Unhover("Button_Help");
		Assert.Equal("normalTexture", Play.Texture("Button_Help"));
		Globals.carsUnlocked = 2;
		Player.Load("HideoutGarage");
		Player.Run(1);
		// Hovering while isDraggingCar is set leaves isUsingGUI false. Once it is cleared, hover
		// sets the flag and unhover clears it.
		Globals.isDraggingCar = true;
		Player.Hover("ButtonArrowDown");
		Assert.False(Globals.isUsingGUI);
		Globals.isDraggingCar = false;
		Player.Hover("ButtonArrowDown");
		Assert.True(Globals.isUsingGUI);
		Assert.Equal("rollOverTexture", Play.Texture("ButtonArrowDown"));
		Player.Unhover("ButtonArrowDown");
		Assert.False(Globals.isUsingGUI);
		Assert.Equal("normalTexture", Play.Texture("ButtonArrowDown"));
		// Bar2 keeps its locked texture on hover because only level 1 is open at the first Globals
		// values.
		Player.Hover("bar2");
		Assert.Equal("lockedTexture", Play.Texture("bar2"));
		Player.Hover("bar1");
		Assert.Equal("rollOverTexture", Play.Texture("bar1"));
	}

	[Fact]
	public void J8_CarouselTurnsEveryTwoSeconds()
	{
		Play.Load("StartScreen");
		Player.Run(1.1f);
		// After 1.1 s the carousel is at 120 degrees; each further 2 s adds 120, and Play.Angle
		// accepts 360 as 0.
		foreach (float y in new float[] { 120, 240, 0 })
		{
			Play.Angle(y, Play.At("Carousel").eulerAngles.y);
			Player.Run(2);
		}
	}
}
