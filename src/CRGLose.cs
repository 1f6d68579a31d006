/*
 * Shows a lose screen. It plays a short timed intro with the scooter model and a game-over sound.
 * Then it fades a full-screen GUITexture to half opacity and fades in three image buttons. Start
 * sets intStatusFade, which Update reads to run the overlay fade and then the button fade through
 * floatAlphaButton. The finger handlers share intIndex with OnGUI: a press arms a button, a move
 * keeps or cancels it, a release on the same button loads another scene, and OnGUI draws the armed
 * button with its highlight texture.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class CRGLose : MonoBehaviour
{
	private GameObject dalneliaFBX;
	private Texture win;
	private Texture again;
	private Texture btnReplay;
	private Texture btnReplayOver;
	private Texture btnGetMore;
	private Texture btnGetMoreOver;
	private Texture btnBackHome;
	private Texture btnBackHomeOver;
	private Vector2 vector2MoveOver;
	private GUIStyle buttonStyle;
	/// <summary>
	/// Button now pressed, compared against BT_REPLAY, BT_GETMORE and BT_HOME; -1 means no button
	/// is armed.
	/// </summary>
	private int intIndex;
	/// <summary>
	/// BT_REPLAY is not set in the constructor, so it keeps the int default 0, which differs from
	/// 1, 2 and the idle value -1.
	/// </summary>
	public int BT_REPLAY;
	public int BT_GETMORE;
	public int BT_HOME;
	private ClsStoryText clsStoryText;
	/// <summary>
	/// Set true only after Start has loaded the textures and created the components; every finger
	/// handler checks it.
	/// </summary>
	private bool isLoading;
	private float floatAlpha;
	/// <summary>
	/// Button alpha. It stays 0 until the overlay fade ends, and the handlers accept touches only
	/// once it reaches 1.
	/// </summary>
	private float floatAlphaButton;
	private GUITexture guitexture;
	/// <summary>
	/// Fade phase: 0 during the intro, 1 while the overlay fades in, 4 once that is done; Update
	/// acts only on 1.
	/// </summary>
	private int intStatusFade;
	/// <summary>
	/// Per-frame step added to the camera's z; Update flips its sign at the two bounds.
	/// </summary>
	private float zoom;
	
	public CRGLose() 
	{
		intIndex = -1;
		BT_GETMORE = 1;
		BT_HOME = 2;
		zoom = 0.05f;
	}
	
	/// <summary>
	/// Coroutine timing: 0.2 s with the model stopped, then a looping animation, the sound 1 s
	/// later, and the overlay fade 5 s after that.
	/// </summary>
	public virtual IEnumerator Start()
	{
		isLoading = false;
		buttonStyle = new GUIStyle();
		win = ((Texture2D)Resources.Load("GUIresources/RG/WinLose/you_almost_won", typeof(Texture2D)));
		again = ((Texture2D)Resources.Load("GUIresources/RG/WinLose/let_play_again", typeof(Texture2D)));
		btnReplay = ((Texture2D)Resources.Load("GUIresources/RG/Button/replay", typeof(Texture2D)));
		btnReplayOver = ((Texture2D)Resources.Load("GUIresources/RG/Button/replay_over", typeof(Texture2D)));
		btnGetMore = ((Texture2D)Resources.Load("GUIresources/RG/WinLose/get_more_fun", typeof(Texture2D)));
		btnGetMoreOver = ((Texture2D)Resources.Load("GUIresources/RG/WinLose/get_more_fun_over", typeof(Texture2D)));
		btnBackHome = ((Texture2D)Resources.Load("GUIresources/RG/WinLose/back_to_home", typeof(Texture2D)));
		btnBackHomeOver = ((Texture2D)Resources.Load("GUIresources/RG/WinLose/back_to_home_over", typeof(Texture2D)));
		dalneliaFBX = GameObject.Find("Dalnelia_scooter1");
		// The animation stays stopped here and restarts in loop mode after the first wait.
		dalneliaFBX.animation.Stop();
		clsStoryText = ((ClsStoryText)gameObject.AddComponent("ClsStoryText"));
		guitexture = ((GUITexture)gameObject.AddComponent(typeof(GUITexture)));
		guitexture.transform.localPosition = Vector3.zero;
		// Sizes the overlay in pixels to cover the whole screen.
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		Color color = guitexture.color;
		// The overlay starts fully transparent; Update raises its alpha.
		color.a = 0;
		guitexture.color = color;
		isLoading = true;
		yield return new WaitForSeconds(0.2f);
		dalneliaFBX.animation.wrapMode = WrapMode.Loop;
		dalneliaFBX.animation.Play();
		yield return new WaitForSeconds(1);
		clsStoryText.PlayVoice("GUIresources/MP3/Effect/Game Over FX");
		yield return new WaitForSeconds(5);
		// Hands off to Update, which starts the overlay fade.
		intStatusFade = 1;
	}
	
	public virtual void  Update()
	{
		// Flips y because Input measures from the bottom-left while GUI rects measure from the
		// top-left.
		vector2MoveOver = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (intStatusFade == 1)
		{
			// The alpha rises 0.01 per frame, so from 0 it passes 0.5 after about 51 frames; the
			// speed follows the frame rate.
			if (!(guitexture.color.a > 0.5f))
			{
				Color color = guitexture.color;
				color.a = guitexture.color.a + 0.01f;
				guitexture.color = color;
			}
			else
			{
				// Starting at 0.01 rather than 0 lets the button ramp below begin, because that
				// ramp runs only for values above 0.
				floatAlphaButton = 0.01f;
				intStatusFade = 4;
				UnityEngine.Object.Destroy(dalneliaFBX);
			}
		}
		// The alpha grows 0.02 per frame while it is in (0, 1]. From 0.01 it stops near 1.01 after
		// 50 frames, which meets the handlers' >= 1 check.
		if (!(floatAlphaButton <= 0) && !(floatAlphaButton > 1))
		{
			floatAlphaButton += 0.02f;
		}
		// Hysteresis: z rises 0.05 per frame until it reaches 0.604, then falls 0.005 per frame
		// back to 0. Between the bounds, zoom keeps its last sign.
		if (!(Camera.mainCamera.gameObject.transform.localPosition.z < 0.604f))
		{
			zoom = -0.005f;
		}
		else if (!(Camera.mainCamera.gameObject.transform.localPosition.z > 0))
		{
			zoom = 0.05f;
		}
		// x and y are reset to 0 every frame; only z moves.
		Camera.mainCamera.gameObject.transform.localPosition = new Vector3(0, 0, Camera.mainCamera.gameObject.transform.localPosition.z + zoom);
	}
	
	public virtual void  OnEnable()
	{
		// These are static events. OnDisable removes each subscription made here, so a disabled
		// screen gets no callbacks.
		FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp += FingerGestures_OnFingerUp;
		FingerGestures.OnFingerStationary += OnMoveCallback;
		FingerGestures.OnFingerMove += FingerGestures_OnFingerMove;
		FingerGestures.OnFingerDragMove += OnMoveCallback;
	}
	
	public virtual void  OnDisable()
	{
		FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp -= FingerGestures_OnFingerUp;
		FingerGestures.OnFingerStationary -= OnMoveCallback;
		FingerGestures.OnFingerMove -= FingerGestures_OnFingerMove;
		FingerGestures.OnFingerDragMove -= OnMoveCallback;
	}
	
	public virtual bool FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		bool result;
		// Guard shared by all three handlers: the right scene, Start done, this object not
		// destroyed (Unity's overloaded ==), and the buttons fully visible.
		if (Application.loadedLevelName == "scene3DRGLose" && isLoading == true && this != null && !(floatAlphaButton < 1))
		{
			vector2MoveOver = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
			// The hit rects match OnGUI's drawn rects. For example, a screen height of 768 and a
			// scaled button height of 100 place Replay at y 334–434, Get More at 484–584 and Home
			// at 634–734.
			if (new Rect((Screen.width - DDetect.X_COOR(btnReplayOver.width)) / 2, Screen.height / 2 - DDetect.X_COOR(btnReplayOver.height) / 2, DDetect.X_COOR(btnReplayOver.width), DDetect.X_COOR(btnReplayOver.height)).Contains(vector2MoveOver))
			{
				// Only arms the button; its action runs on release.
				intIndex = BT_REPLAY;
				clsStoryText.PlayVoiceButtonEffect();
				result = true;
			}
			else if (new Rect((Screen.width - DDetect.X_COOR(btnGetMoreOver.width)) / 2, Screen.height / 2 + DDetect.X_COOR(btnGetMoreOver.height), DDetect.X_COOR(btnGetMoreOver.width), DDetect.X_COOR(btnGetMoreOver.height)).Contains(vector2MoveOver))
			{
				
				intIndex = BT_GETMORE;
				clsStoryText.PlayVoiceButtonEffect();
				result = true;
				
			}
			else if (new Rect((Screen.width - DDetect.X_COOR(btnBackHomeOver.width)) / 2, (Screen.height / 2) + ((5 * DDetect.X_COOR(btnBackHomeOver.height)) / 2), DDetect.X_COOR(btnBackHomeOver.width), DDetect.X_COOR(btnBackHomeOver.height)).Contains(vector2MoveOver))
			{
				
				intIndex = BT_HOME;
				clsStoryText.PlayVoiceButtonEffect();
				result = true;
				
			}
			else
			{
				// A press outside every button disarms them and hides any story text.
				intIndex = -1;
				if (clsStoryText != null)
				{
					clsStoryText.HideText();
				}
				result = false;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
	
	/// <summary>
	/// Waits delay seconds, then starts FadeOutText as a coroutine of clsStoryText itself; it does
	/// nothing if that component is gone.
	/// </summary>
	public virtual IEnumerator fadeOutText(float delay)
	{
		yield return new WaitForSeconds(delay);
		if (clsStoryText != null)
		{
			clsStoryText.StartCoroutine_Auto(clsStoryText.FadeOutText());
		}
	}
	
	public virtual bool FingerGestures_OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
	{
		bool result;
		if (Application.loadedLevelName == "scene3DRGLose" && isLoading == true && this != null && !(floatAlphaButton < 1))
		{
			vector2MoveOver = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
			// Each action needs the release inside the same button that was pressed, so sliding
			// from one button to another triggers nothing.
			if (new Rect((Screen.width - DDetect.X_COOR(btnReplayOver.width)) / 2, Screen.height / 2 - DDetect.X_COOR(btnReplayOver.height) / 2, DDetect.X_COOR(btnReplayOver.width), DDetect.X_COOR(btnReplayOver.height)).Contains(vector2MoveOver) && intIndex == BT_REPLAY)
			{
				intIndex = -1;
				// Each exit destroys the "Mouse Gestures" object before loading the next scene.
				UnityEngine.Object.Destroy(GameObject.Find("Mouse Gestures"));
				ScriptGUI.pause = false;
				// Replay clears the pause and goes through the loading scene, which is told to
				// load ScriptGUI.NameScene.
				GUILoading.levelToLoad = ScriptGUI.NameScene;
				Application.LoadLevel("scene3DLoading");
				result = true;
			}
			else if (new Rect((Screen.width - DDetect.X_COOR(btnGetMoreOver.width)) / 2, Screen.height / 2 + DDetect.X_COOR(btnGetMoreOver.height), DDetect.X_COOR(btnGetMoreOver.width), DDetect.X_COOR(btnGetMoreOver.height)).Contains(vector2MoveOver) && intIndex == BT_GETMORE)
			{
				intIndex = -1;
				UnityEngine.Object.Destroy(GameObject.Find("Mouse Gestures"));
				Application.LoadLevel("scene3DLevel");
				result = true;
			}
			else if (new Rect((Screen.width - DDetect.X_COOR(btnBackHomeOver.width)) / 2, (Screen.height / 2) + ((5 * DDetect.X_COOR(btnBackHomeOver.height)) / 2), DDetect.X_COOR(btnBackHomeOver.width), DDetect.X_COOR(btnBackHomeOver.height)).Contains(vector2MoveOver) && intIndex == BT_HOME)
			{
				intIndex = -1;
				UnityEngine.Object.Destroy(GameObject.Find("Mouse Gestures"));
				Application.LoadLevel("scene3DHomeScreen");
				result = true;
			}
			else
			{
				// A release anywhere else only disarms.
				intIndex = -1;
				result = false;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
	
	public virtual bool FingerGestures_OnFingerMove(int fingerIndex, Vector2 fingerPos)
	{
		bool result;
		if (Application.loadedLevelName == "scene3DRGLose" && isLoading == true && this != null && !(floatAlphaButton < 1))
		{
			vector2MoveOver = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
			// The armed button stays armed while the finger remains inside it. Leaving sets -1,
			// and since each branch also needs intIndex to match already, moving back in does not
			// re-arm until a new press.
			if (new Rect((Screen.width - DDetect.X_COOR(btnReplayOver.width)) / 2, Screen.height / 2 - DDetect.X_COOR(btnReplayOver.height) / 2, DDetect.X_COOR(btnReplayOver.width), DDetect.X_COOR(btnReplayOver.height)).Contains(vector2MoveOver) && intIndex == BT_REPLAY)
			{
				intIndex = BT_REPLAY;
				result = true;
			}
			else if (new Rect((Screen.width - DDetect.X_COOR(btnGetMoreOver.width)) / 2, Screen.height / 2 + DDetect.X_COOR(btnGetMoreOver.height), DDetect.X_COOR(btnGetMoreOver.width), DDetect.X_COOR(btnGetMoreOver.height)).Contains(vector2MoveOver) && intIndex == BT_GETMORE)
			{
				intIndex = BT_GETMORE;
				result = true;
			}
			else if (new Rect((Screen.width - DDetect.X_COOR(btnBackHomeOver.width)) / 2, (Screen.height / 2) + ((5 * DDetect.X_COOR(btnBackHomeOver.height)) / 2), DDetect.X_COOR(btnBackHomeOver.width), DDetect.X_COOR(btnBackHomeOver.height)).Contains(vector2MoveOver) && intIndex == BT_HOME)
			{
				intIndex = BT_HOME;
				result = true;
			}
			else
			{
				intIndex = -1;
				result = false;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}
	
	public virtual void  OnMoveCallback(int fingerIndex, Vector2 fingerPos)
	{
	}
	
	public virtual void  OnGUI()
	{
		// A lower depth draws over GUI with higher depth values.
		GUI.depth = -1;
		// The titles sit at fixed scaled offsets of 60 and 140 from the top. They are drawn before
		// GUI.color changes, so they stay opaque.
		GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(win.width)) / 2, DDetect.X_COOR(60), DDetect.X_COOR(win.width), DDetect.X_COOR(win.height)), win);
		GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(again.width)) / 2, DDetect.X_COOR(140), DDetect.X_COOR(again.width), DDetect.X_COOR(again.height)), again);

		// Applies the button fade to every draw below.
		GUI.color = new Color(1, 1, 1, floatAlphaButton);
		//Play Again === BEGIN===
		if (intIndex == BT_REPLAY)
		{
			
			GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnReplayOver.width)) / 2, Screen.height / 2 - DDetect.X_COOR(btnReplayOver.height) / 2, DDetect.X_COOR(btnReplayOver.width), DDetect.X_COOR(btnReplayOver.height)), btnReplayOver);
		
		}else
		{
			
			GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnReplay.width)) / 2, Screen.height / 2 - DDetect.X_COOR(btnReplay.height) / 2, DDetect.X_COOR(btnReplay.width), DDetect.X_COOR(btnReplay.height)), btnReplay);
		}
		//Play Again === END===
		
		//Get More === BEGIN===
		if (intIndex == BT_GETMORE)
		{
			GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnGetMoreOver.width)) / 2, Screen.height / 2 + DDetect.X_COOR(btnGetMoreOver.height), DDetect.X_COOR(btnGetMoreOver.width), DDetect.X_COOR(btnGetMoreOver.height)), btnGetMoreOver);
		}else
		{
			// Uses the hover texture's height for y, so both images sit where the hit test
			// expects.
			GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnGetMore.width)) / 2, Screen.height / 2 + DDetect.X_COOR(btnGetMoreOver.height), DDetect.X_COOR(btnGetMore.width), DDetect.X_COOR(btnGetMore.height)), btnGetMore);
			
		}
		//Get More === END===
		
		//Back to home === BEGIN===
		if (intIndex == BT_HOME)
		{
			GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnBackHomeOver.width)) / 2, (Screen.height / 2) + ((5 * DDetect.X_COOR(btnBackHomeOver.height)) / 2), DDetect.X_COOR(btnBackHomeOver.width), DDetect.X_COOR(btnBackHomeOver.height)), btnBackHomeOver);
		}else
		{
			// Home sits at half height plus 2.5 button heights, which leaves a half-button gap
			// under Get More.
			GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnBackHome.width)) / 2, (Screen.height / 2) + ((5 * DDetect.X_COOR(btnBackHome.height)) / 2), DDetect.X_COOR(btnBackHome.width), DDetect.X_COOR(btnBackHome.height)), btnBackHome);
			
		}
		//Back to home === END===
	}
	
	public virtual void Main()
	{
	}
}
