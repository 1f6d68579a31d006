/*
 * Shows a framed caption near the bottom of the screen that fades and slides in, and plays voice,
 * music and sound effects through six AudioSources it adds to its own object. A caption starts
 * through playText, playTextTime or playTextVoice: each passes the string to setStrText, resets
 * the offsets and alpha, and starts FadeInText. OnGUI then moves intPosY on each call, draws
 * through showTextInSize, and starts FadeOutText once a timed caption's timeDelay has passed.
 * setStrText measures with styleLabel2 and showTextInSize draws the nine textures, and Start
 * replaces and loads both. PauseAll and ResumeAll share the pausedSources list, so ResumeAll acts
 * only on what the last PauseAll paused.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(AudioSource))]
public class ClsStoryText : MonoBehaviour
{
	/// <summary>
	/// Music channel; the PlayVoiceBackground* methods swap clips here. audioSrc carries voice
	/// lines, effectAudioSrc one-shots and the paint roller, effectAudio PlayEffectVoice, and
	/// effectOther and effectButton their own calls, so stopping one channel leaves the others
	/// playing.
	/// </summary>
	private AudioSource bgAudioSrc;

	private AudioSource audioSrc;

	private AudioSource effectAudioSrc;

	private AudioSource effectAudio;

	private AudioSource effectOther;

	private AudioSource effectButton;

	/// <summary>
	/// Nine frame pieces (corners, sides, top and bottom lines, centre fill) loaded per scene in
	/// Start and laid around the text box by showTextInSize.
	/// </summary>
	private Texture centre_left;

	private Texture centre_right;

	private Texture line_bottom;

	private Texture line_centre;

	private Texture line_top;

	private Texture top_left;

	private Texture top_right;

	private Texture bottom_left;

	private Texture bottom_right;

	public GUIStyle styleLabel;

	public GUIStyle styleLabel2;

	/// <summary>
	/// Label size in pixels as measured by styleLabel2, less 8 in width and 10 in height; the frame
	/// is drawn around this box.
	/// </summary>
	private float TextWidth;

	private float TextHeight;

	private string strText = string.Empty;

	private bool boolShow;

	private Texture texStoryText;

	/// <summary>
	/// GUI alpha for the whole caption: set to 0 when a caption starts, raised by FadeIn and
	/// lowered by FadeOut.
	/// </summary>
	private float floatAlpha = 1f;

	/// <summary>
	/// FadeIn uses a rate of 0.5 / floatDuration and FadeOut uses 1 / floatDuration, so at 0.5 the
	/// fade-in takes about one second and the fade-out about half a second.
	/// </summary>
	private float floatDuration = 0.5f;

	/// <summary>
	/// Slide offset in pixels: it grows by one per OnGUI call up to 35 while boolStatusFade is
	/// true, and shrinks to -2 after the fade-out begins.
	/// </summary>
	private int intPosY;

	private bool boolStatusFade;

	/// <summary>
	/// Offsets subtracted from the drawn position; the play methods set intY to -48, which moves
	/// the box 48 pixels lower.
	/// </summary>
	private int intX;

	private int intY;

	/// <summary>
	/// Applied as GUI.depth on every OnGUI call; the two timed play methods set it to -40 and
	/// nothing shown resets it.
	/// </summary>
	public int deep = -2;

	/// <summary>
	/// Time.time at which the fade-out starts; -1 marks a caption with no timed fade-out.
	/// </summary>
	private float timeDelay;

	private float statusEffect;

	/// <summary>
	/// Extra width added to the frame pieces but not to the label rectangle; setStrText resets it
	/// to 0.
	/// </summary>
	public int intWidth;

	/// <summary>
	/// Set to 1 while time is frozen, with floatTimePause holding Time.time at the moment the
	/// freeze was first seen.
	/// </summary>
	private int keepPause;

	private float floatTimePause;

	/// <summary>
	/// Filled by PauseAll with exactly the sources it paused; ResumeAll reads and then clears it.
	/// </summary>
	private System.Collections.Generic.List<AudioSource> pausedSources = new System.Collections.Generic.List<AudioSource>();

	public virtual void Awake()
	{
		// RequireComponent already guarantees one AudioSource; these six are added as well, so
		// each channel can be stopped or paused on its own.
		audioSrc = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		bgAudioSrc = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		effectAudioSrc = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		effectAudio = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		effectOther = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
		effectButton = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
	}

	public virtual void Start()
	{
		boolShow = false;
		// Resources.Load returns null for a missing asset, so a scene without its own folder
		// leaves these fields null.
		centre_left = (Texture2D)Resources.Load("GUIresources/Storytext/" + ScriptGUI.NameScene + "/centre_left", typeof(Texture2D));
		centre_right = (Texture2D)Resources.Load("GUIresources/Storytext/" + ScriptGUI.NameScene + "/centre_right", typeof(Texture2D));
		line_bottom = (Texture2D)Resources.Load("GUIresources/Storytext/" + ScriptGUI.NameScene + "/line_bottom", typeof(Texture2D));
		line_centre = (Texture2D)Resources.Load("GUIresources/Storytext/" + ScriptGUI.NameScene + "/line_centre", typeof(Texture2D));
		line_top = (Texture2D)Resources.Load("GUIresources/Storytext/" + ScriptGUI.NameScene + "/line_top", typeof(Texture2D));
		top_left = (Texture2D)Resources.Load("GUIresources/Storytext/" + ScriptGUI.NameScene + "/top_left", typeof(Texture2D));
		top_right = (Texture2D)Resources.Load("GUIresources/Storytext/" + ScriptGUI.NameScene + "/top_right", typeof(Texture2D));
		bottom_left = (Texture2D)Resources.Load("GUIresources/Storytext/" + ScriptGUI.NameScene + "/bottom_left", typeof(Texture2D));
		bottom_right = (Texture2D)Resources.Load("GUIresources/Storytext/" + ScriptGUI.NameScene + "/bottom_right", typeof(Texture2D));
		Font font = (Font)Resources.Load("Chalkboard", typeof(Font));
		styleLabel = new GUIStyle();
		styleLabel.font = font;
		// Font size is the larger of 30 scaled by width and by height; on a 2048x768 screen
		// X_COOR(30) is 60 and Y_COOR(30) is 30, so 60 is used.
		if (DDetect.X_COOR(30f) > DDetect.Y_COOR(30f))
		{
			styleLabel.fontSize = (int)DDetect.X_COOR(30f);
		}
		else
		{
			styleLabel.fontSize = (int)DDetect.Y_COOR(30f);
		}
		styleLabel.fontStyle = FontStyle.Bold;
		styleLabel.normal.textColor = Color.white;
		styleLabel.alignment = TextAnchor.MiddleCenter;
		// Same font and size as styleLabel but grey; showTextInSize draws it slightly offset
		// beneath the white text as a shadow.
		styleLabel2 = new GUIStyle();
		styleLabel2.font = font;
		if (DDetect.X_COOR(30f) > DDetect.Y_COOR(30f))
		{
			styleLabel2.fontSize = (int)DDetect.X_COOR(30f);
		}
		else
		{
			styleLabel2.fontSize = (int)DDetect.Y_COOR(30f);
		}
		styleLabel2.fontStyle = FontStyle.Bold;
		Color color = default(Color);
		color.r = 0.5f;
		color.g = 0.5f;
		color.b = 0.5f;
		color.a = 1f;
		styleLabel2.normal.textColor = color;
		styleLabel2.alignment = TextAnchor.MiddleCenter;
	}

	public virtual void setStrText(string str)
	{
		intWidth = 0;
		strText = str;
		// Markers in the stored text are rewritten: "#" becomes a comma, "*" becomes a double
		// quote, and the two characters backslash-n become a line break, so "Hi# *Bo*" shows as
		// Hi, "Bo".
		strText = str.Replace("#", ",");
		strText = strText.Replace("*", "\"");
		strText = strText.Replace("\\n", string.Empty + '\n');
		// styleLabel2 shares styleLabel's font and size, so this measures the white text as well.
		TextWidth = styleLabel2.CalcSize(new GUIContent(strText)).x - 8f;
		TextHeight = styleLabel2.CalcSize(new GUIContent(strText)).y - 10f;
	}

	public virtual void showTextInSize(float width, float height)
	{
		// The text box has left edge (Screen.width - width) / 2 - intX and top edge Screen.height
		// - height - Y_COOR(80) - intPosY - intY; on 1024x768 with width 300, height 40, intX 0,
		// intPosY 35 and intY -48 this gives 362 and 661. Corners and sides sit just outside this
		// box, the top line sits above it by its scaled height, and the bottom line starts at top
		// plus height.
		GUI.color = new Color(1f, 1f, 1f, floatAlpha);
		GUI.DrawTexture(new Rect((Screen.width - width) / 2f - intX + width + intWidth, Screen.height - height - DDetect.Y_COOR(80f) - intPosY - intY - DDetect.Y_COOR(line_top.height), DDetect.X_COOR(top_right.width), DDetect.Y_COOR(top_right.height)), top_right);
		GUI.DrawTexture(new Rect((Screen.width - width) / 2f - intX + width + intWidth, Screen.height - height - DDetect.Y_COOR(80f) - intPosY - intY + height, DDetect.X_COOR(bottom_right.width), DDetect.Y_COOR(bottom_right.height)), bottom_right);
		GUI.DrawTexture(new Rect((Screen.width - width) / 2f - intX - DDetect.X_COOR(centre_left.width), Screen.height - height - DDetect.Y_COOR(80f) - intPosY - intY - DDetect.Y_COOR(line_top.height), DDetect.X_COOR(top_left.width), DDetect.Y_COOR(top_left.height)), top_left);
		GUI.DrawTexture(new Rect((Screen.width - width) / 2f - intX - DDetect.X_COOR(centre_left.width), Screen.height - height - DDetect.Y_COOR(80f) - intPosY - intY + height, DDetect.X_COOR(bottom_left.width), DDetect.Y_COOR(bottom_left.height)), bottom_left);
		GUI.DrawTexture(new Rect((Screen.width - width) / 2f - intX - DDetect.X_COOR(centre_left.width), Screen.height - height - DDetect.Y_COOR(80f) - intPosY - intY, DDetect.X_COOR(centre_left.width), height), centre_left);
		GUI.DrawTexture(new Rect((Screen.width - width) / 2f - intX + width + intWidth, Screen.height - height - DDetect.Y_COOR(80f) - intPosY - intY, DDetect.X_COOR(centre_right.width), height), centre_right);
		GUI.DrawTexture(new Rect((Screen.width - width) / 2f - intX, Screen.height - height - DDetect.Y_COOR(80f) - intPosY - intY - DDetect.Y_COOR(line_top.height), width + intWidth, DDetect.Y_COOR(line_top.height)), line_top);
		GUI.DrawTexture(new Rect((Screen.width - width) / 2f - intX, Screen.height - height - DDetect.Y_COOR(80f) - intPosY - intY + height, width + intWidth, DDetect.Y_COOR(line_bottom.height)), line_bottom);
		GUI.DrawTexture(new Rect((Screen.width - width) / 2f - intX, Screen.height - height - DDetect.Y_COOR(80f) - intPosY - intY, width + intWidth, height), line_centre);
		// The grey copy sits one pixel right and Y_COOR(1) lower than the white label drawn after
		// it, which gives the shadow.
		GUI.Label(new Rect((Screen.width - width) / 2f + 1f - intX, Screen.height - height - DDetect.Y_COOR(79f) - intPosY - intY, width, height), strText, styleLabel2);
		GUI.Label(new Rect((Screen.width - width) / 2f - intX, Screen.height - height - DDetect.Y_COOR(80f) - intPosY - intY, width, height), strText, styleLabel);
	}

	public virtual bool OnFingerDown(int fingerIndex, Vector2 fingerPos)
	{
		// Taps are ignored while time is frozen.
		if (this == null || Time.timeScale == 0f)
		{
			return false;
		}
		// Touch positions count up from the bottom of the screen, and GUI rectangles count down
		// from the top, so y is flipped before the hit test.
		Vector2 tmpFingerPos = new Vector2(fingerPos.x, Screen.height - fingerPos.y);
		// Closing is allowed only once the fade-in has reached full alpha. TextWidth and TextHeight
		// are already in pixels, as showTextInSize draws them.
		if (strText != string.Empty && floatAlpha >= 1f && new Rect(Screen.width / 2 - TextWidth / 2f - DDetect.X_COOR(top_left.width) - intX, Screen.height - TextHeight - DDetect.Y_COOR(80f) - intPosY - intY - DDetect.Y_COOR(top_left.height), TextWidth + 2f * DDetect.X_COOR(top_left.width) + 2f * DDetect.X_COOR(centre_left.width), TextHeight + DDetect.Y_COOR(line_top.height) + DDetect.Y_COOR(line_bottom.height)).Contains(tmpFingerPos))
		{
			// Hiding only clears boolShow, and stopping ends the voice clip on audioSrc.
			HideText();
			StopVoice();
		}
		// Returns false on every path, so the caller never learns whether the tap closed the
		// caption.
		return false;
	}

	public virtual void OnGUI()
	{
		GUI.depth = deep;
		if (boolShow && strText != string.Empty)
		{
			// The first frozen call records when the pause began; keepPause stops later frozen
			// calls from overwriting it.
			if (Time.timeScale == 0f && keepPause == 0)
			{
				floatTimePause = Time.time;
				keepPause = 1;
			}
			if (Time.timeScale != 0f)
			{
				if (keepPause == 1)
				{
					keepPause = 0;
					if (timeDelay != -1f)
					{
						// The Time.time that passed between the recorded pause and the resume is
						// added to the deadline, so a timed caption keeps its remaining time;
						// untimed captions (-1) stay untimed.
						timeDelay = timeDelay + Time.time - floatTimePause;
					}
				}
				if (boolStatusFade)
				{
					if (intPosY < 35)
					{
						intPosY++;
					}
				}
				else if (intPosY > -2)
				{
					intPosY--;
				}
			}
			showTextInSize(TextWidth, TextHeight);
			// FadeOutText clears boolStatusFade before its first yield, so on the next call this
			// test fails and only one fade-out is started per caption.
			if (Time.timeScale != 0f && boolStatusFade && Time.time >= timeDelay && timeDelay != -1f)
			{
				StartCoroutine_Auto(FadeOutText());
			}
		}
	}

	public virtual void PlayVoiceBackground()
	{
		// The current clip is started if it is idle, and then the clip is replaced with the
		// looping track at 0.3 volume and played from the start.
		if (!bgAudioSrc.isPlaying)
		{
			bgAudioSrc.Play();
		}
		AudioClip audioClip = (AudioClip)Resources.Load("GUIresources/MP3/Effect/Magical Garden");
		bgAudioSrc.clip = audioClip;
		bgAudioSrc.volume = 0.3f;
		bgAudioSrc.loop = true;
		bgAudioSrc.Play();
	}

	public virtual void StopVoiceBackground()
	{
		if (this != null)
		{
			// The music is paused and the voice is muted by setting its volume to 0 rather than
			// stopped; ResumeVoiceBackground sets the volume back to 1.
			bgAudioSrc.Pause();
			audioSrc.volume = 0f;
		}
	}

	public virtual void ResumeVoiceBackground()
	{
		bgAudioSrc.Play();
		audioSrc.volume = 1f;
	}

	public virtual void PlayVoiceBackgroundMeetDalmeza()
	{
		if (this != null)
		{
			AudioClip audioClip = (AudioClip)Resources.Load("GUIresources/MP3/Effect/The Happy Stroll");
			bgAudioSrc.clip = audioClip;
			bgAudioSrc.volume = 0.3f;
			bgAudioSrc.loop = true;
			bgAudioSrc.Play();
		}
	}

	public virtual void PlayVoiceBackgroundHomScreen()
	{
		if (this != null)
		{
			AudioClip audioClip = (AudioClip)Resources.Load("GUIresources/MP3/Effect/homscreen");
			bgAudioSrc.clip = audioClip;
			bgAudioSrc.volume = 1f;
			bgAudioSrc.loop = true;
			bgAudioSrc.Play();
		}
	}

	public virtual void PlayVoiceBackgroundCompleteScreen()
	{
		if (this != null)
		{
			AudioClip audioClip = (AudioClip)Resources.Load("GUIresources/MP3/Effect/GLITTER SOUND copy");
			bgAudioSrc.clip = audioClip;
			bgAudioSrc.volume = 1f;
			bgAudioSrc.loop = false;
			bgAudioSrc.Play();
		}
	}

	public virtual void PlayVoiceBackgroundWinRR()
	{
		if (this != null)
		{
			AudioClip audioClip = (AudioClip)Resources.Load("GUIresources/MP3/Effect/kRR-Goodjob alt");
			bgAudioSrc.clip = audioClip;
			bgAudioSrc.volume = 1f;
			bgAudioSrc.loop = false;
			bgAudioSrc.Play();
		}
	}

	public virtual void PlayNoPaintableEffect()
	{
		if (this != null)
		{
			AudioClip audioClip = (AudioClip)Resources.Load("GUIresources/MP3/Effect/FX WRONG copy");
			effectAudioSrc.volume = 1f;
			effectAudioSrc.PlayOneShot(audioClip);
		}
	}

	public virtual void PlayPaintableEffect()
	{
		if (this != null)
		{
			AudioClip audioClip = (AudioClip)Resources.Load("GUIresources/MP3/Effect/PAINT ROLLER REDUCED copy");
			effectAudioSrc.volume = 0.3f;
			effectAudioSrc.PlayOneShot(audioClip);
		}
	}

	public virtual void PlayMovePaintableEffect()
	{
		// Repeated calls during a drag do nothing while the source is playing, so the roller clip
		// is not restarted on every move.
		if (this != null && !effectAudioSrc.isPlaying)
		{
			AudioClip audioClip = (AudioClip)Resources.Load("GUIresources/MP3/Effect/PAINT ROLLER REDUCED copy");
			effectAudioSrc.volume = 0.3f;
			effectAudioSrc.clip = audioClip;
			effectAudioSrc.Play();
		}
	}

	public virtual void PlayVoiceEffect(string txt)
	{
		if (txt != null && string.Empty != txt)
		{
			AudioClip audioClip = (AudioClip)Resources.Load(txt);
			effectAudioSrc.volume = 1f;
			effectAudioSrc.PlayOneShot(audioClip);
		}
	}

	public virtual void PlayEffectOther(string txt)
	{
		if (txt != null && string.Empty != txt)
		{
			AudioClip audioClip = (AudioClip)Resources.Load(txt);
			effectOther.volume = 1f;
			effectOther.PlayOneShot(audioClip);
		}
	}

	public virtual void PlayEffectButtuonOther(string txt)
	{
		if (txt != null && string.Empty != txt)
		{
			AudioClip audioClip = (AudioClip)Resources.Load(txt);
			effectButton.volume = 1f;
			effectButton.PlayOneShot(audioClip);
		}
	}

	public virtual void PlayVoiceButtonEffect()
	{
		if (this != null)
		{
			AudioClip audioClip = (AudioClip)Resources.Load("GUIresources/MP3/Effect/bublepop");
			effectButton.volume = 1f;
			effectButton.PlayOneShot(audioClip);
		}
	}

	public virtual void PlayVoiceFinishEffect()
	{
		if (this != null)
		{
			AudioClip audioClip = (AudioClip)Resources.Load("GUIresources/MP3/Effect/glass bonus game ding");
			effectAudioSrc.volume = 1f;
			effectAudioSrc.PlayOneShot(audioClip);
			// Along with the ding, the current voice line is cut off.
			audioSrc.Stop();
		}
	}

	public virtual void StopVoiceEffect()
	{
		if ((bool)effectAudioSrc)
		{
			effectAudioSrc.Stop();
		}
	}

	public virtual void setPosX(int x)
	{
		intX = x;
	}

	public virtual void setPosY(int y)
	{
		intY = y;
	}

	public virtual void HideText()
	{
		boolShow = false;
	}

	public virtual void playText(string txt)
	{
		if (txt != null && string.Empty != txt)
		{
			// A timeDelay of -1 means this caption never fades out by itself; it stays until
			// HideText or a tap. deep is not set here, so it keeps whatever value an earlier call
			// left.
			timeDelay = -1f;
			intY = -48;
			boolShow = true;
			intPosY = 2;
			floatAlpha = 0f;
			// The same string is shown as the caption text and also used as the Resources path for
			// texStoryText.
			setStrText(txt);
			texStoryText = (Texture2D)Resources.Load(txt, typeof(Texture2D));
			if (this != null)
			{
				StartCoroutine_Auto(FadeInText());
			}
		}
	}

	public virtual void PlayVoice(string txt)
	{
		if (txt != null && string.Empty != txt)
		{
			AudioClip audioClip = (AudioClip)Resources.Load(txt);
			audioSrc.clip = audioClip;
			audioSrc.volume = 1f;
			audioSrc.volume = 1f;
			audioSrc.Play();
		}
	}

	public virtual bool playTextVoice(string textPath, string voicePath, float timeShow)
	{
		// deep is set to -40 even when the arguments are rejected and nothing is shown.
		deep = -40;
		int result;
		// Both paths must be non-empty; otherwise it returns false and changes nothing else.
		if (textPath != null && string.Empty != textPath && voicePath != null && string.Empty != voicePath)
		{
			intY = -48;
			intPosY = 2;
			floatAlpha = 0f;
			setStrText(textPath);
			texStoryText = (Texture2D)Resources.Load(textPath, typeof(Texture2D));
			if (this != null)
			{
				StartCoroutine_Auto(FadeInText());
			}
			AudioClip audioClip = (AudioClip)Resources.Load(voicePath);
			audioSrc.clip = audioClip;
			audioSrc.volume = 1f;
			audioSrc.volume = 1f;
			audioSrc.Play();
			// The fade-out starts timeShow seconds from now, whatever the voice clip's length;
			// getDuration gives the clip length when it is needed.
			timeDelay = Time.time + timeShow;
			boolShow = true;
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	public virtual bool playTextTime(string textPath, float timeShow)
	{
		deep = -40;
		int result;
		if (textPath != null && string.Empty != textPath)
		{
			intY = -48;
			intPosY = 2;
			floatAlpha = 0f;
			setStrText(textPath);
			texStoryText = (Texture2D)Resources.Load(textPath, typeof(Texture2D));
			if (this != null)
			{
				StartCoroutine_Auto(FadeInText());
			}
			timeDelay = Time.time + timeShow;
			boolShow = true;
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	public virtual void PlayEffectVoice(string str, string loop)
	{
		if (str != null && string.Empty != str)
		{
			AudioClip audioClip = (AudioClip)Resources.Load(str);
			effectAudio.clip = audioClip;
			effectAudio.volume = 0.4f;
			effectAudio.loop = false;
			// The clip loops only for the exact, case-sensitive string "LOOP"; any other value
			// plays it once.
			if ("LOOP" == loop)
			{
				effectAudio.loop = true;
			}
			effectAudio.Play();
		}
	}

	public virtual void StopVoice()
	{
		// Unity's overloaded comparisons make these tests false once the object or source is
		// destroyed.
		if (this != null && (bool)audioSrc)
		{
			audioSrc.Stop();
		}
	}

	public virtual System.Collections.IEnumerator FadeIn()
	{
		float rate = 0.5f / floatDuration;
		while (floatAlpha < 1f)
		{
			floatAlpha += Time.deltaTime * rate;
			yield return null;
		}
	}

	public virtual System.Collections.IEnumerator FadeOut()
	{
		float rate = 1f / floatDuration;
		while (floatAlpha > 0f)
		{
			floatAlpha -= Time.deltaTime * rate;
			yield return null;
		}
	}

	public virtual System.Collections.IEnumerator FadeInText()
	{
		boolStatusFade = true;
		yield return StartCoroutine_Auto(FadeIn());
	}

	public virtual System.Collections.IEnumerator FadeOutText()
	{
		boolStatusFade = false;
		yield return StartCoroutine_Auto(FadeOut());
	}

	public virtual bool getStopVoice()
	{
		// Returns true while the voice source is playing.
		return audioSrc.isPlaying;
	}

	public virtual float getDuration()
	{
		if (audioSrc != null && audioSrc.clip != null)
		{
			return audioSrc.clip.length;
		}
		// Returns 0 when there is no source or no clip.
		return 0f;
	}

	public virtual void PauseAll()
	{
		if (this != null)
		{
			// Only sources playing right now are paused and recorded, so a second call before
			// ResumeAll adds nothing, because the sources are no longer playing.
			if (bgAudioSrc.isPlaying)
			{
				bgAudioSrc.Pause();
				pausedSources.Add(bgAudioSrc);
			}
			if (audioSrc.isPlaying)
			{
				audioSrc.Pause();
				pausedSources.Add(audioSrc);
			}
			if (effectAudioSrc.isPlaying)
			{
				effectAudioSrc.Pause();
				pausedSources.Add(effectAudioSrc);
			}
			if (effectAudio.isPlaying)
			{
				effectAudio.Pause();
				pausedSources.Add(effectAudio);
			}
			if (effectOther.isPlaying)
			{
				effectOther.Pause();
				pausedSources.Add(effectOther);
			}
			if (effectButton.isPlaying)
			{
				effectButton.Pause();
				pausedSources.Add(effectButton);
			}
		}
	}

	public virtual void ResumeAll()
	{
		if (this != null)
		{
			// Only the sources that PauseAll paused play on, so finished clips do not restart.
			if (pausedSources.Contains(bgAudioSrc))
			{
				bgAudioSrc.Play();
			}
			if (pausedSources.Contains(audioSrc))
			{
				audioSrc.Play();
			}
			if (pausedSources.Contains(effectAudioSrc))
			{
				effectAudioSrc.Play();
			}
			if (pausedSources.Contains(effectAudio))
			{
				effectAudio.Play();
			}
			if (pausedSources.Contains(effectOther))
			{
				effectOther.Play();
			}
			if (pausedSources.Contains(effectButton))
			{
				effectButton.Play();
			}
			// Clearing the list means that a ResumeAll with no PauseAll before it starts nothing.
			pausedSources.Clear();
		}
	}
}
