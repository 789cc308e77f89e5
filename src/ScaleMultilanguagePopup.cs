/*
 * Rescales this object once at startup, by ScreenX.aspectRatio divided by 4/3 times the matching
 * factor: portraitFactor in portrait below 1.2, landscapFactor in landscape above 0.675.
 */
using UnityEngine;
using PRIDALIN;
public class ScaleMultilanguagePopup:MonoBehaviour
{
	public float	portraitFactor;
	public float	landscapFactor;
	
	void Start ()
	{	
		if (Screen.width < Screen.height) {
			float aspect = ScreenX.aspectRatio;
			if (aspect < 1.2f) {
				// Example: aspect 1.0 with portraitFactor 1.2 gives 0.75 × 1.2 = 0.9.
				float factor = aspect / (4f / 3f);
				transform.localScale *= factor * portraitFactor;
			}
		} else {
			float aspect = ScreenX.aspectRatio;
			if (aspect > 0.67499995f) {
				float factor = aspect / (4f / 3f);
				Debug.Log("Scaling for landscap with :"+factor * landscapFactor);
				transform.localScale *= factor * landscapFactor;
			}
		}
	}
}
