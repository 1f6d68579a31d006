/*
 * Runs the race overlay: a row of progress images and a moving 2D plane, both driven by marker
 * counts passed in through update_marker_completed and update_total_marker_, plus a pause button
 * and a countdown timer. Start reads the scene's time limit from an XML resource. OnGUI draws each
 * frame and starts the player's show_letter GO_ coroutine once. FinishScene records a win in
 * statics and an XML status file, then loads the win or lose scene.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class ScriptGUI : MonoBehaviour
{
	/// <summary>
	/// These statics persist across scene loads; intCharacter2 to intCharacter7 are set to 1 as
	/// levels are won.
	/// </summary>
	[NonSerialized]
	public static string STATUS_ = "STATUS_";
	[NonSerialized]
	public static string XML_ = "xml_";
	[NonSerialized]
	public static string XML_LETTER = "xmlLetter_";
	[NonSerialized]
	public static int intCharacter1;
	[NonSerialized]
	public static int intCharacter2;
	[NonSerialized]
	public static int intCharacter3;
	[NonSerialized]
	public static int intCharacter4;
	[NonSerialized]
	public static int intCharacter5;
	[NonSerialized]
	public static int intCharacter6;
	[NonSerialized]
	public static int intCharacter7;
	[NonSerialized]
	public static bool pause;
	[NonSerialized]
	public static string NameScene = "scene3DRacing_Dalnelia";
	public Transform character_player;
	public Transform character_computer;
	private Rect rect_1;
	private Rect rect_2;
	private Rect rect_3;
	private float x_Image_1;
	private float x_Image_2;
	private float x_Image_3;
	private bool completed;
	public GUIStyle style_;
	private int Time_second = 1;
	private int Time_minutes;
	private float fixed_time;
	private float fixed_time_onGame;
	private float real_time;
	public Texture pause_1;
	public Texture pause_2;
	private Texture pause_texture;
	private bool wait_ = true;
	private bool start_time;
	private Texture m_1;
	private Texture m_2;
	private Texture s_1;
	private Texture s_2;
	private Texture ml_1;
	private Texture ml_2;
	public Texture dot_;
	public Texture[] list_image_progress;
	public Texture[] list_image_progress_completed;
	private Texture img_dalnelia_2d;
	private float x_dalnelia2d;
	private float width_list_image;
	private int amount_marker_completed;
	private int total_marker;
	private float timeScene;
	private float distance;
	private CRGPause script_CRGPause;
	private show_letter script_show_letter;
	private float fRatioW = 1f;
	private float fRatioH = 1f;
	public Transform plane_dalnelia2d;

	public void Start()
	{
		// Layout is authored for 1024x768, and these ratios scale positions and sizes to the
		// actual screen.
		fRatioW = Screen.width / 1024f;
		fRatioH = Screen.height / 768f;
		foreach (Texture texture in list_image_progress)
		{
			// Total unscaled row width, each image plus a 2-pixel gap, later used to center the
			// row.
			width_list_image = texture.width + 2 + width_list_image;
		}

		distance = 2.6f;
		script_show_letter = (show_letter) character_player.GetComponent("show_letter");
		script_CRGPause = (CRGPause) GetComponent("CRGPause");
		StartCoroutine_Auto(wait_game());
		NameScene = Application.loadedLevelName;
		// The time attribute of the last Timer element becomes timeScene, which stays 0 if the
		// asset is absent.
		TextAsset textAsset = (TextAsset) Resources.Load("RGresources/xml/" + XML_ + Application.loadedLevelName);
		if (textAsset != null)
		{
			XmlTextReader xmlTextReader = new XmlTextReader(new StringReader(textAsset.text));
			xmlTextReader.XmlResolver = null;
			while (xmlTextReader.Read())
			{
				if (xmlTextReader.Name == "Timer")
				{
					timeScene = float.Parse(xmlTextReader.GetAttribute("time"));
				}
			}
		}
	}

	/// <summary>
	/// Clears wait_ ten seconds after Start, which lets Update begin easing the three rects.
	/// </summary>
	public IEnumerator wait_game()
	{
		yield return new WaitForSeconds(10f);
		wait_ = false;
	}

	public void Update()
	{
		if (pause)
		{
			return;
		}

		if (!completed)
		{
			if (!wait_)
			{
				rect_1.x = UnityEngine.Mathf.Lerp(rect_1.x, x_Image_1, Time.deltaTime * 3f);
				rect_2.x = UnityEngine.Mathf.Lerp(rect_2.x, x_Image_2, Time.deltaTime * 3f);
				rect_3.x = UnityEngine.Mathf.Lerp(rect_3.x, x_Image_3, Time.deltaTime * 3f);
			}
		}
	}

	public void OnGUI()
	{
		progress_bar();
		// completed makes this run on the first OnGUI only, so GO_ is started once.
		if (!completed)
		{
			show_letter show_letter = (show_letter) character_player.GetComponent("show_letter");
			show_letter.StartCoroutine_Auto(show_letter.GO_());
			completed = true;
		}

		if (start_time)
		{
			if (!pause)
			{
				pause_texture = pause_1;
			}
			else
			{
				GetComponent<AudioSource>().volume = 0.3f;
				pause_texture = pause_2;
				character_computer.GetComponent<Animation>().Stop();
			}

			// The button and the texture share one rect, 20 pixels in from the top-right corner;
			// the button has empty text and uses style_.
			if (GUI.Button(new Rect(Screen.width - DDetect.X_COOR(pause_texture.width) - 20f,
				    20f, DDetect.X_COOR(pause_texture.width), DDetect.Y_COOR(pause_texture.height)), string.Empty,
				    style_))
			{
				pause = !pause;
				if (pause)
				{
					script_CRGPause.ShowGUI();
				}
				else
				{
					script_CRGPause.HideGUI();
				}
			}

			GUI.DrawTexture(
				new Rect(Screen.width - DDetect.X_COOR(pause_texture.width) - 20f, 20f,
					DDetect.X_COOR(pause_texture.width), DDetect.Y_COOR(pause_texture.height)), pause_texture);
			// real_time is timeScene minus elapsed time minus paused time, and while paused
			// fixed_time_onGame is recomputed so real_time stays frozen. Example: limit 60, start
			// at 5, real_time 45 at 20; paused until 30 gives fixed_time_onGame 10, so on resume
			// real_time is 60 - (30 - 5 - 10) = 45.
			if (pause)
			{
				fixed_time_onGame = Time.time - (timeScene - real_time) - fixed_time;
			}
			else
			{
				real_time = Time.time - fixed_time - fixed_time_onGame;
				real_time = timeScene - real_time;
			}
		}
		else
		{
			// Until start_time_ runs, fixed_time follows the clock, so it ends up holding the
			// moment the timer started.
			fixed_time = Time.time;
		}
	}

	public new void progress_bar()
	{
		if (plane_dalnelia2d != null)
		{
			// Needs a nonzero total_marker set before OnGUI. Example: 3 of 10 markers with
			// distance 2.6 gives offset 0.78.
			float offset = amount_marker_completed * this.distance / total_marker;
			// Moves only by the change since the last frame, so x_dalnelia2d must always equal the
			// offset already applied.
			plane_dalnelia2d.position = plane_dalnelia2d.position - plane_dalnelia2d.right * (offset - x_dalnelia2d);
			x_dalnelia2d = offset;
		}

		// Integer division maps progress to image slots, e.g. 3 of 10 markers over 5 images gives
		// index 1, swapping slot 0 for its completed image; the swap overwrites the array, so it
		// lasts.
		int index = amount_marker_completed * list_image_progress.Length / total_marker;
		if (index > 0)
		{
			list_image_progress[index - 1] = list_image_progress_completed[index - 1];
		}

		float x = Screen.width / 2 - width_list_image / 2f * fRatioW;
		float y = 60f * fRatioH;
		foreach (Texture texture in list_image_progress)
		{
			GUI.DrawTexture(
				new Rect(x, y, texture.width * fRatioW,
					texture.height * fRatioH), texture);
			x += (texture.width + 2) * fRatioW;
		}
	}

	public new void PlaySoundGame()
	{
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().Play();
	}

	public new IEnumerator SoundRedution()
	{
		GetComponent<AudioSource>().volume = 0.1f;
		yield return new WaitForSeconds(3f);
		GetComponent<AudioSource>().volume = 1f;
	}

	public new void start_time_()
	{
		if (plane_dalnelia2d != null)
		{
			plane_dalnelia2d.gameObject.active = true;
		}
		start_time = true;
	}

	/// <summary>
	/// Undoes the pause state: clears the static flag, restores the volume lowered while paused,
	/// and hides the pause GUI.
	/// </summary>
	public void Resume()
	{
		ScriptGUI.pause = false;
		GetComponent<AudioSource>().volume = 1f;
		script_CRGPause.HideGUI();
	}

	public IEnumerator FinishScene(bool status_)
	{
		// Clears the static pause flag before loading so the next scene does not start paused.
		yield return new WaitForSeconds(2f);
		ScriptGUI.pause = false;
		StatusScene(status_);
		if (status_)
		{
			NameScene = Application.loadedLevelName;
			Application.LoadLevel("scene3DRGWin");
		}
		else
		{
			Application.LoadLevel("scene3DRGLose");
		}
	}

	public new void StatusScene(bool status)
	{
		string sceneName = Application.loadedLevelName;
		// The scene name must end in a single digit; e.g. a name ending in 3 gives nextLevel 4,
		// statusName STATUS_ plus the name without the digit plus 4, intCharacter4 = 1 and
		// Script_win.index_Scene 2.
		int nextLevel = int.Parse(sceneName.Substring(sceneName.Length - 1)) + 1;
		string statusName = ScriptGUI.STATUS_ + sceneName.Substring(0, sceneName.Length - 1) + nextLevel;
		if (nextLevel == 2)
		{
			if (status)
			{
				intCharacter2 = 1;
				Script_win.index_Scene = 0;
			}
		}
		else if (nextLevel == 3)
		{
			if (status)
			{
				intCharacter3 = 1;
				Script_win.index_Scene = 1;
			}
		}
		else if (nextLevel == 4)
		{
			if (status)
			{
				intCharacter4 = 1;
				Script_win.index_Scene = 2;
			}
		}
		else if (nextLevel == 5)
		{
			if (status)
			{
				intCharacter5 = 1;
				Script_win.index_Scene = 3;
			}
		}
		else if (nextLevel == 6)
		{
			if (status)
			{
				intCharacter6 = 1;
				Script_win.index_Scene = 4;
			}
		}
		else if (nextLevel == 7 && status)
		{
			intCharacter7 = 1;
			Script_win.index_Scene = 5;
		}

		if (!status)
		{
			return;
		}

		// Only a win writes a file, and only if the resources/RGresources/Xml folder already
		// exists under the data path; it holds Scene/Status with Completed="True".
		string fileName = Application.dataPath + "/resources/RGresources/Xml/" + statusName + ".xml";
		if (!Directory.Exists(Application.dataPath + "/resources/RGresources/Xml"))
		{
			return;
		}

		var xmlDocument = new XmlDocument();
		xmlDocument.LoadXml("<Scene></Scene>");
		XmlElement documentElement = xmlDocument.DocumentElement;
		XmlElement xmlElement = xmlDocument.CreateElement("Status");
		CreateAttribute("Completed", status + string.Empty, xmlElement, xmlDocument);
		documentElement.AppendChild(xmlElement);
		xmlDocument.Save(fileName);
	}

	public new void CreateAttribute(string name, string value, XmlElement element, XmlDocument doc)
	{
		if (name == string.Empty || value == string.Empty || element == null || doc == null)
		{
			return;
		}

		XmlAttribute xmlAttribute = doc.CreateAttribute(name);
		xmlAttribute.Value = value;
		element.Attributes.Append(xmlAttribute);
	}

	public new void update_marker_completed(int i)
	{
		amount_marker_completed = i;
	}

	public new void update_total_marker_(int i)
	{
		total_marker = i;
	}

	public new void Main()
	{
	}
}
