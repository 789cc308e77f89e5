/*
 * Covers the canteen lunch and the playground. On the playground this means walking on the ground,
 * the trampoline, seesaw, carousel, swing, slide and slipping track with getting off each, and
 * leaving by Next. The playground tests read ride state from the Playground component and from the
 * PlayKid1 animator, whose integer parameters step through values such as 1, 2 and 3 as a ride
 * goes on. Several of them check that Ground.isActive turns true again once a ride is over.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Lunch in the canteen, the playground's ground and rides, and going home.</summary>
	public class CanteenPlaygroundTests
	{
		[Fact]
		public void Lunch_choose_a_dish_carry_it_eat_it_and_leave()
		{
			// With character 3, only CanteenKid3 is shown.
			Play.Enter("Canteen", () => CharacterSelection.CharacterNo = 3);
			Play.Do("wait 2.1");
			Assert.True(Play.Printed("sound ObjSource: LunchTime"));
			Assert.NotNull(Play.Obj("CanteenKid3"));
			Assert.Null(Play.Obj("CanteenKid1"));
			Play.Do("wait 7", "tap Stand", "tap MenuCard");
			Assert.True(Play.Printed("sound ObjSource: SomethingGood"));
			Assert.True(Play.Get<Canteen>("Canteen").UIMenu);
			Play.Do("tap CloseBtn");
			Assert.Null(Play.Obj("UIFood"));
			// Closing the menu without a choice removes UIFood and no request is spoken.
			Assert.False(Play.Printed("sound ObjSource: CanIHaveThis"));
			Play.Do("tap MenuCard", "tap Pizza", "wait 1.1", "tap CloseBtn");
			Assert.True(Play.Printed("sound ObjSource: CanIHaveThis"));
			Play.Do("wait 2");
			Assert.NotNull(Play.Obj("PizzaDish"));
			// With pizza chosen, only the pizza dish is served two seconds later.
			Assert.Null(Play.Obj("BurgerDish"));
			Play.Do("wait 24");
			Assert.True(Play.Printed("sound ObjSource: LetMeSit"));
			// After 24 s the kid has sat down and CanEat lets the dish be dragged onto the teeth.
			Assert.True(Play.Get<Canteen>("Canteen").CanEat);
			Play.Do("drag PizzaDish Teeth 4", "wait 1.1");
			Assert.True(Play.Printed("particles CompletionParticle"));
			Assert.True(Play.Printed("sound ObjSource: IMFullNw"));
			// Three seconds after eating, the exit door leads to PlayGround.
			Play.Do("wait 3", "tap ExitDoor");
			Assert.Equal("PlayGround", Player.LoadedLevel);
		}

		static Playground Ground { get { return Play.Get<Playground>("Playground"); } }
		static Animator Kid { get { return Play.Get<Animator>("PlayKid1"); } }

		[Fact]
		public void Walking_on_the_ground_stops_where_tapped()
		{
			Play.Enter("PlayGround");
			Play.Do("wait 2.1");
			Assert.True(Play.Printed("sound ObjSource: PlayTime"));
			Assert.True(Play.Get<AudioSource>("ExtraSoundSource").loop);
			Play.Do("tap Ground");
			Assert.Equal(1, Kid.GetInteger("Walk"));
			Play.Do("wait 5");
			Assert.Equal(0, Kid.GetInteger("Walk"));
			Vector3 stop = Kid.transform.position;
			// The kid walks for under 5 s, stops somewhere other than (-2, 0, 55) and doesn't
			// drift in the next second.
			Assert.NotEqual(new Vector3(-2, 0, 55), stop);
			Play.Do("wait 1");
			Assert.Equal(stop, Kid.transform.position);
		}

		[Fact]
		public void Trampoline_and_seesaw_and_off_by_the_bar()
		{
			Play.Enter("PlayGround");
			Play.Do("wait 0.1", "tap Trumpoline", "wait 5");
			Assert.True(Play.Printed("sound ObjSource: DoJumping"));
			Assert.Equal(1, Kid.GetInteger("Trampoline"));
			// GetOff is not offered while the jumping starts; 13 s later it is there.
			Assert.Null(Play.Obj("GetOff"));
			Play.Do("wait 13");
			Assert.Equal(1, Play.Get<Animator>("Trumpoline").GetInteger("Start"));
			Play.Do("tap GetOff");
			// GetOff moves Trampoline to 2, and 8.1 s later the ground is active again.
			Assert.Equal(2, Kid.GetInteger("Trampoline"));
			Play.Do("wait 8.1");
			Assert.True(Ground.isActive);
			Play.Do("tap Sea_Saw_Swing", "wait 8");
			Assert.True(Play.Printed("sound ObjSource: SeasawFav"));
			// On the seesaw the kid is a child of CharSeasaw.
			Assert.Same(Ground.CharSeasaw, Kid.transform.parent);
			Play.Do("wait 11", "tap GetOff", "wait 3.1");
			// Getting off sets SeasawSit to 2 and frees the ground within 3.1 s.
			Assert.Equal(2, Kid.GetInteger("SeasawSit"));
			Assert.True(Ground.isActive);
		}

		[Fact]
		public void Carousel_slows_from_115_degrees_to_take_the_kid_and_to_let_it_off()
		{
			Play.Enter("PlayGround");
			Play.Do("wait 0.1", "tap StandCrousel", "wait 5.5");
			Assert.True(Play.Printed("sound ObjSource: MarieGoRound"));
			// CrouselRotate is still false 5.5 s in.
			Assert.False(Ground.CrouselRotate);
			Play.Do("wait 6");
			// It slows from 115 degrees by 25 degrees/s², about 512 degrees more.
			Assert.InRange(Play.Obj("Carousel").transform.localEulerAngles.y, 262f, 272f);
			Play.Do("wait 3");
			// By now the kid sits under HorseParent; Yippie and CrouselRotate follow 5.5 s later.
			Assert.Same(Ground.HorseParent, Kid.transform.parent);
			Play.Do("wait 5.5");
			Assert.True(Play.Printed("sound ObjSource: Yippie"));
			Assert.True(Ground.CrouselRotate);
			Play.Do("wait 5", "tap GetOff", "wait 14");
			Assert.Equal(2, Kid.GetInteger("CrouselClimb"));
			// 14 s after GetOff the kid has no parent and CrouselClimb is 2, and the GetOff
			// button's collider is on again.
			Assert.Null(Kid.transform.parent);
			Assert.True(UIController.Instance.GetOffRidesBtn.GetComponent<Collider>().enabled);
		}

		[Fact]
		public void Swing_rocks_harder_with_swipes_and_calms_down()
		{
			Play.Enter("PlayGround");
			Play.Do("wait 0.1", "tap Swing", "wait 8");
			Assert.True(Play.Printed("sound ObjSource: SwingSometime"));
			Assert.Same(Ground.CharJhula, Kid.transform.parent);
			Play.Do("swipe 1");
			float factor = Swing_Manager.Instance.factor;
			// Each swipe raises factor, the first past 0.3.
			Assert.True(factor > 0.3f);
			Play.Do("swipe 1");
			Assert.True(Swing_Manager.Instance.factor > factor);
			Play.Do("wait 4");
			Assert.Equal(0f, Swing_Manager.Instance.factor);
			// Within 4 s without swipes factor falls to 0, while AISwing's x angle is still not 0.
			Assert.NotEqual(0f, Play.Obj("AISwing").transform.localEulerAngles.x);
			Play.Do("wait 8", "tap GetOff");
			// GetOff clears both swing flags at once, and the ground frees up 2.1 s later.
			Assert.False(Ground.ClimbedSwing || Ground.SatOnJhula);
			Play.Do("wait 2.1");
			Assert.True(Ground.isActive);
		}

		[Fact]
		public void Slide_and_slipping_track_free_the_kid_again()
		{
			Play.Enter("PlayGround");
			Play.Do("wait 0.1", "tap Slide", "wait 7");
			Assert.True(Play.Printed("sound ObjSource: PlayOnSlide"));
			// The ground stays inactive during the slide and frees up 7.5 s later.
			Assert.False(Ground.isActive);
			Play.Do("wait 7.5");
			Assert.True(Ground.isActive);
			Play.Do("wait 2", "tap Sliping_Track_Swing", "wait 14");
			Assert.Equal(2, Kid.GetInteger("SlippingTrack"));
			// Fourteen seconds after the tap the kid is at Way3 with SlippingTrack at 2; three
			// seconds on it reaches 3.
			Assert.Equal(Play.Obj("Way3").transform.position, Kid.transform.position);
			Play.Do("wait 3");
			Assert.Equal(3, Kid.GetInteger("SlippingTrack"));
			Assert.True(Ground.isActive);
		}

		[Fact]
		public void After_a_change_of_mind_the_ride_tapped_last_plays()
		{
			Play.Enter("PlayGround");
			// Tapping the ground one second into the walk to the slide drops the slide, and the
			// track tapped next runs to its end.
			Play.Do("wait 0.1", "tap Slide", "wait 1", "tap Ground", "tap Sliping_Track_Swing", "wait 20");
			Assert.False(Play.Printed("sound ObjSource: PlayOnSlide"));
			Assert.Equal(3, Kid.GetInteger("SlippingTrack"));
		}

		[Fact]
		public void The_slipping_track_is_climbed_coming_from_the_swing()
		{
			Play.Enter("PlayGround");
			Play.Do("wait 0.1", "tap Swing", "wait 21.5", "tap GetOff", "wait 5.5", "tap Sliping_Track_Swing", "wait 20");
			// Going from the swing straight to the track still ends at Way3 with the ground free.
			Assert.Equal(Play.Obj("Way3").transform.position, Kid.transform.position);
			Assert.True(Ground.isActive);
		}

		[Fact]
		public void Off_the_carousel_the_kid_stays_until_the_next_tap()
		{
			Play.Enter("PlayGround");
			Play.Do("wait 0.1", "tap StandCrousel", "wait 30", "tap GetOff");
			// Waits in 0.1 s steps, for at most 30 s, until the kid leaves the carousel's
			// hierarchy, then checks that it holds still for 4 s.
			for (int i = 0; i < 300 && Kid.transform.parent != null; i++)
				Play.Do("wait 0.1");
			Vector3 off = Kid.transform.position;
			Play.Do("wait 4");
			Assert.Equal(off, Kid.transform.position);
		}

		[Fact]
		public void Next_on_the_bar_goes_to_the_bus_home()
		{
			Play.Enter("PlayGround");
			Play.Do("wait 0.1");
			// Here Next has full alpha; tapping it marks the playground played and loads
			// SchoolStreet.
			Assert.Contains("_Color=RGBA(1.000, 1.000, 1.000, 1.000)", Play.Do("show Next")[0]);
			Play.Do("tap Next");
			Assert.True(Playground.PlaygroundPlayed);
			Assert.Equal("SchoolStreet", Player.LoadedLevel);
		}
	}
}
