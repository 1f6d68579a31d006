/*
 * Stretches this object's GUITexture at start so its pixel inset spans the whole screen, centred
 * on the object's position.
 */
using UnityEngine;

[System.Serializable]
public class CScaleGUITexture : MonoBehaviour
{
	public virtual void Start ()
	{
		Rect inset = this.guiTexture.pixelInset;
		inset.x = -Screen.width / 2;
		inset.y = -Screen.height / 2;
		inset.width = Screen.width;
		inset.height = Screen.height;
		this.guiTexture.pixelInset = inset;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
}
