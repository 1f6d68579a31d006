/*
 * Shows a rating prompt that slides up from below the screen five seconds after Start, unless
 * CLoadingPage.isRating is already set; in that case nothing is loaded, drawn or accepted. Touch
 * handlers are subscribed to FingerGestures' static events while the component is enabled, and
 * they act as press-and-release buttons through intIndex. The right-hand button (ok textures,
 * BT_CANCEL) opens a store page on Android, records the rating and loads scene3DLevel. The
 * left-hand one (cancel textures, BT_OK) loads scene3DLevel without recording anything.
 */
using UnityEngine;
using System;

[Serializable()]
public class ClsRating : MonoBehaviour
{
	readonly int BT_CANCEL=1;
	readonly int BT_OK=2;

	Texture btnOk,btnOkOver,btnCancel,btnCancelOver;	 
	Texture  bgRating;
	public bool isRating;
	/// <summary>
	/// 0 at start, -1 for none, BT_CANCEL for the right-hand button, BT_OK for the left-hand one.
	/// </summary>
	int intIndex;
		  
	/// <summary>
	/// Top edge offset of the panel: Screen.height means hidden and 0 means fully shown.
	/// </summary>
	float iHeightRating=Screen.height;

	void Start ()
	{
		if(!CLoadingPage.isRating)
		{		
				btnOk=Resources.Load("GUIresources/Marketing/ok_btn",typeof(Texture2D)) as Texture2D;
				btnOkOver=Resources.Load("GUIresources/Marketing/ok_btn_over",typeof(Texture2D)) as Texture2D;
				btnCancel=Resources.Load("GUIresources/Marketing/cancel_btn",typeof(Texture2D)) as Texture2D;
				btnCancelOver=Resources.Load("GUIresources/Marketing/cancel_btn_over",typeof(Texture2D)) as Texture2D;		
				bgRating=Resources.Load("GUIresources/Marketing/rating_pop_up",typeof(Texture2D)) as Texture2D;

				iHeightRating=Screen.height;
				isRating=false;
				// showRating only sets isRating; OnGUI then slides the panel in.
				Invoke("showRating",5f);
		}
		intIndex=0;
	}
	
	void OnGUI ()
	{
		if(!CLoadingPage.isRating)
		{
				GUI.depth=-50;				
				// Unlike the in-app panel, this steps on every OnGUI call, not only on repaint, so
				// it moves several steps per frame, each Screen.height/30 px by integer division.
				if(isRating)
				{
						if(iHeightRating-Screen.height/30>0)
							iHeightRating-=Screen.height/30;
						else
							iHeightRating=0;
				}
				else
				{
						if(iHeightRating<Screen.height)
							iHeightRating+=Screen.height/30;
						else
							iHeightRating=Screen.height;			
				}
				
				GUI.DrawTexture(new Rect(0, (0)+iHeightRating,(float)Screen.width ,Screen.height), bgRating);
				// Both buttons sit Y_COOR(240) above the panel's bottom and Y_COOR(120) either
				// side of centre, and move with iHeightRating.
				if(intIndex==BT_CANCEL)
					GUI.DrawTexture(new Rect((Screen.width-DDetect.X_COOR(btnOkOver.width))/2+DDetect.Y_COOR(120), Screen.height-DDetect.Y_COOR(240)+iHeightRating, DDetect.X_COOR(btnOkOver.width), DDetect.X_COOR(btnOkOver.height)), btnOkOver);	
				else
					GUI.DrawTexture(new Rect((Screen.width-DDetect.X_COOR(btnOk.width))/2+DDetect.Y_COOR(120), Screen.height-DDetect.Y_COOR(240)+iHeightRating, DDetect.X_COOR(btnOk.width), DDetect.X_COOR(btnOk.height)), btnOk);
				
				if(intIndex==BT_OK)				
					GUI.DrawTexture(new Rect((Screen.width-DDetect.X_COOR(btnCancelOver.width))/2-DDetect.Y_COOR(120), Screen.height-DDetect.Y_COOR(240)+iHeightRating, DDetect.X_COOR(btnCancelOver.width), DDetect.X_COOR(btnCancelOver.height)), btnCancelOver);
				else
					GUI.DrawTexture(new Rect((Screen.width-DDetect.X_COOR(btnCancel.width))/2-DDetect.Y_COOR(120), Screen.height-DDetect.Y_COOR(240)+iHeightRating, DDetect.X_COOR(btnCancel.width), DDetect.X_COOR(btnCancel.height)), btnCancel);

		}
		
	}

	public void OnEnable()
	{
		// Removing these in OnDisable stops the static events from calling this component once it
		// is disabled or destroyed, such as when LoadLevel unloads the scene.
		FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp += FingerGestures_OnFingerUp;
		FingerGestures.OnFingerStationary += OnMoveCallback;
		FingerGestures.OnFingerMove += FingerGestures_OnFingerMove;
		FingerGestures.OnFingerDragMove += OnMoveCallback;
	}

