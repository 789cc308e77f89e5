/*
 * Covers the classroom's arrival and seating, its board and door exits, the return from the mini
 * games, and the library's seating, zoom, book and exit. The board and the library book both load
 * 2dShapes, setting Main_Screen.MiniGames to 1 and 2.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The classroom and the library.</summary>
	public class ClassLibraryTests
	{
		[Fact]
		public void Kids_walk_in_and_sit_then_the_board_opens_the_mini_games()
		{
			Play.Enter("ClassRoom");
			Play.Do("wait 3.1");
			Assert.True(Play.Printed("sound ObjSource: FavClass"));
			Play.Do("wait 10");
			Assert.True(Play.Printed("sound ExtraSoundSource: ClassRoomAmbience"));
			// GoodMorningTeacher comes between 13.1 s and 15.1 s, after the ambience has started.
			Assert.False(Play.Printed("sound ObjSource: GoodMorningTeacher"));
			Play.Do("wait 2");
			Assert.True(Play.Printed("sound ObjSource: GoodMorningTeacher"));
			Play.Do("wait 1.2");
			// By 16.3 s all five kids sit, and ClassKid1 is at (-4, 0, 6.5).
			for (int i = 1; i <= 5; i++)
				Assert.Equal(1, Play.Get<Animator>("ClassKid" + i).GetInteger("SitOnChair"));
			Assert.Equal(new Vector3(-4, 0, 6.5f), Play.Obj("ClassKid1").transform.position);
			Assert.True(Play.Obj("Black_Board").GetComponent<Collider>().enabled);
			Play.Do("tap Black_Board");
			Assert.Equal(1, Main_Screen.MiniGames);
			Assert.True(ClassRoom.MiniGames);
			Assert.Equal("2dShapes", Player.LoadedLevel);

			// On a fresh entry the door works after 17 s and leads to the library.
			Play.Enter("ClassRoom");
			Play.Do("wait 17", "tap Door");
			Assert.Equal("LibraryScene", Player.LoadedLevel);
		}

		[Fact]
		public void Back_from_the_mini_games_the_kids_are_seated_and_sound_follows_the_setting()
		{
			// Runs once with sound off and once with it on. With MiniGames set, the kids are
			// already seated 0.1 s in, and the sound icon and the ObjSource mute follow AudioOn.
			foreach (bool on in new[] { false, true })
			{
				Play.Enter("ClassRoom", () => { ClassRoom.MiniGames = true; CharacterSelection.AudioOn = on; });
				Play.Do("wait 0.1");
				Assert.Equal(new Vector3(-4, 0, 6.5f), Play.Obj("ClassKid1").transform.position);
				Assert.Equal("Sit on Chair", Play.Get<Animator>("ClassKid5").state);
				Assert.Equal(on ? "SoundOn" : "SoundOff", Play.Get<Renderer>("Sound").material.name);
				Assert.Equal(!on, Play.Get<AudioSource>("ObjSource").mute);
				Assert.True(Play.Obj("Door").GetComponent<Collider>().enabled);
			}
		}

		[Fact]
		public void Library_seats_zoom_book_and_door()
		{
			Play.Enter("LibraryScene", () => CharacterSelection.CharacterNo = 2);
			Play.Do("wait 0.1");
			// With character 2, LibraryKid2 takes Seat5 and LibraryKid5 takes Seat2, while
			// LibraryKid1 keeps Seat1.
			Assert.Equal(Play.Obj("Seat5").transform.position, Play.Obj("LibraryKid2").transform.position);
			Assert.Equal(Play.Obj("Seat2").transform.position, Play.Obj("LibraryKid5").transform.position);
			Assert.Equal(Play.Obj("Seat1").transform.position, Play.Obj("LibraryKid1").transform.position);
			Play.Do("wait 2");
			Assert.True(Play.Printed("sound ObjSource: StudyNw"));
			Play.Do("wait 3.1");
			Assert.True(Play.Printed("sound ObjSource: InterestingSubj"));
			// Zoom moves the camera from (0.27, 3.2, 26) to (0, 5, 18) and shows ZoomIn; a second
			// tap shows ZoomOut again.
			Assert.Equal(new Vector3(0.27f, 3.2f, 26f), Play.Obj("MainCam").transform.position);
			Play.Do("tap Zoom", "wait 3.1");
			Assert.Equal("ZoomIn", Play.Get<Renderer>("Zoom").material.name);
			Assert.Equal(new Vector3(0, 5, 18), Play.Obj("MainCam").transform.position);
			Play.Do("tap Zoom", "wait 3.1");
			Assert.Equal("ZoomOut", Play.Get<Renderer>("Zoom").material.name);
			Play.Do("tap MainBook");
			Assert.Equal(2, Main_Screen.MiniGames);
			Assert.Equal("2dShapes", Player.LoadedLevel);

			Play.Enter("LibraryScene");
			// The exit door leads to the canteen.
			Play.Do("wait 5", "tap Zoom", "wait 3.1", "tap ExitDoor");
			Assert.Equal("Canteen", Player.LoadedLevel);
		}
	}
}
