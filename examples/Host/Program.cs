// The start: plays the engine's part for the game. It registers the scene table, loads the first
// scene, then reads commands, one a line, from standard input and prints scene loads, sounds and
// the log as they happen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

static class Program
{
	static int Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i++) {
			if (args[i] == "--screen") {
				string[] wh = args[i + 1].Split('x');
				Screen.width = int.Parse(wh[0]);
				Screen.height = int.Parse(wh[1]);
			} else if (args[i] == "--data")
				Application.persistentDataPath = args[i + 1];
		}
		Player.OnSceneLoaded += s => Console.WriteLine("scene: " + s);
		Player.OnSound += s => Console.WriteLine("sound: " + s);
		Player.OnLog += s => Console.WriteLine("log: " + s);
		Scenes.Register();
		Player.LoadFirst("scene3DLoadingPage");
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
				continue;
			Console.WriteLine("> " + line.Trim());
			float a = w.Length > 1 ? float.Parse(w[1], CultureInfo.InvariantCulture) : 0;
			float b = w.Length > 2 ? float.Parse(w[2], CultureInfo.InvariantCulture) : 0;
			switch (w[0]) {
			case "wait": Player.Wait(a); break;
			case "tap": Player.Tap(a, b); break;
			case "down": Player.Press(a, b); Player.Step(); break;
			case "move": Player.Move(a, b); Player.Step(); break;
			case "up": Player.Release(a, b); Player.Step(); break;
			case "steer": Player.Steer(a); break;
			case "screen":
				foreach (DrawCall d in Player.Draws)
					Console.WriteLine("  " + d);
				break;
			case "scene": Console.WriteLine("  " + Application.loadedLevelName + " at " + Time.time.ToString("F2", CultureInfo.InvariantCulture) + " s"); break;
			case "quit": return 0;
			default: Console.WriteLine("  unknown command"); break;
			}
		}
		return 0;
	}
}
