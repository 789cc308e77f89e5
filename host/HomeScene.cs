/*
 * Builds the home scene from two parts. A 3D camera looks at three walking kids and five
 * selectable kids. A UI tree at y 1000 is seen by a second camera and holds the home screen, the
 * inactive selection screen, the sound button and the inactive language popup. CharacterSelection
 * receives the screens, cameras, both audio sources, the kids and their parts, plus placeholder
 * clips and textures. The language menu and the promotions components get their own references.
 */
using UnityEngine;
using PRIDALIN;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// "Home": the intro with three kids walking in, the home screen (Play, language, title, sound, more)
	/// and the selection screen of five kids, on a UI camera above the 3D scene.
	/// </summary>
	static class HomeScene
	{
		public static void Setup()
		{
			Camera cam3D = Cam("Cam3D", 0, 0, 0);
			Camera uiCam = Cam("UICam", 0, 1000, 0, "Untagged", 1);
			GameObject ui = Obj("UIObjs", 0, 1000, 10);
			GameObject home = Obj("HomeScreen", 0, 0, 0, ui.transform);
			home.Add<ScaleForPortrait>().extraScaleFactor = 1.2f;
			GameObject more = Obj("MoreBtn", 6, 4, 0, home.transform).Box();
			more.AddComponent<MeshRenderer>();
			Obj("PlayBtn", 0, -3, 0, home.transform).Box(true, false, 2, 1, 0.1f);
			Obj("MultiLanguage", -6, -4, 0, home.transform).Box();
			// Another object named Title is made under MainLogo below; the one stored as titleImg
			// is this one under the home screen.
			GameObject title = Obj("Title", 0, 2, 0, home.transform).Box(true, false, 6, 2, 0.1f);
			title.AddComponent<MeshRenderer>();
			GameObject logo = Obj("MainLogo", 0, 2, 0, home.transform);
			Obj("Title", 0, 0, 0, logo.transform).Box(true, false, 6, 2, 0.1f);
			GameObject selection = Obj("CharacterSelectionScreen", 0, 0, 0, ui.transform).Off();
			for (int i = 1; i <= 5; i++)
				Obj("Character_" + i, -6 + 2 * i, -4, 0, selection.transform).Box(true, false, 1.5f, 1, 0.1f);
			Obj("BackToHome", -6, 4, 0, selection.transform).Box();
			Obj("NextToPlayArea", 6, -4, 0, selection.transform).Box();
			GameObject sound = Obj("SoundBtn", 6.5f, -1, 0, ui.transform).Box();
			sound.AddComponent<MeshRenderer>();

			GameObject popup = Obj("LanguagePopup", 0, 0, -2, ui.transform).Off();
			ScaleMultilanguagePopup popupScale = popup.Add<ScaleMultilanguagePopup>();
			popupScale.portraitFactor = 1.1f;
			popupScale.landscapFactor = 0.9f;
			// Eleven language buttons fill rows of five: i = 7 gives column 2, row 1, at x 0, y 0,
			// and i = 10 starts a third row at y -2. Title_Lang holds one texture per button.
			for (int i = 0; i < 11; i++)
				Obj("Language_" + i, -5 + 2.5f * (i % 5), 2 - 2 * (i / 5), 0, popup.transform).Box(true, false, 2, 1, 0.1f);
			PRIDALINMultiLanguageMenu menu = Obj("MultiLanguageMenu", 0, 0, 0).Add<PRIDALINMultiLanguageMenu>();
			menu.Popup = popup;
			menu.UICam = uiCam;
			Obj("Notification", 0, 0, 0).Add<NotificationForIOS>();

			GameObject[] characters = Each(5, i => Kid("SelectableKid" + (i + 1), 0, 0, 0));
			// Only the first selectable kid stays active.
			for (int i = 1; i < 5; i++)
				characters[i].SetActive(false);
			// The walkers start at x -12, -6 and 0 on z 25, while their KidPos targets are at x
			// -2, 0 and 2 on z 8.
			GameObject[] walkers = Each(3, i => Kid("WalkingKid" + (i + 1), -12 + 6 * i, 0, 25));

			GameObject script = Obj("CharacterSelection", 0, 0, 0);
			AudioSource main = script.AddComponent<AudioSource>(), uiSource = Obj("UIAudio", 0, 0, 0).AddComponent<AudioSource>();
			Obj("Promotions", 0, 0, 0).Add<Promotions>().moreRenderer = more.GetComponent<Renderer>();
			CharacterSelection cs = script.Add<CharacterSelection>();
			cs.HomeScreen = home;
			cs.CharacterSelectionScreen = selection;
			cs.MoreButton = more;
			// MoreButton and MoreBtn both point at the same object.
			cs.MoreBtn = more;
			cs.Cam3D = cam3D;
			cs.UICam = uiCam;
			cs.MainAudioSource = main;
			cs.UIAudioSource = uiSource;
			cs.KidPos = Each(3, i => Obj("KidPos" + (i + 1), -2 + 2 * i, 0, 8).transform);
			cs.Kids = Each(3, i => walkers[i].transform);
			cs.KidsAnimator = Each(3, i => walkers[i].GetComponent<Animator>());
			cs.SoundBtn = sound;
			cs.Characters = characters;
			cs.ParticleCharSelection = Particles("ParticleCharSelection", 0, 0, 0).transform;
			cs.CharPos = Each(5, i => Obj("CharPos" + (i + 1), 0, 0, 0).transform);
			cs.CharSelAnimators = Each(5, i => characters[i].GetComponent<Animator>());
			cs.titleImg = title.transform;
			cs.MainLogo = logo;
			cs.UIObjs = ui;
			cs.AllSkinMesh = Each(5, i => characters[i].Mesh());
			// Eyelash renderers come only from the first three selectable kids.
			cs.EyeLash = Each(3, i => characters[i].Lashes());
			cs.Boy = Clips("Boy", 5);
			cs.Girl = Clips("Girl", 5);
			cs.Title_Lang = Texs("Title_Lang", 11);
			cs.PlayBtnClip = Clip("PlayBtnClip", 0.3f);
			cs.ActualPlayClip = Clip("ActualPlayClip", 0.3f);
		}
	}
}
