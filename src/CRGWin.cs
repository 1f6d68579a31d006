using UnityEngine;
using System.Collections;
using System.Xml;
using Boo.Lang;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Win screen: loads the clapping and next characters named in the scene XML, fades in the continue
/// button and goes to the character select when it is pressed.
/// </summary>
[System.Serializable]
public class CRGWin : MonoBehaviour
{
	
	// define button id
	int intIndex = -1;
	int BT_CONTINUE = 5;
	int BT_BOY = 6;
	int BT_GIRL = 7;
	
	Texture btnContinue, btnContinueOver, btnBoy, btnBoyOver, btnGirl, btnGirlOver;
	
	// number color
	Texture[] btnArrColor;
	Texture[] btnArrColorOver;

	// money effect
	GameObject levelup_layer2;
	GameObject dalneliaClapping, character_next;
	
	// text weldone
	Texture weldone;
	GameObject posit_CharacterGeneric;
	GameObject posit_Character;
	
	// degree of character
	int intRotation;
	
	// character speak
	bool boolChange;
	
	// alpha text
	float alpha = 0;
	
	// boolean
	bool isLoading = false;
	
	// selected color, char, pet
	bool playGenericBoy = false;
	
	ClsStoryText clsStoryText;
	
		// it no need the select color in this scene , select in scenen CRGGame.cs
	bool flag_color = false; // 12 colors
	bool flag_gender = false; // 2 sex
	private float width_btgender = 0.0f;

	/// <summary>
	/// Runs as a coroutine so the background voice can start half a second after setup.
	/// </summary>
	public virtual IEnumerator Start()
	{
		// get posision to load character
		posit_Character = GameObject.Find("PositionCharacter");
		posit_CharacterGeneric = GameObject.Find("Position_CharacterGeneric");
		
		// get path scene by xml
		string path_scence = ScriptGUI.NameScene;
			// The XML file name is the prefix plus the current scene name, for example prefix +
			// "Win" gives RGresources/xml/<prefix>Win.
			TextAsset asset = (TextAsset)Resources.Load("RGresources/xml/" + ScriptGUI.XML_ + path_scence);
						
			
			// If the asset is missing, both characters stay null and the animation setup below
			// throws.
			if (asset != null) {
				string path_character = null;
				XmlTextReader reader = new XmlTextReader(new StringReader(asset.text));
				while (reader.Read ()) {
					// Each tag spawns its prefab under its anchor with a zeroed local transform,
					// so the anchor alone decides where it stands.
					if(reader.Name == "CharacterWin")
					{
						path_character = reader.GetAttribute("path");
						dalneliaClapping = (GameObject)Instantiate(Resources.Load(path_character, typeof(GameObject)), Vector3.zero, Quaternion.identity);
						dalneliaClapping.transform.parent = posit_Character.transform;
						dalneliaClapping.transform.localPosition = Vector3.zero;
						dalneliaClapping.transform.localRotation = Quaternion.identity;
						dalneliaClapping.transform.localScale = new Vector3(1,1,1);
					}
					
					if(reader.Name == "CharacterNext")
					{
						path_character = reader.GetAttribute("path");
						
						character_next = (GameObject)Instantiate(Resources.Load(path_character, typeof(GameObject)), Vector3.zero, Quaternion.identity);
						character_next.transform.parent = posit_CharacterGeneric.transform;
						character_next.transform.localPosition = Vector3.zero;
						character_next.transform.localRotation = Quaternion.identity;
						character_next.transform.localScale = new Vector3(1,1,1);
					}
					
				}// end loop xml
					
			}
			// Touch handlers ignore input while isLoading is false, and it only becomes true once
			// every texture below is loaded.
			isLoading = false;
			boolChange = true;
			alpha = 0;
			
			// The clapping character loops its wave, while the next character jumps once and
			// stops.
			dalneliaClapping.animation.wrapMode = WrapMode.Loop;
			dalneliaClapping.animation["Waving"].speed = 0.7f;
			dalneliaClapping.animation["Waving"].time = 0;
			dalneliaClapping.animation.Play ("Waving");
			
			character_next.animation.wrapMode = WrapMode.Once;
			character_next.animation["Jumping"].speed = 0.7f;
			character_next.animation["Jumping"].time = 0;		
			character_next.animation.Play ("Jumping");
			
			weldone = (Texture2D)Resources.Load ("GUIresources/Generic/text", typeof(Texture2D));
			
			btnContinue = (Texture2D)Resources.Load ("GUIresources/Generic/continue", typeof(Texture2D));
			btnContinueOver = (Texture2D)Resources.Load ("GUIresources/Generic/continue_over", typeof(Texture2D));
			
			// btnBoy and btnGirl are never assigned here, so this sum is skipped and the width
			// stays 0.
			if(btnBoy && btnGirl)width_btgender += btnBoy.width + btnGirl.width + 50;
			
			// set up arr color
			btnArrColor = new Texture[4];
			btnArrColorOver = new Texture[4];
			
			// get effect cube
			levelup_layer2 = GameObject.Find("CubeEffect");
			
			// =============> Story Play Sound
			clsStoryText = (ClsStoryText) gameObject.AddComponent("ClsStoryText");
			
			// Set last so touches cannot read btnContinue before it is loaded.
			isLoading = true;
			
			yield return new WaitForSeconds (0.5f);
			// Play sound background
			clsStoryText.PlayVoiceBackgroundWinRR();
	}
	// Use this for initialization
	public virtual void OnEnable ()
	{
		// Each handler added here must be removed in OnDisable, or the static events keep calling
		// this destroyed object.
		FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp += FingerGestures_OnFingerUp;
		FingerGestures.OnFingerStationary += OnMoveCallback;
		FingerGestures.OnFingerMove += FingerGestures_OnFingerMove;
		FingerGestures.OnFingerDragMove += OnMoveCallback;
	}
	
