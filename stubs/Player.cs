// Stand-in for the Unity player loop: the scene registry that Application.LoadLevel uses, fixed 1/60 s
// frames in Unity's order (input, mouse events, trigger events, Start and Update, coroutines, Invoke,
// LateUpdate, end-of-frame coroutines, destroys, level load) and the printed lines, each with the
// simulated time. The host fills the scene registry and feeds the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Player
	{
		public const double FrameTime = 1.0 / 60;
		internal const double Epsilon = 1e-6;

		/// <summary>Each scene's setup, by level name: it creates the scene's objects.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static Action<string> Output = Console.WriteLine;
		public static string LoadedLevel { get; private set; }
		public static double time { get; private set; }
		public static int frameCount { get; private set; }

		// Input for the next frame, set by the host.
		public static Vector3 Pointer;
		public static bool ButtonHeld;
		public static KeyCode KeyReleased;
		public static Touch[] Touches = new Touch[0];
		internal static bool ButtonHeldBefore;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<Object, int> ids = new Dictionary<Object, int>();
		static GameObject mouseTarget;
		static bool inEndOfFrame;
		internal static bool loading;
		internal static string pendingLevel;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public double due;
		}

		public static void Print(string text) { Output(string.Format("{0,7:0.00} {1}", time, text)); }

		/// <summary>Loads a level now, as the player does with the first one.</summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = null;
			Load(name);
		}

		public static void Frame()
		{
			frameCount++;
			time = frameCount * FrameTime;
			MouseEvents();
			TriggerEvents();
			foreach (MonoBehaviour mb in Live())
			{
				if (!mb.started && IsLive(mb))
				{
					mb.started = true;
					Send(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in Live()) if (IsLive(mb)) Send(mb, "Update");
			foreach (GameObject go in objects.ToArray())
				foreach (NavMeshAgent agent in go.GetComponents<NavMeshAgent>())
					if (agent.enabled && go.activeInHierarchy) agent.Move();
			RunCoroutines(false);
			RunInvokes();
			foreach (MonoBehaviour mb in Live()) if (IsLive(mb)) Send(mb, "LateUpdate");
			RunCoroutines(true);
			foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
			destroyQueue.Clear();
			if (pendingLevel != null) LoadLevel(pendingLevel);
			ButtonHeldBefore = ButtonHeld;
			KeyReleased = KeyCode.None;
			Touches = new Touch[0];
		}

		/// <summary>Destroys every object and forgets all time, input and pending work.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			overlapping.Clear();
			pendingLevel = LoadedLevel = null;
			time = frameCount = 0;
			Pointer = Vector3.zero;
			ButtonHeld = ButtonHeldBefore = false;
			Touches = new Touch[0];
			AudioListener.volume = 1f;
			Screen.SetResolution(1024, 768, false);
		}

		static void Load(string name)
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && !go.keep) DestroyNow(go);
			Print("load " + name);
			LoadedLevel = name;
			if (!Scenes.TryGetValue(name, out Action setup))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded: it has no setup");
				return;
			}
			int first = objects.Count;
			loading = true;
			try { setup(); }
			catch (Exception e) { PrintException(e); }
			finally { loading = false; }
			for (int i = first; i < objects.Count; i++)
				foreach (MonoBehaviour mb in objects[i].GetComponents<MonoBehaviour>()) Activate(mb);
		}

		// ---- life cycle ----

		static IEnumerable<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy) live.AddRange(go.GetComponents<MonoBehaviour>());
			return live;
		}

		static bool IsLive(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy; }

		internal static void Activate(MonoBehaviour mb)
		{
			if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Send(mb, "Awake");
			}
			if (mb.enabled && !mb.onEnableSent && mb.gameObject.activeInHierarchy)
			{
				mb.onEnableSent = true;
				Send(mb, "OnEnable");
			}
		}

		internal static void Deactivate(MonoBehaviour mb)
		{
			if (!mb.onEnableSent) return;
			mb.onEnableSent = false;
			Send(mb, "OnDisable");
		}

		internal static void ActiveChanged(GameObject go, bool active)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				if (active) Activate(mb);
				else
				{
					Deactivate(mb);
					StopCoroutines(mb, c => true);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.selfActive) ActiveChanged(child.gameObject, active);
		}

		internal static void QueueDestroy(Object obj) { destroyQueue.Add(obj); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				go.transform.parent?.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
				if (mouseTarget == go) mouseTarget = null;
				return;
			}
			if (obj is MonoBehaviour mb)
			{
				if (mb.gameObject.activeInHierarchy) Deactivate(mb);
				if (mb.awoken) Send(mb, "OnDestroy");
			}
			if (obj is Component component) component.gameObject.components.Remove(component);
			obj.destroyed = true;
		}

		// ---- messages ----

		/// <summary>The named method of the type or its bases, private ones included.</summary>
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == name);
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>Calls the method, passing the argument only where it takes one; an exception is printed.</summary>
		internal static object Call(object target, MethodInfo method, object argument = null)
		{
			try { return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument }); }
			catch (TargetInvocationException e) { PrintException(e.InnerException); }
			catch (Exception e) { PrintException(e); }
			return null;
		}

		static void Send(MonoBehaviour mb, string message, object argument = null)
		{
			MethodInfo m = FindMethod(mb.GetType(), message);
			if (m != null) Call(mb, m, argument);
		}

		static void SendToObject(GameObject go, string message, object argument = null)
		{
			if (!go.activeInHierarchy) return;
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) if (mb.enabled) Send(mb, message, argument);
		}

		static void PrintException(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			MethodBase site = e.TargetSite;
			Print("exception " + e.GetType().Name + ": " + e.Message + (site == null ? "" : " in " + site.DeclaringType?.Name + "." + site.Name));
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { PrintException(e); more = false; }
			if (!more || c.stopped)
			{
				c.done = true;
				return;
			}
			object current = c.routine.Current;
			c.yieldFrame = inEndOfFrame ? frameCount + 1 : frameCount;
			c.waitFor = current as Coroutine;
			c.atEndOfFrame = current is WaitForEndOfFrame;
			c.resumeAt = current is WaitForSeconds w ? time + w.seconds - Epsilon : 0;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			inEndOfFrame = endOfFrame;
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				if (c.atEndOfFrame != endOfFrame) continue;
				bool ready = endOfFrame ? frameCount >= c.yieldFrame
					: frameCount > c.yieldFrame && (c.waitFor != null ? c.waitFor.done : time >= c.resumeAt);
				if (ready) Step(c);
			}
			inEndOfFrame = false;
			coroutines.RemoveAll(c => c.done);
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == owner && which(c)) c.stopped = c.done = true;
		}

		static void RunInvokes()
		{
			foreach (Invocation call in invokes.Where(i => time >= i.due).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(call);
				if (call.owner.destroyed) continue;
				MethodInfo m = FindMethod(call.owner.GetType(), call.methodName);
				if (m == null) Debug.LogError("Trying to Invoke method: " + call.owner.GetType().Name + "." + call.methodName + " couldn't be called.");
				else Call(call.owner, m);
			}
		}

		// ---- cameras, colliders, mouse and trigger events ----

		/// <summary>Enabled cameras on active objects, the highest depth first.</summary>
		public static List<Camera> Cameras()
		{
			List<Camera> cams = new List<Camera>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy) cams.AddRange(go.GetComponents<Camera>().Where(c => c.enabled));
			return cams.OrderByDescending(c => c.depth).ToList();
		}

		internal static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy) all.AddRange(go.GetComponents<Collider>().Where(c => c.enabled));
			return all;
		}

		/// <summary>The collider under a screen point, through the cameras from the highest depth down.</summary>
		public static Collider Pick(Vector3 screenPoint)
		{
			foreach (Camera cam in Cameras())
				if (Physics.Raycast(cam.ScreenPointToRay(screenPoint), out RaycastHit hit)) return hit.collider;
			return null;
		}

		static void MouseEvents()
		{
			if (Input.GetMouseButtonDown(0))
			{
				mouseTarget = Pick(Pointer)?.gameObject;
				if (mouseTarget != null) SendToObject(mouseTarget, "OnMouseDown");
			}
			else if (Input.GetMouseButton(0) && mouseTarget != null) SendToObject(mouseTarget, "OnMouseDrag");
			if (Input.GetMouseButtonUp(0) && mouseTarget != null)
			{
				GameObject target = mouseTarget;
				mouseTarget = null;
				SendToObject(target, "OnMouseUp");
				if (Pick(Pointer)?.gameObject == target) SendToObject(target, "OnMouseUpAsButton");
			}
		}

		static int Id(Object o)
		{
			if (!ids.TryGetValue(o, out int id)) ids[o] = id = ids.Count;
			return id;
		}

		static void TriggerEvents()
		{
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider a in all.Where(c => HasTriggerListener(c.gameObject)))
				foreach (Collider b in all)
					if (a != b && a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps(b))
						now.Add(Id(a) < Id(b) ? (a, b) : (b, a));
			foreach ((Collider a, Collider b) in now)
			{
				string message = overlapping.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				// Only enabled behaviours on active objects receive these messages here, and
				// neither collider needs a Rigidbody, where Unity also sends trigger messages to
				// disabled behaviours and only when one of the pair has a Rigidbody.
				SendToObject(a.gameObject, message, b);
				SendToObject(b.gameObject, message, a);
			}
			foreach ((Collider a, Collider b) in overlapping)
			{
				if (now.Contains((a, b)) || !all.Contains(a) || !all.Contains(b)) continue;
				SendToObject(a.gameObject, "OnTriggerExit", b);
				SendToObject(b.gameObject, "OnTriggerExit", a);
			}
			overlapping = now;
		}

		static bool HasTriggerListener(GameObject go)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				if (FindMethod(mb.GetType(), "OnTriggerEnter") != null || FindMethod(mb.GetType(), "OnTriggerStay") != null || FindMethod(mb.GetType(), "OnTriggerExit") != null)
					return true;
			return false;
		}

		// ---- what the host's show prints ----

		/// <summary>One line for the object and one for each of its components' state.</summary>
		public static string Describe(GameObject go)
		{
			Transform t = go.transform;
			StringBuilder s = new StringBuilder();
			s.Append(go.name + (go.activeInHierarchy ? " active" : " inactive") + " tag " + go.tag + " at " + t.position + " euler " + t.eulerAngles + " scale " + t.localScale);
			foreach (Component c in go.components)
			{
				string state = c switch
				{
					Animator a => "state " + a.state + string.Concat(a.integers.Select(p => " " + p.Key + "=" + p.Value)),
					AudioSource a => "clip " + a.clip + (a.isPlaying ? " playing" : " idle") + (a.loop ? " loop" : "") + (a.mute ? " muted" : ""),
					Collider col => col.enabled ? "enabled" : "disabled",
					SkinnedMeshRenderer r => Material(r.material) + " shapes" + string.Concat(r.weights.Select(p => " " + p.Key + "=" + p.Value)),
					Renderer r => Material(r.material),
					ParticleSystem p => p.isPlaying ? "playing" : "stopped",
					TextMesh m => "text \"" + m.text + "\"",
					Camera cam => "fov " + cam.fieldOfView,
					Animation a => a.isPlaying ? "playing" : "stopped",
					Behaviour b => b.enabled ? "enabled" : "disabled",
					_ => null
				};
				if (state != null) s.Append("\n  " + c.GetType().Name + " " + state);
			}
			return s.ToString();
		}

		static string Material(Material m)
		{
			return "material " + m.name + " color " + m.color + " texture " + m.mainTexture + string.Concat(m.properties.Select(p => " " + p.Key + "=" + p.Value));
		}
	}
}
