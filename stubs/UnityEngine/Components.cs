// Stand-in for Unity's built-in components: Renderer, Camera, GUITexture, ParticleEmitter,
// AudioSource and Animation on the stepped clock, and plain box physics (colliders are boxes from
// their transform, Raycast against them, Rigidbody velocity without gravity or collision response).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] _materials = { new Material() };
		bool instanced;

		public Material material
		{
			get { return materials[0]; }
			set { _materials = new[] { value }; instanced = true; }
		}

		/// <summary>As in Unity, reading gives this renderer its own copies.</summary>
		public Material[] materials
		{
			get {
				if (!instanced) {
					_materials = _materials.Select(m => new Material(m)).ToArray();
					instanced = true;
				}
				return _materials;
			}
			set { _materials = value; instanced = true; }
		}

		internal void Share() { instanced = false; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class EllipsoidParticleEmitter : ParticleEmitter { }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>
		/// This stub takes the first object tagged MainCamera without checking whether its camera
		/// is enabled, unlike Unity, which returns the first enabled tagged camera.
		/// </summary>
		public static Camera main { get { GameObject g = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault(); return g == null ? null : g.camera; } }
		public static Camera mainCamera { get { return main; } }

		float Tan { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 d = new Vector3((p.x / Screen.width * 2 - 1) * Tan * Aspect, (p.y / Screen.height * 2 - 1) * Tan, 1);
			// Here the ray starts at the camera's position, unlike Unity, where it starts on the
			// near clip plane.
			return new Ray(transform.position, transform.rotation * d);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((v.x / v.z / (Tan * Aspect) + 1) / 2 * Screen.width, (v.y / v.z / Tan + 1) / 2 * Screen.height, v.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	/// <summary>A box of the transform's size: the unit cube in the object's local space.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }

		/// <summary>A point of the world in the box's unit space: the box is -0.5 to 0.5 on each axis.</summary>
		Vector3 Unit(Vector3 p)
		{
			Vector3 l = transform.InverseTransformPoint(p) - Center;
			return new Vector3(l.x / Size.x, l.y / Size.y, l.z / Size.z);
		}

		public bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default(RaycastHit);
			Vector3 o = Unit(ray.origin);
			Vector3 d = Unit(ray.origin + ray.direction) - o;
			// As in Unity, a ray that starts inside a collider does not detect it.
			if (Math.Abs(o.x) <= 0.5f && Math.Abs(o.y) <= 0.5f && Math.Abs(o.z) <= 0.5f)
				return false;
			float near = 0, far = distance;
			for (int i = 0; i < 3; i++) {
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				if (Math.Abs(di) < 1E-9f) {
					if (oi < -0.5f || oi > 0.5f)
						return false;
					continue;
				}
				float t1 = (-0.5f - oi) / di, t2 = (0.5f - oi) / di;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far)
					return false;
			}
			hit.point = ray.origin + ray.direction * near;
			hit.distance = near;
			hit.collider = this;
			return true;
		}

		/// <summary>World-space bounds of the box, for overlap tests.</summary>
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++) {
				Vector3 c = transform.TransformPoint(Center + Vector3.Scale(Size, new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f)));
				min = new Vector3(Math.Min(min.x, c.x), Math.Min(min.y, c.y), Math.Min(min.z, c.z));
				max = new Vector3(Math.Max(max.x, c.x), Math.Max(max.y, c.y), Math.Max(max.z, c.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	/// <summary>
	/// In this stub it is the transform's unit box, unlike Unity, which collides against the mesh.
	/// </summary>
	public class MeshCollider : Collider { }

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default(RaycastHit);
			bool any = false;
			foreach (Collider c in Player.Colliders()) {
				RaycastHit h;
				if (c.Raycast(ray, out h, distance) && (!any || h.distance < hitInfo.distance)) {
					hitInfo = h;
					any = true;
				}
			}
			return any;
		}
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112 }

	public class Rigidbody : Component
	{
		public Vector3 velocity = Vector3.zero;
		public float mass = 1f;
		public float drag;
		public RigidbodyConstraints constraints;
		public bool freezeRotation;

		/// <summary>A force over one physics step: the velocity changes by F * fixedDeltaTime / mass.</summary>
		public void AddForce(Vector3 force)
		{
			velocity += force * (Time.fixedDeltaTime / mass);
		}

		internal void Step()
		{
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
			// Here the body moves only by its velocity, with no gravity, unlike Unity, where
			// gravity is on by default.
			transform.position += velocity * Time.deltaTime;
			velocity *= Math.Max(0, 1 - drag * Time.deltaTime);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		float endsAt = -1;
		float pausedLeft = -1;

		public bool isPlaying { get { return clip != null && endsAt >= 0 && (loop || Time.time < endsAt); } }

		public void Play()
		{
			if (clip == null)
				return;
			float left = pausedLeft > 0 ? pausedLeft : clip.length;
			pausedLeft = -1;
			endsAt = Time.time + left;
			Player.Played(this, clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null)
				Player.Played(this, clip);
		}

		public void Pause()
		{
			if (isPlaying)
				pausedLeft = endsAt - Time.time;
			endsAt = -1;
		}

		public void Stop() { endsAt = -1; pausedLeft = -1; }
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public float time;
		/// <summary>
		/// Here a clip lasts 1 s unless length is set, unlike Unity, where length is the clip's own
		/// length.
		/// </summary>
		public float length = 1f;
		public WrapMode wrapMode;
		internal bool playing;
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	/// <summary>Clips last their placeholder length; Once ends, Loop goes on.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		WrapMode _wrapMode;

		public WrapMode wrapMode
		{
			get { return _wrapMode; }
			set { _wrapMode = value; foreach (AnimationState s in states.Values) s.wrapMode = value; }
		}

		public AnimationState this[string name]
		{
			get {
				AnimationState s;
				// An unknown name creates a new state in this stub, unlike Unity, which gives
				// null.
				if (!states.TryGetValue(name, out s))
					states[name] = s = new AnimationState { name = name, wrapMode = _wrapMode };
				return s;
			}
		}

		public bool isPlaying { get { return states.Values.Any(s => s.playing); } }
		public bool IsPlaying(string name) { AnimationState s; return states.TryGetValue(name, out s) && s.playing; }

		public bool Play() { return Play(states.Count > 0 ? states.Keys.First() : "Take 001"); }

		public bool Play(string name)
		{
			// Play succeeds for any name in this stub, unlike Unity, which returns false when
			// there is no such clip.
			AnimationState s = this[name];
			bool was = s.playing;
			foreach (AnimationState o in states.Values)
				o.playing = false;
			if (!was)
				s.time = s.speed < 0 ? s.length : 0;
			s.playing = true;
			return true;
		}

		public void Stop() { foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0; } }

		internal void Step()
		{
			foreach (AnimationState s in states.Values.Where(s => s.playing)) {
				s.time += Time.deltaTime * s.speed;
				// Here ClampForever and PingPong end like Once and rewind to 0, unlike Unity,
				// which holds the last frame or plays back and forth.
				if (s.wrapMode != WrapMode.Loop && (s.time >= s.length || s.time < 0)) {
					s.playing = false;
					s.time = 0;
				} else if (s.wrapMode == WrapMode.Loop && s.time >= s.length)
					s.time %= s.length;
			}
		}
	}
}
