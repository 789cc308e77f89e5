/*
 * Reads one text command per call and turns it into pointer, button, key or touch state set on
 * Player before each Player.Frame call. Tap and Drag find an active object by name and aim through
 * a camera at its collider center. They warn when another collider lies under that point, then
 * press, move and release over several frames. Swipe feeds touches directly, and Wait only calls
 * Frame repeatedly.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The player's hand: each command becomes input over frames. A tap or drag puts the pointer on the
	/// object's screen point, through the camera that sees it, and the scripts' own input code does the
	/// rest.
	/// </summary>
	public static class Commands
	{
		/// <summary>
		/// The press frame is followed by this many frames that move the pointer toward the target.
		/// </summary>
		const int DragFrames = 20;

		public static void Run(string line)
		{
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
				return;
			// The case key joins the verb with the word count. For example, "drag Soap Tub 1.5"
			// becomes drag/4 with a 1.5 second hold, while a bare "tap" becomes tap/1 and falls
			// through to the unknown-command message.
			switch (words[0] + "/" + words.Length)
			{
			case "tap/2":
				Tap(words[1]);
				break;
			case "drag/3":
			case "drag/4":
				Drag(words[1], words[2], words.Length == 4 ? Number(words[3]) : 0);
				break;
			case "swipe/1":
			case "swipe/2":
				Swipe(words.Length == 2 ? Number(words[1]) : 1);
				break;
			case "escape/1":
				Player.KeyReleased = KeyCode.Escape;
				Player.Frame();
				break;
			case "wait/2":
				Wait(Number(words[1]));
				break;
			case "show/2":
				GameObject go = Find(words[1]);
				if (go != null)
					Player.Print("show " + Player.Describe(go));
				break;
			case "screen/3":
				// Casting truncates, so "screen 800.7 600" asks for 800 by 600 in windowed mode.
				Screen.SetResolution((int)Number(words[1]), (int)Number(words[2]), false);
				break;
			default:
				Player.Print("unknown command: " + line);
				break;
			}
		}

		static float Number(string word)
		{
			// The invariant culture makes "1.5" parse the same on every locale. Text that is not a
			// number throws FormatException out of Run.
			return float.Parse(word, CultureInfo.InvariantCulture);
		}

		public static void Wait(float seconds)
		{
			// Seconds are rounded to whole frames: at a frame time of 0.02, 1.5 seconds is 75
			// frames, and zero or negative seconds run none.
			for (int i = (int)Math.Round(seconds / Player.FrameTime); i > 0; i--)
				Player.Frame();
		}

		static GameObject Find(string name)
		{
			GameObject go = GameObject.Find(name);
			if (go == null)
				Player.Print("no active object " + name);
			return go;
		}

		/// <summary>Where a tap aims: the middle of the object's collider, or else its position.</summary>
		static Vector3 Center(GameObject go)
		{
			Collider col = go.GetComponent<Collider>();
			return col != null ? go.transform.TransformPoint(col.center) : go.transform.position;
		}

		/// <summary>The object's screen point through the camera that sees it, the highest depth first.</summary>
		static bool Aim(GameObject go, out Camera seenBy, out Vector3 point)
		{
			Vector3 world = Center(go);
			seenBy = null;
			point = Vector3.zero;
			foreach (Camera cam in Player.Cameras())
			{
				Vector3 p = cam.WorldToScreenPoint(world);
				// A point behind the near plane or outside the screen rectangle rules this camera
				// out.
				if (p.z <= cam.nearClipPlane || p.x < 0 || p.x > Screen.width || p.y < 0 || p.y > Screen.height)
					continue;
				RaycastHit hit;
				bool hits = Physics.Raycast(cam.ScreenPointToRay(p), out hit) && hit.collider.gameObject == go;
				// The first camera that shows the point is kept as a fallback. A camera whose ray
				// hits the object itself replaces it and ends the search.
				if (seenBy == null || hits)
				{
					seenBy = cam;
					point = p;
				}
				if (hits)
					break;
			}
			if (seenBy == null)
				Player.Print("not on screen: " + go.name);
			return seenBy != null;
		}

		static void Under(Vector3 point, GameObject expected)
		{
			Collider under = Player.Pick(point);
			// This only prints a warning; the tap or drag still goes ahead at that point.
			if (under == null || under.gameObject != expected)
				Player.Print("the pointer is on " + (under == null ? "nothing" : under.name) + ", not on " + expected.name);
		}

		public static void Tap(string name)
		{
			GameObject go = Find(name);
			Camera cam;
			Vector3 point;
			if (go == null || !Aim(go, out cam, out point))
				return;
			Under(point, go);
			// The tap takes two frames, one with the button held at the point and one with it
			// released.
			Player.Pointer = point;
			Player.ButtonHeld = true;
			Player.Frame();
			Player.ButtonHeld = false;
			Player.Frame();
		}

		public static void Drag(string name, string targetName, float holdSeconds)
		{
			GameObject go = Find(name), target = Find(targetName);
			Camera cam;
			Vector3 from;
			if (go == null || target == null || !Aim(go, out cam, out from))
				return;
			Under(from, go);
			// The target is projected through the same camera as the start, so both ends share one
			// screen space even if another camera sees the target.
			Vector3 to = cam.WorldToScreenPoint(Center(target));
			Player.Pointer = from;
			Player.ButtonHeld = true;
			Player.Frame();
			for (int i = 1; i <= DragFrames; i++)
			{
				// Step i is i/20 of the way, so the last step lands exactly on the target.
				Player.Pointer = Vector3.Lerp(from, to, (float)i / DragFrames);
				Player.Frame();
			}
			Wait(holdSeconds);
			Player.ButtonHeld = false;
			Player.Frame();
		}

		/// <summary>A one-finger swipe across the screen that takes the given seconds.</summary>
		public static void Swipe(float seconds)
		{
			// At least two frames guarantee a Began, a Moved and an Ended touch, and frames + 1
			// touches are sent. With 2 frames, for example: Began at 0.3 of the width, Moved at
			// 0.5, Ended at 0.7, all at half height.
			int frames = Math.Max(2, (int)Math.Round(seconds / Player.FrameTime));
			for (int i = 0; i <= frames; i++)
			{
				TouchPhase phase = i == 0 ? TouchPhase.Began : i == frames ? TouchPhase.Ended : TouchPhase.Moved;
				float x = Screen.width * (0.3f + 0.4f * i / frames);
				Player.Touches = new[] { new Touch { position = new Vector2(x, Screen.height / 2f), phase = phase } };
				Player.Frame();
			}
		}
	}
}
