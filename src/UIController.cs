using UnityEngine;
using PRIDALIN;

/// <summary>
/// The button bar kept across scenes from the bedroom on: home, sound, next, zoom and get off, tapped
/// through its own camera. MainCam follows the loaded scene's main camera for the drag scripts.
/// </summary>
public class UIController : MonoBehaviour
{
	public static UIController Instance;
	public static bool BackHomeBool;
	public GameObject AllBtns;
	public GameObject Next;
	public GameObject Sound;
	public GameObject Zoom;
	public GameObject GetOffRidesBtn;
	public Material SoundOn, SoundOff;
	public Material ZoomIn, ZoomOut;
	public Camera MainCam;
	public Camera UICam;

	void Awake()
	{
		// Only the first bar is kept; the copy in a later visit to the bedroom removes itself.
		if (Instance != null)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
		Sound.GetComponent<Renderer>().material = CharacterSelection.AudioOn ? SoundOn : SoundOff;
	}

	void Update()
	{
		// The scene camera is destroyed with its scene, so the next scene's one is taken up here.
		if (MainCam == null)
			MainCam = Camera.main;
		this.ProcessInput(UICam);
	}

	public void callthis(string level)
	{
		Application.LoadLevel(level);
	}

	/// <summary>
	/// Shows the buttons again once the next scene has loaded.
	/// </summary>
	public void DelayCall()
	{
		Invoke("ShowButtons", 1f);
	}

	void ShowButtons()
	{
		AllBtns.SetActive(true);
		FollowAudioOn();
	}

	public void Action_Home()
	{
		if (BedRoom.Instance != null)
			BedRoom.Instance.BackToHomeFunc();
		// The kept kid and the bathroom's static flags outlive their scenes; the controllers of a
		// scene that has gone still hold them, so they are let go from any scene.
		Destroy(BedRoom.Instance.CharacterGO);
		if (!ReferenceEquals(Bathroom.Instance, null))
			Bathroom.Instance.BackToHomeFunc();
		if (StreetView.Instance != null)
			StreetView.Instance.BackToHomeFunc();
		BackHomeBool = true;
		AllBtns.SetActive(false);
		Application.LoadLevel("Home");
	}

	public void Action_Sound()
	{
		CharacterSelection.AudioOn = !CharacterSelection.AudioOn;
		AudioListener.volume = CharacterSelection.AudioOn ? 1f : 0f;
		FollowAudioOn();
	}

	/// <summary>
	/// The Sound material and the kept sources' mute follow CharacterSelection.AudioOn, which the home
	/// screen may have changed while the bar was away.
	/// </summary>
	void FollowAudioOn()
	{
		Sound.GetComponent<Renderer>().material = CharacterSelection.AudioOn ? SoundOn : SoundOff;
		if (CharacterSelection.AudioOn)
			AudioManagerScript.Instance.UnMuteAll();
		else
			AudioManagerScript.Instance.MuteAll();
	}

	public void Action_Next()
	{
		if (Playground.Instance != null)
			Playground.Instance.GoToNext();
	}

	public void Action_Zoom()
	{
		if (Library.Instance != null)
			Library.Instance.Action_BackBtn();
	}

	public void Action_GetOff()
	{
		if (Playground.Instance != null)
			Playground.Instance.GoBackBtn();
	}
}