	public virtual void OnDisable ()
	{
		FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp -= FingerGestures_OnFingerUp;
		FingerGestures.OnFingerStationary -= OnMoveCallback;
		FingerGestures.OnFingerMove -= FingerGestures_OnFingerMove;
		FingerGestures.OnFingerDragMove -= OnMoveCallback;
	}
	
	/// <summary>
	/// Press only arms the button by setting intIndex; the scene change happens on release.
	/// </summary>
	public virtual bool FingerGestures_OnFingerDown (int fingerIndex, Vector2 fingerPos)
	{
		// FingerGestures events are global, so each handler checks it is still running in the win
		// scene.
		if(Application.loadedLevelName == "scene3DRGWin")
		{
			if(isLoading == true)
			{
				if(this != null)
				{
					
					// Get position finger down
					Vector2 posClick = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
					
					// check boolChange ( switch character show - item show )
					if(boolChange == true)
					{
						// The button accepts touches only once its fade-in is complete.
						if(alpha >= 1)
						{
						
							// The press area sits 105 scaled units above the bottom edge, as the drawn button.
							if(new Rect((Screen.width/2 - DDetect.X_COOR(btnContinue.width/2)) , Screen.height - DDetect.Y_COOR(100 + 5), DDetect.X_COOR(btnContinue.width), DDetect.X_COOR(btnContinue.height)).Contains(posClick))
							{
								intIndex = BT_CONTINUE;
								return true;
							}
							
						}
					}
				}// end if this !null
			}
			// Any touch outside the button clears the armed state, so a later release does
			// nothing.
			intIndex = -1;
			return false;
		}
		intIndex = -1;
		return false;
	}
	
	public virtual bool FingerGestures_OnFingerUp (int fingerIndex, Vector2 fingerPos, float timeHeldDown)
	{
		if(Application.loadedLevelName == "scene3DRGWin")
		{
			if(isLoading == true)
			{			
				if(this != null)
				{
					// Get position finger down
					Vector2 posClick = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
					
					// check boolChange ( switch character show - item show )
					if(boolChange == true)
					{
						if(alpha >= 1)
						{
						
							// if click continue button
							if(new Rect((Screen.width - DDetect.X_COOR(btnContinue.width))/2 , Screen.height - DDetect.Y_COOR(100 + 5), DDetect.X_COOR(btnContinue.width), DDetect.X_COOR(btnContinue.height)).Contains(posClick))
							{
								// Continues only if the same button was armed on press, so sliding
								// onto it from elsewhere does not count.
								if(intIndex == BT_CONTINUE)
								{
									intIndex = -1;
									
									// Load the character select
									Object.Destroy(GameObject.Find("Mouse Gestures"));
									Application.LoadLevel ("scene3DLevel");
									return true;
								}
							}
						}

						
					}
				}
			}
			
			intIndex = -1;
			return false;
		}
		
		intIndex = -1;
		return false;
	}
	
	/// <summary>
	/// Keeps the button armed while the finger stays on it; moving off it resets intIndex to -1.
	/// </summary>
	public virtual bool FingerGestures_OnFingerMove (int fingerIndex, Vector2 fingerPos)
	{
		if(Application.loadedLevelName == "scene3DRGWin")
		{
			if(isLoading == true)
			{
				
				if(this != null)
				{
					// Get position finger down
					Vector2 posClick = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
					
					if(boolChange == true)
					{
						if(alpha >= 1)
						{
						
							if(new Rect((Screen.width - DDetect.X_COOR(btnContinue.width))/2 , Screen.height - DDetect.Y_COOR(100 + 5), DDetect.X_COOR(btnContinue.width), DDetect.X_COOR(btnContinue.height)).Contains(posClick))
	
							{
								if(intIndex == BT_CONTINUE)
								{
									intIndex = BT_CONTINUE;
									return true;
								}
							}
						}
					}
				}
			}
			intIndex = -1;
			return false;
		}
		intIndex = -1;
		return false;
	}
	
	public virtual void OnMoveCallback (int fingerIndex, Vector2 fingerPos)
	{
	}
	
	/// <summary>
	/// Runs for every GUI event, several times a frame, so the fade goes faster than per-frame
	/// timing; the spin steps on the repaint event only.
	/// </summary>
	public virtual void OnGUI ()
	{
		// rotation money
		if(Event.current.type == EventType.Repaint)
			levelup_layer2.gameObject.transform.Rotate(0,0, 10 * Time.deltaTime);
		
		// draw text weldone
		GUI.DrawTexture(new Rect(Screen.width/2 - DDetect.X_COOR(weldone.width/2) , DDetect.Y_COOR(0 + 50), DDetect.X_COOR(weldone.width), DDetect.X_COOR(weldone.height)), weldone);
		
		// Alpha is set after the heading is drawn, so only the button fades. At 0.01 per call it
		// takes 100 calls to reach 1.
		Color a = GUI.color;
		a.a = alpha;
		GUI.color = a;
		
		if(alpha < 1)
		alpha += 0.01f;
		
		if(boolChange == true)
		{
			// The hover texture is placed using the normal texture's width, so both must be the
			// same size to line up.
			if(intIndex == BT_CONTINUE)
				GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnContinue.width))/2 , Screen.height - DDetect.Y_COOR(100 + 5), DDetect.X_COOR(btnContinueOver.width), DDetect.X_COOR(btnContinueOver.height)), btnContinueOver);
			else
				GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(btnContinue.width))/2 , Screen.height - DDetect.Y_COOR(100 + 5), DDetect.X_COOR(btnContinue.width), DDetect.X_COOR(btnContinue.height)), btnContinue);
			
		}
	}
}
