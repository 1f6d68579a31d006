/*
 * Exercises game components one at a time, each on a new object outside any scene. Each test sets
 * the screen size or the inputs the component reads, advances the player with Step or Wait, and
 * then checks what it drew, played, scaled or built. Sizes are compared with the 1024 by 768
 * screen that GameTest sets, which the scaling components treat as the design size.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>Components that no scene of this code names, each run through its own code.</summary>
public class ComponentTests : GameTest
{
	[Fact]
	public void GUITextureAndPlaneStretchToTheScreen()
	{
		Screen.width = 1280;
		Screen.height = 720;
		GameObject g = new GameObject("Background");
		g.AddComponent<GUITexture>();
		g.AddComponent<CScaleGUITexture>();
		GameObject plane = new GameObject("Plane");
		plane.AddComponent<CScalePlane>();
		Player.Step();
		// The texture inset is centred, at minus half the width and height. The plane scales by
		// 1280/1024 = 1.25 across and by 720/768 = 0.9375 up.
		Assert.Equal(new Rect(-640, -360, 1280, 720), g.guiTexture.pixelInset);
		Assert.Equal(new Vector3(1.25f, 0.9375f, 1), plane.transform.localScale);
	}

	/// <summary>
	/// X_COOR(512) comes out at half the width, for example 400 at 800 wide, and Y_COOR(384) at
	/// half the height. S_NAME gives a size-specific name for some screens and keeps the plain one
	/// at 800 by 800 and 1024 by 768.
	/// </summary>
	[Theory]
	[InlineData(800, 480, "bg_800_444", 400)]
	[InlineData(800, 800, "bg", 400)]
	[InlineData(1280, 752, "bg_1280_752", 640)]
	[InlineData(1024, 768, "bg", 512)]
	public void DDetectScalesFromTheDesignScreen(int width, int height, string name, float x)
	{
		Screen.width = width;
		Screen.height = height;
		Assert.Equal(name, DDetect.S_NAME("bg"));
		Assert.Equal(x, DDetect.X_COOR(512));
		Assert.Equal(height / 2f, DDetect.Y_COOR(384), 3);
	}

	[Fact]
	public void StoryTextCaptionClosesOnATapOnItsDrawnTopEdge()
	{
		Screen.width = 512;
		Screen.height = 384;
		ClsStoryText story = new GameObject("Story").AddComponent<ClsStoryText>();
		Player.Step();
		// The text carries a backslash followed by n, not a newline character.
		story.playText("Two\\nlines");
		Player.Wait(1.5f);
		Rect top = Player.Draws.Last(d => d.what.EndsWith("/line_top")).rect;
		// Draw rects have y growing downward, while OnFingerDown takes y growing upward. The tap
		// therefore uses Screen.height minus a point 2 pixels below the drawn top edge, and 5
		// pixels in from its left.
		story.OnFingerDown(0, new Vector2(top.x + 5, Screen.height - (top.y + 2)));
		Player.Step();
		Assert.DoesNotContain(Player.Draws, d => d.what.EndsWith("/line_top"));
	}

	[Fact]
	public void StoryTextResumesOnlyTheSoundsItPaused()
	{
		ClsStoryText story = new GameObject("Story").AddComponent<ClsStoryText>();
		Player.Step();
		story.PlayVoice("narration");
		Player.Wait(1.5f);
		story.PlayEffectVoice("effect", "LOOP");
		story.PauseAll();
		Player.Wait(1);
		story.ResumeAll();
		// Narration appears once and the effect twice in the sound log, so only the effect played
		// again on resume, and the stop-voice flag is left clear.
		Assert.Single(Player.Sounds, s => s == "narration");
		Assert.Equal(2, Player.Sounds.Count(s => s == "effect"));
		Assert.False(story.getStopVoice());
	}

	[Fact]
	public void GlitterPlaysItsFramesAndFadesIn()
	{
		ClsPrefabGlitter glitter = new GameObject("Glitter").AddComponent<ClsPrefabGlitter>();
		glitter.initGlitter(2, new Vector2(100, 200), 0.5f);
		Player.Step();
		Assert.Equal("GUIresources/Glitter/sparkle_purple0000", Player.Draws.Single().what);
		// The 32 by 32 frame is centred on (100, 200): 100 - 16 = 84 and 200 - 16 = 184.
		Assert.Equal(new Rect(84, 184, 32, 32), Player.Draws.Single().rect);
		Player.Wait(0.5f);
		DrawCall d = Player.Draws.Single();
		Assert.StartsWith("GUIresources/Glitter/sparkle_purple00", d.what);
		Assert.NotEqual("GUIresources/Glitter/sparkle_purple0000", d.what);
		// Half a second in, the frame has moved past the first one and alpha is partway, between
		// 0.4 and 0.7. One second later it is fully opaque.
		Assert.InRange(d.alpha, 0.4f, 0.7f);
		Player.Wait(1);
		Assert.True(Player.Draws.Single().alpha >= 1);
	}

	[Fact]
	public void ParticleTracesTheShapeClosesItAndStops()
	{
		GameObject emitter = new GameObject("Emitter");
		emitter.AddComponent<ParticleEmitter>();
		MoveParticalHome move = new GameObject("MoveObjParticle").AddComponent<MoveParticalHome>();
		move.objMoveTra = emitter.transform;
		// The emitter has to reach both other corners of this triangle. It then stops emitting and
		// ends within 0.2 of the first corner.
		Vector3[] corners = { new Vector3(0, 0, 0), new Vector3(3, 0, 0), new Vector3(0, 2, 0) };
		Transform[] triangle = corners.Select(c => { Transform t = new GameObject("corner").transform; t.position = c; return t; }).ToArray();
		Player.Step();
		move.ResetArryTra(triangle);
		Assert.True(emitter.particleEmitter.emit);
		System.Collections.Generic.List<Vector3> path = new System.Collections.Generic.List<Vector3>();
		for (int i = 0; i < 120; i++) {
			Player.Step();
			path.Add(emitter.transform.position);
		}
		Assert.All(corners.Skip(1), c => Assert.Contains(c, path));
		Assert.False(emitter.particleEmitter.emit);
		Assert.True((path.Last() - corners[0]).magnitude < 0.2f, "closes the shape");
		// The position 20 steps before the last equals the last one, so the emitter stood still at
		// the end of the 120 steps.
		Assert.Equal(path[path.Count - 20], path.Last());
	}

	/// <summary>
	/// Builds an asset with a pivot_ child 10 units along z and a grp_Marker group of markers
	/// spaced 2.5 apart: z = 0, 2.5, 5 and 7.5 for four.
	/// </summary>
	static Transform Piece(int markers)
	{
		GameObject piece = new GameObject("rainbow");
		Transform pivot = new GameObject("pivot_").transform;
		pivot.parent = piece.transform;
		pivot.localPosition = new Vector3(0, 0, 10);
		Transform group = new GameObject("grp_Marker").transform;
		group.parent = piece.transform;
		for (int i = 0; i < markers; i++) {
			Transform m = new GameObject("marker").transform;
			m.parent = group;
			m.localPosition = new Vector3(0, 0, i * 2.5f);
		}
		return Player.Asset(piece).transform;
	}

	[Fact]
	public void SnapRainbowJoinsPiecesAtTheirPivotsAndNumbersTheMarkers()
	{
		SnapRainbow snap = new GameObject("Snap").AddComponent<SnapRainbow>();
		snap.trans = new[] { Piece(4), Piece(4) };
		snap.root_marker = new GameObject("root_marker").transform;
		snap.root_rainbow = new GameObject("root_rainbow").transform;
		Player.Step();
		Transform[] rainbows = snap.root_rainbow.Cast<Transform>().Where(t => t.name.StartsWith("rainbow_")).ToArray();
		// The second rainbow sits at the first one's pivot, (0, 0, 10). The eight markers of the
		// two pieces come out as six points, and the string sort matches 0 to 5 only because each
		// index is a single digit.
		Assert.Equal(new Vector3(0, 0, 10), rainbows[1].position);
		Assert.Equal(Enumerable.Range(0, 6).Select(i => "point_" + i), snap.root_marker.Cast<Transform>().Select(t => t.name).OrderBy(n => n));
		Assert.Equal(snap.root_rainbow, snap.root_marker.parent);
		// After joining, the first rainbow no longer has a pivot_ child.
		Assert.Null(rainbows[0].FindChild("pivot_"));
	}

	[Fact]
	public void GetPointsSortsTheMarkersByName()
	{
		foreach (string name in new[] { "point_2", "point_10", "point_1" })
			new GameObject(name).tag = "marker";
		getPoints points = new GameObject("Points").AddComponent<getPoints>();
		points.rootPoint = new GameObject("rootPoint").transform;
		Player.Step();
		// Names are compared as strings, not as numbers, so point_10 comes before point_2.
		Assert.Equal(new[] { "point_1", "point_10", "point_2" }, points.rootPoint.Cast<Transform>().Select(t => t.name));
	}
}
