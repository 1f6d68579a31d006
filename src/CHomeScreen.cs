/*
 * Runs the home screen of a Unity scene. After Start, the initHomeScreen coroutine loads every
 * button texture and sets isLoading; OnGUI then draws the buttons and the touch handlers begin to
 * respond. The FingerGestures handlers treat a tap as press and release on the same button.
 * Finger-down records the button in intIndex, finger-move drops it once the finger leaves that
 * button, and finger-up acts only if the finger is still on it. Every touch goes to
 * ClsInAppPurchase first, and a non -1 chooseScreen blocks all home-screen input. The actions play
 * effects, toggle a sliding share bar (runHeight), send share messages or load another scene,
 * after which destroy() clears the textures.
 */
using System;

[Serializable]
public class CHomeScreen : UnityEngine.MonoBehaviour
{
	private UnityEngine.Texture btnDalneliaWorld;

	private UnityEngine.Texture btnDalneliaWorldOver;

	private UnityEngine.Texture btnRacing;

	private UnityEngine.Texture btnRacingOver;

	private UnityEngine.Texture btnMeetDalmeza;

	private UnityEngine.Texture btnMeetDalmezaOver;

	private UnityEngine.Texture btnParents;

	private UnityEngine.Texture btnParentsOver;

	private UnityEngine.GUIStyle buttonStyle;

	/// <summary>
	/// Id of the button under the finger, set by finger-down and finger-move and read by finger-up
	/// and OnGUI; -1 means none is pressed, and OnGUI draws that button's "over" texture.
	/// </summary>
	private int intIndex;

	/// <summary>
	/// Left at its default 0 by the constructor, so it is the play button's id and stays distinct
	/// from the "none" value -1.
	/// </summary>
	private int BT_WORLD;

	private int BT_RG;

	private int BT_MEET;

	private int BT_PARENTS;

	private int BT_PURCHASE;

	private int BT_SHARE;

	private int BT_FB;

	private int BT_TWITTER;

	private int BT_EMAIL;

	private ClsStoryText clsStoryText;

	/// <summary>
	/// Gates OnGUI and all three touch handlers. It becomes true only after initHomeScreen has
	/// loaded the textures and waited, and destroy() sets it false before it nulls them.
	/// </summary>
	private bool isLoading;

	private UnityEngine.Texture btnPurchase;

	private UnityEngine.Texture btnPurchaseOver;

	private UnityEngine.Texture btnShare;

	private UnityEngine.Texture btnShareOver;

	private UnityEngine.Texture btnFB;

	private UnityEngine.Texture btnFBOver;

	private UnityEngine.Texture btnTwitter;

	private UnityEngine.Texture btnTwitterOver;

	private UnityEngine.Texture btnEmail;

	private UnityEngine.Texture btnEmailOver;

	/// <summary>
	/// Background of the share bar. Its height is the bar's fully open height and the target that
	/// runHeight animates toward.
	/// </summary>
	private UnityEngine.Texture bar;

	/// <summary>
	/// -1 while the screen takes input. Any other value (1 or 3 here) makes every touch handler
	/// return false at once, so a chosen action cannot fire twice. EnableChooseHome puts it back to
	/// -1.
	/// </summary>
	private int chooseScreen;

	private UnityEngine.GameObject plane;

	/// <summary>
	/// Whether the share bar should be opening (true) or closing (false); the share button flips
	/// it.
	/// </summary>
	private bool boolShare;

	/// <summary>
	/// Current drawn height of the share bar, moved 15 toward bar.height or 0 on each OnGUI call.
	/// The Facebook, Twitter and email buttons react only when it equals bar.height exactly.
	/// </summary>
	private float runHeight;

	private ClsInAppPurchase clsInAppPurchase;

	/// <summary>
	/// Sets the button ids 1 to 8 and the "none" state (-1) for intIndex and chooseScreen; Start
	/// sets the same reset values again.
	/// </summary>
	public CHomeScreen()
	{
		intIndex = -1;
		BT_RG = 1;
		BT_MEET = 2;
		BT_PARENTS = 3;
		BT_PURCHASE = 4;
		BT_SHARE = 5;
		BT_FB = 6;
		BT_TWITTER = 7;
		BT_EMAIL = 8;
		chooseScreen = -1;
	}

