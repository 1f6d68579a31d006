/*
 * Runs a character-select screen: six portraits with name buttons in a 3x2 grid, a home button and
 * an unlock button, all drawn by OnGUI. Start loads every texture, builds the label style and
 * stretches a background GUITexture over the screen, then waits half a second before setting
 * isLoading so the touch handlers start to respond. FingerGestures events, hooked in OnEnable,
 * drive a press-drag-release cycle through the shared intIndex: finger-down records the target
 * hit, finger-move keeps it only while the finger stays on that target, and finger-up acts only if
 * the touch ends there. Each handler first offers the touch to ClsInAppPurchase and stops when
 * that component takes it or its purchase flow is open. Choosing a character writes scene and
 * asset paths into static fields of other classes and then loads the intro scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Character-select screen. Six characters sit in a 3x2 grid, with a portrait and a name button
/// each, plus a home button and an unlock button. A touch must start and end on the same target to
/// act. A character counts as unlocked when lockLevel reaches its rank: Dalnelia 1, Mango 2, RedRosey
/// 3, Violetta 4, Yahooey 5, Kabluey 6.
/// </summary>
[Serializable]
public class CLevel : MonoBehaviour
{
	/// <summary>
	/// Found by the name "CubeEffect" in Start. OnGUI spins it each frame, and OnGUI returns before
	/// drawing anything while this is null, which is also the state after destroy().
	/// </summary>
	private GameObject rotateBG;
	/// <summary>
	/// Title art, centred horizontally near the top of the screen by OnGUI.
	/// </summary>
	private Texture selectWorld;
	private int intRotation;
	
	/// <summary>
	/// Full-screen backdrop, drawn first in OnGUI so everything else lands on top of it.
	/// </summary>
	private Texture bg;
	
	/// <summary>
	/// Portrait textures. The plain texture's width and height size both the drawn rect and the
	/// touch rect, and the "_Over" highlight is drawn into that same rect.
	/// </summary>
	private Texture bgDalnelia;
	private Texture bgDalneliaOver;
	/// <summary>
	/// Name-button textures. loadButtons replaces the plain textures of the five lockable
	/// characters with "_lock" art as needed; the "_Over" textures are never swapped.
	/// </summary>
	private Texture btnDalnelia;
	private Texture btnDalneliaOver;
	
	private Texture btnRedRosey;
	private Texture btnRedRoseyOver;
	private Texture btnMango;
	private Texture btnMangoOver;
	private Texture btnVioletta;
	private Texture btnViolettaOver;
	private Texture btnYahooey;
	private Texture btnYahooeyOver;
	private Texture btnKabluey;
	private Texture btnKablueyOver;

	private Texture bgRedRosey;
	/// <summary>
	/// Each bgLock field loads the same lock_icon texture. OnGUI draws it over a portrait while
	/// lockLevel is below that character's rank.
	/// </summary>
	private Texture bgLockRedRosey;
	private Texture bgRedRoseyOver;
	
	private Texture bgMango;
	private Texture bgMangoOver;
	private Texture bgLockMango;
	
	private Texture bgVioletta;
	private Texture bgViolettaOver;
	private Texture bgLockVioletta;
	
	private Texture bgYahooey;
	private Texture bgYahooeyOver;
	private Texture bgLockYahooey;
	private Texture btnLockYahooey;
	private Texture btnLockYahooeyOver;
	
	private Texture bgKabluey;
	private Texture bgKablueyOver;
	private Texture bgLockKabluey;
	
	/// <summary>
	/// Home button art. Its touch rect is built the same way as its drawn rect in OnGUI, so the hit
	/// area matches the picture.
	/// </summary>
	private	Texture btnBack;
	private	Texture btnBackOver;
	
	//button index
	private int intIndex = -1;
	/// <summary>
	/// Target ids stored in intIndex, which holds -1 when no target is pressed. Ids 0 to 5 follow
	/// the grid row by row: Dalnelia, Mango and RedRosey on the top row, then Violetta, Yahooey and
	/// Kabluey. Home is 11 and the unlock button is 14.
	/// </summary>
	private int BT_DALNELIA = 0;
	
	private int BT_MANGO = 1;
	private int BT_REDROSEY = 2;
	private int BT_VIOLETTA = 3;
	private int BT_YAHOOEY = 4;
	private int BT_KABLUEY = 5;
	
	private int BT_LOCK_REDROSEY = 6;
	private int BT_LOCK_MANGO = 7;
	private int BT_LOCK_VIOLETTA = 8;
	private int BT_LOCK_YAHOOEY = 9;
	private int BT_LOCK_KABLUEY = 10;
	private int BT_HOME = 11;
	
	private int BT_OK = 12;
	private int BT_CANCEL = 13;
	
	private int BT_PURCHASE = 14;
	
	/// <summary>
	/// Stays false until Start's half-second wait ends. All three touch handlers ignore input while
	/// it is false.
	/// </summary>
	private bool	isLoading = false;
	
	/// <summary>
	/// Added by Start. Every action plays its voice button effect before changing scene, and
	/// fadeOutText fades its text.
	/// </summary>
	private ClsStoryText clsStoryText;
	
	/// <summary>
	/// This screen's copy of staticLevel: the highest character rank that may be picked. Each hit
	/// test, the lock art and the download label all read it.
	/// </summary>
	private int lockLevel = 1;
	
	[NonSerialized]
	public static int staticLevel = 1;
	
	[NonSerialized]
	public static int percentDownload;
	
	/// <summary>
	/// Bold, centred label style for the download text. Start sets its font, size and colour.
	/// </summary>
	private	GUIStyle		styleLabel;
	
	/// <summary>
	/// Unlock button art. It is drawn and hit-tested only while CLoadingPage.iUnlock is 0.
	/// </summary>
	private Texture btnUnclock;
	private Texture btnUnclockOver;
	
	/// <summary>
	/// Fetched from this same GameObject in Start. The touch handlers use it without a null check,
	/// so that component has to be present for any touch to be handled.
	/// </summary>
	private ClsInAppPurchase clsInAppPurchase;
	
	/// <summary>
	/// Unity runs this IEnumerator Start as a coroutine. Input stays off until the final step sets
	/// isLoading.
	/// </summary>
	public virtual IEnumerator Start()
	{		
		if(!CLoadingPage.isOnline)
		{
			staticLevel = 6;
			lockLevel	=	6;
		}
		
		// Looked up by type name as a string and cast. The touch handlers depend on this
		// reference.
		clsInAppPurchase = (ClsInAppPurchase)	GetComponent("ClsInAppPurchase");
		
		// Unlock button in its plain and pressed states. The pressed state is shown while intIndex
		// is BT_PURCHASE.
		btnUnclock 		= 	(Texture2D)	Resources.Load("GUIresources/Marketing/unlock_btn",typeof(Texture2D));
		btnUnclockOver 	= 	(Texture2D)	Resources.Load("GUIresources/Marketing/unlock_btn_over",typeof(Texture2D));		
		
		// Syncing here keeps lockLevel equal to staticLevel, so OnGUI's first call finds no change
		// and does not reload the button art.
		lockLevel =	staticLevel;
		isLoading = false;
		
		selectWorld = (Texture2D) Resources.Load("GUIresources/RG/Character/select_a_character",typeof(Texture2D));
		
		// The object spun by OnGUI. If it is not found, OnGUI draws nothing.
		rotateBG	= GameObject.Find("CubeEffect");
		
		btnBack			=	(Texture2D)Resources.Load("GUIresources/MeetDalmeza/home_button",typeof(Texture2D));
		btnBackOver		=	(Texture2D)Resources.Load("GUIresources/MeetDalmeza/home_button_over",typeof(Texture2D));
		
		bg = (Texture2D)Resources.Load("GUIresources/RG/Level/layer_1",typeof(Texture2D));
		
		bgDalnelia 		= 	(Texture2D)Resources.Load("GUIresources/RG/Character/dalnelia_bg",typeof(Texture2D));
		bgDalneliaOver	= 	(Texture2D)Resources.Load("GUIresources/RG/Character/dalnelia_bg_over",typeof(Texture2D));
		btnDalnelia 		= 	(Texture2D)Resources.Load("GUIresources/RG/Character/dalnelia_button",typeof(Texture2D));
		btnDalneliaOver 	= 	(Texture2D)Resources.Load("GUIresources/RG/Character/dalnelia_button_over",typeof(Texture2D));
		
		btnMango		= (Texture2D)Resources.Load("GUIresources/RG/Character/mango_button",typeof(Texture2D));
		btnMangoOver	= (Texture2D)Resources.Load("GUIresources/RG/Character/mango_button_over",typeof(Texture2D));
		
		bgMango			= (Texture2D)Resources.Load("GUIresources/RG/Character/mango_bg",typeof(Texture2D));
		bgMangoOver		= (Texture2D)Resources.Load("GUIresources/RG/Character/mango_bg_over",typeof(Texture2D));
		// The lock icon drawn over Mango's portrait while lockLevel is below 2.
		bgLockMango		= (Texture2D)Resources.Load("GUIresources/Marketing/lock_icon",typeof(Texture2D));
		
		btnRedRosey		= (Texture2D)Resources.Load("GUIresources/RG/Character/redrosey_button",typeof(Texture2D));
		btnRedRoseyOver	= (Texture2D)Resources.Load("GUIresources/RG/Character/redrosey_button_over",typeof(Texture2D));
		bgRedRosey		= (Texture2D)Resources.Load("GUIresources/RG/Character/redrosey_bg",typeof(Texture2D));
		bgRedRoseyOver	= (Texture2D)Resources.Load("GUIresources/RG/Character/redrosey_bg_over",typeof(Texture2D));
		bgLockRedRosey	= (Texture2D)Resources.Load("GUIresources/Marketing/lock_icon",typeof(Texture2D));
		
		btnVioletta		= (Texture2D)Resources.Load("GUIresources/RG/Character/violetta_button",typeof(Texture2D));
		btnViolettaOver	= (Texture2D)Resources.Load("GUIresources/RG/Character/vvioletta_button_over",typeof(Texture2D));
		bgVioletta		= (Texture2D)Resources.Load("GUIresources/RG/Character/violetta_bg",typeof(Texture2D));
		bgViolettaOver	= (Texture2D)Resources.Load("GUIresources/RG/Character/violetta_bg_over",typeof(Texture2D));
		bgLockVioletta	= (Texture2D)Resources.Load("GUIresources/Marketing/lock_icon",typeof(Texture2D));
		
		btnYahooey		= (Texture2D)Resources.Load("GUIresources/RG/Character/yahooey_button",typeof(Texture2D));
		btnYahooeyOver	= (Texture2D)Resources.Load("GUIresources/RG/Character/yahooey_button_over",typeof(Texture2D));
		bgYahooey		= (Texture2D)Resources.Load("GUIresources/RG/Character/yahooey_bg",typeof(Texture2D));
		bgYahooeyOver	= (Texture2D)Resources.Load("GUIresources/RG/Character/yahooey_bg_over",typeof(Texture2D));
		bgLockYahooey	= (Texture2D)Resources.Load("GUIresources/Marketing/lock_icon",typeof(Texture2D));
		btnLockYahooey	= (Texture2D)Resources.Load("GUIresources/Marketing/unlock_btn",typeof(Texture2D));
		btnLockYahooeyOver	= (Texture2D)Resources.Load("GUIresources/Marketing/unlock_btn_over",typeof(Texture2D));
		
		btnKabluey		= (Texture2D)Resources.Load("GUIresources/RG/Character/kabluey_button",typeof(Texture2D));
		btnKablueyOver	= (Texture2D)Resources.Load("GUIresources/RG/Character/kabluey_button_over",typeof(Texture2D));
		bgKabluey		= (Texture2D)Resources.Load("GUIresources/RG/Character/kabluey_bg",typeof(Texture2D));
		bgKablueyOver	= (Texture2D)Resources.Load("GUIresources/RG/Character/kabluey_bg_over",typeof(Texture2D));
		// The loads of btnMango through btnKabluey above hold only until loadButtons runs next and
		// picks plain or lock art for each one.
		bgLockKabluey	= (Texture2D)Resources.Load("GUIresources/Marketing/lock_icon",typeof(Texture2D));

		// This must come after the plain button loads, because it overwrites them. With lockLevel
		// 1, all five lockable buttons end up showing their "_lock" textures.
		loadButtons();
		
		//text
		Font	Chalkboard;
		Chalkboard			=	(Font)Resources.Load("Chalkboard",typeof(Font));
		styleLabel			=	new GUIStyle();
		styleLabel.font		=	Chalkboard;
		// The font size is the smaller of X_COOR(20) and Y_COOR(20), truncated to an int, so the
		// text follows the tighter axis. For example, values of 18.7 and 24.0 give a size of 18.
		if( DDetect.X_COOR(20) <= DDetect.Y_COOR(20)	)
		{
			styleLabel.fontSize		=	(int)(DDetect.X_COOR(20));
		}
		else
		{
			styleLabel.fontSize		=	(int)(DDetect.Y_COOR(20));			
		}
		styleLabel.fontStyle	=	FontStyle.Bold;
		Color	textColor;
		textColor				=	new Color();
		// Each channel is written as a 0 to 255 value divided by 255. The float cast keeps the
		// division from being integer division, which would give 0. Red 165 becomes about 0.647.
		textColor.r				=	(float)165/255;
		textColor.g				=	(float)73/255;
		textColor.b				=	(float)169/255;
		textColor.a				=	1;
		styleLabel.normal.textColor	=	textColor;
		styleLabel.alignment		=	TextAnchor.MiddleCenter;
				
		// WaitForSeconds below counts scaled time. With a time scale left at 0, that wait would
		// never end and isLoading would stay false.
		Time.timeScale			=	1;
		
		//TiledBackground
		GameObject	plane	=	GameObject.Find("BackgroundLevel2");
		
		// pixelInset is a Rect struct, so each edit reads a copy, changes one field and assigns it
		// back. After the four round trips, the inset is (0, 0, Screen.width, Screen.height).
		Rect	r	=	plane.guiTexture.pixelInset;
		r.x		=	(int)0;
		plane.guiTexture.pixelInset	= r;
		
		r		=	plane.guiTexture.pixelInset;
		r.y		=	(int)0;
		plane.guiTexture.pixelInset	= r;
		
		r		=	plane.guiTexture.pixelInset;
		r.width	=	(int)Screen.width;
		plane.guiTexture.pixelInset	= r;
		
		r		=	plane.guiTexture.pixelInset;
		r.height=	(int)Screen.height;
		plane.guiTexture.pixelInset	= r;
		
		// A new ClsStoryText component is added to this object every time Start runs.
		clsStoryText	=	(ClsStoryText)	gameObject.AddComponent("ClsStoryText");
		
		// Half a second passes before touches are accepted, and isLoading turns true only after
		// it.
		yield return new WaitForSeconds(0.5f);
		isLoading = true;
		yield break;
	}
	
	/// <summary>
	/// Drops this component's references to the textures and to rotateBG; it does not unload the
	/// assets. Every action that loads a scene calls this right after Application.LoadLevel. With
	/// rotateBG null, any later OnGUI call returns before it can touch the cleared textures.
	/// </summary>
	public virtual void destroy()
	{
		rotateBG			=	null;
		
		selectWorld			=	null;
		
		bg					=	null;
		
		
		bgDalnelia 			= 	null;
		bgDalneliaOver		= 	null;
		btnDalnelia 			= 	null;
		btnDalneliaOver 		= 	null;

		btnRedRosey			= 	null;
		btnRedRoseyOver	 	= 	null;
		btnMango			= 	null;
		btnMangoOver		= 	null;
		btnVioletta			= 	null;
		btnViolettaOver		= 	null;
		btnYahooey			= 	null;
		btnYahooeyOver		= 	null;
		btnKabluey			= 	null;
		btnKablueyOver		= 	null;
		
		bgRedRosey			= 	null;
		bgLockRedRosey		= 	null;
		bgRedRoseyOver		= 	null;
		
		bgMango				= 	null;
		bgMangoOver			= 	null;
		bgLockMango			= 	null;
		
		bgVioletta			= 	null;
		bgViolettaOver		= 	null;
		bgLockVioletta		= 	null;
		
		bgYahooey			= null;
		bgYahooeyOver		= null;
		bgLockYahooey		= 	null;
		btnLockYahooey		= 	null;
		btnLockYahooeyOver	= 	null;
		
		bgKabluey			= 	null;
		bgKablueyOver		= 	null;
		bgLockKabluey		= 	null;
		
		btnBack				=	null;
		btnBackOver			=	null;
	}
	
	/// <summary>
	/// Picks the plain or "_lock" button art for each character from lockLevel. Dalnelia is never
	/// locked, so it has no branch. OnGUI calls this again whenever staticLevel changes.
	/// </summary>
	public virtual void loadButtons()
	{

		// Each test uses the character's rank. With lockLevel 3, Mango and RedRosey get plain
		// buttons, while Violetta, Yahooey and Kabluey get "_lock" buttons. The lock art fills the
		// same slot, so OnGUI draws whichever texture this leaves in the field.
		if(lockLevel >= 2)
		{
			btnMango = (Texture2D)Resources.Load("GUIresources/RG/Character/mango_button",typeof(Texture2D));
		}else
		{
			btnMango = (Texture2D)Resources.Load("GUIresources/RG/Character/mango_button_lock",typeof(Texture2D));
		}
		
		if(lockLevel >= 3)
		{
			btnRedRosey = (Texture2D)Resources.Load("GUIresources/RG/Character/redrosey_button",typeof(Texture2D));
		}else
		{
			btnRedRosey = (Texture2D)Resources.Load("GUIresources/RG/Character/redrosey_button_lock",typeof(Texture2D));
		}
		
		if(lockLevel >= 4)
		{
			btnVioletta = (Texture2D)Resources.Load("GUIresources/RG/Character/violetta_button",typeof(Texture2D));
		}else
		{
			btnVioletta = (Texture2D)Resources.Load("GUIresources/RG/Character/violetta_button_lock",typeof(Texture2D));
		}
		
		if(lockLevel >= 5)
		{
			btnYahooey = (Texture2D)Resources.Load("GUIresources/RG/Character/yahooey_button",typeof(Texture2D));
		}else
		{
			btnYahooey = (Texture2D)Resources.Load("GUIresources/RG/Character/yahooey_button_lock",typeof(Texture2D));
		}
		
		if(lockLevel >= 6)
		{
			btnKabluey = (Texture2D)Resources.Load("GUIresources/RG/Character/kabluey_button",typeof(Texture2D));
		}else
		{
			btnKabluey = (Texture2D)Resources.Load("GUIresources/RG/Character/kabluey_button_lock",typeof(Texture2D));
		}
	}
	
	
	/// <summary>
	/// The FingerGestures events are static, so OnDisable must remove these same handlers. Without
	/// that, a disabled or destroyed screen would keep receiving touches. Stationary and drag-move
	/// events go to the empty OnMoveCallback.
	/// </summary>
	public virtual void OnEnable() 
	{
		FingerGestures.OnFingerDown 		+= FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp			+= FingerGestures_OnFingerUp;
		FingerGestures.OnFingerStationary	+= OnMoveCallback;
		FingerGestures.OnFingerMove			+= FingerGestures_OnFingerMove;
		FingerGestures.OnFingerDragMove		+= OnMoveCallback;		
	}

	public virtual void OnDisable() 
	{
		FingerGestures.OnFingerDown 		-= FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp			-= FingerGestures_OnFingerUp;	
		FingerGestures.OnFingerStationary	-= OnMoveCallback;
		FingerGestures.OnFingerMove			-= FingerGestures_OnFingerMove;
		FingerGestures.OnFingerDragMove		-= OnMoveCallback;		
	}
	
	/// <summary>
	/// Press phase: records in intIndex which target the finger landed on, and returns true when a
	/// target was hit. The same rects are rebuilt in the up and move handlers, so all three must
	/// change together.
	/// </summary>
	public virtual bool FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		// Touches count only in the scene named "scene3DLevel" and after Start's delay. The this
		// != null test uses Unity's overloaded equality, which is false once the component has
		// been destroyed.
		if(Application.loadedLevelName	==	"scene3DLevel"	&& 	isLoading == true && this != null)
		{
			// The purchase component sees the touch first. While its flow is open
			// (isInAppPurchase), this screen declines every touch it did not take.
			if(clsInAppPurchase.FingerGestures_OnFingerDown(fingerIndex, fingerPos))
			{
				return true;
			}else
			if(clsInAppPurchase.isInAppPurchase)
			{
				return false;
			}
				
			// Turns the touch into GUI space, where y runs down from the top. With Screen.height
			// 768, a touch at y 700 becomes y 68, near the top of the screen.
			Vector2	tmpFingerPos 	= new Vector2(fingerPos.x, Screen.height - fingerPos.y);
			
			if(new Rect(DDetect.X_COOR(15),DDetect.Y_COOR(15),DDetect.X_COOR(btnBackOver.width),DDetect.X_COOR(btnBackOver.height)).Contains(tmpFingerPos))
			{
				intIndex	=	BT_HOME;
				return true;
			}
		
		
			// Dalnelia has no rank check. The name button is tested first, then the portrait, and
			// both map to BT_DALNELIA.
			if(new Rect(DDetect.X_COOR(90),DDetect.Y_COOR(356),DDetect.X_COOR(btnDalnelia.width),DDetect.Y_COOR(btnDalnelia.height)).Contains(tmpFingerPos))
			{
				intIndex	=	BT_DALNELIA;
				return true;
			}else
			if(new Rect(DDetect.X_COOR(56),DDetect.Y_COOR(85),DDetect.X_COOR(bgDalnelia.width),DDetect.Y_COOR(bgDalnelia.height)).Contains(tmpFingerPos))
			{
				intIndex	=	BT_DALNELIA;
				return true;
			}else
			{
				// A character below lockLevel is skipped entirely. A touch on a locked portrait
				// therefore falls through to the -1 reset at the end.
				if(lockLevel >= 2)
				{
					if(new Rect(DDetect.X_COOR(404),DDetect.Y_COOR(356),DDetect.X_COOR(btnMango.width),DDetect.Y_COOR(btnMango.height)).Contains(tmpFingerPos))
					{
						intIndex	=	BT_MANGO;
						return true;
					}else
					if(new Rect(DDetect.X_COOR(370),DDetect.Y_COOR(125),DDetect.X_COOR(bgMango.width),DDetect.Y_COOR(bgMango.height)).Contains(tmpFingerPos))
					{
						intIndex	=	BT_MANGO;
						return true;
					}
				}
				
				if(lockLevel >= 3)
				{
					if(new Rect(DDetect.X_COOR(715),DDetect.Y_COOR(356),DDetect.X_COOR(btnRedRosey.width),DDetect.Y_COOR(btnRedRosey.height)).Contains(tmpFingerPos))
					{
						intIndex	=	BT_REDROSEY;
						return true;
					}else
					if(new Rect(DDetect.X_COOR(681),DDetect.Y_COOR(125),DDetect.X_COOR(bgRedRosey.width),DDetect.Y_COOR(bgRedRosey.height)).Contains(tmpFingerPos))
					{
						intIndex	=	BT_REDROSEY;
						return true;
					}
				}

				if(lockLevel >= 4)
				{				
					if(new Rect(DDetect.X_COOR(90),DDetect.Y_COOR(663),DDetect.X_COOR(btnVioletta.width),DDetect.Y_COOR(btnVioletta.height)).Contains(tmpFingerPos))
					{
						intIndex	=	BT_VIOLETTA;
						return true;
					}else
					if(new Rect(DDetect.X_COOR(57),DDetect.Y_COOR(438),DDetect.X_COOR(bgVioletta.width),DDetect.Y_COOR(bgVioletta.height)).Contains(tmpFingerPos))
					{
						intIndex	=	BT_VIOLETTA;
						return true;
					}
				}
				
				if(lockLevel >= 5)
				{
					if(new Rect(DDetect.X_COOR(404),DDetect.Y_COOR(663),DDetect.X_COOR(btnYahooey.width),DDetect.Y_COOR(btnYahooey.height)).Contains(tmpFingerPos))
					{
						intIndex	=	BT_YAHOOEY;
						return true;
					}else
					if(new Rect(DDetect.X_COOR(371),DDetect.Y_COOR(438),DDetect.X_COOR(bgYahooey.width),DDetect.Y_COOR(bgYahooey.height)).Contains(tmpFingerPos))
					{
						intIndex	=	BT_YAHOOEY;
						return true;
					}
				}
								
				if(lockLevel >= 6)
				{
					if(new Rect(DDetect.X_COOR(715),DDetect.Y_COOR(663),DDetect.X_COOR(btnKabluey.width),DDetect.Y_COOR(btnKabluey.height)).Contains(tmpFingerPos))
					{
						intIndex	=	BT_KABLUEY;
						return true;
					}else
					if(new Rect(DDetect.X_COOR(681),DDetect.Y_COOR(438),DDetect.X_COOR(bgKabluey.width),DDetect.Y_COOR(bgKabluey.height)).Contains(tmpFingerPos))
					{
						intIndex	=	BT_KABLUEY;
						return true;
					}
				}
				
				// The unlock rect is centred horizontally, and its top sits 1.5 button heights
				// above the bottom of the screen. With Screen.height 768 and a scaled height of
				// 100, it spans y 618 to 718, leaving 50 pixels below it.
				if(CLoadingPage.iUnlock == 0)
				{
					if(new Rect(Screen.width/2-DDetect.X_COOR(btnUnclock.width)/2,			Screen.height-1.5f*DDetect.Y_COOR(btnUnclock.height),		DDetect.X_COOR(btnUnclock.width),	DDetect.Y_COOR(btnUnclock.height)).Contains(tmpFingerPos))
					{
						intIndex	=	BT_PURCHASE;
						return true;
					}
				}
				
				// A touch on nothing clears any selection and returns false, so the event is not
				// claimed.
				intIndex 		= 	-1;
				return false;
			}
		}
			
		return false;
	}
	
	/// <summary>
	/// Release phase: acts only when the finger lifts inside the rect of the target recorded in
	/// intIndex. A press on one target and a release on another does nothing except clear intIndex.
	/// </summary>
	public virtual bool FingerGestures_OnFingerUp(int fingerIndex, Vector2 fingerPos,float timeHeldDown)
	{		
		if(Application.loadedLevelName	==	"scene3DLevel"	&& 	isLoading == true && this != null)
		{
			if(clsInAppPurchase.FingerGestures_OnFingerUp(fingerIndex, fingerPos, timeHeldDown))
			{
				return true;
			}else
			if(clsInAppPurchase.isInAppPurchase)
			{
				return false;
			}
			
			// The same y flip as in the press handler, so the rects line up with the ones
			// hit-tested there.
			Vector2	tmpFingerPos 	= new Vector2(fingerPos.x, Screen.height - fingerPos.y);
			if(new Rect(DDetect.X_COOR(15),DDetect.Y_COOR(15),DDetect.X_COOR(btnBackOver.width),DDetect.X_COOR(btnBackOver.height)).Contains(tmpFingerPos) &&
				intIndex == BT_HOME)
			{
				intIndex	=	-1;
				// Order matters here. The voice effect plays, the level change is queued, and only
				// then are references cleared, so the checks below must not run on them.
				clsStoryText.PlayVoiceButtonEffect();
				Application.LoadLevel("scene3DHomeScreen");
				destroy();
				return true;
			}
		
		
			// Picking a character publishes the chosen race scene and the intro assets through
			// static fields (ScriptGUI.NameScene, the CARIntroSequence paths and
			// GUILoading.levelToLoad), then loads the intro scene. The path strings are what later
			// loads look up, so they must match the resources exactly.
			if(new Rect(DDetect.X_COOR(90),DDetect.Y_COOR(356),DDetect.X_COOR(btnDalnelia.width),DDetect.Y_COOR(btnDalnelia.height)).Contains(tmpFingerPos) &&
				intIndex == BT_DALNELIA)
			{
				intIndex	=	-1;
				clsStoryText.PlayVoiceButtonEffect();
				// Removes the object named "Mouse Gestures" before leaving this scene.
				Destroy(GameObject.Find("Mouse Gestures"));
				ScriptGUI.NameScene				= "scene3DRacing_1";
				CARIntroSequence.pathCharacter  = "RGresources/Characters/Dalnelia_Scooter/Dalnelia_Waving";
				CARIntroSequence.pathMaterialShadow			=	"RGresources/Materials/shadow/shadow_dalnelia";
				CARIntroSequence.pathSoundIntro 			=	"RGresources/Audios/dalmeza/Dalnelia/kRR_Hi";
				
				CARIntroSequence.path_image_particle		=	"RGresources/Images/effect/dalnelia";
				
				GUILoading.levelToLoad 			= "scene3DRacing_1";
				Application.LoadLevel("scene3DARIntroSequence");
				destroy();
				return true;
			}else
			if(new Rect(DDetect.X_COOR(56),DDetect.Y_COOR(85),DDetect.X_COOR(bgDalnelia.width),DDetect.Y_COOR(bgDalnelia.height)).Contains(tmpFingerPos) &&
				intIndex == BT_DALNELIA)
			{
				intIndex	=	-1;
				clsStoryText.PlayVoiceButtonEffect();
				Destroy(GameObject.Find("Mouse Gestures"));
				
				ScriptGUI.NameScene				= "scene3DRacing_1";
				CARIntroSequence.pathCharacter  = "RGresources/Characters/Dalnelia_Scooter/Dalnelia_Waving";
				CARIntroSequence.pathMaterialShadow			=	"RGresources/Materials/shadow/shadow_dalnelia";
				CARIntroSequence.pathSoundIntro 			=	"RGresources/Audios/dalmeza/Dalnelia/kRR_Hi";
				GUILoading.levelToLoad 			= "scene3DRacing_1";
				
				CARIntroSequence.path_image_particle		=	"RGresources/Images/effect/dalnelia";
				
				Application.LoadLevel("scene3DARIntroSequence");
				destroy();
				return true;
			}else
			{
				// Mango's release paths run only at rank 2 or higher, matching the press test. The
				// fields set here are the same ones as for Dalnelia, with Mango's values.
				if(lockLevel >= 2)
				{
					if(new Rect(DDetect.X_COOR(404),DDetect.Y_COOR(356),DDetect.X_COOR(btnMango.width),DDetect.Y_COOR(btnMango.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_MANGO)
					{
						intIndex	=	-1;
						clsStoryText.PlayVoiceButtonEffect();
						ScriptGUI.NameScene				= "scene3DRacing_2";
						CARIntroSequence.pathCharacter  = "RGresources/Characters/Mango_RR/Mango_Waving";
						CARIntroSequence.pathMaterialShadow			=	"RGresources/Materials/shadow/shadow_mango";
						CARIntroSequence.pathSoundIntro 			=	"RGresources/Audios/dalmeza/Mango/mRR_Hi";
						
						CARIntroSequence.path_image_particle		=	"RGresources/Images/effect/mango";
						
						GUILoading.levelToLoad 			= "scene3DRacing_2";
						Application.LoadLevel("scene3DARIntroSequence");
						destroy();
						return true;
					}else
					if(new Rect(DDetect.X_COOR(370),DDetect.Y_COOR(125),DDetect.X_COOR(bgMango.width),DDetect.Y_COOR(bgMango.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_MANGO)
					{
						intIndex	=	-1;
						clsStoryText.PlayVoiceButtonEffect();
						ScriptGUI.NameScene				= "scene3DRacing_2";
						CARIntroSequence.pathCharacter  = "RGresources/Characters/Mango_RR/Mango_Waving";
						CARIntroSequence.pathMaterialShadow			=	"RGresources/Materials/shadow/shadow_mango";
						CARIntroSequence.pathSoundIntro 			=	"RGresources/Audios/dalmeza/Mango/mRR_Hi";
						GUILoading.levelToLoad 			= "scene3DRacing_2";
						
						CARIntroSequence.path_image_particle		=	"RGresources/Images/effect/mango";
						
						Application.LoadLevel("scene3DARIntroSequence");
						destroy();
						return true;
					}
				}
				// RedRosey needs rank 3. Both of its targets send the same scene and asset paths.
				if(lockLevel >= 3)
				{
					if(new Rect(DDetect.X_COOR(715),DDetect.Y_COOR(356),DDetect.X_COOR(btnRedRosey.width),DDetect.Y_COOR(btnRedRosey.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_REDROSEY)
					{
						intIndex	=	-1;
						clsStoryText.PlayVoiceButtonEffect();
						Destroy(GameObject.Find("Mouse Gestures"));
						ScriptGUI.NameScene				= "scene3DRacing_3";
						CARIntroSequence.pathCharacter  = "RGresources/Characters/RedRosey_Sledge/RedRosey_Waving";
						CARIntroSequence.pathMaterialShadow			=	"RGresources/Materials/shadow/shadow_redrosie";
						CARIntroSequence.pathSoundIntro 			=	"RGresources/Audios/dalmeza/Red Rosey/rrRR_Hi";
						GUILoading.levelToLoad 			= "scene3DRacing_3";
						
						CARIntroSequence.path_image_particle		=	"RGresources/Images/effect/redrosie";
						
						Application.LoadLevel("scene3DARIntroSequence");
						destroy();
						return true;
					}else
					if(new Rect(DDetect.X_COOR(681),DDetect.Y_COOR(125),DDetect.X_COOR(bgRedRosey.width),DDetect.Y_COOR(bgRedRosey.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_REDROSEY)
					{
						intIndex	=	-1;
						clsStoryText.PlayVoiceButtonEffect();
						ScriptGUI.NameScene				= "scene3DRacing_3";
						CARIntroSequence.pathCharacter  = "RGresources/Characters/RedRosey_Sledge/RedRosey_Waving";
						CARIntroSequence.pathMaterialShadow			=	"RGresources/Materials/shadow/shadow_redrosie";
						CARIntroSequence.pathSoundIntro 			=	"RGresources/Audios/dalmeza/Red Rosey/rrRR_Hi";
						GUILoading.levelToLoad 			= "scene3DRacing_3";
						
						CARIntroSequence.path_image_particle		=	"RGresources/Images/effect/redrosie";
						
						Application.LoadLevel("scene3DARIntroSequence");
						destroy();
						return true;
					}
				}
				
				// Violetta needs rank 4. Its targets are the bottom-left name button and portrait.
				if(lockLevel >= 4)
				{
					if(new Rect(DDetect.X_COOR(90),DDetect.Y_COOR(663),DDetect.X_COOR(btnVioletta.width),DDetect.Y_COOR(btnVioletta.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_VIOLETTA)
					{
						intIndex	=	-1;
						clsStoryText.PlayVoiceButtonEffect();
						ScriptGUI.NameScene				= "scene3DRacing_4";
						CARIntroSequence.pathCharacter  = "RGresources/Characters/Violetta_Scooter/Violetta_Waving";
						CARIntroSequence.pathMaterialShadow			=	"RGresources/Materials/shadow/shadow_violetta";
						CARIntroSequence.pathSoundIntro 			=	"RGresources/Audios/dalmeza/Violetta/vRR_Hi";
						GUILoading.levelToLoad			= "scene3DRacing_4";
						
						CARIntroSequence.path_image_particle		=	"RGresources/Images/effect/violetta";
						
						Application.LoadLevel("scene3DARIntroSequence");
						destroy();
						return true;
					}else
					if(new Rect(DDetect.X_COOR(57),DDetect.Y_COOR(438),DDetect.X_COOR(bgVioletta.width),DDetect.Y_COOR(bgVioletta.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_VIOLETTA)
					{
						intIndex	=	-1;
						clsStoryText.PlayVoiceButtonEffect();
						ScriptGUI.NameScene				= "scene3DRacing_4";
						CARIntroSequence.pathCharacter  = "RGresources/Characters/Violetta_Scooter/Violetta_Waving";
						CARIntroSequence.pathMaterialShadow			=	"RGresources/Materials/shadow/shadow_violetta";
						CARIntroSequence.pathSoundIntro 			=	"RGresources/Audios/dalmeza/Violetta/vRR_Hi";
						
						CARIntroSequence.path_image_particle		=	"RGresources/Images/effect/violetta";
						
						GUILoading.levelToLoad			= "scene3DRacing_4";
						Application.LoadLevel("scene3DARIntroSequence");
						destroy();
						return true;
					}
				}
				
				// Yahooey needs rank 5. Its targets are the bottom-centre name button and
				// portrait.
				if(lockLevel >= 5)
				{
					if(new Rect(DDetect.X_COOR(404),DDetect.Y_COOR(663),DDetect.X_COOR(btnYahooey.width),DDetect.Y_COOR(btnYahooey.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_YAHOOEY)
					{
						clsStoryText.PlayVoiceButtonEffect();
						ScriptGUI.NameScene				= "scene3DRacing_5";
						CARIntroSequence.pathCharacter  = "RGresources/Characters/Yahooey_RR/Yahooey_Waving";
						CARIntroSequence.pathMaterialShadow			=	"RGresources/Materials/shadow/shadow_yahooey";
						CARIntroSequence.pathSoundIntro 			=	"RGresources/Audios/dalmeza/Yahooey/yRR_Hi";
						
						CARIntroSequence.path_image_particle		=	"RGresources/Images/effect/yahooey";
						
						GUILoading.levelToLoad			= "scene3DRacing_5";
						Application.LoadLevel("scene3DARIntroSequence");
						destroy();
						return true;
					}else
					if(new Rect(DDetect.X_COOR(371),DDetect.Y_COOR(438),DDetect.X_COOR(bgYahooey.width),DDetect.Y_COOR(bgYahooey.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_YAHOOEY)
					{
						intIndex	=	-1;
						clsStoryText.PlayVoiceButtonEffect();
						ScriptGUI.NameScene				= "scene3DRacing_5";
						CARIntroSequence.pathCharacter  = "RGresources/Characters/Yahooey_RR/Yahooey_Waving";
						CARIntroSequence.pathMaterialShadow			=	"RGresources/Materials/shadow/shadow_yahooey";
						CARIntroSequence.pathSoundIntro 			=	"RGresources/Audios/dalmeza/Yahooey/yRR_Hi";
						
						CARIntroSequence.path_image_particle		=	"RGresources/Images/effect/yahooey";
						
						GUILoading.levelToLoad			= "scene3DRacing_5";
						Application.LoadLevel("scene3DARIntroSequence");
						destroy();
						return true;
					}
				}
				
				// Kabluey needs rank 6, and its targets are in the bottom-right slot. Offline,
				// Start forces rank 6, which opens this branch.
				if(lockLevel >= 6)
				{				
					if(new Rect(DDetect.X_COOR(715),DDetect.Y_COOR(663),DDetect.X_COOR(btnKabluey.width),DDetect.Y_COOR(btnKabluey.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_KABLUEY)
					{
						intIndex	=	BT_KABLUEY;
						clsStoryText.PlayVoiceButtonEffect();
						ScriptGUI.NameScene				= "scene3DRacing_6";	
						CARIntroSequence.pathCharacter  = "RGresources/Characters/KaBluey_RR/KaBluey_Waving";
						CARIntroSequence.pathMaterialShadow			=	"RGresources/Materials/shadow/shadow_kabluey";
						CARIntroSequence.pathSoundIntro 			=	"RGresources/Audios/dalmeza/KaBluey/kRR_Hi";
						
						GUILoading.levelToLoad			= "scene3DRacing_6";
						CARIntroSequence.path_image_particle		=	"RGresources/Images/effect/kabluey";
						Application.LoadLevel("scene3DARIntroSequence");
						destroy();
						return true;
					}else
					if(new Rect(DDetect.X_COOR(681),DDetect.Y_COOR(438),DDetect.X_COOR(bgKabluey.width),DDetect.Y_COOR(bgKabluey.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_KABLUEY)
					{
						intIndex	=	-1;
						clsStoryText.PlayVoiceButtonEffect();

						ScriptGUI.NameScene				= "scene3DRacing_6";
						CARIntroSequence.pathCharacter  = "RGresources/Characters/KaBluey_RR/KaBluey_Waving";
						CARIntroSequence.pathMaterialShadow			=	"RGresources/Materials/shadow/shadow_kabluey";
						CARIntroSequence.pathSoundIntro 			=	"RGresources/Audios/dalmeza/KaBluey/kRR_Hi";
						GUILoading.levelToLoad			= "scene3DRacing_6";
						
						CARIntroSequence.path_image_particle		=	"RGresources/Images/effect/kabluey";
						
						Application.LoadLevel("scene3DARIntroSequence");
						destroy();
						return true;
					}
				}
				
				// Releasing on the unlock button opens the purchase flow by setting
				// isInAppPurchase. From then on, each handler passes touches to ClsInAppPurchase
				// and declines the rest.
				if(CLoadingPage.iUnlock == 0)
				{
					if(new Rect(Screen.width/2-DDetect.X_COOR(btnUnclock.width)/2,			Screen.height-1.5f*DDetect.Y_COOR(btnUnclock.height),		DDetect.X_COOR(btnUnclock.width),	DDetect.Y_COOR(btnUnclock.height)).Contains(tmpFingerPos)	&&
						intIndex == BT_PURCHASE)
					{
						intIndex = -1;
						clsInAppPurchase.isInAppPurchase	=	true;
						return true;
					}
				}
				
				// The release missed the recorded target, so the selection is cleared and the
				// touch is not claimed.
				intIndex 		= 	-1;
				return false;
			}		
		}
		
		return false;
	}
	
	/// <summary>
	/// Waits the given number of seconds, then starts FadeOutText as a coroutine on clsStoryText
	/// itself, so that component runs the fade. The null check skips the fade when no ClsStoryText
	/// is present.
	/// </summary>
	public virtual IEnumerator fadeOutText(float delay)
	{	
		yield return new WaitForSeconds(delay);
		if(clsStoryText	!=	null)
			clsStoryText.StartCoroutine(clsStoryText.FadeOutText());
		yield break;
	}
	
	/// <summary>
	/// Drag phase: keeps intIndex only while the finger stays inside the target it was pressed on.
	/// Sliding off sets intIndex to -1, which drops the highlight and cancels the tap. Sliding back
	/// does not restore it, because every test also requires intIndex to already equal that target.
	/// </summary>
	public virtual bool FingerGestures_OnFingerMove(int fingerIndex, Vector2 fingerPos)
	{
		if(Application.loadedLevelName	==	"scene3DLevel"	&& 	isLoading == true && this != null)
		{
			if(clsInAppPurchase.FingerGestures_OnFingerMove(fingerIndex, fingerPos))
			{
				return true;
			}else
			if(clsInAppPurchase.isInAppPurchase)
			{
				return false;
			}
			
			Vector2	tmpFingerPos 	= new Vector2(fingerPos.x, Screen.height - fingerPos.y);
			
			// Each check pairs the target's rect with its id, so a finger pressed elsewhere that
			// moves over Home does not select Home.
			if(new Rect(DDetect.X_COOR(15),DDetect.Y_COOR(15),DDetect.X_COOR(btnBackOver.width),DDetect.X_COOR(btnBackOver.height)).Contains(tmpFingerPos) &&
				intIndex == BT_HOME)
			{
				intIndex	=	BT_HOME;
				return true;
			}
		
		
			if(new Rect(DDetect.X_COOR(90),DDetect.Y_COOR(356),DDetect.X_COOR(btnDalnelia.width),DDetect.Y_COOR(btnDalnelia.height)).Contains(tmpFingerPos) &&
				intIndex == BT_DALNELIA)
			{
				intIndex	=	BT_DALNELIA;
				return true;
			}else
			if(new Rect(DDetect.X_COOR(56),DDetect.Y_COOR(85),DDetect.X_COOR(bgDalnelia.width),DDetect.Y_COOR(bgDalnelia.height)).Contains(tmpFingerPos) &&
				intIndex == BT_DALNELIA)
			{
				intIndex	=	BT_DALNELIA;
				return true;
			}else
			{
				// The rank checks match the press handler, so a locked target can never be the
				// recorded one.
				if(lockLevel >= 2)
				{
					if(new Rect(DDetect.X_COOR(404),DDetect.Y_COOR(356),DDetect.X_COOR(btnMango.width),DDetect.Y_COOR(btnMango.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_MANGO)
					{
						intIndex	=	BT_MANGO;
						return true;
					}else
					if(new Rect(DDetect.X_COOR(370),DDetect.Y_COOR(125),DDetect.X_COOR(bgMango.width),DDetect.Y_COOR(bgMango.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_MANGO)
					{
						intIndex	=	BT_MANGO;
						return true;
					}
				}
				if(lockLevel >= 3)
				{
					if(new Rect(DDetect.X_COOR(715),DDetect.Y_COOR(356),DDetect.X_COOR(btnRedRosey.width),DDetect.Y_COOR(btnRedRosey.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_REDROSEY)
					{
						intIndex	=	BT_REDROSEY;
						return true;
					}else
					if(new Rect(DDetect.X_COOR(681),DDetect.Y_COOR(125),DDetect.X_COOR(bgRedRosey.width),DDetect.Y_COOR(bgRedRosey.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_REDROSEY)
					{
						intIndex	=	BT_REDROSEY;
						return true;
					}
				}
				
				if(lockLevel >= 4)
				{
					if(new Rect(DDetect.X_COOR(90),DDetect.Y_COOR(663),DDetect.X_COOR(btnVioletta.width),DDetect.Y_COOR(btnVioletta.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_VIOLETTA)
					{
						intIndex	=	BT_VIOLETTA;
						return true;
					}else
					if(new Rect(DDetect.X_COOR(57),DDetect.Y_COOR(438),DDetect.X_COOR(bgVioletta.width),DDetect.Y_COOR(bgVioletta.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_VIOLETTA)
					{
						intIndex	=	BT_VIOLETTA;
						return true;
					}
				}
				
				if(lockLevel >= 5)
				{
					if(new Rect(DDetect.X_COOR(404),DDetect.Y_COOR(663),DDetect.X_COOR(btnYahooey.width),DDetect.Y_COOR(btnYahooey.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_YAHOOEY)
					{
						intIndex	=	BT_YAHOOEY;
						return true;
					}else
					if(new Rect(DDetect.X_COOR(371),DDetect.Y_COOR(438),DDetect.X_COOR(bgYahooey.width),DDetect.Y_COOR(bgYahooey.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_YAHOOEY)
					{
						intIndex	=	BT_YAHOOEY;
						return true;
					}
				}
				
				if(lockLevel >= 6)
				{
					if(new Rect(DDetect.X_COOR(715),DDetect.Y_COOR(663),DDetect.X_COOR(btnKabluey.width),DDetect.Y_COOR(btnKabluey.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_KABLUEY)
					{
						intIndex	=	BT_KABLUEY;
						return true;
					}else
					if(new Rect(DDetect.X_COOR(681),DDetect.Y_COOR(438),DDetect.X_COOR(bgKabluey.width),DDetect.Y_COOR(bgKabluey.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_KABLUEY)
					{
						intIndex	=	BT_KABLUEY;
						return true;
					}
				}
				
				// The unlock button is tracked only while it is visible, that is, while iUnlock is
				// 0.
				if(CLoadingPage.iUnlock == 0)
				{
					if(new Rect(Screen.width/2-DDetect.X_COOR(btnUnclock.width)/2,			Screen.height-1.5f*DDetect.Y_COOR(btnUnclock.height),		DDetect.X_COOR(btnUnclock.width),	DDetect.Y_COOR(btnUnclock.height)).Contains(tmpFingerPos)  &&
						intIndex == BT_PURCHASE)
					{
						intIndex	=	BT_PURCHASE;
						return true;
					}
				}
				
				// The finger has left its target. The selection is cleared and the release handler
				// will find nothing to act on.
				intIndex 		= 	-1;
				return false;
			}
		}
			
		return false;
	}
	
	/// <summary>
	/// Subscribed to the stationary and drag-move events. Its body is empty, so those events do
	/// nothing here.
	/// </summary>
	public virtual void OnMoveCallback(int fingerIndex, Vector2 fingerPos)
	{
	}

	/// <summary>
	/// Draws the screen. Draw order sets stacking: backdrop, title, portraits, home button, name
	/// buttons, lock icons, download text, unlock button, with each later draw on top.
	/// </summary>
	public virtual void OnGUI()
	{
		// Picks up any change to staticLevel made elsewhere. The button art is reloaded only when
		// the rank differs, not on every call.
		if(lockLevel	!=	staticLevel)
		{
			lockLevel	=	staticLevel;
			
			loadButtons();
		}
		// Also stops drawing after destroy() has cleared the textures.
		if(rotateBG	==	null)
			return;
		// Time-based rotation of 10 degrees per second, whatever the frame rate. It steps on the
		// repaint event only, once a frame.
		if(Event.current.type == EventType.Repaint)
			rotateBG.gameObject.transform.Rotate (0, 0, 10 * Time.deltaTime);
		
				
		// Fills the whole screen with the backdrop; everything after draws over it.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),bg);
		GUI.DrawTexture(new Rect(Screen.width/2-DDetect.X_COOR(selectWorld.width)/2,			DDetect.Y_COOR(40),		DDetect.X_COOR(selectWorld.width),	DDetect.Y_COOR(selectWorld.height)),selectWorld);
		
		// A portrait shows its "_Over" texture while its id is in intIndex, so the pressed or
		// dragged target is highlighted. The rect is still sized from the plain texture.
		if(intIndex	==	BT_DALNELIA)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(56),DDetect.Y_COOR(85),DDetect.X_COOR(bgDalnelia.width),DDetect.Y_COOR(bgDalnelia.height)),bgDalneliaOver);	
		}else
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(56),DDetect.Y_COOR(85),DDetect.X_COOR(bgDalnelia.width),DDetect.Y_COOR(bgDalnelia.height)),bgDalnelia);			
		}
		
		if(intIndex	==	BT_MANGO)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(370),DDetect.Y_COOR(125),DDetect.X_COOR(bgMango.width),DDetect.Y_COOR(bgMango.height)),bgMangoOver);	
		}else
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(370),DDetect.Y_COOR(125),DDetect.X_COOR(bgMango.width),DDetect.Y_COOR(bgMango.height)),bgMango);			
		}
		
		if(intIndex	==	BT_REDROSEY)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(681),DDetect.Y_COOR(125),DDetect.X_COOR(bgRedRosey.width),DDetect.Y_COOR(bgRedRosey.height)),bgRedRoseyOver);	
		}else
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(681),DDetect.Y_COOR(125),DDetect.X_COOR(bgRedRosey.width),DDetect.Y_COOR(bgRedRosey.height)),bgRedRosey);			
		}
		
		if(intIndex	==	BT_KABLUEY)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(681),DDetect.Y_COOR(438),DDetect.X_COOR(bgKabluey.width),DDetect.Y_COOR(bgKabluey.height)),bgKablueyOver);		
		}else
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(681),DDetect.Y_COOR(438),DDetect.X_COOR(bgKabluey.width),DDetect.Y_COOR(bgKabluey.height)),bgKabluey);				
		}
		
		if(intIndex	==	BT_VIOLETTA)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(57),DDetect.Y_COOR(438),DDetect.X_COOR(bgVioletta.width),DDetect.Y_COOR(bgVioletta.height)),bgViolettaOver);
		}else
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(57),DDetect.Y_COOR(438),DDetect.X_COOR(bgVioletta.width),DDetect.Y_COOR(bgVioletta.height)),bgVioletta);			
		}
		
		if(intIndex	==	BT_YAHOOEY)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(371),DDetect.Y_COOR(438),DDetect.X_COOR(bgYahooey.width),DDetect.Y_COOR(bgYahooey.height)),bgYahooeyOver);
		}else
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(371),DDetect.Y_COOR(438),DDetect.X_COOR(bgYahooey.width),DDetect.Y_COOR(bgYahooey.height)),bgYahooey);			
		}
		
		// The home button switches to its pressed texture while intIndex holds BT_HOME.
		if(intIndex	==	BT_HOME)
		{		
			GUI.DrawTexture(new Rect(DDetect.X_COOR(15),DDetect.Y_COOR(15),DDetect.X_COOR(btnBackOver.width),DDetect.X_COOR(btnBackOver.height)),btnBackOver);
		}else
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(15),DDetect.Y_COOR(15),DDetect.X_COOR(btnBack.width),DDetect.X_COOR(btnBack.height)),btnBack);			
		}	
		// The name-button highlight is sized from the "_Over" texture, unlike the portraits above,
		// which use the plain texture's size.
		if(intIndex	==	BT_DALNELIA)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(90),DDetect.Y_COOR(356),DDetect.X_COOR(btnDalneliaOver.width),DDetect.Y_COOR(btnDalneliaOver.height)),btnDalneliaOver);
		}else
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(90),DDetect.Y_COOR(356),DDetect.X_COOR(btnDalnelia.width),DDetect.Y_COOR(btnDalnelia.height)),btnDalnelia);
		}
		
		if(intIndex	==	BT_MANGO)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(404),DDetect.Y_COOR(356),DDetect.X_COOR(btnMangoOver.width),DDetect.Y_COOR(btnMangoOver.height)),btnMangoOver);
		}else
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(404),DDetect.Y_COOR(356),DDetect.X_COOR(btnMango.width),DDetect.Y_COOR(btnMango.height)),btnMango);
		}
		
		if(intIndex	==	BT_REDROSEY)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(715),DDetect.Y_COOR(356),DDetect.X_COOR(btnRedRoseyOver.width),DDetect.Y_COOR(btnRedRoseyOver.height)),btnRedRoseyOver);
		}else
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(715),DDetect.Y_COOR(356),DDetect.X_COOR(btnRedRosey.width),DDetect.Y_COOR(btnRedRosey.height)),btnRedRosey);
		}
		
		if(intIndex	==	BT_VIOLETTA)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(90),DDetect.Y_COOR(663),DDetect.X_COOR(btnViolettaOver.width),DDetect.Y_COOR(btnViolettaOver.height)),btnViolettaOver);
		}else
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(90),DDetect.Y_COOR(663),DDetect.X_COOR(btnVioletta.width),DDetect.Y_COOR(btnVioletta.height)),btnVioletta);
		}
		
		if(intIndex	==	BT_YAHOOEY)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(404),DDetect.Y_COOR(663),DDetect.X_COOR(btnYahooeyOver.width),DDetect.Y_COOR(btnYahooeyOver.height)),btnYahooeyOver);
		}else
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(404),DDetect.Y_COOR(663),DDetect.X_COOR(btnYahooey.width),DDetect.Y_COOR(btnYahooey.height)),btnYahooey);
		}
		
		if(intIndex	==	BT_KABLUEY)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(715),DDetect.Y_COOR(663),DDetect.X_COOR(btnKablueyOver.width),DDetect.Y_COOR(btnKablueyOver.height)),btnKablueyOver);
		}else
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(715),DDetect.Y_COOR(663),DDetect.X_COOR(btnKabluey.width),DDetect.Y_COOR(btnKabluey.height)),btnKabluey);
		}
		
		// Lock icons are drawn after the portraits and buttons, so each covers its portrait's
		// top-left corner. A character at or above lockLevel gets no icon.
		if(lockLevel < 2)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(370),DDetect.Y_COOR(125),DDetect.X_COOR(bgLockMango.width),DDetect.Y_COOR(bgLockMango.height)),bgLockMango);
		}
		if(lockLevel < 3)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(681),DDetect.Y_COOR(125),DDetect.X_COOR(bgLockRedRosey.width),DDetect.Y_COOR(bgLockRedRosey.height)),bgLockRedRosey);
		}
		if(lockLevel < 4)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(57),DDetect.Y_COOR(438),DDetect.X_COOR(bgLockVioletta.width),DDetect.Y_COOR(bgLockVioletta.height)),bgLockVioletta);
		}
		if(lockLevel < 5)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(371),DDetect.Y_COOR(438),DDetect.X_COOR(bgLockYahooey.width),DDetect.Y_COOR(bgLockYahooey.height)),bgLockYahooey);
		}
		if(lockLevel < 6)
		{
			GUI.DrawTexture(new Rect(DDetect.X_COOR(681),DDetect.Y_COOR(438),DDetect.X_COOR(bgLockKabluey.width),DDetect.Y_COOR(bgLockKabluey.height)),bgLockKabluey);
		}
		// While iUnlock is nonzero, the label sits over the next character to unlock. lockLevel 1
		// puts it on Mango, 2 on RedRosey, 3 on Violetta, 4 on Yahooey and 5 on Kabluey. At 6 or
		// more no case matches, so nothing is shown. For example, lockLevel 3 with percentDownload
		// 40 shows "Downloading 40%" over Violetta.
		if(CLoadingPage.iUnlock != 0)
		{
			switch(lockLevel)
			{
			case 1:
				{
					// The rect borrows the lock icon's size. Once percentDownload reaches 100, the
					// label disappears.
					if(percentDownload < 100)
					GUI.Label(new Rect(DDetect.X_COOR(365),DDetect.Y_COOR(192),DDetect.X_COOR(bgLockMango.width),DDetect.Y_COOR(bgLockMango.height)),"Downloading "+percentDownload+"%",styleLabel);
					break;
				}
			case 2:
				{
					if(percentDownload < 100)
					GUI.Label(new Rect(DDetect.X_COOR(678),DDetect.Y_COOR(192),DDetect.X_COOR(bgLockRedRosey.width),DDetect.Y_COOR(bgLockRedRosey.height)),"Downloading "+percentDownload+"%",styleLabel);
					break;
				}
			case 3:
				{
					if(percentDownload < 100)
					GUI.Label(new Rect(DDetect.X_COOR(52),DDetect.Y_COOR(505),DDetect.X_COOR(bgLockVioletta.width),DDetect.Y_COOR(bgLockVioletta.height)),"Downloading "+percentDownload+"%",styleLabel);
					break;
				}
			case 4:
				{
					if(percentDownload < 100)
					GUI.Label(new Rect(DDetect.X_COOR(365),DDetect.Y_COOR(505),DDetect.X_COOR(bgLockYahooey.width),DDetect.Y_COOR(bgLockYahooey.height)),"Downloading "+percentDownload+"%",styleLabel);
					break;
				}
			case 5:
				{
					if(percentDownload < 100)
					GUI.Label(new Rect(DDetect.X_COOR(678),DDetect.Y_COOR(505),DDetect.X_COOR(bgLockKabluey.width),DDetect.Y_COOR(bgLockKabluey.height)),"Downloading "+percentDownload+"%",styleLabel);
					break;
				}
			}
		}
		
		// The unlock button appears only while iUnlock is 0, the same condition under which the
		// touch handlers test it. It shows its pressed texture while intIndex is BT_PURCHASE.
		if(CLoadingPage.iUnlock == 0)
		{
			if(intIndex	==	BT_PURCHASE)
			{
				GUI.DrawTexture(new Rect(Screen.width/2-DDetect.X_COOR(btnUnclock.width)/2,			Screen.height-1.5f*DDetect.Y_COOR(btnUnclock.height),		DDetect.X_COOR(btnUnclock.width),	DDetect.Y_COOR(btnUnclock.height)),btnUnclockOver);	
			}else
			{
				GUI.DrawTexture(new Rect(Screen.width/2-DDetect.X_COOR(btnUnclock.width)/2,			Screen.height-1.5f*DDetect.Y_COOR(btnUnclock.height),		DDetect.X_COOR(btnUnclock.width),	DDetect.Y_COOR(btnUnclock.height)),btnUnclock);		
			}	
		}
	}

	public virtual void Main()
	{
	}
}
