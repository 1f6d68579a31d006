/*
 * Shows an unlock offer as a full-screen panel that slides up from below the screen while
 * isInAppPurchase is true and back down when it is false. The panel has a back button at its top
 * left and an unlock button near its bottom centre. The touch handlers treat these as
 * press-and-release buttons: finger down over a button records it in intIndex, moving off the
 * button clears it, and lifting over the same recorded button acts. Back clears isInAppPurchase,
 * unlock sends a purchase request on Android, and uncloclSceneSuccess records the unlock and hides
 * the panel.
 */
using UnityEngine;
using System;

[Serializable()]
public class ClsInAppPurchase : MonoBehaviour
{
	Texture btnBack,bgInAppPurchase,btnBackOver;
	Texture btnUnlock, btnUnlockOver;
	public bool isInAppPurchase;
	/// <summary>
	/// Top edge of the panel in GUI pixels: Screen.height means hidden and 0 means fully shown.
	/// </summary>
	float runHeightUnlock=Screen.height;
	readonly int BT_BACK=1;
	readonly int BT_UNLOCK=2;
	/// <summary>
	/// Pressed button: 0 at start, -1 for none, otherwise BT_BACK or BT_UNLOCK.
	/// </summary>
	int intIndex;
	
	void Start ()
	{
		bgInAppPurchase=Resources.Load("GUIresources/Marketing/pop_up",typeof(Texture2D))as Texture2D;
		btnBack=Resources.Load("GUIresources/MeetDalmeza/back_button",typeof(Texture2D))as Texture2D;
		btnBackOver=Resources.Load("GUIresources/MeetDalmeza/back_button_over",typeof(Texture2D))as Texture2D;		
		btnUnlock=Resources.Load("GUIresources/Marketing/unlock_btn",typeof(Texture2D))as Texture2D;
		btnUnlockOver=Resources.Load("GUIresources/Marketing/unlock_btn_over",typeof(Texture2D))as Texture2D;		
		runHeightUnlock=Screen.height;
		isInAppPurchase=false;
		intIndex=0;
	}
	
	void OnGUI ()
	{
			GUI.depth=-100;		
			// The panel slides one step a frame, on the repaint event.
			if(Event.current.type==EventType.Repaint)
			if(isInAppPurchase)
			{
					// The step uses integer division, so a 600 px screen gives 20 px and opening
					// takes 30 repaints; the else branch clamps the edge at 0.
					if(runHeightUnlock-Screen.height/30>0)
						runHeightUnlock-=Screen.height/30;
					else
						runHeightUnlock=0;
			}
			else
			{
					// When Screen.height is not a multiple of 30 this can overshoot for one frame:
					// with 610 (step 20) the edge reaches 620 and is set back to 610 on the next
					// repaint.
					if(runHeightUnlock<Screen.height)
						runHeightUnlock+=Screen.height/30;
					else
						runHeightUnlock=Screen.height;			
			}
			// The panel is drawn on every GUI event, outside the repaint check; at Screen.height
			// it sits just below the visible area.
			GUI.DrawTexture(new Rect(0, (float)runHeightUnlock,(float)Screen.width ,Screen.height), bgInAppPurchase);
		if(intIndex==BT_BACK)
			GUI.DrawTexture(new Rect(DDetect.X_COOR(15), (float)runHeightUnlock+DDetect.Y_COOR(15), DDetect.X_COOR(btnBackOver.width), DDetect.X_COOR(btnBackOver.height)), btnBackOver);	
		else
			GUI.DrawTexture(new Rect(DDetect.X_COOR(15), (float)runHeightUnlock+DDetect.Y_COOR(15), DDetect.X_COOR(btnBack.width), DDetect.X_COOR(btnBack.height)), btnBack);
		
		// The unlock button sits Y_COOR(110) above the panel's bottom edge, and its pressed
		// texture is drawn at btnUnlock's size.
		if(intIndex==BT_UNLOCK)
			GUI.DrawTexture(new Rect((Screen.width-DDetect.X_COOR(btnUnlock.width))/2, Screen.height+(float)runHeightUnlock-DDetect.Y_COOR(110), DDetect.X_COOR(btnUnlock.width), DDetect.X_COOR(btnUnlock.height)), btnUnlockOver);	
		else
			GUI.DrawTexture(new Rect((Screen.width-DDetect.X_COOR(btnUnlock.width))/2, Screen.height+(float)runHeightUnlock-DDetect.Y_COOR(110), DDetect.X_COOR(btnUnlock.width), DDetect.X_COOR(btnUnlock.height)), btnUnlock);	
	}

