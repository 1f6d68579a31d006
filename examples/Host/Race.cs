// The race scenes (scene3DRacing_1 ... _6): a rainbow track of waypoints under one "waypoint"
// object, the ground under it, the finish flag, the player and the computer rival, the GUI object
// and the camera, with the inspector fields the race scripts read.
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>
/// Scenes.Register hands this same Build to all six race scenes, so each one gets an identical
/// layout.
/// </summary>
public static class Race
{
	public const int WAYPOINTS = 120;
	/// <summary>
	/// Waypoint i sits at z = i * STEP, so the 120 waypoints run from z 0 to 595, while x sways as
	/// 6 sin(i / 15); for example, Point(1) is about (0.40, 0, 5).
	/// </summary>
	public const float STEP = 5f;

	/// <summary>Waypoint i of a gently winding track, each facing the next.</summary>
	public static Vector3 Point(int i) { return new Vector3(6f * (float)System.Math.Sin(i / 15f), 0, i * STEP); }

	static AudioClip Sound(string path) { return (AudioClip)Resources.Load(path, typeof(AudioClip)); }

	/// <summary>A prefab (out of the scene) whose first child carries the renderer.</summary>
	static Transform Prefab(string name)
	{
		// The parent and its child both carry a Renderer, and the child takes the parent's name
		// with _mesh appended.
		GameObject g = Scenes.Obj(name, typeof(Renderer));
		Scenes.Obj(name + "_mesh", typeof(Renderer)).transform.parent = g.transform;
		return Player.Asset(g).transform;
	}

