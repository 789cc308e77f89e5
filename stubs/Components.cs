// Stand-in for Unity's built-in components: cameras, colliders and raycasts, animators, audio,
// particles, renderers and materials, text meshes and the navigation agent. They keep their state and
// print, through Player, the sounds and particles that start; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f, depth, nearClipPlane = 0.3f;

		/// <summary>The first enabled camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera cam in Player.Cameras()) if (cam.tag == "MainCamera") return cam;
				return null;
			}
		}

		float HalfHeight(float depthAhead) { return depthAhead * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(p.z), w = h * Screen.width / Screen.height;
			return new Vector3((p.x / w + 1) / 2 * Screen.width, (p.y / h + 1) / 2 * Screen.height, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z), w = h * Screen.width / Screen.height;
			Vector3 p = new Vector3((position.x / Screen.width * 2 - 1) * w, (position.y / Screen.height * 2 - 1) * h, position.z);
			return transform.position + transform.rotation * p;
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - transform.position);
		}
	}

	/// <summary>A box in the object's space; raycasts and overlaps use its world-axis bounds.</summary>
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center = Vector3.zero, size = Vector3.one;

		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center), s = Vector3.Scale(transform.lossyScale, size) / 2;
			s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			min = c - s;
			max = c + s;
		}

		internal bool Overlaps(Collider other)
		{
			Bounds(out Vector3 a0, out Vector3 a1);
			other.Bounds(out Vector3 b0, out Vector3 b1);
			return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
		}

		/// <summary>The distance along the ray where it enters the box, or -1.</summary>
		internal float Enter(Ray ray)
		{
			Bounds(out Vector3 min, out Vector3 max);
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return -1;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near > 0 ? near : -1;
		}
	}

	public sealed class BoxCollider : Collider { }

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.MaxValue); }

		/// <summary>The nearest enabled collider on an active object that the ray enters.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default(RaycastHit);
			float best = maxDistance;
			foreach (Collider c in Player.Colliders())
			{
				float t = c.Enter(ray);
				if (t >= 0 && t <= best)
				{
					best = t;
					hit = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
				}
			}
			return hit.collider != null;
		}
	}

	public class RuntimeAnimatorController : Object { }

	/// <summary>Keeps its parameters and its current state.</summary>
	public sealed class Animator : Behaviour
	{
		internal readonly SortedDictionary<string, int> integers = new SortedDictionary<string, int>();
		public RuntimeAnimatorController runtimeAnimatorController;
		public string state = "";
		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
		/// <summary>
		/// The transition duration is ignored and the state changes at once, where Unity blends
		/// into the new state over that time.
		/// </summary>
		public void CrossFade(string stateName, float transitionDuration) { state = stateName; }
	}

	/// <summary>Legacy animation: plays or stops its clip.</summary>
	public sealed class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Always reports success, even with no clip, where Unity's Play returns false when there
		/// is no animation it can play.
		/// </summary>
		public bool Play() { isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
	}

	public sealed class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public float volume = 1f;
		double playingUntil = -1;

		public bool isPlaying { get { return Player.time < playingUntil; } }

		public void Play()
		{
			if (clip == null) return;
			playingUntil = loop ? double.MaxValue : Player.time + clip.length;
			Started(clip);
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot == null) return;
			playingUntil = Math.Max(playingUntil, Player.time + oneShot.length);
			Started(oneShot);
		}

		public void Stop() { playingUntil = -1; }

		void Started(AudioClip c)
		{
			Player.Print("sound " + name + ": " + c.name + (mute || AudioListener.volume == 0 ? " (muted)" : ""));
		}
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play()
		{
			if (!isPlaying) Player.Print("particles " + name);
			isPlaying = true;
		}
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Does nothing, since no particles are kept here, where Unity's Clear removes the
		/// particles alive at that moment.
		/// </summary>
		public void Clear() { }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public sealed class Material : Object
	{
		internal readonly SortedDictionary<string, object> properties = new SortedDictionary<string, object>();
		public Color color = Color.white;
		public Texture mainTexture;
		public Material(string name) { this.name = name; }
		public void SetFloat(string name, float value) { properties[name] = value; }
		public void SetColor(string name, Color value) { properties[name] = value; }
	}

	public class Renderer : Component
	{
		Material own;
		/// <summary>The renderer's material; a new blank one when none was given.</summary>
		public Material material
		{
			// A renderer with no material gets a new blank one named after its object, where
			// Unity's getter returns a copy of the shared material made for this renderer.
			get { return own ?? (own = new Material(name)); }
			set { own = value; }
		}
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class SkinnedMeshRenderer : Renderer
	{
		internal readonly SortedDictionary<int, float> weights = new SortedDictionary<int, float>();
		public void SetBlendShapeWeight(int index, float value) { weights[index] = value; }
		public float GetBlendShapeWeight(int index) { return weights.TryGetValue(index, out float v) ? v : 0; }
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
	}

	/// <summary>Goes straight to its destination at its speed while enabled, facing the way.</summary>
	public sealed class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		Vector3 destination;
		internal bool hasPath;
		/// <summary>
		/// Always false, because SetDestination settles the path at once, where in Unity it stays
		/// true while a path is still being computed.
		/// </summary>
		public bool pathPending { get { return false; } }
		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, destination) : 0; } }

		/// <summary>
		/// Every target is accepted, where Unity's SetDestination returns false when the
		/// destination could not be requested.
		/// </summary>
		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		internal void Move()
		{
			if (!hasPath) return;
			Vector3 way = destination - transform.position;
			float step = speed * Time.deltaTime;
			if (way.magnitude <= step) { transform.position = destination; hasPath = false; return; }
			// The agent faces its target at once and moves at full speed from its first frame,
			// where Unity's agent turns at its angular speed and speeds up with its acceleration.
			transform.LookAt(new Vector3(destination.x, transform.position.y, destination.z));
			transform.position += way.normalized * step;
		}
	}
}
