/*
 * Holds game-wide state in static fields, so any script can read or write the same values without
 * a reference to an instance. The level scripts here read curLevel to choose their assets. The
 * component itself only keeps its host object alive across scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class Globals : MonoBehaviour
{
	public static bool isInFreeRoam;

	public static bool isPaused;

	public static bool drivingIsActive;

	public static bool isMuteMusic;

	public static int totalScore;

	public static int levelScore;

	public static float levelTime;

	public static string levelAward;

	public static bool freeRoamIsLocked = true;

	public static bool showIntro = true;

	public static int curCarNum = 1;

	/// <summary>
	/// One-based: LevelIntro matches values 1 through 9, and any other value leaves its textures
	/// unchanged.
	/// </summary>
	public static int curLevel = 1;

	public static int carsUnlocked = 1;

	public static int levelsUnlocked = 1;

	public static int totalLevels = 9;

	public static float user_systemMemory;

	public static bool isMute = true;

	public static bool isHighPerformance = true;

	public static bool isUsingGUI;

	public static bool isDraggingCar;

	public static string playerName;

	public static string medalLevel1;

	public static string medalLevel2;

	public static string medalLevel3;

	public static string medalLevel4;

	public static string medalLevel5;

	public static string medalLevel6;

	public static string medalLevel7;

	public static string medalLevel8;

	public static string medalLevel9;

	public static string URL_leaderboardSendData;

	public static string URL_leaderboardGetData;

	public static bool isInternational;

	public virtual void Awake()
	{
		// The static values outlive scene changes on their own; this call keeps the hosting object
		// too.
		UnityEngine.Object.DontDestroyOnLoad(this);
	}

	public virtual void Main()
	{
	}
}
