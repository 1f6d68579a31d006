using UnityEngine;
using System.Collections;

/// <summary>
/// Script of "scene3DLoading": shows the loading picture, then loads levelToLoad.
/// </summary>
[System.Serializable]
public class GUILoading : MonoBehaviour
{
	public static string levelToLoad = "scene3DHomeScreen";
	Texture bg;
	
	public virtual IEnumerator Start ()
	{
		bg = (Texture2D)Resources.Load("GUIresources/Loading/loading", typeof(Texture2D));
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(levelToLoad);
	}
	
	public virtual void OnGUI ()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bg);
	}
}
