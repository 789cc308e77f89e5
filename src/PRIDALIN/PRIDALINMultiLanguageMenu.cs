using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// The language popup: Show opens it, and each of its buttons, named Language_N, chooses language N
	/// of PRIDALINLocalizationController.Language and closes it.
	/// </summary>
	public class PRIDALINMultiLanguageMenu : MonoBehaviour
	{
		public static PRIDALINMultiLanguageMenu Instance;
		public GameObject Popup;
		public Camera UICam;

		void Awake()
		{
			Instance = this;
		}

		public void Show()
		{
			Popup.SetActive(true);
		}

		void Update()
		{
			if (Popup.activeSelf)
				this.ProcessInput(UICam);
		}

		public void Action_Language(int index)
		{
			PRIDALINLocalizationController.Instance.SelectLanguage((PRIDALINLocalizationController.Language)index);
			Popup.SetActive(false);
		}
	}
}
