using System.Collections.Generic;
using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Tweens a transform's position, rotation or scale to a target along a curve. A tween starts after
	/// its delay from wherever the transform then is, and a looping one starts over from there each time
	/// it ends. One runner object, kept across scenes, advances every tween each frame.
	/// </summary>
	public class Animation2D : MonoBehaviour
	{
		public enum AnimationMode
		{
			Position,
			LocalPosition,
			EulerAngles,
			LocalEulerAngles,
			LocalScale
		}

		class Tween
		{
			public Transform target;
			public Vector3 from, to, axes;
			public AnimationMode mode;
			public bool loop, running;
			public float start, duration;
			public PRIDALINAnimationCurve curve;
		}

		static Animation2D runner;
		readonly List<Tween> tweens = new List<Tween>();

		public static void DoAnimate(Transform target, Vector3 to, AnimationMode mode, bool loop, float delay, PRIDALINAnimationCurve curve, float duration)
		{
			DoAnimate(target, to, mode, loop, delay, curve, duration, Vector3.one);
		}

		/// <summary>
		/// axes weighs the move on each axis; Vector3.one moves all three.
		/// </summary>
		public static void DoAnimate(Transform target, Vector3 to, AnimationMode mode, bool loop, float delay, PRIDALINAnimationCurve curve, float duration, Vector3 axes)
		{
			if (runner == null)
			{
				runner = new GameObject("Animation2D").AddComponent<Animation2D>();
				DontDestroyOnLoad(runner.gameObject);
			}
			runner.tweens.Add(new Tween { target = target, to = to, mode = mode, loop = loop, start = Time.time + delay, curve = curve, duration = duration, axes = axes });
		}

		public static void StopAndRemoveAllAnimations(Transform target)
		{
			if (runner != null)
				runner.tweens.RemoveAll(t => t.target == target);
		}

		void Update()
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.target == null)
				{
					tweens.Remove(t);
					continue;
				}
				if (Time.time < t.start)
					continue;
				if (!t.running)
				{
					t.running = true;
					t.from = Get(t.target, t.mode);
				}
				float done = t.duration > 0 ? Mathf.Clamp01((Time.time - t.start) / t.duration) : 1f;
				Set(t.target, t.mode, t.from + Vector3.Scale(t.to - t.from, t.axes) * t.curve.Evaluate(done));
				if (done < 1f)
					continue;
				if (t.loop)
					t.start = Time.time;
				else
					tweens.Remove(t);
			}
		}

		static Vector3 Get(Transform target, AnimationMode mode)
		{
			switch (mode)
			{
			case AnimationMode.Position:
				return target.position;
			case AnimationMode.LocalPosition:
				return target.localPosition;
			case AnimationMode.EulerAngles:
				return target.eulerAngles;
			case AnimationMode.LocalEulerAngles:
				return target.localEulerAngles;
			default:
				return target.localScale;
			}
		}

		static void Set(Transform target, AnimationMode mode, Vector3 value)
		{
			switch (mode)
			{
			case AnimationMode.Position:
				target.position = value;
				break;
			case AnimationMode.LocalPosition:
				target.localPosition = value;
				break;
			case AnimationMode.EulerAngles:
				target.eulerAngles = value;
				break;
			case AnimationMode.LocalEulerAngles:
				target.localEulerAngles = value;
				break;
			default:
				target.localScale = value;
				break;
			}
		}
	}
}
