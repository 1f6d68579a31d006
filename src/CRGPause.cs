/*
 * Shows a pause overlay: Start loads its textures, and while it is shown OnGUI draws a full-screen
 * background, a title and four stacked buttons whose alpha fades in. A finger press records which
 * button it hit in intIndex and plays a sound, a move keeps that button highlighted only while the
 * finger stays on it, and a release inside the same button acts on it. Resume goes back through
 * ScriptGUI, and the other buttons load another scene. The same button rectangles are rebuilt in
 * each finger handler and in OnGUI, so any layout change must be made in all of them.
 */
using UnityEngine;
using System.Collections;

// Pause GUI
[System.Serializable]
public class CRGPause : MonoBehaviour {
	// GUI
	private Texture bg;
	private Texture pause;
	private Texture btnResume;
	private Texture btnResumeOver;
	private Texture btnRestart;
	private Texture btnRestartOver;
	private Texture btnMainMenu;
	private Texture btnMainMenuOver;
	private Texture btnBackHome;
	private Texture btnBackHomeOver;
	/// <summary>
	/// Pointer position in GUI space, where y runs downward; Update refreshes it from the mouse
	/// each frame and the finger handlers overwrite it with the touch point.
	/// </summary>
	private Vector2 vector2MoveOver;
	private GUIStyle buttonStyle;
	private bool isShowGUI = false;
	private Color color;
	/// <summary>
	/// Index of the button under the current press, or -1 when none is armed; it drives both the
	/// highlighted texture and whether a release acts.
	/// </summary>
	private int intIndex = -1;
	/// <summary>
	/// These four values are compared against intIndex, so they must stay distinct from each other
	/// and from -1.
	/// </summary>
	public int BT_RESUME = 0;
	public int BT_RESTART = 1;
	public int BT_MAINMENU = 2;
	public int BT_HOME = 3;
	/// <summary>
	/// Becomes true only at the end of Start; the finger handlers ignore input until then, so they
	/// never read textures that are still null.
	/// </summary>
	private bool isLoading;
	private ScriptGUI script_ScriptGUI;
	private ClsStoryText clsStoryText;
	
	public virtual void Start () {
		isLoading = false;
		
		// The component found here is what the Resume button calls on release.
		script_ScriptGUI = (ScriptGUI)GetComponent("ScriptGUI");
		
		// Init button style
		buttonStyle = new GUIStyle();
		
		// Load GUI
		bg = (Texture2D)Resources.Load("GUIresources/RG/Pause/bg", typeof(Texture2D));
		pause = (Texture2D)Resources.Load("GUIresources/RG/Pause/pause", typeof(Texture2D));
		btnResume = (Texture2D)Resources.Load("GUIresources/RG/Button/resume", typeof(Texture2D));
		btnResumeOver = (Texture2D)Resources.Load("GUIresources/RG/Button/resume_over", typeof(Texture2D));
		btnRestart = (Texture2D)Resources.Load("GUIresources/RG/Button/restart", typeof(Texture2D));
		btnRestartOver = (Texture2D)Resources.Load("GUIresources/RG/Button/restart_over", typeof(Texture2D));
		btnMainMenu = (Texture2D)Resources.Load("GUIresources/RG/Button/get_more_fun", typeof(Texture2D));
		btnMainMenuOver = (Texture2D)Resources.Load("GUIresources/RG/Button/get_more_fun_over", typeof(Texture2D));
		btnBackHome = (Texture2D)Resources.Load("GUIresources/RG/Button/back_to_home", typeof(Texture2D));
		btnBackHomeOver = (Texture2D)Resources.Load("GUIresources/RG/Button/back_to_home_over", typeof(Texture2D));
		
		// Added as a new component on this object each time Start runs; it plays the button press
		// sound and owns the text fade run by fadeOutText.
		clsStoryText = (ClsStoryText)gameObject.AddComponent("ClsStoryText");
		
		isLoading = true;
	}
	
