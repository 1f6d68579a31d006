/*
 * Runs the racing scenes end to end. Each test loads a numbered race scene, waits out the
 * countdown with Go, then acts through steering, taps, or objects that Touch creates on the racer.
 * It asserts on positions, speeds, drawn images and played sounds, read from the player's Draws
 * and Sounds logs and from the scene objects Dalnelia, Computer, Points and GUI. Race.Point and
 * Race.STEP give the track line, and the racer stays at its start until the countdown ends.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>The race, run through the Host's race scene and the game's race classes.</summary>
public class RaceTests : GameTest
{
	/// <summary>
	/// Looked up by name on each access, so these follow scene loads and give null once the object
	/// is gone.
	/// </summary>
	static GameObject Racer { get { return GameObject.Find("Dalnelia"); } }
	static GameObject Rival { get { return GameObject.Find("Computer"); } }
	static ControllDalnelia Controll { get { return Racer.GetComponent<ControllDalnelia>(); } }

	/// <summary>
	/// Only 0.1 s passes after the load, so the countdown that Go waits out still lies ahead.
	/// </summary>
	static void StartRace(int n) { Load("scene3DRacing_" + n, 0.1f); }

	/// <summary>Past the four-second countdown.</summary>
	static void Go() { Player.Wait(4.2f); }

	/// <summary>Something the player drives into now, named as dc names it.</summary>
	static GameObject Touch(string name)
	{
		// The new object gets a Renderer and a trigger MeshCollider at the racer's position, and
		// one step lets the game react to the contact. Its name decides what it counts as, such as
		// 0099_Letter_D or one of dc's obstacle names.
		GameObject g = new GameObject(name);
		g.AddComponent<Renderer>();
		g.AddComponent<MeshCollider>().isTrigger = true;
		g.transform.position = Racer.transform.position;
		Player.Step();
		return g;
	}

	/// <summary>
	/// Substring(27) cuts off the 27-character prefix RGresources/Images/Letters/, leaving for
	/// example Letter edge/D_cap, in the order the images were drawn.
	/// </summary>
	static string[] Word() { return Player.Draws.Where(d => d.what.StartsWith("RGresources/Images/Letters/")).Select(d => d.what.Substring(27)).ToArray(); }

	[Fact]
	public void CountdownTurnsTheCameraAroundTheRivalThenStartsTheRace()
	{
		StartRace(1);
		Vector3 camera = Camera.main.transform.position, start = Racer.transform.position;
		// The camera's distance to the rival holds at this radius, to one decimal place, through
		// all four countdown images, so it circles the rival.
		float radius = (camera - Rival.transform.position).magnitude;
		foreach (string image in new[] { "3", "2", "1", "go" }) {
			Assert.True(IsDrawn("GUIresources/RG/Countdown/" + image), image);
			Assert.Equal(radius, (Camera.main.transform.position - Rival.transform.position).magnitude, 1);
			Assert.Equal(start, Racer.transform.position);
			Player.Wait(1);
		}
		Assert.True(Rival.animation.IsPlaying("Waving"));
		Assert.NotEqual(camera, Camera.main.transform.position);
		// Music and movement begin 1.2 s after the fourth image. By then both runners are more
		// than 2 units past the start on z.
		Player.Wait(1.2f);
		Assert.Contains("RGresources/Audios/music/race", Player.Sounds);
		Assert.True(Racer.transform.position.z > start.z + 2);
		Assert.True(Rival.transform.position.z > start.z + 2);
		Assert.True(Rival.animation.IsPlaying("Run"));
		Player.Wait(2);
		Vector3 behind = Racer.transform.position - Camera.main.transform.position;
		// A dot product above 3 means the camera lies more than 3 units behind the racer along its
		// forward direction.
		Assert.True(Vector3.Dot(behind, Racer.transform.forward) > 3, "camera follows behind");
		NoExceptions();
	}

	[Fact]
	public void TrackGetsLettersObstaclesAndSceneryAndMoreAsThePlayerAdvances()
	{
		StartRace(1);
		Transform[] letters = GameObject.Find("Points").transform.Cast<Transform>().ToArray();
		Assert.Equal(new[] { "006_Letter_D", "0012_Letter_D", "0018_Letter_D" }, letters.Select(l => l.name));
		Assert.All(letters, l => Assert.Equal("material_D_cap", l.renderer.material.name));
		// The waypoint index is read from the name between its first two characters and the first
		// underscore. 006_Letter_D gives 6 and 0012_Letter_D gives 12, and each letter lies within
		// 3 units of that waypoint.
		Assert.All(letters, l => Assert.True((l.position - Race.Point(int.Parse(l.name.Substring(2, l.name.IndexOf('_') - 2)))).magnitude < 3));
		GameObject[] obstacles = Named(dc.BAD_OBJECT).Concat(Named(dc.COLOR_OBJECT)).ToArray();
		Assert.NotEmpty(obstacles);
		Assert.All(obstacles, o => Assert.NotNull(o.GetComponent<Fade_Object>()));
		Assert.NotNull(GameObject.Find("Tree(Clone)"));
		Player.Wait(0.2f);
		// After 0.2 s a shadow stands exactly where the first letter is.
		Assert.Equal(letters[0].position, GameObject.Find("Shadow_letter_1(Clone)").transform.position);
		Go();
		Player.Wait(10);
		// Ten seconds into the race more letters have been added under Points than the three
		// placed at load.
		Assert.True(GameObject.Find("Points").transform.childCount > 3);
		Assert.True(IsDrawn("GUIresources/RG/Progress/progress_completed_0"));
		Assert.True(GameObject.Find("Dalnelia2D").transform.position.x < 0);
	}

	/// <summary>Every active object of that name.</summary>
	static GameObject[] Named(string name)
	{
		System.Collections.Generic.List<GameObject> found = new System.Collections.Generic.List<GameObject>();
		// GameObject.Find returns one object per call. Renaming each found object to (counted)
		// lets the next call find another, until none is left; the names are then put back.
		for (GameObject g = GameObject.Find(name); g != null; g = GameObject.Find(name)) {
			found.Add(g);
			g.name = "(counted)";
		}
		found.ForEach(g => g.name = name);
		return found.ToArray();
	}

	[Fact]
	public void PlayerFollowsTheWindingTrackAndSteersSideways()
	{
		StartRace(1);
		Go();
		Player.Wait(8);
		Vector3 forward = Racer.transform.forward;
		// Waypoint index is z divided by STEP, truncated, plus 2, and capped at 119, which gives a
		// point two waypoints ahead of the racer.
		Vector3 ahead = Race.Point(Mathf.Min(119, (int)(Racer.transform.position.z / Race.STEP) + 2)) - Racer.transform.position;
		// A dot product above 0.95 keeps the racer's heading within about 18 degrees of the track
		// direction.
		Assert.True(Vector3.Dot(forward, ahead.normalized) > 0.95f, "faces along the track");
		Vector3 p0 = Racer.transform.position, right = Racer.transform.right;
		Player.Steer(1);
		Player.Wait(0.2f);
		Player.Steer(0);
		// Steering right for 0.2 s moves the racer more than 1 unit along its right direction.
		Assert.True(Vector3.Dot(Racer.transform.position - p0, right) > 1f);
	}

	[Fact]
	public void TheTracksEdgePushesBackAndSlows()
	{
		StartRace(1);
		Go();
		Player.Wait(3);
		float speed = Controll.getSpeedCurrent();
		Player.Steer(-1);
		Player.Wait(1);
		// One second against the edge cuts the speed below 60% of what it was.
		Assert.True(Controll.getSpeedCurrent() < speed * 0.6f);
		// held on the track: a full second of steering would otherwise take it about 10 units off
		Vector3 at = Racer.transform.position;
		// The racer has to be within 5 units of some waypoint raised by one unit.
		Assert.True(Enumerable.Range(0, Race.WAYPOINTS).Min(i => (Race.Point(i) + Vector3.up - at).magnitude) < 5);
		Player.Steer(0);
		NoExceptions();
	}

	[Fact]
	public void AFallHoldsThePlayerBack()
	{
		StartRace(1);
		Go();
		Player.Wait(2);
		// Removing the ground makes the racer fall. Within 0.1 s it is placed exactly on a
		// waypoint and kept there for the next 0.3 s.
		Object.Destroy(GameObject.Find("Ground"));
		Player.Wait(0.1f);
		Vector3 held = Racer.transform.position;
		Assert.Contains(Enumerable.Range(0, Race.WAYPOINTS), i => Race.Point(i) == held);
		Player.Wait(0.3f);
		Assert.Equal(held, Racer.transform.position);
	}

	[Fact]
	public void AFallBeforeTheFirstWaypointHoldsThePlayerAtTheStart()
	{
		StartRace(1);
		// Moved 2 units back, behind the first waypoint, before the ground goes. After the
		// countdown it still ends up on Point(0).
		Racer.transform.position -= Racer.transform.forward * 2;
		Object.Destroy(GameObject.Find("Ground"));
		Go();
		Assert.Equal(Race.Point(0), Racer.transform.position);
		NoExceptions();
	}

	[Fact]
	public void SoundListsOfTheLevelXmlMayHaveClosingTags()
	{
		string root = Resources.root, xml = File.ReadAllText(Path.Combine(root, "RGresources/xml/xml_scene3DRacing_1.xml"));
		Resources.root = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(Resources.root, "RGresources/xml"));
		// Turns the self-closing Sounds and SoundsInGame elements into open ones. Sounds is closed
		// before SoundsInGame and SoundsInGame before CharacterWin, and the copy goes under a
		// fresh resource root.
		File.WriteAllText(Path.Combine(Resources.root, "RGresources/xml/xml_scene3DRacing_1.xml"), xml.Replace("<Sounds amount=\"2\"/>", "<Sounds amount=\"2\">")
			.Replace("<SoundsInGame amount=\"3\"/>", "</Sounds><SoundsInGame amount=\"3\">").Replace("<CharacterWin", "</SoundsInGame><CharacterWin"));
		try {
			StartRace(1);
			Go();
			Assert.Equal("Letter edge/D_cap", Word()[0]);
			// Taking all eight letters of Dalnelia completes the word and plays completed_1.
			foreach (char c in "Dalnelia")
				Touch("0099_Letter_" + c);
			Player.Wait(2);
			Assert.Contains("RGresources/Audios/completed/completed_1", Player.Sounds);
			NoExceptions();
		} finally {
			// The original resource root is restored even when an assertion fails, so later tests
			// read the unmodified XML.
			Resources.root = root;
		}
	}

	[Fact]
	public void TheNextLetterIsRevealedAndTheTrackSwitchesToTheFollowingOne()
	{
		StartRace(1);
		Go();
		Touch("0099_Letter_D");
		// The pickup sound plays on the same step as the touch.
		Assert.Contains("RGresources/Audios/letter/get_1", Player.Sounds);
		Player.Step();
		Assert.Equal("Letter small/D_cap", Word()[0]);
		// One step later the taken letter is drawn small and the following one, A, gets the edge
		// image.
		Assert.Equal("Letter edge/A", Word()[1]);
		Player.Wait(1.1f);
		// After 1.1 s every letter on the track is a lowercase a.
		Assert.All(GameObject.Find("Points").transform.Cast<Transform>(), l => Assert.EndsWith("_Letter_a", l.name));
	}

	[Fact]
	public void AWrongLetterIsDestroyedAndDoesNotCount()
	{
		StartRace(1);
		Go();
		GameObject wrong = Touch("0099_Letter_k");
		Player.Step();
		// A letter that is not the next one in the word is destroyed by the next step, plays no
		// sound and leaves the word unchanged.
		Assert.True(wrong == null);
		Assert.DoesNotContain("RGresources/Audios/letter/get_1", Player.Sounds);
		Assert.Equal("Letter edge/D_cap", Word()[0]);
		Touch("0099_Letter_D");
		Assert.Contains("RGresources/Audios/letter/get_1", Player.Sounds);
	}

	[Fact]
	public void SpacesAreSkippedAndTheCompletedWordStopsNewLetters()
	{
		StartRace(3);
		Go();
		foreach (char c in "Red")
			Touch("0099_Letter_" + c);
		// the space is taken in by itself, with the first completion sound
		Assert.Contains("RGresources/Audios/completed/completed_0", Player.Sounds);
		foreach (char c in "Rosey")
			Touch("0099_Letter_" + c);
		Player.Wait(3);
		Assert.Contains("RGresources/Audios/completed/completed_2", Player.Sounds);
		Player.Step();
		Assert.DoesNotContain(Word(), w => w.StartsWith("Letter edge"));
		Transform[] letters = GameObject.Find("Points").transform.Cast<Transform>().ToArray();
		Player.Wait(6);
		Assert.All(GameObject.Find("Points").transform.Cast<Transform>(), l => Assert.Contains(l, letters));
	}

	[Fact]
	public void AColourObjectBoostsAndDrawsLettersInABadObjectSlows()
	{
		StartRace(1);
		Go();
		Player.Wait(2);
		float speed = Controll.getSpeedCurrent();
		Touch(dc.BAD_OBJECT);
		// The bad object halves the speed, to the nearest unit, and the colour object sets it to
		// 26.
		Assert.Equal(speed / 2, Controll.getSpeedCurrent(), 0);
		Touch(dc.COLOR_OBJECT);
		Assert.Equal(26, Controll.getSpeedCurrent(), 0);
		Player.Wait(4);
		// Four seconds after the colour object, at least one letter on the track carries
		// AutoGetLetter.
		Assert.Contains(GameObject.Find("Points").transform.Cast<Transform>(), l => l.GetComponent<AutoGetLetter>() != null);
		// the pull ends 10 s after the colour object: letters coming into range stay where they are
		Player.Wait(6.2f);
		// Letters without AutoGetLetter at about 10.2 s after the colour object (4 + 6.2) must not
		// gain it over the next 5 s.
		Transform[] after = GameObject.Find("Points").transform.Cast<Transform>().Where(l => l.GetComponent<AutoGetLetter>() == null).ToArray();
		Player.Wait(5);
		Assert.All(after, l => Assert.True(l == null || l.GetComponent<AutoGetLetter>() == null));
	}

	[Fact]
	public void TheRivalRacesAlongTheWaypointsAndSteersToWhatDcPicks()
	{
		StartRace(1);
		Go();
		Player.Wait(3);
		Transform rival = Rival.transform;
		float z = rival.position.z;
		// dc picks a target every frame; here the test picks it
		Racer.GetComponent<dc>().enabled = false;
		GameObject target = new GameObject("target");
		// The target is 10 units ahead of the rival and 2 to its left.
		target.transform.position = rival.position + rival.forward * 10 - rival.right * 2;
		rival.GetComponent<ControllDalnelia_auto>().AI_vector(target.transform);
		Vector3 r = rival.right, p = rival.position;
		Player.Wait(1);
		Assert.True(rival.position.z > z + 10);
		// Within a second the rival covers more than 10 units on z and moves more than 1 unit to
		// its left.
		Assert.True(Vector3.Dot(rival.position - p, r) < -1f);
		// a target far to one side: the rival goes that way as far as the rainbow's half width
		target.transform.position = rival.position + rival.forward * 10 + rival.right * 30;
		rival.GetComponent<ControllDalnelia_auto>().AI_vector(target.transform);
		Player.Wait(3);
		Assert.InRange(Aside(rival.position), 2.5f, 2.83f);
	}

	/// <summary>How far p lies to the right of the track line.</summary>
	static float Aside(Vector3 p)
	{
		int i = (int)(p.z / Race.STEP);
		Vector3 w = Race.Point(i);
		// The y of the cross product of the segment direction with the offset is the sideways
		// distance. Heading along +z with an offset of (1, 0, 0) gives 1 * 1 - 0 * 0 = 1, so
		// positive means to the right.
		return Vector3.Cross((Race.Point(i + 1) - w).normalized, p - w).y;
	}

	[Fact]
	public void ThePlayerFirstAtTheFlagWins()
	{
		StartRace(1);
		// With the rival slowed to 5, the player reaches the flag first. The win scene then opens
		// with intCharacter2 set to 1 and index_Scene set to 0.
		Rival.GetComponent<ControllDalnelia_auto>().speedMoveObj = 5;
		Go();
		Player.Wait(45);
		Assert.Equal("scene3DRGWin", Scene);
		Assert.Equal(1, ScriptGUI.intCharacter2);
		Assert.Equal(0, Script_win.index_Scene);
		NoExceptions();
	}

	[Fact]
	public void TheRivalFirstAtTheFlagLoses()
	{
		StartRace(5);
		// With the rival sped up to 40 on race 5, it reaches the flag first.
		Rival.GetComponent<ControllDalnelia_auto>().speedMoveObj = 40;
		Go();
		Player.Wait(20);
		Assert.Equal("scene3DRGLose", Scene);
	}

	[Theory]
	[InlineData("k", "material_K", "_Letter_k")]
	[InlineData("K", "material_K_cap", "_Letter_K")]
	[InlineData("!", "material_EXCLAM", "_Letter_exclam")]
	public void NextLettersNamesCapitalsAndTheExclamationMark(string letter, string material, string name)
	{
		StartRace(1);
		dc track_builder = Racer.GetComponent<dc>();
		// The coroutine is started directly, without a letter pickup. After 1.1 s every letter
		// under Points has the material and name for that character: k gives material_K, K gives
		// material_K_cap, and ! gives material_EXCLAM with _Letter_exclam.
		track_builder.StartCoroutine_Auto(track_builder.nextLetters(letter));
		Player.Wait(1.1f);
		Assert.All(GameObject.Find("Points").transform.Cast<Transform>(), l => {
			Assert.Equal(material, l.renderer.material.name);
			Assert.EndsWith(name, l.name);
		});
	}

	[Theory]
	[InlineData("scene3DRacing_1", 2, 0)]
	[InlineData("scene3DRacing_6", 7, 5)]
	public void StatusSceneTakesTheNextLevelFromTheSceneName(string race, int next, int index)
	{
		ScriptGUI.intCharacter2 = ScriptGUI.intCharacter7 = 0;
		Script_win.index_Scene = -1;
		// The race number is the last character of the scene name, so only single-digit races fit.
		StartRace(int.Parse(race.Substring(race.Length - 1)));
		GameObject.Find("GUI").GetComponent<ScriptGUI>().StatusScene(true);
		Assert.Equal(index, Script_win.index_Scene);
		// Race n sets index_Scene to n - 1 and intCharacter(n + 1) to 1. Race 1 gives 0 and
		// intCharacter2, and race 6 gives 5 and intCharacter7.
		Assert.Equal(1, next == 2 ? ScriptGUI.intCharacter2 : ScriptGUI.intCharacter7);
	}

	[Fact]
	public void PauseStopsTheRaceAndResumeGoesOn()
	{
		StartRace(1);
		Go();
		Player.Wait(1);
		Tap("GUIresources/RG/Button/pause");
		Assert.True(ScriptGUI.pause);
		Player.Wait(1.5f);
		Vector3 racer = Racer.transform.position, rival = Rival.transform.position;
		Player.Wait(0.5f);
		Assert.Equal(racer, Racer.transform.position);
		Assert.Equal(rival, Rival.transform.position);
		Assert.False(Rival.animation.isPlaying);
		// While paused, both runners stay put, the rival's animation stops, the GUI audio drops to
		// 0.3 and the pause image is drawn.
		Assert.Equal(0.3f, GameObject.Find("GUI").audio.volume);
		Assert.True(IsDrawn("GUIresources/RG/Pause/pause"));
		Tap("GUIresources/RG/Button/resume");
		Assert.False(ScriptGUI.pause);
		Player.Wait(0.5f);
		// Half a second after resume, both runners have moved again.
		Assert.NotEqual(racer, Racer.transform.position);
		Assert.NotEqual(rival, Rival.transform.position);
	}

	[Theory]
	[InlineData("GUIresources/RG/Button/restart", "scene3DRacing_2")]
	[InlineData("GUIresources/RG/Button/get_more_fun", "scene3DLevel")]
	[InlineData("GUIresources/RG/Button/back_to_home", "scene3DHomeScreen")]
	public void PauseMenuLeavesTheRace(string button, string scene)
	{
		StartRace(2);
		Go();
		Tap("GUIresources/RG/Button/pause");
		Player.Wait(1.5f);
		Tap(button);
		Player.Wait(1);
		// Restart reloads the same race, scene3DRacing_2. Each button clears the pause flag as it
		// leaves the race.
		Assert.Equal(scene, Scene);
		Assert.False(ScriptGUI.pause);
	}
}