	public bool FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{

			// Touches are ignored while the panel is closing or fully hidden; while it opens, hits
			// are tested at its resting position (edge 0), not where it is drawn.
			if(!isInAppPurchase || runHeightUnlock==Screen.height)
				return false;
			//check button
			Vector2 getScreenPos = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
			
			if (new Rect(DDetect.X_COOR(15), DDetect.Y_COOR(15), DDetect.X_COOR(btnBackOver.width), DDetect.X_COOR(btnBackOver.height)).Contains(getScreenPos))
			{		
				intIndex=BT_BACK;
				return true;		
			}
			else if((new Rect((Screen.width-DDetect.X_COOR(btnUnlock.width))/2, Screen.height-DDetect.Y_COOR(110), DDetect.X_COOR(btnUnlock.width), DDetect.X_COOR(btnUnlock.height)).Contains(getScreenPos)))
			{
					intIndex=BT_UNLOCK;
					return true;	
			}
			else
			{
					// A touch outside both buttons clears any highlight and reports false.
					intIndex=-1;
					return false;	
			}
		
	}
	
	

	public  bool FingerGestures_OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
	{
		if(!isInAppPurchase || runHeightUnlock==Screen.height)
			return false;
		//check button
		Vector2 getScreenPos = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
		
		// A release counts only on the same button the finger went down on, as recorded in
		// intIndex.
		if (new Rect(DDetect.X_COOR(15), DDetect.Y_COOR(15), DDetect.X_COOR(btnBackOver.width), DDetect.X_COOR(btnBackOver.height)).Contains(getScreenPos) &&intIndex==BT_BACK)
		{		
			intIndex=-1;
			isInAppPurchase=false;
			return true;			
		}
		else if((new Rect((Screen.width-DDetect.X_COOR(btnUnlock.width))/2, Screen.height-DDetect.Y_COOR(110), DDetect.X_COOR(btnUnlock.width), DDetect.X_COOR(btnUnlock.height)).Contains(getScreenPos))&&intIndex==BT_UNLOCK)
		{
				intIndex=-1;
				// Outside Android the press is consumed and no purchase starts.
				if(Application.platform==RuntimePlatform.Android)
				{
						Debug.Log("Call in app purchase");
						// Calls buyItemsGame with "unlock_levels" on the components of this
						// GameObject.
						SendMessage("buyItemsGame","unlock_levels");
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
			if(!isInAppPurchase || runHeightUnlock==Screen.height)
				return false;
			//check button
			Vector2 getScreenPos = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
			
			// The highlight stays only while the finger remains on the button it pressed; sliding
			// off sets -1, so a later release does nothing.
			if (new Rect(DDetect.X_COOR(15), DDetect.Y_COOR(15), DDetect.X_COOR(btnBackOver.width), DDetect.X_COOR(btnBackOver.height)).Contains(getScreenPos)&&intIndex==BT_BACK)
			{		
				intIndex=BT_BACK;
				return true;		
			}
			else if((new Rect((Screen.width-DDetect.X_COOR(btnUnlock.width))/2, Screen.height-DDetect.Y_COOR(110), DDetect.X_COOR(btnUnlock.width), DDetect.X_COOR(btnUnlock.height)).Contains(getScreenPos))&&intIndex==BT_UNLOCK)
			{
					intIndex=BT_UNLOCK;
					return true;	
			}
			else
			{
					intIndex=-1;
					return false;	
			}
	}

	public void OnMoveCallback(int fingerIndex, Vector2 fingerPos)
	{
		
	}
	
	/// <summary>
	/// Stores the unlock in CLoadingPage.iUnlock and through CSaveStatus.saveUnlock, then slides
	/// the panel away.
	/// </summary>
	public void uncloclSceneSuccess()
	{
			Debug.Log("uncloclSceneSuccessuncloclSceneSuccess uncloclSceneSuccessuncloclSceneSuccess");
			isInAppPurchase=false;
			CLoadingPage.iUnlock=1;
			CSaveStatus.saveUnlock(1);
	}

}
