/*
 * Shows a sparkle animation at vector2Pos whose colour and scale are set by initGlitter, which
 * also starts the fade-in. OnGUI starts PlayLoop on every GUI call. Each copy that finishes
 * advances one frame and stops the others by name, so frames step about every 0.08 s.
 */
using UnityEngine;
using System.Collections;
[System.Serializable()]
public class ClsPrefabGlitter : MonoBehaviour
{
		public Vector2 vector2Pos;
		int frameCounter = 0;
		 string folderName = "GUIresources/Glitter";
		 string imageSequenceName = "sparkle_pink";
		 int numberOfFrames = 18; 
		string baseName;
		Texture glitter;
		float floatAlpha=0f;
		float floatDuration=0.5f;
		float floatScale=1f;
		
		void Start ()
		{	
			// Uses whatever imageSequenceName holds when Start runs, so a colour chosen earlier by
			// initGlitter is kept.
			baseName = folderName+"/"+imageSequenceName;
			glitter = Resources.Load(baseName+"0000", typeof(Texture2D)) as Texture2D;	
		}
	
		/// <summary>
		/// Types 1 to 4 select green, purple, pink or gold; any other type keeps the current name,
		/// which is pink by default.
		/// </summary>
		public void initGlitter(int type,Vector2 pos,float scale)
		{
				vector2Pos=pos;			
				floatScale=scale;
				switch(type)
				{
						case 1:
							imageSequenceName = "sparkle_green";							
						break;
						case 2:
							imageSequenceName = "sparkle_purple";							
						break;
						case 3:
							imageSequenceName = "sparkle_pink";							
						break;
						case 4:
							imageSequenceName = "sparkle_gold";							
						break;
				}	
				baseName = folderName+"/"+imageSequenceName;
				StartCoroutine(FadeIn());
		}
		
		void OnGUI ()
		{					
			StartCoroutine("PlayLoop",0.08f);
			GUI.depth=-22;
			GUI.color= new Color(1,1,1,floatAlpha);
			// The size is the texture's pixel size times floatScale, centred on vector2Pos, with
			// no DDetect scaling.
			GUI.DrawTexture(new Rect(vector2Pos.x-glitter.width*floatScale/2,vector2Pos.y-glitter.height*floatScale/2,glitter.width*floatScale,glitter.height*floatScale), glitter);
		}
		
		public IEnumerator PlayLoop (float delay)
		{
			yield return new WaitForSeconds(delay);  
			// Cycles through 0 to 17, e.g. 17 becomes 18 % 18 = 0.
			frameCounter=++frameCounter%numberOfFrames;		
			glitter = Resources.Load(baseName+frameCounter.ToString("D4"), typeof(Texture2D)) as Texture2D;	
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
		  float iDuration=0.5f/(floatDuration);	  
			while(floatAlpha<1) {
				floatAlpha+= Time.deltaTime * iDuration;				
				 yield return null;
			}			
		} 

}
