// Stand-in for the Unity engine's services: the stepped clock, screen, input, application and
// scene loading, Resources (text assets from the game's Resources folder, blank placeholders for
// art), the log, and the phone-only Android bridge (compiles only; never reached here).
using System;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public const float fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool held, down, up;
		internal static float horizontal;
		/// <summary>
		/// Always zero here; Unity reads the device accelerometer.
		/// </summary>
		public static Vector3 acceleration { get { return Vector3.zero; } }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		/// <summary>
		/// Only button 0 can report here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		/// <summary>
		/// Any other axis gives 0 here; Unity throws for an axis not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : 0f; }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data");
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/'); } }
		public static void LoadLevel(string name) { Player.RequestLoad(name); }
		/// <summary>
		/// Only logs the URL; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Log(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Player.Log("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Texture : Object
	{
		public int width = 64;
		public int height = 64;
	}

	public class Texture2D : Texture { }

	public class Font : Object { }

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset = Vector2.zero;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Material() { }
		public Material(Material source) { name = source.name; path = source.path; color = source.color; mainTexture = source.mainTexture; mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; }
	}

	public static class Resources
	{
		/// <summary>Folder that holds the game's Resources; the host may point it elsewhere.</summary>
		public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>The text asset where its file is there; otherwise a sound, as every other untyped load in the game is.</summary>
		public static Object Load(string path)
		{
			return LoadText(path) ?? Load(path, typeof(AudioClip));
		}

		public static Object Load(string path, Type type)
		{
			if (type == typeof(TextAsset))
				return LoadText(path);
			// From here a blank asset of the asked type is returned even when nothing exists at
			// the path; Unity returns null then.
			string last = path.Substring(path.LastIndexOf('/') + 1);
			Object asset;
			if (typeof(Texture).IsAssignableFrom(type))
				asset = new Texture2D();
			else if (type == typeof(AudioClip))
				asset = new AudioClip();
			else if (type == typeof(Material))
				asset = new Material();
			else if (type == typeof(Font))
				asset = new Font();
			else if (type == typeof(GameObject) || type == typeof(Transform)) {
				GameObject g = Player.Asset(new GameObject(last));
				g.AddComponent(typeof(Renderer));
				g.AddComponent(typeof(Animation));
				g.path = path;
				return type == typeof(Transform) ? (Object)g.transform : g;
			} else
				return LoadText(path);
			asset.name = last;
			asset.path = path;
			return asset;
		}

		static TextAsset LoadText(string path)
		{
			foreach (string ext in new[] { ".xml", ".txt" }) {
				string file = Path.Combine(root, path + ext);
				if (File.Exists(file))
					return new TextAsset { name = Path.GetFileNameWithoutExtension(file), path = path, text = File.ReadAllText(file) };
			}
			return null;
		}
	}

	public class AndroidJavaObject : IDisposable
	{
		/// <summary>
		/// Always throws here; on Android Unity creates the Java object.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args) { throw new PlatformNotSupportedException("Android only"); }
		public void Call(string methodName, params object[] args) { }
		public void CallStatic(string methodName, params object[] args) { }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
		public T GetStatic<T>(string fieldName) { return default(T); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
