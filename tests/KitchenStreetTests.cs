/*
 * Runs the kitchen and street scenes, entered through Play.Enter, which starts on Room and keeps
 * the kid only for the kitchen, then drives them with timed waits, drags and taps. Each check
 * follows a fixed wait, so these tests depend on how long the scenes' timed sequences take.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Breakfast, the bus to school and the bus home.</summary>
	public class KitchenStreetTests
	{
		[Fact]
		public void Breakfast_every_piece_eaten_goes_on_to_the_street()
		{
			Play.Enter("Kitchen");
			Play.Do("wait 0.1");
			Assert.True(Play.Printed("sound ObjSource: BreakfastTime"));
			Vector3 start = Play.Obj("Bread").transform.position;
			// Bread dropped on the milk is a wrong target, so it must snap back to where it
			// started and count as not eaten.
			Play.Do("drag Bread Milk 1");
			Assert.Equal(start, Play.Obj("Bread").transform.position);
			Assert.Equal(0, Kitchen.FoodEaten);
			Play.Do("drag Bread Teeth 2");
			Assert.Null(Play.Obj("Bread"));
			Assert.True(Play.Printed("sound ObjSource: EatSound"));
			Assert.True(Play.Printed("particles CompletionParticle"));
			Play.Do("drag Milk Teeth 2");
			// With bread and milk eaten the breakfast is still incomplete, and it completes only
			// with the apple.
			Assert.False(Play.Get<Kitchen>("Kitchen").BreakfastComplete);
			Play.Do("drag Apple Teeth 2", "wait 0.1");
			Assert.True(Play.Get<Kitchen>("Kitchen").BreakfastComplete);
			Play.Do("wait 4");
			// Four seconds after completion, the street is loaded and the kid carried into the
			// kitchen is gone.
			Assert.Equal("SchoolStreet", Player.LoadedLevel);
			Assert.Null(Play.Obj("Character"));
		}

		[Fact]
		public void Morning_bus_to_school()
		{
			Play.Enter("SchoolStreet");
			Play.Do("wait 4");
			Assert.True(Play.Printed("sound ExtraSoundSource: BusStopToIdle"));
			// At four seconds the Out_Body collider is still off, so a tap this early would not
			// register.
			Assert.False(Play.Obj("Out_Body").GetComponent<Collider>().enabled);
			Play.Do("wait 0.6");
			Assert.True(Play.Printed("sound ObjSource: BusComes"));
			Play.Do("tap Out_Body", "wait 16");
			Assert.True(Play.Printed("sound ObjSource: GoodMorningFriends"));
			// Once aboard, the kid is parented to the bus and moves with it, and a second later
			// the tyre's rotation has changed.
			Assert.Same(Play.Obj("Bus").transform, Play.Obj("StreetKid1").transform.parent);
			Quaternion tyre = Play.Obj("Tyre1").transform.localRotation;
			Play.Do("wait 1");
			Assert.NotEqual(tyre.z, Play.Obj("Tyre1").transform.localRotation.z);
			Play.Do("wait 11");
			Assert.True(Play.Printed("sound ObjSource: WeReachSchool"));
			Play.Do("wait 21");
			Assert.True(Play.Printed("sound ObjSource: HereIsSchool"));
			Assert.True(Play.Obj("Wall").GetComponent<Collider>().enabled);
			Play.Do("tap Wall", "wait 5.1");
			Assert.Equal("ClassRoom", Player.LoadedLevel);
		}

		[Fact]
		public void Bus_home_after_the_playground()
		{
			// With PlaygroundPlayed set, the same street runs the trip home: there is no morning
			// greeting, BackHome is set only after the second 30-second wait, and then Room is
			// loaded.
			Play.Enter("SchoolStreet", () => Playground.PlaygroundPlayed = true);
			Play.Do("wait 3.1", "tap Out_Body", "wait 30");
			Assert.False(Play.Printed("sound ObjSource: GoodMorningFriends"));
			Assert.False(StreetView.BackHome);
			Play.Do("wait 30");
			Assert.True(StreetView.BackHome);
			Assert.Equal("Room", Player.LoadedLevel);
		}
	}
}
