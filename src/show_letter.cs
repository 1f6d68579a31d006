/*
 * Runs a letter-collecting level. Start reads the level's XML for the target sentence and sound
 * lists, and loads one edge and one small texture per character. GO_ plays a countdown whose
 * images OnGUI spins, and OnGUI also draws the letter row. addLetterGet checks each picked letter
 * against letter_next, which character_next derives from letter_get. A finished sentence ends with
 * two completion clips and a call to the dc component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class show_letter : MonoBehaviour
{
	public GUIStyle style_compeled;
	
	public GUIStyle style_;
	
	private int index_;
	
	private int index_soundInGame;
	
	private int randomIndex_SoundInGame;
	
	private int fresquence_SoundInGame;
	
	private int length_listSoundInGame;
	
	public float x_Screen;
	
	public int x_letter_next;
	
	/// <summary>
	/// letter_get holds the collected characters plus a blank for each space passed; character_next
	/// uses its trimmed length as an index into sentence.
	/// </summary>
	private string letter_get;
	
	private string letter_next;

	private string sentence;
	
	private GameObject letters;
	
	private UnityScript.Lang.Array GroupLetters;
	
	public Transform[] listLetters;
	
	private GameObject obj_1;
	
	private GameObject obj_2;
	
	private GameObject Obj_3;

	private bool completed_level;

	private bool close_GUI;

	private int x_float;

	public Texture image_1;

	public Texture image_2;

	public Texture image_3;

	public Texture image_4;

	private float width_;

	private float height_;

	private Texture temp;

	private Vector2 pivotPoint;

	/// <summary>
	/// rotAngle, width_ and height_ are shared state: GO_ resets them for each countdown image and
	/// OnGUI grows them on each call.
	/// </summary>
	private float rotAngle;

	private float position_;

	private float speed_;

	public Vector3 v3;

	public AudioClip audio_start;

	public AudioClip audio_completedLetters;
	
	public AudioClip audio_bonus;

	public Transform mainGUI;

	public Color colorStart;

	public Color colorEnd;

	public float duration;
	
	public AudioClip[] listAudio;
	
	public Transform Letters;
	
	private int index_audio;
	
	private Texture2D[] list_img_letters_edge;
	
	private Texture2D[] list_img_letters;
	
	private AudioClip[] listAudio_completed_letter;
	
	private AudioClip[] listAudio_in_game;
	
	private int i_sound;
	
	private ScriptGUI script_;
	
	private GetLetter script_getLetters;
	
	private dc script_readXML;
	
	private ControllDalnelia script_controllDalnelia;
	
	//fullsceen
	private float fRatioW;

	private float fRatioH;
		
	public show_letter() {
		letter_get = string.Empty;
		letter_next = string.Empty;
		sentence = string.Empty;
		close_GUI = true;
		rotAngle = -180;
		position_ = 0.3f;
		speed_ = 2;
		duration = 1f;
		fRatioW = 1;
		fRatioH = 1;
	}
	
	public virtual void Start() {
		
		//**full screen**			---------------------------------------------------------------
		float W = Screen.width + 0;
		float H = Screen.height + 0;
		// Scale factors against a 1024x768 layout; at 1280x960 both are 1.25, and OnGUI multiplies
		// positions and sizes by them.
		fRatioW = W/1024;
		fRatioH = H/768;		
		//**END**					---------------------------------------------------------------
		
		
		String name = Application.loadedLevelName;
		TextAsset textAsset_ = ((TextAsset)Resources.Load("RGresources/xml/" + ScriptGUI.XML_ + name));
		
		if(textAsset_ != null)
		{
			
			XmlTextReader reader_xml = new XmlTextReader(new StringReader(textAsset_.text));
			reader_xml.XmlResolver = null;
			
			// Parse the file.
			while (reader_xml.Read()){
				
				if(reader_xml.Name == "Sequence")			
					sentence = reader_xml.GetAttribute("letters");
					
				if(reader_xml.Name == "Sounds" && reader_xml.NodeType == XmlNodeType.Element){
					
					// "Sounds" must come before its "Sound" entries, because the array is sized
					// here and each "Sound" fills the next slot by i_sound. Its end tag, if any,
					// is passed over.
					int amount = (int)(float.Parse(reader_xml.GetAttribute("amount")));
					listAudio_completed_letter = new AudioClip[amount];
					
				}
				
				if(reader_xml.Name == "Sound")
				{
					listAudio_completed_letter[i_sound] = (AudioClip)Resources.Load((reader_xml.GetAttribute("path")),typeof (AudioClip));
					i_sound ++;
				}
				if(reader_xml.Name == "SoundsInGame" && reader_xml.NodeType == XmlNodeType.Element){
					int amount = int.Parse(reader_xml.GetAttribute("amount"));
					listAudio_in_game = new AudioClip[amount];
				}
				if(reader_xml.Name == "InGame"){
					listAudio_in_game[index_soundInGame] = (AudioClip)Resources.Load((reader_xml.GetAttribute("path")),typeof (AudioClip));
					index_soundInGame++;
				}
			}
			
			// The fill counters are reset after parsing, and length_listSoundInGame keeps the
			// InGame count minus one, so 5 entries give 4.
			i_sound = 0;
			length_listSoundInGame = index_soundInGame - 1;
			
			index_soundInGame = 0;
		}
		
		script_controllDalnelia = (ControllDalnelia)GetComponent("ControllDalnelia");
		
		// Both texture arrays have one slot per sentence character, so slot i drawn in OnGUI lines
		// up with sentence[i].
		list_img_letters_edge = new Texture2D[sentence.Length];
		
		list_img_letters = new Texture2D[sentence.Length];
		
		for (int i=0; i< list_img_letters_edge.Length; i++){
			
			var str  = sentence[i].ToString();
			
			if(str.Equals("!")) 
				str = "exclam";
			
			if(str.Trim().Length != 0){
				
				// Characters that ToUpper leaves unchanged load the _cap image, and lower-case
				// ones load the upper-case name. For H the name is H_cap, for i it is I, and !
				// becomes exclam, which is lower-case and so loads EXCLAM.
				if(str.Equals(str.ToUpper())){
						str = str.ToUpper() + "_cap";
	
					list_img_letters_edge[i] = ((Texture2D)Resources.Load("RGresources/Images/Letters/Letter edge/" + str, typeof(Texture2D)));
					list_img_letters[i] = ((Texture2D)Resources.Load("RGresources/Images/Letters/Letter small/" + str, typeof(Texture2D)));
				}else{
	
					str = str.ToUpper();
					list_img_letters_edge[i] = ((Texture2D)Resources.Load("RGresources/Images/Letters/Letter edge/" + str , typeof(Texture2D)));
					list_img_letters[i] = ((Texture2D)Resources.Load("RGresources/Images/Letters/Letter small/" + str, typeof(Texture2D)));		
				}
				
				// x_Screen sums the small-image widths, plus 30 for each blank, giving the
				// unscaled row width that OnGUI centres.
				x_Screen = x_Screen + list_img_letters[i].width;
			}else{
				
				list_img_letters_edge[i] = null;
				list_img_letters[i] = null;
				x_Screen = x_Screen + 30;
			}
		}
		
	}
	
	public virtual IEnumerator GO_() {
		
		script_readXML = (dc)(gameObject.GetComponent("dc"));
		GroupLetters = new UnityScript.Lang.Array();
		
		// The intro clip length minus one second goes to the camera, and a quarter of it is how
		// long each of the four countdown images stays up; a 5-second clip gives 1 second each.
		float time_audio = audio_start.length - 1;
		
		transform.SendMessage("setRotateCamera",time_audio);
		
		time_audio = time_audio/4;
		
		audio.PlayOneShot(audio_start);
		
		close_GUI = false;
		
		rotAngle = -180;
		temp = image_3;
		width_ = temp.width/2;
		height_ = temp.height/2;
		yield return new WaitForSeconds(time_audio);
		
		rotAngle = -180;
		temp = image_2;
		width_ = temp.width/2;
		height_ = temp.height/2;
		yield return new WaitForSeconds(time_audio);
		
		rotAngle = -180;
		temp = image_1;
		width_ = temp.width/2;
		height_ = temp.height/2;
		yield return new WaitForSeconds(time_audio);
		
		rotAngle = -180;
		temp = image_4;
		width_ = temp.width/2;
		height_ = temp.height/2;
		yield return new WaitForSeconds(time_audio);
		
		// Once the countdown ends, the overlay is hidden and play begins: waitStart is sent, the
		// ScriptGUI timer and game sound start, and character_next sets the first expected
		// character.
		close_GUI = true;
		
		transform.SendMessage("waitStart");
		
		script_ = (ScriptGUI)(mainGUI.GetComponent("ScriptGUI"));
		script_.start_time_();
		
		script_.PlaySoundGame();		
		
		character_next();
		
	}
	
	void OnGUI () {
		
		// Starts the row so that its scaled width, x_Screen times fRatioW, is centred; blank slots
		// advance 30 scaled pixels to match Start.
		float x_ = Screen.width/2 - (x_Screen/2) * fRatioW;
		float y_ = 90 * fRatioH;
		
		for (int i=0; i< list_img_letters_edge.Length; i++){
			
			var img_ = list_img_letters_edge[i];
			
			if(img_ != null){
				
				GUI.DrawTexture(new Rect(x_,y_ ,img_.width * fRatioW,img_.height * fRatioH), img_);
				
				x_ = x_ + img_.width * fRatioW;
				
			}else
				x_ = x_ + 30 * fRatioW;
		}	
		
		
		// The overlay is drawn after the row so that the rotation RotateAroundPivot adds to the
		// GUI matrix does not turn the letters. Each call adds 3 degrees and 2 pixels, so 60 calls
		// take -180 to 0 and grow the image by 120 pixels.
		if(!close_GUI){
			
			pivotPoint = new Vector2(Screen.width/2,Screen.height/2);
			
			GUIUtility.RotateAroundPivot(rotAngle,pivotPoint);
			
			GUI.DrawTexture(new Rect(Screen.width/2 - width_/2,Screen.height/2 - height_/2,width_,height_),temp);
			
			if(rotAngle >= 0){
				
			}else{
				rotAngle += 3;
				width_ += 2;
				height_ += 2;
			}
		}
		
	}
	
	public virtual void Update() {
		var length_ = letter_get.Trim().Length;
		
	}
	
	public virtual IEnumerator showEffectFinish() {
		
		// Places letters in front of the main camera: it is parented to the camera, turned 180
		// degrees about Y and set position_ units, here 0.5, along the camera's local forward,
		// then destroyed after 4 seconds.
		if(letters)
		{
			
			completed_level = true;
			script_getLetters.hide_letter();
			
			position_ = 0.5f;
			speed_ = 3;
			
			letters.transform.parent = Camera.main.transform;
			
			letters.transform.localPosition = Vector3.zero;
			letters.transform.localRotation =  Quaternion.identity;
			
			letters.transform.Rotate(0,180,0);
			
			Vector3 v_ = Camera.main.transform.InverseTransformDirection(Camera.main.transform.forward * position_);
									
			letters.transform.localPosition = v_;
			
			yield return new WaitForSeconds(4);
			
			Destroy(letters);
		}
		
	}
	
	public virtual void showGroupLetters() {
		// Restores the constructor's placement values, 0.3 and 2, before removing letters.
		if(letters){
			position_ = 0.3f;
			speed_ = 2;
			Destroy(letters);
		}
	}
	
	public virtual void character_next() {
		
		// A blank at the indexed position is passed over. A blank is added to letter_get, the next
		// completion clip plays and i_sound advances, and letter_next becomes the character after
		// it. For the sentence Hi a with Hi collected, index 2 is blank, so letter_next becomes a.
		var length_ = letter_get.Trim().Length;
		
		if(sentence.Length > length_){
			letter_next = sentence[length_].ToString();
			if(letter_next.Trim().Length == 0){
				letter_get += " ";
				audio.PlayOneShot(listAudio_completed_letter[i_sound]);
				i_sound++;
				letter_next = sentence[(length_ + 1)].ToString();
			}
		}
	}
	
	public virtual IEnumerator addLetterGet(string s, Transform obj_Letter) {
		
		if(s.Equals("exclam"))
			s = "!";
		
		if (letter_next.Trim().Equals(s.Trim())) 
		{
			
			// Every fourth match picks a new random index below length_listSoundInGame.
			fresquence_SoundInGame++;
			if(fresquence_SoundInGame > 3){
				randomIndex_SoundInGame = UnityEngine.Random.Range(0,length_listSoundInGame);
				fresquence_SoundInGame = 0;
			}
			
			
			obj_Letter.gameObject.AddComponent("effect_letter");
			
			// len_ is taken before s is appended, and trimming drops a trailing blank. For Hi a,
			// collecting a gives len_ 2, so slot 2 is null and slot 3 is switched to its small
			// image instead.
			var len_ = letter_get.Trim().Length;
			
			var count_letters_ = letter_get.Trim().Length;
			
			// The listAudio clips are played in turn, wrapping back to 0 after the last.
			audio.PlayOneShot(listAudio[index_audio]);
			
			if(len_ < list_img_letters_edge.Length)
			{
				if(list_img_letters_edge[len_] == null)
					list_img_letters_edge[len_ + 1] = list_img_letters[len_ + 1];
				else
					list_img_letters_edge[len_] = list_img_letters[len_];
			}
			
			letter_get += s;
			
			character_next();
			
			script_readXML.StartCoroutine_Auto(script_readXML.nextLetters(letter_next));
			
			index_audio++;
			
			if(index_audio == listAudio.Length)
				index_audio = 0;
			
			// When len_ equals the last index, for example 4 in a 5-character sentence, two
			// completion clips play one after the other. Each is waited for, the second plus one
			// second, before completed_level is set and dc is told.
			if(len_ == list_img_letters_edge.Length - 1)
			{
				audio.PlayOneShot(listAudio_completed_letter[i_sound]);
				
				yield return new WaitForSeconds(listAudio_completed_letter[i_sound].length);			
				
				i_sound ++;
				
				audio.PlayOneShot(listAudio_completed_letter[i_sound]);
				yield return new WaitForSeconds(listAudio_completed_letter[i_sound].length + 1);
				completed_level = true;
				script_readXML.completed_level();
				yield break;
			}
			
		} else {
			
			// A wrong letter gets the Destroy_letter component instead of counting.
			obj_Letter.gameObject.AddComponent("Destroy_letter");
		}
		
	}
	
	/// <summary>
	/// Only replaces sentence; the texture arrays and x_Screen built from it in Start are not
	/// rebuilt.
	/// </summary>
	public virtual void setSentence(string s) {
		sentence = s;
	}
	
	public virtual bool checkCompleted() {
		
		return completed_level;
	}
	
	public static void Main() {
	}
	
}