	public static void Build()
	{
		// The rival's Start copies the children of waypoint into its array in their order. Only
		// the wp_ objects should hang under it, and the order they are created in is the racing
		// order.
		Transform track = Scenes.Obj("Track").transform;
		Transform waypoint = Scenes.Obj("waypoint").transform;
		waypoint.parent = track;
		for (int i = 0; i < WAYPOINTS; i++) {
			Transform w = Scenes.Obj("wp_" + i).transform;
			w.parent = waypoint;
			w.position = Point(i);
			// Each waypoint looks along the segment to the next one, so its right axis is the
			// sideways direction the rival measures offsets on. The last one, wp_119, looks toward
			// Point(120), which lies beyond the track.
			w.rotation = Quaternion.LookRotation(Point(i + 1) - Point(i));
		}
		GameObject ground = Scenes.Obj("Ground", typeof(BoxCollider));
		// Centred at z 300 and 700 long, the ground spans z -50 to 650 and covers every waypoint
		// with room at both ends. A height of 1 centred at y -0.5 puts its top at y 0.
		ground.transform.position = new Vector3(0, -0.5f, WAYPOINTS * STEP / 2);
		ground.transform.localScale = new Vector3(200, 1, WAYPOINTS * STEP + 100);
		ground.transform.parent = track;
		// The flag is a trigger, so racers pass through it and only fire OnTriggerEnter. It stands
		// across the track at waypoint 115, z 575, facing the next segment, and is 30 wide and 10
		// high.
		GameObject flag = Scenes.Obj("check_flag", typeof(BoxCollider));
		flag.GetComponent<BoxCollider>().isTrigger = true;
		flag.transform.position = Point(WAYPOINTS - 5);
		flag.transform.rotation = Quaternion.LookRotation(Point(WAYPOINTS - 4) - Point(WAYPOINTS - 5));
		flag.transform.localScale = new Vector3(30, 10, 1);

		GameObject gui = Scenes.Obj("GUI", typeof(ScriptGUI), typeof(CRGPause), typeof(AudioSource));
		gui.audio.clip = Sound("RGresources/Audios/music/race");
		// GetLetter's Start fetches show_letter, ControllDalnelia and dc from its own object, so
		// these scripts must stay together on the player.
		GameObject player = Scenes.Obj("Dalnelia", typeof(ControllDalnelia), typeof(show_letter), typeof(dc), typeof(FunctionGameLogic), typeof(GetLetter), typeof(AudioSource), typeof(Animation));
		GameObject rival = Scenes.Obj("Computer", typeof(ControllDalnelia_auto), typeof(Animation));
		// Both racers get the same box and a Rigidbody with drag 5; under the stub's step, a 0.02
		// s frame keeps 90 percent of any velocity.
		foreach (GameObject racer in new[] { player, rival }) {
			racer.AddComponent<BoxCollider>().size = new Vector3(2.5f, 2f, 2f);
			racer.AddComponent<Rigidbody>().drag = 5f;
		}
		player.transform.position = Point(0) + Vector3.up;
		player.transform.rotation = Quaternion.LookRotation(Point(1) - Point(0));
		// The rival starts 2.5 to the right of the player. wp_0 faces about (0.40, 0, 5), nearly
		// +z, so the rival's Start reads an offset_x of about 2.5, inside limit_rainbow 2.8, and
		// an offset_y of 1.
		rival.transform.position = Point(0) + Vector3.up + Vector3.right * 2.5f;
		rival.transform.rotation = player.transform.rotation;
		rival.GetComponent<ControllDalnelia_auto>().waypoint = waypoint;

		GameObject camera = Scenes.Camera(typeof(MoveCamera));
		// Six behind and three above matches MoveCamera's default distance and height, so
		// following starts without a jump while the player faces almost along +z.
		camera.transform.position = player.transform.position + new Vector3(0, 3, -6);
		camera.GetComponent<MoveCamera>().character = player.transform;
		GameObject figure = Scenes.Obj("Dalnelia2D");
		figure.active = false;

		ScriptGUI scriptGUI = gui.GetComponent<ScriptGUI>();
		scriptGUI.character_player = player.transform;
		scriptGUI.character_computer = rival.transform;
		scriptGUI.pause_1 = Scenes.Art("GUIresources/RG/Button/pause");
		scriptGUI.pause_2 = Scenes.Art("GUIresources/RG/Button/play");
		scriptGUI.style_ = new GUIStyle();
		scriptGUI.plane_dalnelia2d = figure.transform;
		// Both arrays hold five images, indices 0 to 4, which the loop below fills in order.
		scriptGUI.list_image_progress = new Texture[5];
		scriptGUI.list_image_progress_completed = new Texture[5];
		for (int i = 0; i < 5; i++) {
			scriptGUI.list_image_progress[i] = Scenes.Art("GUIresources/RG/Progress/progress_" + i);
			scriptGUI.list_image_progress_completed[i] = Scenes.Art("GUIresources/RG/Progress/progress_completed_" + i);
		}

		ControllDalnelia controll = player.GetComponent<ControllDalnelia>();
		controll.waypoint = waypoint;
		controll.mainGUI = gui.transform;
		controll.gameComputer = rival.transform;
		controll.effect_hit = Player.Asset(Scenes.Obj("Effect_hit", typeof(Renderer))).transform;
		controll.particle_background = Scenes.Obj("Particle_background", typeof(Renderer), typeof(PlayPaticlebackground)).transform;
		controll.particle_snail = Player.Asset(Scenes.Obj("Particle_snail", typeof(EllipsoidParticleEmitter))).transform;
		controll.position_particle_snail = player.transform;
		controll.alpha_rainbow_color = Color.white;
		controll.alpha_rainbow_bw = new Color(0.5f, 0.5f, 0.5f, 1f);

		dc track_builder = player.GetComponent<dc>();
		track_builder.character_computer = rival.transform;
		track_builder.list_bad_object = new[] { Prefab("Bad_object_1"), Prefab("Bad_object_2"), Prefab("Bad_object_3"), Prefab("Bad_object_4") };
		track_builder.list_object_background = new[] { Prefab("Tree"), Prefab("House"), Prefab("Cloud") };
		track_builder.list_logo_background = new[] { Prefab("Logo_left"), Prefab("Logo_right") };
		track_builder.material_logo = (Material)Resources.Load("RGresources/Materials/logo", typeof(Material));

		show_letter letters = player.GetComponent<show_letter>();
		letters.image_1 = Scenes.Art("GUIresources/RG/Countdown/1");
		letters.image_2 = Scenes.Art("GUIresources/RG/Countdown/2");
		letters.image_3 = Scenes.Art("GUIresources/RG/Countdown/3");
		letters.image_4 = Scenes.Art("GUIresources/RG/Countdown/go");
		// The countdown clip lasts five seconds: one for each image and one to spare.
		letters.audio_start = Sound("RGresources/Audios/start/countdown");
		letters.audio_start.length = 5f;
		letters.listAudio = new[] { Sound("RGresources/Audios/letter/get_1"), Sound("RGresources/Audios/letter/get_2") };
		letters.mainGUI = gui.transform;
		letters.style_ = new GUIStyle();
		letters.style_compeled = new GUIStyle();

		// Scenes.Gestures is private to Scenes, so the race creates its Mouse Gestures object
		// directly.
		Scenes.Obj("Mouse Gestures", typeof(FingerGestures));
	}
}
