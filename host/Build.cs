/*
 * Builds scene objects from code through chainable helpers. Obj creates and places a GameObject,
 * and the extension methods At, Sized, Box and Off adjust it and return the same object. Add
 * attaches a component and fills its empty asset fields with named placeholders. Particles and Cam
 * wrap Obj for effects and cameras, Each collects repeated objects into arrays, and Kid assembles
 * a character whose child order Mesh and Lashes rely on.
 */
using System.Reflection;
using UnityEngine;
using PRIDALIN;
using PRIDALIN.Button;

namespace Host
{
	/// <summary>
	/// Builds a scene's objects as Unity's scene files would give them: names, tags, parents, colliders,
	/// components and field values, with blank placeholders for art and sound.
	/// </summary>
	static class Build
	{
		/// <summary>An object at a position local to its parent.</summary>
		public static GameObject Obj(string name, float x, float y, float z, Transform parent = null, string tag = null)
		{
			GameObject go = new GameObject(name);
			if (tag != null)
				go.tag = tag;
			// The parent is set before the position so that x, y, z are taken as local to the
			// parent; with a null parent they are world coordinates.
			go.transform.parent = parent;
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		public static GameObject At(this GameObject go, float ex, float ey, float ez)
		{
			go.transform.localEulerAngles = new Vector3(ex, ey, ez);
			return go;
		}

		public static GameObject Sized(this GameObject go, float sx, float sy, float sz)
		{
			go.transform.localScale = new Vector3(sx, sy, sz);
			return go;
		}

		/// <summary>Adds a box collider of the object's size, enabled or not.</summary>
		public static GameObject Box(this GameObject go, bool enabled = true, bool trigger = false, float sx = 1, float sy = 1, float sz = 1)
		{
			// The size is in the object's local units. A disabled collider stays attached but is
			// not hit by raycasts.
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.enabled = enabled;
			box.isTrigger = trigger;
			box.size = new Vector3(sx, sy, sz);
			return go;
		}

		public static GameObject Off(this GameObject go)
		{
			// GameObject.Find skips inactive objects, so the command runner cannot tap these until
			// they are activated.
			go.SetActive(false);
			return go;
		}

		/// <summary>Adds the component and fills its unset clips, materials, textures, curves and controllers.</summary>
		public static T Add<T>(this GameObject go) where T : Component
		{
			T c = go.AddComponent<T>();
			// Only public instance fields are scanned, and only fields of the five listed types
			// are touched. A field already set by the component's own initializer is kept, and
			// anything the scene assigns after Add overwrites the placeholder. Each placeholder
			// takes its field's name, so a field called PlayBtnClip gets a clip named PlayBtnClip.
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.GetValue(c) != null)
					continue;
				if (f.FieldType == typeof(AudioClip))
					f.SetValue(c, Clip(f.Name));
				else if (f.FieldType == typeof(Material))
					f.SetValue(c, new Material(f.Name));
				else if (f.FieldType == typeof(Texture2D))
					f.SetValue(c, Tex(f.Name));
				else if (f.FieldType == typeof(PRIDALINAnimationCurve))
					f.SetValue(c, new PRIDALINAnimationCurve());
				else if (f.FieldType == typeof(RuntimeAnimatorController))
					f.SetValue(c, new RuntimeAnimatorController { name = f.Name });
			}
			return c;
		}

		public static AudioClip Clip(string name, float length = 1.5f)
		{
			return new AudioClip(name, length);
		}

		public static AudioClip[] Clips(string name, int count)
		{
			AudioClip[] clips = new AudioClip[count];
			// Names run from name + 0, so Clips("Boy", 5) gives Boy0 to Boy4, each 1.5 seconds
			// long.
			for (int i = 0; i < count; i++)
				clips[i] = Clip(name + i);
			return clips;
		}

		public static Texture2D Tex(string name, int width = 256, int height = 256)
		{
			return new Texture2D(width, height) { name = name };
		}

		public static Texture2D[] Texs(string name, int count)
		{
			Texture2D[] texs = new Texture2D[count];
			for (int i = 0; i < count; i++)
				texs[i] = Tex(name + i);
			return texs;
		}

		public static ParticleSystem Particles(string name, float x, float y, float z, Transform parent = null)
		{
			// The ParticleSystem is returned rather than the object, so callers reach the object
			// through its transform.
			return Obj(name, x, y, z, parent).AddComponent<ParticleSystem>();
		}

		public static Camera Cam(string name, float x, float y, float z, string tag = "MainCamera", float depth = 0)
		{
			// The default tag makes this the main camera; extra cameras pass "Untagged" and a
			// higher depth so they draw on top.
			Camera cam = Obj(name, x, y, z, null, tag).AddComponent<Camera>();
			cam.depth = depth;
			return cam;
		}

		public static T[] Each<T>(int count, System.Func<int, T> make)
		{
			T[] all = new T[count];
			// make is called in index order from 0, and a count of 0 gives an empty array.
			for (int i = 0; i < count; i++)
				all[i] = make(i);
			return all;
		}

		/// <summary>A kid as the game's character prefabs hold it: an animator, a collider, a tap button,
		/// body and eyelash meshes, and the parts that the scripts find by tag or name.</summary>
		public static GameObject Kid(string name, float x, float y, float z, Transform parent = null)
		{
			// The collider is 2 units tall and raised by 1, so it runs from the feet at y 0 up to
			// y 2.
			GameObject kid = Obj(name, x, y, z, parent).Box(true, false, 0.8f, 2f, 0.6f);
			kid.GetComponent<BoxCollider>().center = new Vector3(0, 1, 0);
			kid.AddComponent<Animator>();
			kid.AddComponent<PRIDALINButton>();
			// Body must be added first and Eyelash second, because Mesh and Lashes read children 0
			// and 1 by index.
			Obj("Body", 0, 1, 0, kid.transform).AddComponent<SkinnedMeshRenderer>();
			Obj("Eyelash", 0, 1.7f, 0, kid.transform).AddComponent<SkinnedMeshRenderer>();
			Obj("NightDress", 0, 1, 0, kid.transform, "NightDress");
			Obj("SchoolDress", 0, 1, 0, kid.transform, "SchoolDress");
			Obj("Shoes", 0, 0.1f, 0, kid.transform, "Shoes");
			Obj("Chest", 0, 1.2f, 0.3f, kid.transform, "Chest");
			// Teeth, Hand and Leg get small enabled trigger colliders and are told apart by their
			// tags.
			Obj("Teeth", 0, 1.65f, 0.35f, kid.transform, "Teeth").Box(true, true, 0.1f, 0.1f, 0.1f);
			Obj("Hand", 0.45f, 1.25f, 0, kid.transform, "Hands").Box(true, true, 0.1f, 0.1f, 0.1f);
			Obj("Leg", 0.15f, 0.3f, 0.35f, kid.transform, "Legs").Box(true, true, 0.1f, 0.1f, 0.1f);
			return kid;
		}

		public static Transform Part(this GameObject kid, string name)
		{
			// Only direct children are searched, and the first match by name wins; a missing name
			// returns null.
			for (int i = 0; i < kid.transform.childCount; i++)
				if (kid.transform.GetChild(i).name == name)
					return kid.transform.GetChild(i);
			return null;
		}

		public static SkinnedMeshRenderer Mesh(this GameObject kid)
		{
			return kid.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>();
		}

		public static SkinnedMeshRenderer Lashes(this GameObject kid)
		{
			return kid.transform.GetChild(1).GetComponent<SkinnedMeshRenderer>();
		}
	}
}
