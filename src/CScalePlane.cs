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
		float ws = Screen.width + 0;
		float hs = Screen.height + 0;
		fRatioW = (float)ws/1024f;
		fRatioH = (float)hs/768f;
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
