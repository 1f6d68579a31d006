// Stand-in for Unity's immediate-mode GUI: every draw call of the frame is recorded (texture path or
// text, and rect) for the host to print; Button is true when a press and its release both land
// inside its rect. Nothing is rendered.
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum EventType { Repaint = 7 }

	/// <summary>The GUI event OnGUI handles: here OnGUI runs once a frame, as the repaint.</summary>
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();

		/// <summary>An estimate: 0.6 of the font size a character, 1.2 of it a line.</summary>
		public Vector2 CalcSize(GUIContent content)
		{
			string[] lines = (content.text ?? string.Empty).Split('\n');
			int longest = 0;
			foreach (string l in lines)
				longest = Math.Max(longest, l.Length);
			float size = fontSize > 0 ? fontSize : 13;
			return new Vector2(longest * size * 0.6f, lines.Length * size * 1.2f);
		}
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUISkin : Object { }

	/// <summary>One recorded draw call: a texture path or a text, and its rect on screen.</summary>
	public struct DrawCall
	{
		public string what;
		public Rect rect;
		public float alpha;
		public override string ToString() { return what + " " + rect; }
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin;
		static readonly Stack<Vector2> offsets = new Stack<Vector2>();
		static Vector2 offset;

		internal static void BeginFrame()
		{
			color = Color.white;
			depth = 0;
			offsets.Clear();
			offset = Vector2.zero;
		}

		static Rect Place(Rect r) { return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height); }

		public static void DrawTexture(Rect position, Texture image)
		{
			Player.Draw(new DrawCall { what = image == null ? "(none)" : image.path ?? image.name, rect = Place(position), alpha = color.a });
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Player.Draw(new DrawCall { what = "\"" + text + "\"", rect = Place(position), alpha = color.a });
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Place(position);
			Player.Draw(new DrawCall { what = "button", rect = r, alpha = color.a });
			return Input.up && r.Contains(Player.PressedAt) && r.Contains(Player.ReleasedAt);
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			offsets.Push(offset);
			offset = new Vector2(offset.x + position.x - viewRect.x - scrollPosition.x, offset.y + position.y - viewRect.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView() { offset = offsets.Count > 0 ? offsets.Pop() : Vector2.zero; }
	}

	public static class GUIUtility
	{
		/// <summary>Rotation is not drawn here; the call is accepted and recorded in nothing.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}
