/// <summary>
/// Serializable pair of ad unit ID strings, editable in the Unity inspector.
/// </summary>
[System.Serializable]
public struct AdmobIDs
{
	public string BannerID;
	public string InterstitialID;
}
