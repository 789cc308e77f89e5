/*
 * Checks the button bar that stays across scenes (Home, Sound and Next) and ButtonScript. Each
 * test opens a scene with Play.Start or Play.Enter, where the callback can preset static flags. It
 * then drives the scene with Play.Do steps such as wait and tap. Finally it checks static flags,
 * Player.LoadedLevel, found objects and printed lines. Flags such as Playground.PlaygroundPlayed
 * and CharacterSelection.AudioOn carry state from one scene to the next, so several checks read
 * them after a level change.
 */
using PRIDALIN;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The button bar kept across scenes, and ButtonScript.</summary>
	public class BarTests
	{
		[Fact]
		public void Home_resets_the_live_scene_and_opens_the_selection_screen_then_next_brings_the_buttons_back()
		{
			// The callback presets PlaygroundPlayed so the Home tap can be seen clearing it.
			Play.Enter("SchoolStreet", () => Playground.PlaygroundPlayed = true);
			Play.Do("wait 1", "tap Home");
			Assert.False(Playground.PlaygroundPlayed);
			Assert.True(UIController.BackHomeBool);
			Assert.Equal("Home", Player.LoadedLevel);
			Play.Do("wait 0.5");
			Assert.NotNull(Play.Obj("CharacterSelectionScreen"));
			// Half a second after Home, the selection screen is up and the bar is gone.
			Assert.Null(Play.Obj("AllBtns"));
			Play.Do("tap NextToPlayArea", "wait 0.5");
			Assert.Equal("Room", Player.LoadedLevel);
			// Right after Room loads the bar is still absent, and it comes back only in the
			// following 0.6 s.
			Assert.Null(Play.Obj("AllBtns"));
			Play.Do("wait 0.6");
			Assert.NotNull(Play.Obj("AllBtns"));
		}

		[Fact]
		public void Home_after_the_bath_lets_the_kid_go_and_the_next_day_rings_with_the_sound_chosen_at_home()
		{
			Play.Enter("BathRoom", () => Bathroom.LegsDone = Bathroom.HandDone = Bathroom.PottyDone = true);
			Player.LoadLevel("Kitchen");
			Play.Do("wait 1", "tap Sound", "tap Home", "wait 0.5");
			Assert.Null(Play.Obj("Character"));
			// Sound is turned off in the kitchen before Home, then SoundBtn on the home screen
			// turns it back on, so the alarm five seconds into the next day plays unmuted and the
			// icon reads SoundOn.
			Play.Do("tap SoundBtn", "tap NextToPlayArea", "wait 5");
			Assert.True(Play.Printed("sound ObjSource: AlarmClip"));
			Assert.Equal("SoundOn", Play.Get<Renderer>("Sound").material.name);
		}

		[Fact]
		public void Sound_off_holds_in_the_next_scene_and_on_again()
		{
			Play.Start("Room");
			Play.Do("wait 0.1", "tap Sound");
			Assert.False(CharacterSelection.AudioOn);
			Assert.True(Play.Get<AudioSource>("ObjSource").mute && Play.Get<AudioSource>("BGSource").mute);
			Assert.Equal("SoundOff", Play.Get<Renderer>("Sound").material.name);
			Play.Do("wait 4.5");
			// The alarm still plays 4.5 s in but muted, so the setting made in Room held.
			Assert.True(Play.Printed("sound ObjSource: AlarmClip (muted)"));
			Player.LoadLevel("Kitchen");
			Play.Do("wait 0.1", "tap Sound");
			// BreakfastTime starts muted in the 0.1 s before the tap; the tap unmutes ObjSource
			// and leaves the listener volume at 1.
			Assert.True(Play.Printed("sound ObjSource: BreakfastTime (muted)"));
			Assert.False(Play.Get<AudioSource>("ObjSource").mute);
			Assert.Equal(1f, AudioListener.volume);
		}

		[Fact]
		public void Next_is_dim_and_idle_outside_the_playground()
		{
			Play.Start("Room");
			// Alpha 0.5 marks Next as inactive here, and tapping it leaves Room loaded.
			Assert.Contains("_Color=RGBA(1.000, 1.000, 1.000, 0.500)", Play.Do("show Next")[0]);
			Play.Do("tap Next", "wait 0.1");
			Assert.Equal("Room", Player.LoadedLevel);
		}

		[Fact]
		public void ButtonScript_sends_its_tap_to_the_script()
		{
			Play.Start("Room", () => StreetView.BackHome = true);
			Play.Do("wait 1");
			// InputX blocks the bedroom's own taps; ButtonScript still hears the bed.
			InputX.enabled = false;
			Play.Do("tap Bed");
			Assert.False(Play.Obj("Bed").GetComponent<Collider>().enabled);
			Assert.Equal(1, Play.Get<Animator>("Character").GetInteger("Walking"));
		}
	}
}
