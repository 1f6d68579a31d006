using UnityEngine;
using System.Collections;

/// <summary>
/// Script of "scene3DARIntroSequence": shows the chosen character with its shadow and particle
/// image, plays its greeting, and when the greeting has played goes on through the loading scene
/// to GUILoading.levelToLoad.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class CARIntroSequence : MonoBehaviour
{
	public static string pathCharacter;
	public static string pathMaterialShadow;
	public static string pathSoundIntro;
	public static string path_image_particle;
	
	GameObject character;
	GameObject shadow;
	Texture imageParticle;
	
	public virtual IEnumerator Start ()
	{
		character = (GameObject)Instantiate(Resources.Load(pathCharacter, typeof(GameObject)), Vector3.zero, Quaternion.identity);
		character.animation.wrapMode = WrapMode.Loop;
		character.animation.Play("Waving");
		
		shadow = (GameObject)Instantiate(Resources.Load("RGresources/prefabs/Shadow_Obstacles", typeof(GameObject)), Vector3.zero, Quaternion.identity);
		shadow.renderer.material = (Material)Resources.Load(pathMaterialShadow, typeof(Material));
		shadow.transform.parent = character.transform;
		
		imageParticle = (Texture2D)Resources.Load(path_image_particle, typeof(Texture2D));
		
		audio.clip = (AudioClip)Resources.Load(pathSoundIntro, typeof(AudioClip));
		audio.Play();
		yield return new WaitForSeconds(audio.clip.length);
		Application.LoadLevel("scene3DLoading");
	}
	
	public virtual void OnGUI ()
	{
		GUI.DrawTexture(new Rect((Screen.width - DDetect.X_COOR(imageParticle.width))/2, (Screen.height - DDetect.X_COOR(imageParticle.height))/2, DDetect.X_COOR(imageParticle.width), DDetect.X_COOR(imageParticle.height)), imageParticle);
	}
}
