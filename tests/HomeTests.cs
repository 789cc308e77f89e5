/*
 * Drives the Home scene through the Play helper, which restarts it with the game's statics reset
 * and a fixed random seed. The tests cover the intro, the selection screen, sound, language, going
 * back, loading the next scene, promotions and portrait scaling. Each test runs commands such as
 * wait, tap and escape in order, then asserts on objects found by name, on component state or on
 * printed lines. Play.Obj uses GameObject.Find, which finds only active objects, so Assert.Null
 * means the object is hidden or gone, not necessarily destroyed.
 */
using System.Linq;
using PRIDALIN;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The "Home" scene.</summary>
	public class HomeTests
	{
		[Fact]
		public void Intro_walks_the_kids_in_flies_the_camera_and_shows_the_buttons()
		{
			Play.Start("Home");
			// At 1.5 seconds the intro is still running: the UI camera is not found and the 3D
			// camera is still away from the origin.
			Play.Do("wait 1.5");
			Assert.Null(Play.Obj("UICam"));
			Assert.NotEqual(Vector3.zero, Play.Obj("Cam3D").transform.position);
			// After 9.5 seconds in all, the play button must be shown and the 3D camera must be
			// back at the origin.
			Play.Do("wait 8");
			Assert.NotNull(Play.Obj("PlayBtn"));
			Assert.Equal(Vector3.zero, Play.Obj("Cam3D").transform.position);
			for (int i = 1; i <= 3; i++)
			{
				// Each of the three walking kids must end exactly on its KidPos marker, in the
				// standing idle state.
				Assert.Equal(Play.Obj("KidPos" + i).transform.position, Play.Obj("WalkingKid" + i).transform.position);
				Assert.Equal("IdlePosStanding", Play.Get<Animator>("WalkingKid" + i).state);
			}
		}

		[Fact]
		public void Play_opens_the_selection_screen_with_random_animations_and_the_boys_voice()
		{
			Play.Start("Home");
			// The extra 1.1 seconds after the tap lets the switch between screens finish before
			// they are checked.
			Play.Do("wait 3", "tap PlayBtn", "wait 1.1");
			Assert.NotNull(Play.Obj("CharacterSelectionScreen"));
			Assert.Null(Play.Obj("HomeScreen"));
			Assert.Contains(Play.Lines, l => l.Contains("sound UIAudio: Boy"));
			// A nonzero RandomAnims shows that the kid was given a random animation, and the seed
			// set in Play.Start makes that choice repeat from run to run.
			Assert.NotEqual(0, Play.Get<Animator>("SelectableKid1").GetInteger("RandomAnims"));
		}

		[Fact]
		public void Choosing_a_kid_shows_only_that_kid()
		{
			Play.Start("Home");
			// Tapping a second kid replaces the first choice, so CharacterNo ends at 5 and kids 1
			// to 4 are hidden.
			Play.Do("wait 3", "tap PlayBtn", "tap Character_3", "tap Character_5");
			Assert.Equal(5, CharacterSelection.CharacterNo);
			Assert.NotNull(Play.Obj("SelectableKid5"));
			for (int i = 1; i <= 4; i++)
				Assert.Null(Play.Obj("SelectableKid" + i));
			Play.Do("wait 6");
			// Within six seconds of choosing kid 5, the girl voice line must have played.
			Assert.Contains(Play.Lines, l => l.Contains("sound UIAudio: Girl"));
		}

		[Fact]
		public void Sound_button_mutes_and_unmutes()
		{
			Play.Start("Home");
			// Muting is checked in four places at once: the static flag, the UI audio source, the
			// global listener volume and the button's material.
			Play.Do("wait 3", "tap SoundBtn");
			Assert.False(CharacterSelection.AudioOn);
			Assert.True(Play.Get<AudioSource>("UIAudio").mute);
			Assert.Equal(0f, AudioListener.volume);
			Assert.Equal("SoundOffMat", Play.Get<Renderer>("SoundBtn").material.name);
			// A second tap must undo each of these, with the listener volume back at 1.
			Play.Do("tap SoundBtn");
			Assert.True(CharacterSelection.AudioOn);
			Assert.False(Play.Get<AudioSource>("UIAudio").mute);
			Assert.Equal(1f, AudioListener.volume);
		}

		[Fact]
		public void The_title_image_follows_the_chosen_language()
		{
			Play.Start("Home");
			// Language_1 is Spanish: choosing it closes the popup, sets the title texture to the
			// matching index and hides MainLogo.
			Play.Do("wait 3", "tap MultiLanguage", "tap Language_1");
			Assert.Null(Play.Obj("LanguagePopup"));
			Assert.Equal(PRIDALINLocalizationController.Language.Spanish, PRIDALINLocalizationController.GetSelectedLanguage);
			Assert.Equal("Title_Lang1", Play.Get<Renderer>("Title").material.mainTexture.name);
			Assert.Null(Play.Obj("MainLogo"));
			Play.Do("tap MultiLanguage", "tap Language_9");
			Assert.Equal("Title_Lang9", Play.Get<Renderer>("Title").material.mainTexture.name);
			// Language 0 does the reverse: MainLogo is shown and the title under HomeScreen is
			// hidden.
			Play.Do("tap MultiLanguage", "tap Language_0");
			Assert.NotNull(Play.Obj("MainLogo"));
			Assert.Null(Play.Obj("HomeScreen/Title"));
		}

		[Fact]
		public void A_title_tap_starts_the_tour_voice_once()
		{
			Play.Start("Home");
			// The second tap, half a second later, must not replay the voice, and Assert.Single
			// counts only the lines that end with the tour sound.
			Play.Do("wait 3", "tap Title", "wait 0.5", "tap Title");
			Assert.Single(Play.Lines, l => l.EndsWith("sound UIAudio: TourOfSchool"));
		}

		[Fact]
		public void Back_to_home_by_the_button_and_by_escape()
		{
			Play.Start("Home");
			Play.Do("wait 3", "tap PlayBtn", "tap BackToHome");
			Assert.NotNull(Play.Obj("HomeScreen"));
			Assert.Null(Play.Obj("CharacterSelectionScreen"));
			// Going back must also restore the 3D camera's field of view to 60.
			Assert.Equal(60f, Play.Get<Camera>("Cam3D").fieldOfView);
			// Escape must work like BackToHome and also clear the CharSelScreen flag on the
			// CharacterSelection component.
			Play.Do("tap PlayBtn", "escape");
			Assert.NotNull(Play.Obj("HomeScreen"));
			Assert.False(Play.Obj("CharacterSelection").GetComponent<CharacterSelection>().CharSelScreen);
		}

		[Fact]
		public void Next_loads_the_bedroom()
		{
			Play.Start("Home");
			Play.Do("wait 3", "tap PlayBtn", "tap NextToPlayArea");
			// Printed matches on line endings, so the load line may carry any prefix.
			Assert.True(Play.Printed("load Room"));
			Assert.False(UIController.BackHomeBool);
		}

		[Fact]
		public void Promotions_on_the_home_screen_and_the_interstitial_on_the_selection_screen()
		{
			Play.Start("Home");
			Play.Do("wait 0.5");
			Assert.True(Play.Printed("log PRIDALINPromotion.AtGameStart"));
			Assert.True(Play.Printed("log MoreButtonManager.SetMoreButton MoreBtn"));
			Assert.False(Play.Printed("log PRIDALINAdmanager.ShowInterstitial"));
			// Setting BackHomeBool before the load makes the scene log the interstitial and open
			// on the selection screen, neither of which the plain start does.
			Play.Start("Home", () => UIController.BackHomeBool = true);
			Play.Do("wait 0.5");
			Assert.True(Play.Printed("log PRIDALINAdmanager.ShowInterstitial"));
			Assert.NotNull(Play.Obj("CharacterSelectionScreen"));
		}

		[Fact]
		public void Portrait_screens_scale_the_home_screen_and_the_language_popup()
		{
			Play.Start("Home");
			// The screen command sets a 768 by 1024 portrait size first, so the scaling is already
			// applied when the popup opens.
			Play.Do("screen 768 1024", "wait 3", "tap MultiLanguage", "wait 0.1");
			// 0.75 / (4/3) times the factors 1.2 and 1.1.
			Assert.Equal(0.675f, Play.Obj("HomeScreen").transform.localScale.x, 3);
			// The third argument compares to three decimal places, so small float errors in the
			// scale product do not fail the check.
			Assert.Equal(0.61875f, Play.Obj("LanguagePopup").transform.localScale.x, 3);
			// A fresh start without the screen command gives the landscape values: the home screen
			// at 1 and the popup at 0.9.
			Play.Start("Home");
			Play.Do("wait 3", "tap MultiLanguage", "wait 0.1");
			Assert.Equal(1f, Play.Obj("HomeScreen").transform.localScale.x, 3);
			Assert.Equal(0.9f, Play.Obj("LanguagePopup").transform.localScale.x, 3);
		}
	}
}
