/*
 * Plays a looping frame sequence centred on vector2Pos and fades it in from Start. OnGUI starts
 * PlayLoop on every GUI call, and each copy waits 0.04 s, advances two frames, then stops all
 * PlayLoop copies by name. As a result the frame steps about once per delay rather than once per
 * call.
 */
using UnityEngine;
using System.Collections;
[System.Serializable()]
public class ClsPrefabDalnelia : MonoBehaviour
{
		public Vector2 vector2Pos;
		int frameCounter = 0;
		 string folderName = "GUIresources/LoadingPage";
		 string imageSequenceName = "Dalnelia_TipToe";
		 int numberOfFrames = 73; 
		string baseName;
		Texture dalnelia;
		float floatAlpha=0f;
		float floatDuration=0.5f;
		
		void Start ()
		{	
			baseName = folderName+"/"+imageSequenceName;
			imageSequenceName = "Dalnelia_TipToe";		
			dalnelia = Resources.Load(baseName+"0000", typeof(Texture2D)) as Texture2D;	
			StartCoroutine(FadeIn());
		}
	
		public void setPosition(Vector2 pos)
		{
				vector2Pos=pos;			
		}
		
		void OnGUI ()
		{					
			StartCoroutine("PlayLoop",0.04f);
			GUI.color= new Color(1,1,1,floatAlpha);
			GUI.DrawTexture(new Rect(vector2Pos.x-DDetect.X_COOR(dalnelia.width)/2,vector2Pos.y-DDetect.X_COOR(dalnelia.height)/2,DDetect.X_COOR(dalnelia.width),DDetect.X_COOR(dalnelia.height)), dalnelia);
		}
		
		public IEnumerator PlayLoop (float delay)
		{
			yield return new WaitForSeconds(delay);  
			// Only even frames 0 to 72 are shown before wrapping to 0, and "D4" pads the number,
			// e.g. 8 becomes "0008".
			frameCounter+=2;
			if(frameCounter>72)
				frameCounter=0;		
			dalnelia = Resources.Load(baseName+frameCounter.ToString("D4"), typeof(Texture2D)) as Texture2D;	
			StopCoroutine("PlayLoop");
		}
		
		public IEnumerator FadeOut() {
		  float iDuration=1/(floatDuration);	  
			while(floatAlpha>0) {
				floatAlpha-= Time.deltaTime * iDuration;				
				 yield return null;
			}			
		} 
		public IEnumerator FadeIn() {
		  // Alpha rises at 1 per second, so the sprite is fully opaque after about one second;
		  // FadeOut falls twice as fast.
		  float iDuration=0.5f/(floatDuration);	  
			while(floatAlpha<1) {
				floatAlpha+= Time.deltaTime * iDuration;				
				 yield return null;
			}			
		} 
		public int getPositionX(){
			return (int)vector2Pos.x;
		}
}