	public void OnDisable()
	{
		FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp -= FingerGestures_OnFingerUp;
		FingerGestures.OnFingerStationary -= OnMoveCallback;
		FingerGestures.OnFingerMove -= FingerGestures_OnFingerMove;
		FingerGestures.OnFingerDragMove -= OnMoveCallback;
	}

	public void showRating()
	{
		
		isRating=true;
	}
	
	public bool FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{

			// Touches are ignored until showRating runs and while the panel is fully hidden; the
			// hit boxes include iHeightRating, so they follow the panel as it slides.
			if(!isRating || iHeightRating==Screen.height)
				return false;
			//check button
			Vector2 getScreenPos = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
			
			if (new Rect((Screen.width-DDetect.X_COOR(btnOkOver.width))/2+DDetect.Y_COOR(120), Screen.height-DDetect.Y_COOR(240)+iHeightRating, DDetect.X_COOR(btnOkOver.width), DDetect.X_COOR(btnOkOver.height)).Contains(getScreenPos))
			{		
				intIndex=BT_CANCEL;
				return true;		
			}
			else if((new Rect((Screen.width-DDetect.X_COOR(btnCancelOver.width))/2-DDetect.Y_COOR(120), Screen.height-DDetect.Y_COOR(240)+iHeightRating, DDetect.X_COOR(btnCancelOver.width), DDetect.X_COOR(btnCancelOver.height)).Contains(getScreenPos)))
			{
					intIndex=BT_OK;
					return true;	
			}
			else
			{
					intIndex=-1;
					return false;	
			}
		
	}

	public  bool FingerGestures_OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
	{
		if(!isRating ||iHeightRating==Screen.height)
			return false;
		//check button
		Vector2 getScreenPos = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
		
		// A release acts only on the button the finger went down on.
		if ((new Rect((Screen.width-DDetect.X_COOR(btnCancelOver.width))/2-DDetect.Y_COOR(120), Screen.height-DDetect.Y_COOR(240)+iHeightRating, DDetect.X_COOR(btnCancelOver.width), DDetect.X_COOR(btnCancelOver.height)).Contains(getScreenPos))&&intIndex==BT_OK)
		{
				intIndex=-1;
				// Destroys the object named "Mouse Gestures" before loading the next scene.
				Destroy( GameObject.Find("Mouse Gestures" ) );
				Application.LoadLevel("scene3DLevel");	
				return true;	
		}
		else if (new Rect((Screen.width-DDetect.X_COOR(btnOkOver.width))/2+DDetect.Y_COOR(120), Screen.height-DDetect.Y_COOR(240)+iHeightRating, DDetect.X_COOR(btnOkOver.width), DDetect.X_COOR(btnOkOver.height)).Contains(getScreenPos)&&intIndex==BT_CANCEL)
		{		
			intIndex=-1;
			// Outside Android this press is consumed without opening the store, saving or changing
			// scene.
			if(Application.platform==RuntimePlatform.Android)
			{
				Application.OpenURL("market://details?id=com.sellalix.com.sellalix.rainbowracing");
				
				Destroy( GameObject.Find("Mouse Gestures" ) );
				// Start and OnGUI check this flag, so once it is set the prompt is neither loaded
				// nor shown.
				CLoadingPage.isRating=true;
				CLoadingPage.saveFile("Rating","true");
				Application.LoadLevel("scene3DLevel");	
			}
			return true;
		}
		else
		{
				intIndex=-1;
				return false;	
		}
	}
	
	public bool FingerGestures_OnFingerMove(int fingerIndex, Vector2 fingerPos)
	{
			if(!isRating || iHeightRating==Screen.height)
				return false;
			//check button
			Vector2 getScreenPos = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
			
			if (new Rect((Screen.width-DDetect.X_COOR(btnOkOver.width))/2+DDetect.Y_COOR(120), Screen.height-DDetect.Y_COOR(240)+iHeightRating, DDetect.X_COOR(btnOkOver.width), DDetect.X_COOR(btnOkOver.height)).Contains(getScreenPos)&&intIndex==BT_CANCEL)
			{		
				intIndex=BT_CANCEL;
				return true;		
			}
			else if((new Rect((Screen.width-DDetect.X_COOR(btnCancelOver.width))/2-DDetect.Y_COOR(120), Screen.height-DDetect.Y_COOR(240)+iHeightRating, DDetect.X_COOR(btnCancelOver.width), DDetect.X_COOR(btnCancelOver.height)).Contains(getScreenPos))&&intIndex==BT_OK)
			{
					intIndex=BT_OK;
					return true;	
			}
			else
			{
					// Moving off the pressed button sets intIndex to -1, which cancels the press.
					intIndex=-1;
					return false;	
			}
	}

	public void OnMoveCallback(int fingerIndex, Vector2 fingerPos)
	{
		
	}
}