	/// <summary>
	/// Unity calls OnEnable before Start, so the touch handlers are already subscribed here; they
	/// do nothing until isLoading turns true.
	/// </summary>
	public virtual void Start()
	{
		isLoading = false;
		// A Unity coroutine runs up to its first yield inside this call, so all textures and
		// clsStoryText exist before the following lines run.
		StartCoroutine_Auto(initHomeScreen());
		intIndex = -1;
		chooseScreen = -1;
		boolShare = false;
		// GameObject.Find returns null when no object has this name, and the guiTexture access
		// below would then throw.
		plane = UnityEngine.GameObject.Find("Background Image");
		// Stretches the background GUITexture over the whole screen, centred on its transform. For
		// example, a 1280x720 screen gives an inset of x -640, y -360, width 1280, height 720.
		// Integer division rounds odd sizes toward zero.
		// Rect is a struct, so the change is made on a copy and assigned back. Setting a field on
		// the property result would not change the texture.
		UnityEngine.Rect pixelInset = plane.guiTexture.pixelInset;
		pixelInset.x = -UnityEngine.Screen.width / 2;
		pixelInset.y = -UnityEngine.Screen.height / 2;
		pixelInset.width = UnityEngine.Screen.width;
		pixelInset.height = UnityEngine.Screen.height;
		plane.guiTexture.pixelInset = pixelInset;
		UnityEngine.Debug.Log("path android: " + UnityEngine.Application.persistentDataPath);
		// The touch handlers call clsInAppPurchase without a null check. They reach it only after
		// isLoading turns true, which is 0.5 s after Start has already assigned it.
		clsInAppPurchase = (ClsInAppPurchase)(object)((UnityEngine.Component)this).GetComponent("ClsInAppPurchase");
	}

	/// <summary>
	/// Loads each normal and "over" texture from Resources. Resources.Load gives null for a missing
	/// path, and OnGUI would then throw when it reads that texture's width.
	/// </summary>
	public virtual System.Collections.IEnumerator initHomeScreen()
	{
		buttonStyle = new UnityEngine.GUIStyle();
		btnDalneliaWorld = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/play_btn", typeof(UnityEngine.Texture2D));
		btnDalneliaWorldOver = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/play_btn_over", typeof(UnityEngine.Texture2D));
		btnRacing = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/rainbow", typeof(UnityEngine.Texture2D));
		btnRacingOver = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/rainbow_over", typeof(UnityEngine.Texture2D));
		btnMeetDalmeza = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/meet_the_dalmeza", typeof(UnityEngine.Texture2D));
		btnMeetDalmezaOver = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/meet_the_dalmeza_over", typeof(UnityEngine.Texture2D));
		btnParents = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/hey_mom_dad", typeof(UnityEngine.Texture2D));
		btnParentsOver = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/hey_mom_dad_over", typeof(UnityEngine.Texture2D));
		btnPurchase = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/purchase_btn", typeof(UnityEngine.Texture2D));
		btnPurchaseOver = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/purchase_btn_over", typeof(UnityEngine.Texture2D));
		btnShare = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/sharing_btn", typeof(UnityEngine.Texture2D));
		btnShareOver = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/sharing_btn_over", typeof(UnityEngine.Texture2D));
		btnFB = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/fb_btn", typeof(UnityEngine.Texture2D));
		btnFBOver = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/fb_btn_over", typeof(UnityEngine.Texture2D));
		btnTwitter = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/tw_btn", typeof(UnityEngine.Texture2D));
		btnTwitterOver = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/tw_btn_over", typeof(UnityEngine.Texture2D));
		btnEmail = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/email_btn", typeof(UnityEngine.Texture2D));
		btnEmailOver = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/email_btn_over", typeof(UnityEngine.Texture2D));
		bar = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GUIresources/HomeScreen/share_bg", typeof(UnityEngine.Texture2D));
		// clsStoryText plays every sound on this screen, and fadeOutText also uses it; destroy()
		// leaves it in place.
		clsStoryText = (ClsStoryText)gameObject.AddComponent("ClsStoryText");
		// Waits half a second before playing the home voice and enabling drawing and input.
		yield return new UnityEngine.WaitForSeconds(0.5f);
		clsStoryText.PlayVoiceBackgroundHomScreen();
		isLoading = true;
	}

