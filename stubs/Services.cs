// Stand-ins for the maker's ad and promotion services, which are not part of this project: each call
// only prints that it was made.
using UnityEngine;

namespace PRIDALIN.Ads
{
	public class PRIDALINAdmanager
	{
		public static readonly PRIDALINAdmanager Instance = new PRIDALINAdmanager();
		public void ShowInterstitial() { Debug.Log("PRIDALINAdmanager.ShowInterstitial"); }
	}
}

namespace PRIDALIN.Promotion
{
	public class PRIDALINPromotion
	{
		public static readonly PRIDALINPromotion Instance = new PRIDALINPromotion();
		public void AtGameStart() { Debug.Log("PRIDALINPromotion.AtGameStart"); }
	}
}

public class MoreButtonManager
{
	public static readonly MoreButtonManager instance = new MoreButtonManager();
	public void SetMoreButton(Renderer moreRenderer) { Debug.Log("MoreButtonManager.SetMoreButton " + moreRenderer); }
}

public static class PRIDALINExitPopupInteraction
{
	public static void HomeViewStarted() { Debug.Log("PRIDALINExitPopupInteraction.HomeViewStarted"); }
	public static void HomeViewEnded() { Debug.Log("PRIDALINExitPopupInteraction.HomeViewEnded"); }
}
