/*
 * At startup, shrinks this object on portrait screens where ScreenX.aspectRatio is below 1.2,
 * scaling by aspect over 4/3 times extraScaleFactor, then unloads unused assets.
 */
using UnityEngine;
using PRIDALIN;
public class ScaleForPortrait:MonoBehaviour
{
	public float	extraScaleFactor;
	void Start ()
	{	
		if (Screen.width < Screen.height) {
			float aspect = ScreenX.aspectRatio;
			if (aspect < 1.2f) {
				float factor = aspect / (4f / 3f);
				transform.localScale *= factor * extraScaleFactor;
			}
		}
		Resources.UnloadUnusedAssets();
	}
}