	public virtual void Update () {
		// Input reports y from the bottom of the screen while GUI rectangles measure from the top,
		// hence the flip.
		vector2MoveOver = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);	
	}
	
	public virtual void ShowGUI(){
		isShowGUI = true;
		// Alpha starts at zero so the first OnGUI frame after showing is not drawn opaque before
		// the fade coroutine runs.
		color.a = 0;
		StartCoroutine(FadeInwGUI());
	}
	
	public virtual void HideGUI(){
		isShowGUI = false;
	}
	
	#region Finger Gestures
	
	public virtual void OnEnable() {
		// The same five handlers are removed in OnDisable, so the events stop calling this
		// component while it is disabled.
		FingerGestures.OnFingerDown  	+= FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp		+= FingerGestures_OnFingerUp;
		FingerGestures.OnFingerStationary	+= OnMoveCallback;
		FingerGestures.OnFingerMove 	+= FingerGestures_OnFingerMove;
		FingerGestures.OnFingerDragMove	+= OnMoveCallback;
	}
	
	public virtual void OnDisable() {
		FingerGestures.OnFingerDown  		-= FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp			-= FingerGestures_OnFingerUp;
		FingerGestures.OnFingerStationary	-= OnMoveCallback;
		FingerGestures.OnFingerMove 		-= FingerGestures_OnFingerMove;
		FingerGestures.OnFingerDragMove		-= OnMoveCallback;
	}
	
	/// <summary>
	/// Returns true only when the press lands on a button while this scene is active, Start has
	/// finished and the overlay is shown. Checking this != null skips calls that reach a destroyed
	/// Unity object.
	/// </summary>
	public virtual bool FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos) {
		if (Application.loadedLevelName == ScriptGUI.NameScene && isLoading == true && this != null) {
			if(isShowGUI == true) {
				vector2MoveOver = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
				
				// BT_RESUME
				if(new Rect((Screen.width - DDetect.X_COOR(btnResume.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f - 3f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnResume.width), DDetect.X_COOR(btnResume.height)).Contains(vector2MoveOver)) {
					intIndex = BT_RESUME;
					clsStoryText.PlayVoiceButtonEffect();
				}
				// BT_RESTART
				else if(new Rect((Screen.width - DDetect.X_COOR(btnRestart.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f, DDetect.X_COOR(btnRestart.width), DDetect.X_COOR(btnRestart.height)).Contains(vector2MoveOver)) {
					// BT_RESTART
					intIndex = BT_RESTART;
					clsStoryText.PlayVoiceButtonEffect();
				}
				// BT_MAINMENU
				else if(new Rect((Screen.width - DDetect.X_COOR(btnMainMenuOver.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f + 3f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnMainMenuOver.width), DDetect.X_COOR(btnMainMenuOver.height)).Contains(vector2MoveOver)) {
					intIndex = BT_MAINMENU;
					clsStoryText.PlayVoiceButtonEffect();
				}
				// BT_HOME
				else if(new Rect((Screen.width - DDetect.X_COOR(btnBackHomeOver.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f + 6f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnBackHomeOver.width), DDetect.X_COOR(btnBackHomeOver.height)).Contains(vector2MoveOver)) {
					intIndex = BT_HOME;
					clsStoryText.PlayVoiceButtonEffect();
				}
				else {
					// A press outside every button disarms any earlier selection.
					intIndex = -1;
					return false;
				}
				
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Waits the given delay, then starts the fade coroutine on the ClsStoryText component itself;
	/// the null check covers the case where that component is gone by then.
	/// </summary>
	public virtual IEnumerator fadeOutText(float delay) {
		yield return new WaitForSeconds(delay);
		if(clsStoryText != null) clsStoryText.StartCoroutine(clsStoryText.FadeOutText());
	}
	
	/// <summary>
	/// A button acts only when the release is inside the button that was pressed. Pressing Resume
	/// and releasing over Restart falls through to the last branch and only clears the selection.
	/// </summary>
	public virtual bool FingerGestures_OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown) {
		if (Application.loadedLevelName == ScriptGUI.NameScene && isLoading == true && this != null) {
			if(isShowGUI == true) {
				vector2MoveOver = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
				
				// BT_RESUME
				if(new Rect((Screen.width - DDetect.X_COOR(btnResume.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f - 3f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnResume.width), DDetect.X_COOR(btnResume.height)).Contains(vector2MoveOver) && intIndex == BT_RESUME) {
					intIndex = -1;
					script_ScriptGUI.Resume();
				}
				// BT_RESTART
				else if(new Rect((Screen.width - DDetect.X_COOR(btnRestart.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f, DDetect.X_COOR(btnRestart.width), DDetect.X_COOR(btnRestart.height)).Contains(vector2MoveOver) && intIndex == BT_RESTART) {
					intIndex = -1;
					// The pause flag is a static on ScriptGUI, so it is cleared before leaving
					// this scene.
					ScriptGUI.pause = false;
					// Restarting sends the current scene's name to the loading scene as its target
					// and then opens the loading scene.
					GUILoading.levelToLoad = ScriptGUI.NameScene;
					Application.LoadLevel("scene3DLoading");
				}
				// BT_MAINMENU
				else if(new Rect((Screen.width - DDetect.X_COOR(btnMainMenuOver.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f + 3f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnMainMenuOver.width), DDetect.X_COOR(btnMainMenuOver.height)).Contains(vector2MoveOver) && intIndex == BT_MAINMENU) {
					intIndex = -1;
					ScriptGUI.pause = false;
					// Unlike restart, both paths that leave for another scene destroy the object
					// named "Mouse Gestures" first.
					Destroy(GameObject.Find("Mouse Gestures"));
					Application.LoadLevel("scene3DLevel");
				}
				// BT_HOME
				else if(new Rect((Screen.width - DDetect.X_COOR(btnBackHomeOver.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f + 6f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnBackHomeOver.width), DDetect.X_COOR(btnBackHomeOver.height)).Contains(vector2MoveOver) && intIndex == BT_HOME) {
					intIndex = -1;
					ScriptGUI.pause = false;
					Destroy(GameObject.Find("Mouse Gestures"));
					Application.LoadLevel("scene3DHomeScreen");
				}
				else {
					intIndex = -1;
					return false;
				}
				
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Each branch also requires intIndex to already be that button. Once the finger leaves the
	/// pressed button, intIndex drops to -1 and stays there, so sliding back in does not rearm it,
	/// and the release then does nothing.
	/// </summary>
	public virtual bool FingerGestures_OnFingerMove(int fingerIndex, Vector2 fingerPos) {
		if (Application.loadedLevelName == ScriptGUI.NameScene && isLoading == true && this != null) {
			if(isShowGUI == true) {
				vector2MoveOver = new Vector2(fingerPos.x, Screen.height - fingerPos.y);

				// BT_RESUME
				if(new Rect((Screen.width - DDetect.X_COOR(btnResumeOver.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f - 3f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnResumeOver.width), DDetect.X_COOR(btnResumeOver.height)).Contains(vector2MoveOver) && intIndex == BT_RESUME) {
					intIndex = BT_RESUME;
				}
				// BT_RESTART
				else if(new Rect((Screen.width - DDetect.X_COOR(btnRestartOver.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f, DDetect.X_COOR(btnRestartOver.width), DDetect.X_COOR(btnRestartOver.height)).Contains(vector2MoveOver) && intIndex == BT_RESTART) {
					intIndex = BT_RESTART;
				}
				// BT_MAINMENU
				else if(new Rect((Screen.width - DDetect.X_COOR(btnMainMenuOver.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f + 3f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnMainMenuOver.width), DDetect.X_COOR(btnMainMenuOver.height)).Contains(vector2MoveOver) && intIndex == BT_MAINMENU) {
					intIndex = BT_MAINMENU;
				}
				// BT_HOME
				else if(new Rect((Screen.width - DDetect.X_COOR(btnBackHomeOver.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f + 6f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnBackHomeOver.width), DDetect.X_COOR(btnBackHomeOver.height)).Contains(vector2MoveOver) && intIndex == BT_HOME) {
					intIndex = BT_HOME;
				}
				else {
					intIndex = -1;
					return false;
				}
				
				return true;
			}
		}
		
		return false;
	}
	
	public virtual void OnMoveCallback(int fingerIndex, Vector2 fingerPos) {
	}
	
	#endregion
	
	/// <summary>
	/// Everything is drawn through GUI.color, so the alpha raised by FadeInwGUI fades in the whole
	/// overlay together. The title sits 2.5h above Restart's top, using the same h as the buttons.
	/// </summary>
	public virtual void OnGUI() {
		if(isShowGUI == true) {
			// Init color
			GUI.color = color;
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg);
			GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(pause.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f - 5f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(pause.width), DDetect.X_COOR(pause.height)), pause);
			// The pressed button is drawn with its highlighted texture. The others use their
			// normal textures.
			if(intIndex == BT_RESUME) GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnResumeOver.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f - 3f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnResumeOver.width), DDetect.X_COOR(btnResumeOver.height)), btnResumeOver);
			else GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnResumeOver.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f - 3f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnResume.width), DDetect.X_COOR(btnResume.height)), btnResume);
			if(intIndex == BT_RESTART) GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnRestartOver.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f, DDetect.X_COOR(btnRestartOver.width), DDetect.X_COOR(btnRestartOver.height)), btnRestartOver);
			else GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnRestart.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f, DDetect.X_COOR(btnRestart.width), DDetect.X_COOR(btnRestart.height)), btnRestart);
			if(intIndex == BT_MAINMENU) GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnMainMenu.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f + 3f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnMainMenuOver.width), DDetect.X_COOR(btnMainMenuOver.height)), btnMainMenuOver);
			else GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnMainMenu.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f + 3f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnMainMenu.width), DDetect.X_COOR(btnMainMenu.height)), btnMainMenu);
			if(intIndex == BT_HOME) GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnBackHomeOver.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f + 6f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnBackHomeOver.width), DDetect.X_COOR(btnBackHomeOver.height)), btnBackHomeOver);
			else GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnBackHome.width)) / 2f, (Screen.height - DDetect.X_COOR(btnRestartOver.height)) / 2f + 6f * DDetect.X_COOR(btnRestartOver.height) / 2f, DDetect.X_COOR(btnBackHome.width), DDetect.X_COOR(btnBackHome.height)), btnBackHome);
		}
	}
	
	/// <summary>
	/// Each frame adds deltaTime plus 0.005 to alpha, then moves the whole colour toward white by
	/// deltaTime. At 60 fps the first frame takes alpha from 0 to about 0.038, and the loop ends
	/// once alpha reaches 1, after roughly thirty frames.
	/// </summary>
	public virtual IEnumerator FadeInwGUI(){
		color = Color.clear;
		while (color.a < 1) {
			color.a += Time.deltaTime + 0.005f;
			color = Color.Lerp (color, Color.white, Time.deltaTime);
			yield return null;
		}
	}	
}
