/*
 * Checks the bedroom's passes, each chosen by the statics set before the load: the morning alarm
 * with none set, dressing and packing once LegsDone is set, and bedtime once BackHome, LegsDone
 * and PlaygroundPlayed are all set. A further test checks that CharacterNo picks the kid.
 * Play.Start resets every static first, so only the flags set in each lambda differ between tests.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The bedroom in the morning, after the bath and in the evening.</summary>
	public class RoomTests
	{
		/// <summary>
		/// The source is found again on each access, so it always reads the one in the scene loaded
		/// by the current test.
		/// </summary>
		static AudioSource ObjSource { get { return Play.Get<AudioSource>("ObjSource"); } }

		[Fact]
		public void Morning_alarm_wake_up_and_out_to_the_bathroom()
		{
			Play.Start("Room");
			Play.Do("wait 4.5");
			Assert.Equal("AlarmClip", ObjSource.clip.name);
			Assert.True(ObjSource.loop && ObjSource.isPlaying);
			bool shook = false;
			// The shake is sampled eight times, 0.05 seconds apart, because a single sample could
			// catch the clock passing through zero.
			for (int i = 0; i < 8; i++)
			{
				Play.Do("wait 0.05");
				shook |= Play.Obj("Table_Alarm_Watch").transform.localEulerAngles != Vector3.zero;
			}
			Assert.True(shook);
			Play.Do("tap Table_Alarm_Watch");
			Assert.True(Play.Printed("sound ObjSource: TimeToGetUp"));
			// Tapping the clock turns off the alarm's loop, and one second later the clock is
			// level again.
			Assert.False(ObjSource.loop);
			Play.Do("wait 1");
			Assert.Equal(Vector3.zero, Play.Obj("Table_Alarm_Watch").transform.localEulerAngles);
			Play.Do("wait 6");
			Assert.Equal(new Vector3(1.3f, 0, 27.69f), Play.Obj("Character").transform.position);
			Play.Do("tap Character");
			Assert.True(Play.Printed("sound ObjSource: GoodMorning"));
			Play.Do("wait 2", "tap Door_1_1", "wait 6");
			Assert.Equal("BathRoom", Player.LoadedLevel);
			Assert.NotNull(Play.Obj("Character"));
		}

		[Fact]
		public void The_sleeping_kid_hears_no_tap_before_the_alarm()
		{
			Play.Start("Room");
			Play.Do("wait 5", "tap Character");
			// At five seconds the alarm is ringing but has not been tapped, so tapping the kid
			// must not bring the greeting.
			Assert.False(Play.Printed("sound ObjSource: GoodMorning"));
		}

		[Fact]
		public void After_the_bath_dress_pack_six_books_and_go_to_the_kitchen()
		{
			Play.Start("Room", () => Bathroom.LegsDone = true);
			Play.Do("wait 1", "tap DressDoor", "wait 6.5", "tap DressGO");
			Assert.True(Play.Printed("sound ObjSource: YesIMReady"));
			Assert.NotNull(GameObject.FindGameObjectWithTag("SchoolDress"));
			Assert.Null(GameObject.FindGameObjectWithTag("NightDress"));
			// A drag made before the bag is tapped only plays the packing prompt, and after the
			// tap a drag to a wrong target counts nothing either.
			Play.Do("wait 7", "drag Book1 bag");
			Assert.True(Play.Printed("sound ObjSource: PackNw"));
			Assert.NotNull(Play.Obj("Book1"));
			Play.Do("tap bag", "drag Book1 DressDoor");
			Assert.NotNull(Play.Obj("Book1"));
			Assert.Equal(0, DragBooks.Counter);
			for (int i = 1; i <= 5; i++)
				Play.Do("drag Book" + i + " bag");
			Assert.Equal(5, DragBooks.Counter);
			Assert.False(Play.Printed("sound ObjSource: BagIsPacked"));
			// Only the sixth book brings the bag-packed line, and the 0.1 wait gives it time to
			// play.
			Play.Do("drag Book6 bag", "wait 0.1");
			Assert.True(Play.Printed("sound ObjSource: BagIsPacked"));
			Play.Do("wait 4", "tap Door_1_1", "wait 5");
			Assert.Equal("Kitchen", Player.LoadedLevel);
		}

		[Fact]
		public void Evening_to_bed_and_a_new_day_rings_the_alarm()
		{
			Play.Start("Room", () => { StreetView.BackHome = true; Bathroom.LegsDone = true; Playground.PlaygroundPlayed = true; });
			Play.Do("wait 1", "tap Bed", "wait 8");
			// The blanket blend shape goes to 100, back to 0 five seconds later, the three day
			// flags are cleared after another five, and the alarm rings 3.5 seconds after that.
			Assert.Equal(100f, Play.Get<SkinnedMeshRenderer>("Blanket").GetBlendShapeWeight(0));
			Play.Do("wait 5");
			Assert.Equal(0f, Play.Get<SkinnedMeshRenderer>("Blanket").GetBlendShapeWeight(0));
			Play.Do("wait 5");
			Assert.False(StreetView.BackHome || Bathroom.LegsDone || Playground.PlaygroundPlayed);
			Assert.False(Play.Printed("sound ObjSource: AlarmClip"));
			Play.Do("wait 3.5");
			Assert.True(Play.Printed("sound ObjSource: AlarmClip"));
		}

		[Fact]
		public void Each_kid_brings_its_animator_and_dress()
		{
			for (int n = 1; n <= 5; n++)
			{
				// The lambda captures n, and Start runs it before the scene loads, so kid n must
				// be entry n - 1 of ListOfCharacter.
				Play.Start("Room", () => CharacterSelection.CharacterNo = n);
				GameObject kid = Play.Obj("Character");
				BedRoom room = Play.Get<BedRoom>("BedRoom");
				Assert.Same(room.ListOfCharacter[n - 1], kid);
				Assert.Same(kid.GetComponent<Animator>(), room.BedroomAnimator);
				Assert.Equal("Dress" + n, Play.Get<Renderer>("DressObj1").material.name);
			}
		}
	}
}