	/// <summary>
	/// Called right after a scene load starts. Clearing isLoading first stops OnGUI and the
	/// handlers before they can read the textures nulled below.
	/// </summary>
	public virtual void destroy()
	{
		isLoading = false;
		btnDalneliaWorld = null;
		btnDalneliaWorldOver = null;
		btnRacing = null;
		btnRacingOver = null;
		btnMeetDalmeza = null;
		btnMeetDalmezaOver = null;
		btnParents = null;
		btnParentsOver = null;
		buttonStyle = null;
		btnPurchase = null;
		btnPurchaseOver = null;
		btnShare = null;
		btnShareOver = null;
		btnFB = null;
		btnFBOver = null;
		btnTwitter = null;
		btnTwitterOver = null;
		btnEmail = null;
		btnEmailOver = null;
		bar = null;
	}

	/// <summary>
	/// Every handler added here must be removed in OnDisable. Otherwise
	/// the static FingerGestures events keep calling this object after it is disabled or destroyed.
	/// </summary>
	public virtual void OnEnable()
	{
		FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp += FingerGestures_OnFingerUp;
		// Both stationary and drag-move events go to OnMoveCallback, which has an empty body.
		FingerGestures.OnFingerStationary += OnMoveCallback;
		FingerGestures.OnFingerMove += FingerGestures_OnFingerMove;
		FingerGestures.OnFingerDragMove += OnMoveCallback;
	}

	public virtual void OnDisable()
	{
		FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
		FingerGestures.OnFingerUp -= FingerGestures_OnFingerUp;
		FingerGestures.OnFingerStationary -= OnMoveCallback;
		FingerGestures.OnFingerMove -= FingerGestures_OnFingerMove;
		FingerGestures.OnFingerDragMove -= OnMoveCallback;
	}

