using UnityEngine;
using System.Collections;
using PRIDALIN.Promotion;

public class Promotions : MonoBehaviour {
	
	
	public static bool isLevelScreen=false;
	public Renderer moreRenderer;
	
	void Awake () {
	}
	
	void Start (){
		StartCoroutine(SetMore());
	}
	void Update()
	{
		// Refreshed every frame from CharacterSelection, so it reads null-reference if that
		// Instance is absent.
		isLevelScreen=CharacterSelection.Instance.CharSelScreen;
	}

	// Show more Button
	IEnumerator SetMore(){
		
		// Before Update has run, this reads the static value left from earlier, not the current
		// screen.
		if(!isLevelScreen)
		{	
            PRIDALINExitPopupInteraction.HomeViewStarted();
		}
		
		// Short wait lets Update refresh isLevelScreen before the real branch is decided.
		yield return new WaitForSeconds(0.2f);

		if(!isLevelScreen)
		{
			MoreButtonManager.instance.SetMoreButton(moreRenderer);
			PRIDALINPromotion.Instance.AtGameStart();
            PRIDALINExitPopupInteraction.HomeViewStarted();
		}
		else
		{
			PRIDALIN.Ads.PRIDALINAdmanager.Instance.ShowInterstitial();
		}
	}
}
