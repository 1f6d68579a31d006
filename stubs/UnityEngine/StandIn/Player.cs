// Stand-in for the Unity player loop, facing the host only (the game never calls it): it holds the
// scene table, loads scenes, steps frames on a stepped clock (Start, Update, coroutines and Invoke,
// animation and rigidbody motion, trigger contacts, OnGUI, then deferred Destroy and LoadLevel),
// takes the host's input, and records what was drawn, played and logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
	public static class Player
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();
		static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
		static string pendingLevel;
		static bool building;
		static int frame;

		/// <summary>Draw calls of the last frame's OnGUI.</summary>
		public static List<DrawCall> Draws = new List<DrawCall>();
		static List<DrawCall> drawing = new List<DrawCall>();
		/// <summary>Every clip played, by path, and every log line, in order.</summary>
		public static readonly List<string> Sounds = new List<string>();
		public static readonly List<string> LogLines = new List<string>();
		public static readonly List<string> Loaded = new List<string>();
		public static event Action<string> OnLog, OnSound, OnSceneLoaded;
		public static Vector2 PressedAt, ReleasedAt;

		public static void Register(string scene, Action builder) { scenes[scene] = builder; }

		/// <summary>Drops every object, scene, pending call and record, and rewinds the clock.</summary>
		public static void Reset()
		{
			Unload();
			scenes.Clear();
			Draws = new List<DrawCall>();
			Sounds.Clear();
			LogLines.Clear();
			Loaded.Clear();
			pendingLevel = null;
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.held = Input.down = Input.up = false;
			Input.horizontal = 0;
			Application.loadedLevelName = null;
		}

		public static void LoadFirst(string scene) { Load(scene); }

		/// <summary>Runs one frame of dt seconds (scaled by Time.timeScale).</summary>
		public static void Step(float dt = 1f / 30f)
		{
			// Each frame calls only Start, Update and OnGUI on behaviours; Unity also calls
			// FixedUpdate and LateUpdate, which are never called here.
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live().Where(b => !b.started).ToList()) {
				if (!Runs(b))
					continue;
				b.started = true;
				object r = Call(b, "Start");
				if (r is IEnumerator)
					StartCoroutine(b, (IEnumerator)r, null);
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started).ToList())
				if (Runs(b))
					Call(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
				Resume(c);
			coroutines.RemoveAll(c => c.done);
			foreach (var i in invokes.Where(i => Time.time >= i.Item3).ToList()) {
				invokes.Remove(i);
				if (Runs(i.Item1))
					Call(i.Item1, i.Item2);
			}
			foreach (GameObject g in objects.Where(g => g.active).ToList()) {
				foreach (Animation a in g.components.OfType<Animation>())
					a.Step();
				foreach (Rigidbody r in g.components.OfType<Rigidbody>())
					r.Step();
			}
			Triggers();
			GUI.BeginFrame();
			drawing = new List<DrawCall>();
			// OnGUI runs once a frame here; Unity may call it several times a frame, once for each
			// GUI event such as layout and repaint.
			foreach (MonoBehaviour b in Live().Where(b => b.started).ToList())
				if (Runs(b))
					Call(b, "OnGUI");
			Draws = drawing;
			EndOfFrame();
			Input.down = Input.up = false;
		}

		/// <summary>Steps frames of dt until the given simulated seconds have passed.</summary>
		public static void Wait(float seconds, float dt = 1f / 30f)
		{
			for (float t = 0; t < seconds - 1E-4f; t += dt)
				Step(dt);
		}

		/// <summary>Input in screen points with the origin top-left, as the GUI draws.</summary>
		public static void Press(float x, float y) { Move(x, y); Input.held = Input.down = true; PressedAt = new Vector2(x, y); }
		public static void Release(float x, float y) { Move(x, y); Input.held = false; Input.up = true; ReleasedAt = new Vector2(x, y); }
		public static void Move(float x, float y) { Input.mousePosition = new Vector3(x, Screen.height - y, 0); }
		public static void Steer(float h) { Input.horizontal = h; }

		/// <summary>A press and its release on the same point, a frame apart.</summary>
		public static void Tap(float x, float y)
		{
			Press(x, y);
			Step();
			Release(x, y);
			Step();
		}

		/// <summary>Takes a GameObject (and its children) out of the scene, as a prefab asset.</summary>
		public static GameObject Asset(GameObject g)
		{
			foreach (Transform t in g.transform.Descendants()) {
				t.gameObject.inScene = false;
				objects.Remove(t.gameObject);
			}
			return g;
		}

		internal static void Log(string line)
		{
			LogLines.Add(line);
			if (OnLog != null)
				OnLog(line);
		}

		internal static void Played(AudioSource source, AudioClip clip)
		{
			string s = clip.path ?? clip.name;
			Sounds.Add(s);
			if (OnSound != null)
				OnSound(s);
		}

		internal static void Draw(DrawCall d) { drawing.Add(d); }

		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed); }

		internal static IEnumerable<Collider> Colliders()
		{
			return objects.Where(g => g.active).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed && b.enabled);
		}

		static bool Runs(MonoBehaviour b) { return b != null && b.enabled && b.gameObject.active && b.gameObject.inScene; }

		internal static void Register(GameObject g)
		{
			g.inScene = true;
			objects.Add(g);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !building && c.gameObject.inScene && c.gameObject.active)
				Wake(b);
		}

		static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) {
				b.awoken = true;
				Call(b, "Awake");
			}
			if (!b.enabledCalled && b.enabled && !b.destroyed) {
				b.enabledCalled = true;
				Call(b, "OnEnable");
			}
		}

		static void Sleep(MonoBehaviour b)
		{
			if (b.enabledCalled) {
				b.enabledCalled = false;
				Call(b, "OnDisable");
			}
		}

		internal static void SetActive(GameObject g, bool value)
		{
			g.activeSelf = value;
			if (building || !g.inScene)
				return;
			foreach (MonoBehaviour b in g.transform.Descendants().SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList())
				if (b.gameObject.active)
					Wake(b);
				else
					Sleep(b);
		}

		internal static void QueueDestroy(Object o) { destroyQueue.Add(o); }

		static void EndOfFrame()
		{
			while (destroyQueue.Count > 0) {
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (o.destroyed)
					continue;
				if (o is GameObject)
					Remove((GameObject)o);
				else if (o is Component) {
					o.destroyed = true;
					if (o is MonoBehaviour)
						Sleep((MonoBehaviour)o);
					((Component)o).gameObject.components.Remove((Component)o);
				} else
					o.destroyed = true;
			}
			if (pendingLevel != null) {
				string name = pendingLevel;
				pendingLevel = null;
				Load(name);
			}
		}

		static void Remove(GameObject g)
		{
			List<Transform> all = g.transform.Descendants().ToList();
			if (g.transform.parent != null)
				g.transform.parent.children.Remove(g.transform);
			foreach (Transform t in all) {
				t.gameObject.destroyed = true;
				foreach (Component c in t.gameObject.components) {
					c.destroyed = true;
					// Destroyed behaviours get OnDisable but never OnDestroy here; Unity calls
					// OnDestroy on each of them.
					if (c is MonoBehaviour)
						Sleep((MonoBehaviour)c);
				}
				objects.Remove(t.gameObject);
			}
		}

		internal static void RequestLoad(string name) { pendingLevel = name; }

		/// <summary>Destroys the scene's objects and drops its pending calls.</summary>
		static void Unload()
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList())
				Remove(g);
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			contacts.Clear();
		}

		static void Load(string name)
		{
			Unload();
			Application.loadedLevelName = name;
			Loaded.Add(name);
			Action builder;
			// A name with no builder still unloads the current scene and records the name, then
			// logs; Unity keeps the current scene when asked for one it cannot load.
			if (scenes.TryGetValue(name, out builder)) {
				building = true;
				try {
					builder();
				} finally {
					building = false;
				}
				if (OnSceneLoaded != null)
					OnSceneLoaded(name);
				foreach (MonoBehaviour b in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
					if (b.gameObject.active)
						Wake(b);
			} else
				Log("Scene '" + name + "' has no builder here: loaded an empty scene");
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation, bool place)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree(original, null, map);
			root.name = original.name + "(Clone)";
			if (place) {
				root.transform.position = position;
				root.transform.rotation = rotation;
			}
			List<Component> added = new List<Component>();
			foreach (KeyValuePair<Object, Object> p in map)
				if (p.Value is Component && !(p.Value is Transform)) {
					added.Add((Component)p.Value);
					foreach (FieldInfo f in AllFields(p.Value.GetType())) {
						Object v = f.GetValue(p.Value) as Object;
						Object to;
						if (!ReferenceEquals(v, null) && map.TryGetValue(v, out to))
							f.SetValue(p.Value, to);
					}
				}
			foreach (Component c in added)
				Added(c);
			return root;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name);
			g.tag = src.tag;
			g.activeSelf = src.activeSelf;
			g.path = src.path;
			map[src] = g;
			map[src.transform] = g.transform;
			if (parent != null) {
				g.transform.parent = parent;
				g.transform.localPosition = src.transform.localPosition;
				g.transform.localRotation = src.transform.localRotation;
				g.transform.localScale = src.transform.localScale;
			} else {
				g.transform.localRotation = src.transform.rotation;
				g.transform.localPosition = src.transform.position;
				g.transform.localScale = src.transform.localScale;
			}
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed) {
					// MemberwiseClone copies fields shallowly, so a list or array field of the
					// copy is the original's own object; Unity's Instantiate gives the copy its
					// own lists and arrays of serialized data.
					Component n = c is Animation ? new Animation { wrapMode = ((Animation)c).wrapMode } : (Component)c.CloneMember();
					n.gameObject = g;
					n.destroyed = false;
					if (n is MonoBehaviour) {
						MonoBehaviour b = (MonoBehaviour)n;
						b.awoken = b.started = b.enabledCalled = false;
					}
					if (n is Renderer)
						((Renderer)n).Share();
					g.components.Add(n);
					map[c] = n;
				}
			foreach (Transform child in src.transform.children.ToArray())
				CloneTree(child.gameObject, g.transform, map);
			return g;
		}

		static IEnumerable<FieldInfo> AllFields(Type t)
		{
			for (; t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (typeof(Object).IsAssignableFrom(f.FieldType))
						yield return f;
		}

		static void Triggers()
		{
			// Only OnTriggerEnter is sent, on the first frame a pair overlaps; Unity also sends
			// OnTriggerStay and OnTriggerExit, and collision messages between non-trigger
			// colliders.
			List<Collider> all = Colliders().ToList();
			List<Collider> bodies = all.Where(c => Body(c) != null).ToList();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			foreach (Collider a in bodies)
				foreach (Collider b in all)
					if (a != b && (a.isTrigger || b.isTrigger) && Overlap(a, b)) {
						Tuple<Collider, Collider> key = a.GetHashCode() < b.GetHashCode() ? Tuple.Create(a, b) : Tuple.Create(b, a);
						if (now.Add(key) && !contacts.Contains(key)) {
							Message(b.gameObject, "OnTriggerEnter", a);
							Message(a.gameObject, "OnTriggerEnter", b);
						}
					}
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static Rigidbody Body(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent) {
				Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
				if (r != null)
					return r;
			}
			return null;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		static void Message(GameObject g, string name, object arg)
		{
			if (g.destroyed)
				return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (!b.destroyed && FindMethod(b.GetType(), name, 1) != null)
					Call(b, name, arg);
		}

		internal static void SendMessage(GameObject g, string name, object value, bool hasArg)
		{
			bool any = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) {
				MethodInfo m = (hasArg ? FindMethod(b.GetType(), name, 1) : null) ?? FindMethod(b.GetType(), name, 0);
				if (m == null)
					continue;
				any = true;
				object r = Call(b, name, m.GetParameters().Length == 1 ? value : null, m.GetParameters().Length == 1);
				if (r is IEnumerator)
					StartCoroutine(b, (IEnumerator)r, null);
			}
			if (!any)
				Log("Error: SendMessage " + name + " has no receiver!");
		}

		internal static MethodInfo FindMethod(Type t, string name, int args)
		{
			Tuple<Type, string, int> key = Tuple.Create(t, name, args);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type s = t; s != null && m == null; s = s.BaseType)
					m = s.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
				methods[key] = m;
			}
			return m;
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type t = a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
				if (t != null)
					return t;
			}
			throw new ArgumentException("No component class named " + name);
		}

		static object Call(MonoBehaviour b, string name) { return Call(b, name, null, false); }
		static object Call(MonoBehaviour b, string name, object arg) { return Call(b, name, arg, true); }

		/// <summary>Calls a message; as in Unity, an exception is logged and the frame goes on.</summary>
		static object Call(MonoBehaviour b, string name, object arg, bool hasArg)
		{
			MethodInfo m = FindMethod(b.GetType(), name, hasArg ? 1 : 0);
			if (m == null)
				return null;
			try {
				object[] args = null;
				if (hasArg) {
					Type p = m.GetParameters()[0].ParameterType;
					args = new[] { arg == null || p.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, p) };
				}
				return m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Log("Exception: " + e.InnerException);
				return null;
			}
		}

		internal static void Invoke(MonoBehaviour b, string name, float time) { invokes.Add(Tuple.Create(b, name, Time.time + time)); }

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { owner = owner, methodName = name };
			c.stack.Push(routine);
			Run(c);
			if (!c.done)
				coroutines.Add(c);
			return c;
		}

		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == owner && c.methodName == name)
					c.done = true;
		}

		static void Resume(Coroutine c)
		{
			if (c.done)
				return;
			// A disabled owner ends its coroutine here; in Unity disabling a behaviour leaves its
			// coroutines running, and only deactivating its GameObject or destroying it stops
			// them.
			if (!Runs(c.owner)) {
				c.done = true;
				return;
			}
			if (c.waitFor != null) {
				if (!c.waitFor.done)
					return;
				c.waitFor = null;
			} else if (c.resumeAt >= 0) {
				if (Time.time < c.resumeAt)
					return;
			} else if (c.ranAt == frame)
				return;
			Run(c);
		}

		static void Run(Coroutine c)
		{
			c.resumeAt = -1;
			c.ranAt = frame;
			while (!c.done) {
				IEnumerator top = c.stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Log("Exception: " + e);
					more = false;
					c.stack.Clear();
				}
				if (c.done)
					break;
				if (!more) {
					if (c.stack.Count > 0)
						c.stack.Pop();
					if (c.stack.Count == 0)
						c.done = true;
					continue;
				}
				object y = top.Current;
				if (y is WaitForSeconds) {
					c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
					return;
				}
				if (y is Coroutine) {
					if (((Coroutine)y).done)
						continue;
					c.waitFor = (Coroutine)y;
					return;
				}
				if (y is IEnumerator) {
					c.stack.Push((IEnumerator)y);
					continue;
				}
				return;
			}
		}
	}
}
