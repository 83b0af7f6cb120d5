/*
 * Checks race and progression rules. Each test seeds static Globals or a private timer field,
 * calls one piece of game code, and reads the outcome back from Globals or from scene objects.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Theory]
	[InlineData(46.9f, "gold")]
	[InlineData(47f, "silver")]
	[InlineData(52f, "bronze")]
	[InlineData(57f, "lose")]
	public void MedalNeedsATimeStrictlyUnderItsTarget(float time, string award)
	{
		MainGame game = Play.Race();
		game.StartTimer();
		// Writes the private elapsed time between start and stop, so StopTimer grades this value.
		// The rows show that each boundary falls to the lower award: 47 gives silver, not gold.
		typeof(MainGame).GetField("playTime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game, time);
		game.StopTimer();
		Assert.Equal(award, Globals.levelAward);
	}

	[Theory]
	[InlineData(1, 1, 2, 1, 1, true)]
	[InlineData(2, 2, 3, 2, 2, true)]
	[InlineData(3, 3, 4, 3, 1, true)]
	[InlineData(4, 4, 5, 1, 1, true)]
	[InlineData(5, 5, 6, 5, 5, true)]
	[InlineData(6, 6, 7, 1, 1, true)]
	[InlineData(7, 7, 8, 6, 6, true)]
	[InlineData(8, 8, 9, 6, 6, true)]
	[InlineData(9, 9, 9, 7, 7, false)]
	[InlineData(1, 3, 3, 1, 1, true)]
	public void UnlockNextLevelFollowsTheTableOnlyForTheNewestLevel(int level, int unlocked, int levels, int cars, int car, bool freeRoamLocked)
	{
		Play.Load("StartScreen");
		Globals.curLevel = level;
		Globals.levelsUnlocked = unlocked;
		new EndScreenController().UnlockNextLevel();
		Assert.Equal((levels, cars, car, freeRoamLocked), (Globals.levelsUnlocked, Globals.carsUnlocked, Globals.curCarNum, Globals.freeRoamIsLocked));
	}

	[Theory]
	[InlineData("silver", "silver")]
	[InlineData("lose", null)]
	public void SetLevelMedalRecordsOnlyMedals(string award, string medal)
	{
		Play.Load("StartScreen");
		Globals.curLevel = 5;
		Globals.levelAward = award;
		new EndScreenController().SetLevelMedal();
		Assert.Equal(medal, Globals.medalLevel5);
	}

	/// <summary>
	/// Wall rotation steps with levelsUnlocked: 3 gives 0 degrees, 4 to 6 give 120, and 7 gives
	/// 240.
	/// </summary>
	[Theory]
	[InlineData(3, 0)]
	[InlineData(4, 120)]
	[InlineData(6, 120)]
	[InlineData(7, 240)]
	public void GarageOpensOnTheDistrictOfTheNewestLevel(int levelsUnlocked, float walls)
	{
		Play.Load("StartScreen");
		Globals.levelsUnlocked = levelsUnlocked;
		Player.Load("HideoutGarage");
		Player.Run(0.1f);
		Play.Angle(walls, Play.At("GarageWalls").eulerAngles.y);
	}

	/// <summary>
	/// Tenths are cut, not rounded: 65.37 seconds shows as 01:05.3. Minutes and seconds under ten
	/// get a leading zero.
	/// </summary>
	[Theory]
	[InlineData(65.37f, "Time: 01:05.3 seconds")]
	[InlineData(9.5f, "Time: 00:09.5 seconds")]
	[InlineData(599.5f, "Time: 09:59.5 seconds")]
	[InlineData(600.5f, "Time: 10:00.5 seconds")]
	public void TimeTextPadsMinutesAndSecondsUnderTen(float time, string text)
	{
		MainGame game = Play.Race();
		Globals.levelTime = time;
		game.ShowEndScreen();
		Player.Run(0.1f);
		Assert.Equal(text, Play.Get<EndScreenController>("EndScreen(Clone)").message1Txt.text);
	}

	[Fact]
	public void RunningTimerPadsSecondsUnderTen()
	{
		Play.Race();
		Player.Run(9.3f);
		Assert.Equal("00:09.4", Play.Get<GUIText>("Timer").text);
	}
}
