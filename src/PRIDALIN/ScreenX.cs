using UnityEngine;

namespace PRIDALIN
{
	public static class ScreenX
	{
		/// <summary>
		/// Width over height: below 1 in portrait, above 1 in landscape.
		/// </summary>
		public static float aspectRatio
		{
			get { return (float)Screen.width / Screen.height; }
		}
	}
}
