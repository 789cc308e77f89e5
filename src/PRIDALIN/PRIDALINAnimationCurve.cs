using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// An easing curve set in the inspector; Animation2D reads it from 0 to 1 over a tween.
	/// </summary>
	[System.Serializable]
	public class PRIDALINAnimationCurve
	{
		public AnimationCurve curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

		public float Evaluate(float time)
		{
			return curve.Evaluate(time);
		}
	}
}
