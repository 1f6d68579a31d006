// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and
// MonoBehaviour, with Unity's null semantics for destroyed objects, components found by type or
// class name, SendMessage, Invoke and coroutines run by UnityEngine.StandIn.Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string _name = string.Empty;
		/// <summary>The Resources path an asset was loaded from (placeholder art), else null.</summary>
		public string path;

		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && destroyed; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }
		internal Object CloneMember() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object o) { if (!ReferenceEquals(o, null)) Player.QueueDestroy(o); }

		public static Object Instantiate(Object original) { return Instantiate(original, Vector3.zero, Quaternion.identity, false); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, position, rotation, true);
		}

		static Object Instantiate(Object original, Vector3 position, Quaternion rotation, bool place)
		{
			if (original is Component) {
				Component c = (Component)original;
				GameObject g = Player.Clone(c.gameObject, position, rotation, place);
				return c is Transform ? (Object)g.transform : g.GetComponent(c.GetType());
			}
			if (original is GameObject)
				return Player.Clone((GameObject)original, position, rotation, place);
			// The copy keeps the original's name here; Unity adds "(Clone)" to the name of what it
			// instantiates.
			return original.CloneMember();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool inScene;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Player.Register(this);
		}

		/// <summary>Active in the hierarchy: itself and every parent.</summary>
		public bool active
		{
			get {
				for (Transform t = transform; t != null; t = t.parent)
					if (!t.gameObject.activeSelf)
						return false;
				return !destroyed;
			}
			set { Player.SetActive(this, value); }
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in transform.Descendants().ToList())
				t.gameObject.activeSelf = state;
			Player.SetActive(this, state);
		}

		public static GameObject Find(string name)
		{
			// A path is cut to its last name and matched anywhere in the scene; Unity walks the
			// hierarchy along the whole path.
			if (name.IndexOf('/') >= 0)
				name = name.Substring(name.LastIndexOf('/') + 1);
			return Player.SceneObjects().FirstOrDefault(g => g.active && g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// Any tag, defined or not, just filters the scene here; Unity throws for a tag not
			// defined in its tag settings.
			return Player.SceneObjects().Where(g => g.active && g.tag == tag).ToArray();
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null)
					AddComponent(r.m_Type0);
			components.Add(c);
			Player.Added(c);
			return c;
		}

		public Component AddComponent(string className) { return AddComponent(Player.FindType(className)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public Component GetComponent(string className) { return components.FirstOrDefault(c => c.GetType().Name == className && !c.destroyed); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public void SendMessage(string methodName) { Player.SendMessage(this, methodName, null, false); }
		public void SendMessage(string methodName, object value) { Player.SendMessage(this, methodName, value, true); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string className) { return gameObject.GetComponent(className); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public Renderer renderer { get { return gameObject.renderer; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider collider { get { return gameObject.collider; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: changing it calls neither OnEnable nor OnDisable, which Unity calls
		/// when enabled is set.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledCalled;

		public void Invoke(string methodName, float time) { Player.Invoke(this, methodName, time); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Player.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Player.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			// A name with no one-argument method fails here with a null reference; Unity logs an
			// error that the coroutine couldn't be started.
			MethodInfo m = Player.FindMethod(GetType(), methodName, 1);
			return Player.StartCoroutine(this, (IEnumerator)m.Invoke(this, new[] { value }), methodName);
		}

		public void StopCoroutine(string methodName) { Player.StopCoroutine(this, methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal float resumeAt = -1;
		internal int ranAt = -1;
		internal Coroutine waitFor;
		internal bool done;
	}
}
