using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Starts each test from a fresh game through the example's scenes, as the player would.</summary>
public static class Play
{
	private static readonly FieldInfo[] globals = typeof(Globals).GetFields(BindingFlags.Public | BindingFlags.Static);
	private static readonly object[] firstValues = globals.Select(f => f.GetValue(null)).ToArray();

	static Play()
	{
		Scenes.Register();
	}

	/// <summary>Globals back to their first values, time running, no page server, empty log, then the scene.</summary>
	public static void Load(string scene)
	{
		for (int i = 0; i < globals.Length; i++) globals[i].SetValue(null, firstValues[i]);
		Time.timeScale = 1;
		Application.dataPath = null;
		Player.Log.Clear();
		Player.Load(scene);
	}

	/// <summary>A fresh game's race scene with the intro seen, run until driving starts.</summary>
	public static MainGame Race(int level = 1, int car = 1)
	{
		Load("StartScreen");
		return Drive(level, car);
	}

	/// <summary>The race scene for this level and car, keeping the Globals, run until driving starts.</summary>
	public static MainGame Drive(int level, int car = 1)
	{
		Globals.showIntro = false;
		Globals.curLevel = level;
		Globals.curCarNum = car;
		Player.Load(Scenes.Race);
		Player.Run(3.2f);
		return Get<MainGame>("MainGO");
	}

	/// <summary>Drives the level for some seconds, crosses the stop trigger and waits for the end screen.</summary>
	public static EndScreenController Finish(int level, float seconds)
	{
		Drive(level);
		Player.Run(seconds);
		Player.Trigger("StopTrigger", "Collider_Bottom");
		Player.Run(1.2f);
		return Get<EndScreenController>("EndScreen(Clone)");
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static Transform At(string name)
	{
		return GameObject.Find(name).transform;
	}

	public static string Texture(string name)
	{
		return Get<GUITexture>(name).texture.name;
	}

	public static object Private(object target, string field)
	{
		return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}

	public static void Angle(float expected, float actual)
	{
		Assert.InRange(Mathf.Abs(Mathf.DeltaAngle(expected, actual)), 0, 0.01f);
	}
}
