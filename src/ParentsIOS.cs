/*
 * On iOS players it calls native code to show the parents view; otherwise, and from
 * EnableHomeScreen, it sends EnableChoose to this GameObject.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class ParentsIOS : MonoBehaviour {
	[DllImport("__Internal")]
	private static extern void _ShowParents();
	
	public void ShowParents() {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			_ShowParents();
		} else {
			this.SendMessage("EnableChoose");
		}
	}
	public void EnableHomeScreen(string param) {
		this.SendMessage("EnableChoose");
	}
};
