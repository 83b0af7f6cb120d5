// The example host: registers the scenes, loads StartScreen and plays the player's part from typed
// commands, one per line, printing what happens.
//   dotnet run --project example -- http://127.0.0.1:PORT/    (the page server's URL, for downloads)
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0) Application.dataPath = args[0];
		Scenes.Register();
		Player.Load("StartScreen");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().Length == 0) continue;
			Console.WriteLine("> " + line.Trim());
			Command(line.Trim().Split(' '));
		}
	}

	private static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>Each command maps onto one Player call; a name may hold spaces, the last words are its arguments.</summary>
	private static void Command(string[] w)
	{
		string Name(int arguments) => string.Join(" ", w.Skip(1).Take(w.Length - 1 - arguments));
		switch (w[0])
		{
			case "load": Player.Load(Name(0)); break;
			case "wait": Player.Run(Number(w[1])); break;
			case "hover": Player.Hover(Name(0)); break;
			case "unhover": Player.Unhover(Name(0)); break;
			case "click": Player.Click(Name(0)); break;
			case "trigger": Player.Trigger(Name(1), w[^1]); break;
			case "untrigger": Player.Untrigger(Name(1), w[^1]); break;
			case "collide": Player.Collide(Name(2), w[^2], Number(w[^1])); break;
			case "mouse": Player.Mouse(Number(w[1]), Number(w[2])); break;
			case "press": Player.Press(); break;
			case "release": Player.Release(); break;
			case "type": Player.Type(Name(0)); break;
			case "show": Player.Show(Name(0)); break;
			case "globals": Player.Globals(); break;
			default: Console.WriteLine("unknown command " + w[0]); break;
		}
	}
}
