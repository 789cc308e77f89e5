using UnityEngine;
using PRIDALIN;

/// <summary>
/// The mini-game hub: a panel with one button for each of the five games, named Game_1 to Game_5. A
/// game's home button brings the panel back; Back leaves for the classroom (MiniGames 1) or the
/// library (MiniGames 2).
/// </summary>
public class Main_Screen : MonoBehaviour
{
	public static Main_Screen Instance;
	public static int MiniGames;
	public GameObject Panel;
	public GameObject[] Games;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (Panel.activeSelf)
			this.ProcessInput(Camera.main);
	}

	public void Action_Game(int index)
	{
		Sound_Controller.Instance.Play_Tap_Common(0);
		Panel.SetActive(false);
		Games[index - 1].SetActive(true);
		Sound_Controller.Instance.play_selectedTitle(index - 1);
	}

	public void Goto_HomeScreen()
	{
		Sound_Controller.Instance.Play_Home_btn();
		Panel.SetActive(true);
	}

	public void Action_Back()
	{
		Sound_Controller.Instance.Play_Home_btn();
		Application.LoadLevel(MiniGames == 1 ? "ClassRoom" : "LibraryScene");
	}
}
