using UnityEngine;

/// <summary>
/// Scales the plane by the screen size relative to 1024x768; for example, 2048x1536 doubles both x
/// and y.
/// </summary>
[System.Serializable]
public class CScalePlane : MonoBehaviour
{
	
	float fRatioW = 1;
	float fRatioH = 1;
	
	// Use this for initialization
	public virtual void Start ()
	{
		fRatioW = Screen.width/1024f;
		fRatioH = Screen.height/768f;
		Vector3 scale = transform.localScale;
		scale.x *= fRatioW;
		scale.y *= fRatioH;
		transform.localScale = scale;
	
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
}
