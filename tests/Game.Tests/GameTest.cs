using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh player with the Host's scene table, an empty save folder and the
/// game's statics as a new process has them.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Player.Reset();
		Scenes.Register();
		UnityEngine.Random.seed = 1;
		Screen.width = 1024;
		Screen.height = 768;
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		CLoadingPage.iUnlock = 0;
		CLoadingPage.isRating = false;
		CLoadingPage.isOnline = false;
		CLevel.staticLevel = 1;
		ScriptGUI.pause = false;
	}

	protected static void Load(string scene, float settle = 1f)
	{
		Player.LoadFirst(scene);
		Player.Wait(settle);
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static bool IsDrawn(string path) { return Player.Draws.Any(d => d.what == path); }

	protected static Rect Drawn(string path) { return Player.Draws.Last(d => d.what == path).rect; }

	/// <summary>Taps the middle of the last place the texture was drawn on the screen (pop-ups wait below it).</summary>
	protected static void Tap(string path)
	{
		Rect r = Player.Draws.Last(d => d.what == path && d.rect.y < Screen.height).rect;
		Player.Tap(r.x + r.width / 2, r.y + r.height / 2);
	}

	protected static void NoExceptions()
	{
		Assert.DoesNotContain(Player.LogLines, l => l.StartsWith("Exception") || l.StartsWith("Error"));
	}
}
