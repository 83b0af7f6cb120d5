/*
 * Checks the hideout garage. Each test resets Globals through the start screen, presets unlocks,
 * medals and the current car, loads the garage and runs it for a second. It then clicks, hovers or
 * drags, and checks elevator height, arrows, bars, wall angle and the showcase car.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
	/// <summary>
	/// Play.Load resets every Globals field, so the presets must come after it; Player.Load then
	/// opens the garage without resetting them.
	/// </summary>
	private static void Garage(int levelsUnlocked, int carsUnlocked, int curCarNum, string medal1 = null)
	{
		Play.Load("StartScreen");
		Globals.medalLevel1 = medal1;
		Globals.medalLevel2 = "silver";
		Globals.medalLevel4 = "bronze";
		Globals.levelsUnlocked = levelsUnlocked;
		Globals.carsUnlocked = carsUnlocked;
		Globals.curCarNum = curCarNum;
		Player.Load("HideoutGarage");
		Player.Run(1);
	}

	[Fact]
	public void J9_GarageOpensOnNewestDistrictCurrentCarAndMedals()
	{
		// Five unlocked levels turn the walls to 120 degrees and lock bars from 6 up. Car 3 puts
		// the elevator at y = (3 − 1) × 9.725 = 19.45 and leaves only car2 among car0 to car6, so
		// car objects count from zero while curCarNum counts from one.
		Garage(5, 7, 3, "gold");
		Play.Angle(120, Play.At("GarageWalls").eulerAngles.y);
		Assert.False(Play.Get<LevelSelector>("bar5").isLocked);
		Assert.True(Play.Get<LevelSelector>("bar6").isLocked);
		Assert.Equal("medalLabelGold", Play.Texture("medalHolder1"));
		Assert.Equal("medalLabelSilver", Play.Texture("medalHolder2"));
		Assert.Equal("medalLabelBronze", Play.Texture("medalHolder4"));
		Assert.Equal(2 * 9.725f, Play.At("Elevator").position.y, 3);
		Assert.Equal("carStat2", Play.Texture("CarStats"));
		Assert.True(Play.Get<GUITexture>("ButtonArrowUp").enabled && Play.Get<GUITexture>("ButtonArrowDown").enabled);
		for (int i = 0; i < 7; i++) Assert.Equal(i == 2, GameObject.Find("car" + i) != null);
	}

	[Fact]
	public void J10_ArrowsMoveOneFloorClampAndIgnoreTapsWhileMoving()
	{
		Garage(1, 2, 1);
		// Two taps with no time between them move one floor only, to car 2 at y 9.725. With two
		// cars unlocked the down arrow is then disabled, a third tap keeps car 2, and two up taps
		// return to car 1 at y 0.
		Player.Click("ButtonArrowDown");
		Player.Click("ButtonArrowDown");
		Player.Run(1);
		Assert.Equal(2, Globals.curCarNum);
		Assert.Equal(9.725f, Play.At("Elevator").position.y, 3);
		Assert.Equal("carStat1", Play.Texture("CarStats"));
		Assert.False(Play.Get<GUITexture>("ButtonArrowDown").enabled);
		Assert.True(Play.Get<GUITexture>("ButtonArrowUp").enabled);
		Assert.Null(GameObject.Find("car0"));
		Player.Click("ButtonArrowDown");
		Player.Run(1);
		Assert.Equal(2, Globals.curCarNum);
		Player.Click("ButtonArrowUp");
		Player.Run(1);
		Player.Click("ButtonArrowUp");
		Player.Run(1);
		Assert.Equal(1, Globals.curCarNum);
		Assert.Equal(0, Play.At("Elevator").position.y, 3);
		Assert.False(Play.Get<GUITexture>("ButtonArrowUp").enabled);
		Assert.Null(GameObject.Find("car1"));
	}

	[Fact]
	public void J11_DistrictArrowsWrapTurnWallsAndSwapBars()
	{
		Garage(1, 1, 1);
		// Play.Angle compares through DeltaAngle, so a turn to 240 also matches −120. Turning left
		// puts bar7 at x 0 and bar1 at x 1, and turning right swaps them back.
		Player.Click("ButtonDistrictLeft");
		Player.Run(2);
		Play.Angle(240, Play.At("GarageWalls").eulerAngles.y);
		Assert.Equal("leftCentroTexture", Play.Texture("leftGUITexture"));
		Assert.Equal("centerSouthTexture", Play.Texture("centerGUITexture"));
		Assert.Equal("rightWestTexture", Play.Texture("rightGUITexture"));
		Assert.Equal((0f, 1f), (Play.At("bar7").position.x, Play.At("bar1").position.x));
		Player.Click("ButtonDistrictRight");
		Player.Run(2);
		Play.Angle(0, Play.At("GarageWalls").eulerAngles.y);
		Assert.Equal((1f, 0f), (Play.At("bar7").position.x, Play.At("bar1").position.x));
	}

	[Fact]
	public void J12_UnlockedBarStartsItsLevelLockedBarDoesNothing()
	{
		Garage(2, 1, 1);
		// With two levels unlocked, bar3 leaves curLevel at 1. Bar2 sets curLevel to 2 and slides
		// bar1 to x −1.5 within 0.6 s, the fade is complete 1 s later, and the race scene appears
		// only after a further 0.2 s.
		Player.Click("bar3");
		Player.Run(2);
		Assert.Equal(1, Globals.curLevel);
		Player.Click("bar2");
		Player.Run(0.6f);
		Assert.Equal(2, Globals.curLevel);
		Assert.Equal(-1.5f, Play.At("bar1").position.x);
		Player.Run(1);
		Assert.Equal(1, Play.Get<CameraFade>("Main Camera").alpha);
		Assert.Equal(0, Play.Get<AudioSource>("MainGO").volume);
		Assert.NotNull(Play.Get<MainGarageController>("MainGO"));
		Player.Run(0.2f);
		Assert.NotNull(Play.Get<MainGame>("MainGO"));
	}

	[Fact]
	public void J13_ShowcaseCarTurnsAloneFollowsDragAndRevsWithSmoke()
	{
		Garage(1, 1, 1);
		Transform car = Play.At("car0");
		ShowcaseCar showcase = car.GetComponent<ShowcaseCar>();
		float y = car.eulerAngles.y;
		Player.Run(1);
		Play.Angle(y + 10, car.eulerAngles.y);
		Assert.True(showcase.smoke1.emit && showcase.smoke2.emit && car.GetComponent<AudioSource>().isPlaying);
		// Holding the mouse at (0, 300) for 3 s sets isDraggingCar, turns car0 to 180 degrees and
		// stops its smoke. After release it turns on by itself, 10 degrees in the next second, as
		// at the start.
		Player.Mouse(0, 300);
		Player.Press();
		Player.Run(3);
		Assert.True(Globals.isDraggingCar);
		Play.Angle(180, car.eulerAngles.y);
		Assert.False(showcase.smoke1.emit);
		Player.Release();
		Player.Run(1);
		Assert.False(Globals.isDraggingCar);
		Play.Angle(190, car.eulerAngles.y);
	}
}
