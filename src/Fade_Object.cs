using UnityEngine;
using System.Collections;

/// <summary>
/// On every obstacle: when a racer touches it, its material fades out and the obstacle is removed.
/// </summary>
[System.Serializable]
public class Fade_Object : MonoBehaviour
{
	bool fading;
	
	public virtual void OnTriggerEnter (Collider trig)
	{
		if (fading || (!trig.GetComponent("ControllDalnelia") && !trig.GetComponent("ControllDalnelia_auto")))
			return;
		fading = true;
		StartCoroutine_Auto(FadeOut());
	}
	
	public virtual IEnumerator FadeOut ()
	{
		Color color = renderer.material.color;
		while (color.a > 0) {
			color.a -= Time.deltaTime * 2;
			renderer.material.color = color;
			yield return null;
		}
		Destroy(gameObject);
	}
}
