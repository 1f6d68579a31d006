/*
 * Routes app-level and in-game share requests, plus saving to the gallery, to platform code. On
 * iOS each one passes its data string to a native function linked into the player and sends no
 * message. On Android it calls static Java methods and ignores the data, then sends
 * EnableChooseHome for app sharing or EnableChoose for in-game sharing and the gallery. Other
 * platforms only send those messages. The Facebook, Twitter and gallery Java class handles are
 * kept in fields and initialized on first use, while Email creates and disposes its Java objects
 * on every call.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ShareIOS : MonoBehaviour {

	/// <summary>
	/// Created on the first Android Facebook or FacebookInGame call and reused by both, so
	/// JFacebook.init runs once per component instance.
	/// </summary>
	private AndroidJavaClass facebook;
	/// <summary>
	/// Shared by Twitter and TwitterInGame in the same way, so initTwitter runs only for whichever
	/// of them is called first.
	/// </summary>
	private AndroidJavaClass twitter;
	/// <summary>
	/// Used only by GalleryInGame, where initGallery runs just before the first save.
	/// </summary>
	private AndroidJavaClass gallery;

	[DllImport("__Internal")]
	private static extern void _ShareFacebook(string data);
	
	[DllImport("__Internal")]
	private static extern void _ShareTwitter(string data);
	
	[DllImport("__Internal")]
	private static extern void _ShareEmail(string data);

//native code for share in-game
	[DllImport("__Internal")]
	private static extern void _ShareFacebookInGame(string data);
	
	[DllImport("__Internal")]
	private static extern void _ShareTwitterInGame(string data);
	
	[DllImport("__Internal")]
	private static extern void _ShareEmailInGame(string data);
	
	[DllImport("__Internal")]
	private static extern void _GalleryInGame(string data);

	[DllImport("__Internal")]
	private static extern void _InAppPurchase(string data);

	// Use this for initialization
	void Start () {
		
	}
/*------------------------for share app-----------------------------------*/
	public void Facebook(string data) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_ShareFacebook(data);
		} else if(Application.platform == RuntimePlatform.Android) {
			// A null handle means init has not run yet; after the first call this block is skipped
			// and only onFacebookClick is called.
			if (facebook == null) {
				facebook = new AndroidJavaClass("net.dalmeza.gkxim.JFacebook");
				facebook.CallStatic("init");
			}

			facebook.CallStatic("onFacebookClick");
			// Sent once the static call returns; no result from Java is checked, so the chooser is
			// re-enabled whether or not the share went through.
			this.SendMessage("EnableChooseHome");
		} else {
			this.SendMessage("EnableChooseHome");
		}
	}
	
	public void Twitter(string data) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_ShareTwitter(data);
		} else if(Application.platform == RuntimePlatform.Android) {
			if(twitter == null) {
				twitter = new AndroidJavaClass("net.dalmeza.gkxim.JTwitter");
				Debug.Log("Call init twitter");
				twitter.CallStatic("initTwitter");
			}
			twitter.CallStatic("postHomeTwitter");
			this.SendMessage("EnableChooseHome");
		} else {
			this.SendMessage("EnableChooseHome");
		}
	}
	
	public void Email(string data) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_ShareEmail(data);
		} else if(Application.platform == RuntimePlatform.Android) {
			Debug.Log ("Send open email app");
            // UnityPlayer.currentActivity supplies the Android activity that is passed as the
            // argument to JEmail's openEmail.
            AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jc = new AndroidJavaClass("net.dalmeza.gkxim.JEmail");
            AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getInstance");
            jo.Call("openEmail", activity);
            // None of these Java references is kept in a field, unlike the cached social handles,
            // so all four are released before the method returns.
            jo.Dispose(); jc.Dispose(); activity.Dispose(); activityClass.Dispose();
			this.SendMessage("EnableChooseHome");
		} else {
			this.SendMessage("EnableChooseHome");
		}
	}

	/*-------------------------for share in-game-----------------------------------*/
	public void FacebookInGame(string data) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_ShareFacebookInGame(data);
		} else if(Application.platform == RuntimePlatform.Android) {
			// Uses the same cached handle as Facebook, so postImage runs without init only if a
			// Facebook call already initialized it.
			if (facebook == null) {
				facebook = new AndroidJavaClass("net.dalmeza.gkxim.JFacebook");
				facebook.CallStatic("init");
			}
			facebook.CallStatic("postImage");
			this.SendMessage("EnableChoose");
		} else {
			this.SendMessage("EnableChoose");
		}
	}
	
	public void TwitterInGame(string data) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_ShareTwitterInGame(data);
		} else if(Application.platform == RuntimePlatform.Android) {
			Debug.Log("TwitterInGameTwitterInGameTwitterInGameTwitterInGameTwitterInGame");
			if(twitter == null) {
				twitter = new AndroidJavaClass("net.dalmeza.gkxim.JTwitter");
				Debug.Log("Call init twitter");
				twitter.CallStatic("initTwitter");
			}
			Debug.Log("Call postImageTwitter");
			twitter.CallStatic("postImageTwitter");
			this.SendMessage("EnableChoose");
		} else {
			this.SendMessage("EnableChoose");
		}
	}
	
	public void EmailInGame(string data) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_ShareEmailInGame(data);
		} else if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass jc = new AndroidJavaClass("net.dalmeza.gkxim.JEmail");
            AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject>("getInstance");
            // Same per-call pattern as Email, calling openEmailInGame on the instance returned by
            // getInstance.
            jo.Call("openEmailInGame", activity);
            jo.Dispose(); jc.Dispose(); activity.Dispose(); activityClass.Dispose();
			this.SendMessage("EnableChoose");
		} else {
			this.SendMessage("EnableChoose");
		}
	}
/*-----------------for gallery -----------------------*/
	public void GalleryInGame(string data) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_GalleryInGame(data);
		} else if(Application.platform == RuntimePlatform.Android) {
			Debug.Log ("Gallerry");
			// First call creates the handle and runs initGallery; later calls only save the image.
			if(gallery == null) {
				gallery = new AndroidJavaClass("net.dalmeza.gkxim.JGallery");
				Debug.Log("Call init JGallery");
				gallery.CallStatic("initGallery");
			}
			Debug.Log("Call save image gallery");
			gallery.CallStatic("saveImageToGarllery");
			this.SendMessage("EnableChoose");
		} else {
			this.SendMessage("EnableChoose");
		}
	}
    
}