	/// <summary>
	/// Press step of a tap. It records which button the finger came down on, in the same order of
	/// checks as the other two handlers, and returns true when this screen or the purchase
	/// component took the touch.
	/// </summary>
	public virtual bool FingerGestures_OnFingerDown(int fingerIndex, UnityEngine.Vector2 fingerPos)
	{
		bool result;
		// A chosen action is in progress, so the touch is ignored.
		if (chooseScreen != -1)
		{
			result = false;
		}
		else if (UnityEngine.Application.loadedLevelName == "scene3DHomeScreen" && isLoading && this != null)
		{
			// The purchase component gets the touch first; when it handles it, the home buttons
			// are not checked.
			if (clsInAppPurchase.FingerGestures_OnFingerDown(fingerIndex, fingerPos))
			{
				result = true;
			}
			else if (clsInAppPurchase.isInAppPurchase)
			{
				// While a purchase is in progress, touches the purchase component rejects are not
				// passed to the home buttons.
				result = false;
			}
			else
			{
				// Flips y so the touch lies in the same top-down space as the GUI rectangles drawn
				// in OnGUI. For example, on a 720-high screen a touch at y 700 becomes y 20, near
				// the top.
				UnityEngine.Vector2 tmpFingerPos = new UnityEngine.Vector2(fingerPos.x, (float)UnityEngine.Screen.height - fingerPos.y);
				// Each Rect here must match the one OnGUI draws and the ones in the finger-up and
				// finger-move handlers; change all four places together or taps will miss their
				// buttons.
				if (new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2) + (float)DDetect.X_COOR(192), (float)DDetect.Y_COOR(35), (float)DDetect.Y_COOR(btnDalneliaWorldOver.width), (float)DDetect.Y_COOR(btnDalneliaWorldOver.height)).Contains(tmpFingerPos))
				{
					intIndex = BT_WORLD;
					result = true;
				}
				else if (new UnityEngine.Rect(((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(btnMeetDalmezaOver.width)) / 2f, (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(230), (float)DDetect.X_COOR(btnMeetDalmezaOver.width), (float)DDetect.X_COOR(btnMeetDalmezaOver.height)).Contains(tmpFingerPos))
				{
					intIndex = BT_MEET;
					result = true;
				}
				else if (new UnityEngine.Rect(((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(btnParentsOver.width)) / 2f, (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(130), (float)DDetect.X_COOR(btnParentsOver.width), (float)DDetect.X_COOR(btnParentsOver.height)).Contains(tmpFingerPos))
				{
					intIndex = BT_PARENTS;
					result = true;
				}
				else
				{
					// The purchase button is drawn and tested only while CLoadingPage.iUnlock is
					// 0. If the touch misses it, the share buttons are still tested.
					if (CLoadingPage.iUnlock == 0)
					{
						if (new UnityEngine.Rect((float)DDetect.X_COOR(20), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100), (float)DDetect.X_COOR(btnPurchase.width), (float)DDetect.X_COOR(btnPurchase.height)).Contains(tmpFingerPos))
						{
							intIndex = BT_PURCHASE;
							return true;
						}
					}
					if (new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnShare.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100), (float)DDetect.X_COOR(btnShare.width), (float)DDetect.X_COOR(btnShare.height)).Contains(tmpFingerPos))
					{
						intIndex = BT_SHARE;
						result = true;
					}
					else if (new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnFB.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(bar.height / 3), (float)DDetect.X_COOR(btnFB.width), (float)DDetect.X_COOR(btnFB.height)).Contains(tmpFingerPos) && runHeight == bar.height)
					{
						// The icon positions here use the full bar height. They match the drawn
						// icons only once runHeight has reached bar.height, so a half-open bar
						// does not take taps.
						intIndex = BT_FB;
						result = true;
					}
					else if (new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnTwitter.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(2 * bar.height / 3), (float)DDetect.X_COOR(btnTwitter.width), (float)DDetect.X_COOR(btnTwitter.height)).Contains(tmpFingerPos) && runHeight == bar.height)
					{
						intIndex = BT_TWITTER;
						result = true;
					}
					else if (new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnEmail.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(bar.height), (float)DDetect.X_COOR(btnEmail.width), (float)DDetect.X_COOR(btnEmail.height)).Contains(tmpFingerPos) && runHeight == bar.height)
					{
						intIndex = BT_EMAIL;
						result = true;
					}
					else
					{
						// Clears any highlight, because the touch hit no button.
						intIndex = -1;
						result = false;
					}
				}
			}
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Waits delay seconds and then starts clsStoryText's fade on that component, so the fade
	/// coroutine belongs to clsStoryText and not to this screen.
	/// </summary>
	public virtual System.Collections.IEnumerator fadeOutText(float delay)
	{
		yield return new UnityEngine.WaitForSeconds(delay);
		if (clsStoryText != null)
		{
			clsStoryText.StartCoroutine_Auto(clsStoryText.FadeOutText());
		}
	}

	/// <summary>
	/// Release step of a tap. A button acts only if the finger is still inside its Rect and
	/// intIndex still holds that button from finger-down; a release anywhere else clears intIndex.
	/// </summary>
	public virtual bool FingerGestures_OnFingerUp(int fingerIndex, UnityEngine.Vector2 fingerPos, float timeHeldDown)
	{
		bool result;
		if (chooseScreen != -1)
		{
			result = false;
		}
		else if (UnityEngine.Application.loadedLevelName == "scene3DHomeScreen" && isLoading && this != null)
		{
			if (clsInAppPurchase.FingerGestures_OnFingerUp(fingerIndex, fingerPos, timeHeldDown))
			{
				result = true;
			}
			else if (clsInAppPurchase.isInAppPurchase)
			{
				result = false;
			}
			else
			{
				UnityEngine.Vector2 tmpFingerPos = new UnityEngine.Vector2(fingerPos.x, (float)UnityEngine.Screen.height - fingerPos.y);
				UnityEngine.Ray ray;
				UnityEngine.RaycastHit hitInfo = default(UnityEngine.RaycastHit);
				// MoveObjParticle must exist and carry MoveParticalHome, or the next line throws
				// on every release that reaches here.
				UnityEngine.GameObject moveObjParticle = UnityEngine.GameObject.Find("MoveObjParticle");
				MoveParticalHome moveParticalHome = (MoveParticalHome)moveObjParticle.GetComponent("MoveParticalHome");
				// Requiring intIndex == BT_WORLD means the press started on this button and the
				// finger has not left it.
				if (new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2) + (float)DDetect.X_COOR(192), (float)DDetect.Y_COOR(35), (float)DDetect.Y_COOR(btnDalneliaWorldOver.width), (float)DDetect.Y_COOR(btnDalneliaWorldOver.height)).Contains(tmpFingerPos) && intIndex == BT_WORLD)
				{
					intIndex = BT_WORLD;
					// Casts a ray, up to 100 units long, through a point near the play button into
					// the 3D scene. The hit point becomes the particle circle's centre; on no hit,
					// the previous centre stays.
					ray = UnityEngine.Camera.main.ScreenPointToRay(new UnityEngine.Vector2((float)(UnityEngine.Screen.width / 2) + (float)DDetect.X_COOR(180) + (float)DDetect.X_COOR(btnDalneliaWorldOver.width) / 2f, (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(25) - (float)DDetect.X_COOR(btnDalneliaWorldOver.height) / 2f));
					if (UnityEngine.Physics.Raycast(ray, out hitInfo, 100f))
					{
						moveParticalHome.vCenterCircle = hitInfo.point;
					}
					// A second ray places the particle object itself; as with the first ray, a
					// miss leaves the old position.
					ray = UnityEngine.Camera.main.ScreenPointToRay(new UnityEngine.Vector2((float)(UnityEngine.Screen.width / 2) + (float)DDetect.X_COOR(180) + (float)DDetect.X_COOR(btnDalneliaWorldOver.width), (float)DDetect.Y_COOR(25) + 5.1f * (float)DDetect.X_COOR(btnDalneliaWorldOver.height) / 2f));
					if (UnityEngine.Physics.Raycast(ray, out hitInfo, 100f))
					{
						moveObjParticle.transform.position = hitInfo.point;
					}
					moveParticalHome.playCircleParticle();
					clsStoryText.PlayVoiceEffect("GUIresources/MP3/Effect/006146794_windchime flourish 09");
					// Locks all input. This branch loads no scene itself.
					chooseScreen = 1;
					result = true;
				}
				else if (new UnityEngine.Rect(((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(btnMeetDalmezaOver.width)) / 2f, (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(230), (float)DDetect.X_COOR(btnMeetDalmezaOver.width), (float)DDetect.X_COOR(btnMeetDalmezaOver.height)).Contains(tmpFingerPos) && intIndex == BT_MEET)
				{
					intIndex = BT_MEET;
					chooseScreen = 3;
					clsStoryText.PlayVoiceButtonEffect();
					// Scene switch is delayed by meetDalmeza's 0.3 s wait, while chooseScreen = 3
					// blocks further taps.
					StartCoroutine_Auto(meetDalmeza());
					result = true;
				}
				else if (new UnityEngine.Rect(((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(btnParentsOver.width)) / 2f, (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(130), (float)DDetect.X_COOR(btnParentsOver.width), (float)DDetect.X_COOR(btnParentsOver.height)).Contains(tmpFingerPos) && intIndex == BT_PARENTS)
				{
					intIndex = BT_PARENTS;
					clsStoryText.PlayVoiceButtonEffect();
					intIndex = -1;
					chooseScreen = 1;
					// Loads the parents scene directly, with no loading scene in between.
					UnityEngine.Application.LoadLevel("scene3DParentAndroid");
					destroy();
					result = true;
				}
				else
				{
					if (CLoadingPage.iUnlock == 0)
					{
						if (new UnityEngine.Rect((float)DDetect.X_COOR(20), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100), (float)DDetect.X_COOR(btnPurchase.width), (float)DDetect.X_COOR(btnPurchase.height)).Contains(tmpFingerPos) && intIndex == BT_PURCHASE)
						{
							clsStoryText.PlayVoiceButtonEffect();
							// From now on the handlers above return false for touches the purchase
							// component does not take, so the home buttons stay inactive until it
							// clears this flag.
							clsInAppPurchase.isInAppPurchase = true;
							intIndex = -1;
							return true;
						}
					}
					if (new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnShare.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100), (float)DDetect.X_COOR(btnShare.width), (float)DDetect.X_COOR(btnShare.height)).Contains(tmpFingerPos) && intIndex == BT_SHARE)
					{
						clsStoryText.PlayVoiceButtonEffect();
						intIndex = -1;
						// Toggles the share bar; OnGUI then animates runHeight open or shut over
						// the next GUI calls.
						boolShare = !boolShare;
						result = true;
					}
					else if (new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnFB.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(bar.height / 3), (float)DDetect.X_COOR(btnFB.width), (float)DDetect.X_COOR(btnFB.height)).Contains(tmpFingerPos) && intIndex == BT_FB && runHeight == bar.height)
					{
						clsStoryText.PlayVoiceButtonEffect();
						intIndex = -1;
						// Unity SendMessage calls a method of this name on the MonoBehaviours of
						// this GameObject. With the default options it logs an error if none of
						// them has one.
						SendMessage("Facebook", string.Empty);
						result = true;
					}
					else if (new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnTwitter.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(2 * bar.height / 3), (float)DDetect.X_COOR(btnTwitter.width), (float)DDetect.X_COOR(btnTwitter.height)).Contains(tmpFingerPos) && intIndex == BT_TWITTER && runHeight == bar.height)
					{
						clsStoryText.PlayVoiceButtonEffect();
						intIndex = -1;
						SendMessage("Twitter", string.Empty);
						result = true;
					}
					else if (new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnEmail.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(bar.height), (float)DDetect.X_COOR(btnEmail.width), (float)DDetect.X_COOR(btnEmail.height)).Contains(tmpFingerPos) && intIndex == BT_EMAIL && runHeight == bar.height)
					{
						clsStoryText.PlayVoiceButtonEffect();
						intIndex = -1;
						SendMessage("Email", string.Empty);
						result = true;
					}
					else
					{
						intIndex = -1;
						result = false;
					}
				}
			}
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Runs after the "meet" tap. It removes the "Mouse Gestures" object, names the target scene in
	/// GUILoading.levelToLoad, loads the loading scene and then clears this screen's textures.
	/// </summary>
	public virtual System.Collections.IEnumerator meetDalmeza()
	{
		yield return new UnityEngine.WaitForSeconds(0.3f);
		UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("Mouse Gestures"));
		GUILoading.levelToLoad = "scene3DMeetDalmeza";
		UnityEngine.Application.LoadLevel("scene3DLoading");
		destroy();
	}

	/// <summary>
	/// Keeps a press alive only while the finger stays on the button it went down on. Moving off it
	/// sets intIndex to -1, which cancels the tap, and it cannot be picked up again without a new
	/// finger-down.
	/// </summary>
	public virtual bool FingerGestures_OnFingerMove(int fingerIndex, UnityEngine.Vector2 fingerPos)
	{
		bool result;
		if (chooseScreen != -1)
		{
			result = false;
		}
		else if (UnityEngine.Application.loadedLevelName == "scene3DHomeScreen" && isLoading && this != null)
		{
			if (clsInAppPurchase.FingerGestures_OnFingerMove(fingerIndex, fingerPos))
			{
				result = true;
			}
			else if (clsInAppPurchase.isInAppPurchase)
			{
				result = false;
			}
			else
			{
				UnityEngine.Vector2 tmpFingerPos = new UnityEngine.Vector2(fingerPos.x, (float)UnityEngine.Screen.height - fingerPos.y);
				// Unlike finger-down, each test also requires intIndex to already name this
				// button, so sliding onto a different button highlights nothing.
				if (new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2) + (float)DDetect.X_COOR(192), (float)DDetect.Y_COOR(35), (float)DDetect.Y_COOR(btnDalneliaWorldOver.width), (float)DDetect.Y_COOR(btnDalneliaWorldOver.height)).Contains(tmpFingerPos) && intIndex == BT_WORLD)
				{
					intIndex = BT_WORLD;
					result = true;
				}
				else if (new UnityEngine.Rect(((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(btnMeetDalmezaOver.width)) / 2f, (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(230), (float)DDetect.X_COOR(btnMeetDalmezaOver.width), (float)DDetect.X_COOR(btnMeetDalmezaOver.height)).Contains(tmpFingerPos) && intIndex == BT_MEET)
				{
					intIndex = BT_MEET;
					result = true;
				}
				else if (new UnityEngine.Rect(((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(btnParentsOver.width)) / 2f, (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(130), (float)DDetect.X_COOR(btnParentsOver.width), (float)DDetect.X_COOR(btnParentsOver.height)).Contains(tmpFingerPos) && intIndex == BT_PARENTS)
				{
					intIndex = BT_PARENTS;
					result = true;
				}
				else
				{
					if (CLoadingPage.iUnlock == 0)
					{
						if (new UnityEngine.Rect((float)DDetect.X_COOR(20), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100), (float)DDetect.X_COOR(btnPurchase.width), (float)DDetect.X_COOR(btnPurchase.height)).Contains(tmpFingerPos) && intIndex == BT_PURCHASE)
						{
							intIndex = BT_PURCHASE;
							return true;
						}
					}
					if (new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnShare.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100), (float)DDetect.X_COOR(btnShare.width), (float)DDetect.X_COOR(btnShare.height)).Contains(tmpFingerPos) && intIndex == BT_SHARE)
					{
						intIndex = BT_SHARE;
						result = true;
					}
					else if (new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnFB.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(bar.height / 3), (float)DDetect.X_COOR(btnFB.width), (float)DDetect.X_COOR(btnFB.height)).Contains(tmpFingerPos) && intIndex == BT_FB && runHeight == bar.height)
					{
						intIndex = BT_FB;
						result = true;
					}
					else if (new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnTwitter.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(2 * bar.height / 3), (float)DDetect.X_COOR(btnTwitter.width), (float)DDetect.X_COOR(btnTwitter.height)).Contains(tmpFingerPos) && intIndex == BT_TWITTER && runHeight == bar.height)
					{
						intIndex = BT_TWITTER;
						result = true;
					}
					else if (new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnEmail.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(bar.height), (float)DDetect.X_COOR(btnEmail.width), (float)DDetect.X_COOR(btnEmail.height)).Contains(tmpFingerPos) && intIndex == BT_EMAIL && runHeight == bar.height)
					{
						intIndex = BT_EMAIL;
						result = true;
					}
					else
					{
						// The finger left its button or never had one, so the pending tap is
						// cancelled.
						intIndex = -1;
						result = false;
					}
				}
			}
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Receives stationary and drag-move events and does nothing with them.
	/// </summary>
	public virtual void OnMoveCallback(int fingerIndex, UnityEngine.Vector2 fingerPos)
	{
	}

	/// <summary>
	/// Draws in call order, so later textures cover earlier ones: main buttons, the purchase
	/// button, the share bar with its icons, and the share button last so it sits on top of the
	/// bar.
	/// </summary>
	public virtual void OnGUI()
	{
		// Nothing is drawn before initHomeScreen finishes or after destroy(), because the textures
		// may be null then.
		if (!isLoading)
		{
			return;
		}
		if (intIndex == BT_MEET)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(btnMeetDalmezaOver.width)) / 2f, (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(230), (float)DDetect.X_COOR(btnMeetDalmeza.width), (float)DDetect.X_COOR(btnMeetDalmeza.height)), btnMeetDalmezaOver);
		}
		else
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(btnMeetDalmezaOver.width)) / 2f, (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(230), (float)DDetect.X_COOR(btnMeetDalmeza.width), (float)DDetect.X_COOR(btnMeetDalmeza.height)), btnMeetDalmeza);
		}
		if (intIndex == BT_PARENTS)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(btnParentsOver.width)) / 2f, (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(130), (float)DDetect.X_COOR(btnParents.width), (float)DDetect.X_COOR(btnParents.height)), btnParentsOver);
		}
		else
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(btnParentsOver.width)) / 2f, (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(130), (float)DDetect.X_COOR(btnParents.width), (float)DDetect.X_COOR(btnParents.height)), btnParents);
		}
		if (intIndex == BT_WORLD)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2) + (float)DDetect.X_COOR(192), (float)DDetect.Y_COOR(35), (float)DDetect.Y_COOR(btnDalneliaWorld.width), (float)DDetect.Y_COOR(btnDalneliaWorld.height)), btnDalneliaWorldOver);
		}
		else
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)(UnityEngine.Screen.width / 2) + (float)DDetect.X_COOR(192), (float)DDetect.Y_COOR(35), (float)DDetect.Y_COOR(btnDalneliaWorld.width), (float)DDetect.Y_COOR(btnDalneliaWorld.height)), btnDalneliaWorld);
		}
		if (CLoadingPage.iUnlock == 0)
		{
			if (intIndex == BT_PURCHASE)
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)DDetect.X_COOR(20), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100), (float)DDetect.X_COOR(btnPurchase.width), (float)DDetect.X_COOR(btnPurchase.height)), btnPurchaseOver);
			}
			else
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)DDetect.X_COOR(20), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100), (float)DDetect.X_COOR(btnPurchase.width), (float)DDetect.X_COOR(btnPurchase.height)), btnPurchase);
			}
		}
		// Unity calls OnGUI once per GUI event, so this step can run more than once a frame. For a
		// bar 100 high, opening goes 0, 15, …, 90, then 105, which the next call clamps to 100.
		if (boolShare)
		{
			if (runHeight < bar.height)
			{
				runHeight += 15f;
			}
			else
			{
				// The clamp makes runHeight equal bar.height exactly, which the icon hit tests
				// require.
				runHeight = bar.height;
			}
		}
		else if (runHeight > 0)
		{
			// Closing goes 100, 85, …, 10, then -5, and the next call sets 0. Negative values are
			// never drawn because drawing needs runHeight > 0.
			runHeight -= 15f;
		}
		else
		{
			runHeight = 0f;
		}
		if (runHeight > 0)
		{
			// The bar is centred on the share button's centre line, and its bottom edge stays
			// fixed while it grows upward by runHeight.
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnShare.width) / 2f - (float)DDetect.X_COOR(bar.width) / 2f, (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(45) - (float)DDetect.Y_COOR(runHeight), (float)DDetect.X_COOR(bar.width), (float)DDetect.Y_COOR(runHeight)), bar);
			if (intIndex == BT_FB)
			{
				// Icons ride up with the bar: Facebook at one third of runHeight above the share
				// button's row, Twitter at two thirds, email at the full height. With a bar fully
				// open at 90, that is 30, 60 and 90 before DDetect.Y_COOR.
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnFB.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(runHeight / 3), (float)DDetect.X_COOR(btnFB.width), (float)DDetect.X_COOR(btnFB.height)), btnFBOver);
			}
			else
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnFB.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(runHeight / 3), (float)DDetect.X_COOR(btnFB.width), (float)DDetect.X_COOR(btnFB.height)), btnFB);
			}
			if (intIndex == BT_TWITTER)
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnTwitter.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(2 * runHeight / 3), (float)DDetect.X_COOR(btnTwitter.width), (float)DDetect.X_COOR(btnTwitter.height)), btnTwitterOver);
			}
			else
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnTwitter.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(2 * runHeight / 3), (float)DDetect.X_COOR(btnTwitter.width), (float)DDetect.X_COOR(btnTwitter.height)), btnTwitter);
			}
			if (intIndex == BT_EMAIL)
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnEmail.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(runHeight), (float)DDetect.X_COOR(btnEmail.width), (float)DDetect.X_COOR(btnEmail.height)), btnEmailOver);
			}
			else
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnEmail.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100) - (float)DDetect.Y_COOR(runHeight), (float)DDetect.X_COOR(btnEmail.width), (float)DDetect.X_COOR(btnEmail.height)), btnEmail);
			}
		}
		// The share button is drawn after the bar so it stays visible over it.
		if (intIndex == BT_SHARE)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnShare.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100), (float)DDetect.X_COOR(btnShare.width), (float)DDetect.X_COOR(btnShare.height)), btnShareOver);
		}
		else
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect((float)UnityEngine.Screen.width - (float)DDetect.X_COOR(20) - (float)DDetect.X_COOR(btnShare.width), (float)UnityEngine.Screen.height - (float)DDetect.Y_COOR(100), (float)DDetect.X_COOR(btnShare.width), (float)DDetect.X_COOR(btnShare.height)), btnShare);
		}
	}

	/// <summary>
	/// Removes the "Mouse Gestures" object and loads scene3DLevel. Both branches of the
	/// chooseScreen test do the same thing.
	/// </summary>
	public virtual void ChooseScreen()
	{
		if (chooseScreen == 1)
		{
			UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("Mouse Gestures"));
			UnityEngine.Application.LoadLevel("scene3DLevel");
		}
		else
		{
			UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("Mouse Gestures"));
			UnityEngine.Application.LoadLevel("scene3DLevel");
		}
	}

	/// <summary>
	/// Re-enables input 0.2 s after it is started, by setting chooseScreen back to -1.
	/// </summary>
	public virtual System.Collections.IEnumerator EnableChooseHome()
	{
		yield return new UnityEngine.WaitForSeconds(0.2f);
		chooseScreen = -1;
	}

	public virtual void Main()
	{
	}
}
