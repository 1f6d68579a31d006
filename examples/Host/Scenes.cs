// The scene table: one builder a scene, laying out the objects that the game's scripts look up by
// name and setting their inspector fields, as the engine's scene files would. The game's own
// classes do the rest.
using System;
using UnityEngine;
using UnityEngine.StandIn;

public static class Scenes
{
	public static void Register()
	{
		// This is the scene Program loads first by name. The simple scenes need only a camera and
		// one object carrying their script.
		Player.Register("scene3DLoadingPage", () => { Camera(); Obj("Loading Page", typeof(CLoadingPage)); });
		Player.Register("scene3DHomeScreen", HomeScreen);
		Player.Register("scene3DLoading", () => { Camera(); Obj("Loading", typeof(GUILoading)); });
		Player.Register("scene3DARIntroSequence", () => { Camera(); Obj("Intro", typeof(CARIntroSequence)); });
		Player.Register("scene3DLevel", Level);
		Player.Register("scene3DMeetDalmeza", MeetDalmeza);
		Player.Register("scene3DParentAndroid", Parent);
		Player.Register("scene3DRGWin", Win);
		Player.Register("scene3DRGLose", Lose);
		// i runs from 1 to 6 inclusive, registering scene3DRacing_1 through scene3DRacing_6, all
		// to Race.Build.
		for (int i = 1; i <= 6; i++)
			Player.Register("scene3DRacing_" + i, Race.Build);
	}

	public static GameObject Obj(string name, params Type[] components)
	{
		GameObject g = new GameObject(name);
		// Components are added in the order given.
		foreach (Type t in components)
			g.AddComponent(t);
		return g;
	}

	public static GameObject Camera(params Type[] components)
	{
		GameObject g = Obj("Main Camera", components);
		// Camera.main finds the camera through this tag, so scripts that use it depend on cameras
		// made here.
		g.tag = "MainCamera";
		// The Camera component is added after the caller's types.
		g.AddComponent(typeof(Camera));
		return g;
	}

	/// <summary>
	/// The home, level, meet, win and lose scenes call this, while the races add the same object in
	/// Race.Build.
	/// </summary>
	static void Gestures() { Obj("Mouse Gestures", typeof(FingerGestures)); }

	public static Texture2D Art(string path) { return (Texture2D)Resources.Load(path, typeof(Texture2D)); }

	static void HomeScreen()
	{
		Camera(typeof(CHomeScreen), typeof(ClsInAppPurchase), typeof(ShareIOS), typeof(AudioSource));
		Obj("Background Image", typeof(GUITexture));
		GameObject emitter = Obj("Particle", typeof(ParticleEmitter));
		// The mover's objMoveTra gets the emitter's transform.
		Obj("MoveObjParticle", typeof(MoveParticalHome)).GetComponent<MoveParticalHome>().objMoveTra = emitter.transform;
		Gestures();
	}

	static void Level()
	{
		Camera(typeof(CLevel), typeof(ClsInAppPurchase));
		Obj("CubeEffect");
		Obj("BackgroundLevel2", typeof(GUITexture));
		Gestures();
	}

	/// <summary>The figures stand a little below the middle of the view; each plane shows its sprite sheet.</summary>
	static void MeetDalmeza()
	{
		Camera(typeof(CMeetDalmeza), typeof(ClsInAppPurchase), typeof(ClsStoryText), typeof(AudioSource)).transform.position = new Vector3(0, 0, -3);
		Obj("Background Image", typeof(GUITexture));
		foreach (string name in new[] { "PinkABoo", "RedRosey_Jumping_Waving", "Mango_Jumping_Waving", "Yahooey_Jumping_Waving", "Dalnelia_Jumping_TwoHandWaving", "KaBluey_Jumping_Waving", "Violetta_Jumping_Waving" }) {
			// Each figure gets a box 0.5 wide and deep and 1 high, centred 0.6 up, so it spans
			// local y 0.1 to 1.1.
			BoxCollider body = Obj(name, typeof(Animation)).AddComponent<BoxCollider>();
			body.center = new Vector3(0, 0.6f, 0);
			body.size = new Vector3(0.5f, 1f, 0.5f);
		}
		foreach (string name in new[] { "PlaneDalnelia", "PlaneKabluey", "PlaneRedrosie", "PlaneVioletta", "PlaneYahooey", "PlaneMango", "PlanePinkAboo" })
			Obj(name, typeof(Renderer), typeof(Ani2D));
		Gestures();
	}

	static void Parent()
	{
		Camera();
		GUIParent parent = Obj("Parent", typeof(GUIParent)).GetComponent<GUIParent>();
		parent.aTexture = Art("GUIresources/Parent/bg");
		parent.aTextureText = Art("GUIresources/Parent/text");
		parent.homeTexture = Art("GUIresources/MeetDalmeza/home_button");
		parent.stlye = new GUIStyle();
		parent.rowSelectedStyle = new GUIStyle();
	}

	static void Win()
	{
		Camera(typeof(CRGWin), typeof(ClsRating));
		Obj("PositionCharacter");
		Obj("Position_CharacterGeneric");
		Obj("CubeEffect");
		Gestures();
	}

	static void Lose()
	{
		Camera();
		Obj("Lose", typeof(CRGLose));
		Obj("Dalnelia_scooter1", typeof(Animation));
		Gestures();
	}
}
