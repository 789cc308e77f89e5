using UnityEngine;
using System.Collections;
using PRIDALIN.Promotion;

public class Promotions : MonoBehaviour {
	
	
	public static bool isLevelScreen=false;
	public Renderer moreRenderer;
	
	void Awake () {
		// The home scene opens on character selection exactly when BackHomeBool is set.
		isLevelScreen=UIController.BackHomeBool;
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
		
		// Before Update has run, this reads the value Awake set for the screen this load opens on.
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
