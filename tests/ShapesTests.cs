/*
 * Checks the mini-game hub scene, entered through Play.Enter with the button bar hidden, and the
 * five games it opens. Open sets MiniGames to 1 and taps a game's button, and Shown counts a box's
 * active children, which several tests use to measure how many items a game displays. The random
 * choices each game makes repeat from run to run because Play.Start seeds Unity's random generator
 * with 1.
 */
using System.Collections.Generic;
using System.Linq;
using PRIDALIN;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The mini-game hub and the five mini-games.</summary>
	public class ShapesTests
	{
		static void Open(int game)
		{
			Play.Enter("2dShapes", () => Main_Screen.MiniGames = 1);
			Play.Do("wait 0.1", "tap Game_" + game, "wait 0.2");
		}

		/// <summary>
		/// activeSelf ignores the parents, so a child counts whenever its own active flag is set.
		/// </summary>
		static int Shown(Transform box)
		{
			return Enumerable.Range(0, box.childCount).Count(c => box.GetChild(c).gameObject.activeSelf);
		}

		[Fact]
		public void Hub_opens_each_game_with_its_title_and_leaves_as_MiniGames_says()
		{
			Play.Enter("2dShapes", () => Main_Screen.MiniGames = 1);
			for (int i = 1; i <= 5; i++)
			{
				Play.Do("wait 1.6", "tap Game_" + i);
				Assert.NotNull(Play.Obj("MiniGame" + i));
				Assert.Null(Play.Obj("Panel"));
				Assert.True(Play.Printed("sound audio_2: Title" + (i - 1)));
				// Escape and Button_Home alternate so that both ways out are covered, and each
				// must hide the game and show the Panel again.
				Play.Do(i % 2 == 0 ? "escape" : "tap Button_Home");
				Assert.Null(Play.Obj("MiniGame" + i));
				Assert.NotNull(Play.Obj("Panel"));
			}
			// Where Back leads depends on MiniGames: 1 goes to the classroom and 2 to the library.
			Play.Do("tap Back");
			Assert.Equal("ClassRoom", Player.LoadedLevel);
			Play.Enter("2dShapes", () => Main_Screen.MiniGames = 2);
			Play.Do("tap Back");
			Assert.Equal("LibraryScene", Player.LoadedLevel);
		}

		[Fact]
		public void Pictures_go_on_their_outlines()
		{
			Open(1);
			MiniGame1 game = Play.Get<MiniGame1>("MiniGame1");
			List<string> pictures = game._mat_Main.Select(m => m.mainTexture.name).ToList();
			Assert.Equal(6, pictures.Distinct().Count());
			// Each name is read as a number from its eighth character on, which must be between 1
			// and 17, and each outline must carry the same number in the same order.
			Assert.All(pictures, p => Assert.InRange(int.Parse(p.Substring(7)), 1, 17));
			Assert.Equal(pictures.Select(p => p.Replace("Picture", "Outline")), game._mat_Referance.Select(m => m.mainTexture.name));
			// The six draggables sit at x from -5 to 5 in steps of 2, in any order.
			Assert.Equal(new[] { -5f, -3, -1, 1, 3, 5 }, game.Trans_Drag.Select(t => t.localPosition.x).OrderBy(x => x));
			Vector3 slot = Play.Obj("0").transform.position;
			// A wrong target sends piece 0 back to its slot.
			Play.Do("drag 0 Target1", "wait 0.6");
			Assert.Equal(slot, Play.Obj("0").transform.position);
			for (int i = 0; i < 6; i++)
			{
				Assert.Null(Play.Obj("Button_Next1"));
				Play.Do("drag " + i + " Target" + i);
				// Each placed piece loses its collider, and the next button must stay hidden until
				// all six are placed.
				Assert.False(Play.Obj(i.ToString()).GetComponent<Collider>().enabled);
			}
			Assert.True(Play.Printed("particles Fullscreen"));
			Play.Do("tap Button_Next1");
			Assert.Null(Play.Obj("Button_Next1"));
			// Next resets the round, so piece 0 is draggable again.
			Assert.True(Play.Obj("0").GetComponent<Collider>().enabled);
		}

		[Fact]
		public void Multiplication_cards_go_on_their_boxes()
		{
			Open(2);
			// Each label's number is read from its fifth character on, and box i must show 3 times
			// that many items; with n[0] = 4, box 0 shows 12 and its label ends as "3 X 4 = 12".
			int[] n = Enumerable.Range(0, 3).Select(i => int.Parse(Play.Obj("MiniGame2/" + i + "/Label").GetComponent<TextMesh>().text.Substring(4))).ToArray();
			Assert.Equal(3, n.Distinct().Count());
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal(3 * n[i], Shown(Play.Obj("Target" + i).transform.GetChild(0)));
			}
			Play.Do("drag 0 Target1", "wait 0.6", "drag 0 Target0", "wait 2");
			Assert.Equal("3 X " + n[0] + " = " + 3 * n[0], Play.Obj("MiniGame2/0/Label").GetComponent<TextMesh>().text);
			Assert.True(Play.Printed("sound Sound_Controller: Dice_Sound"));
			// The next button must appear between 1.9 and 2.1 seconds after the last card is
			// placed.
			Play.Do("drag 1 Target1", "drag 2 Target2", "wait 1.9");
			Assert.Null(Play.Obj("Button_Next2"));
			Play.Do("wait 0.2");
			Assert.NotNull(Play.Obj("Button_Next2"));
		}

		[Fact]
		public void Addition_machine_drops_both_counts_and_takes_the_sum()
		{
			Open(3);
			Transform[] drag = Play.Get<MiniGame3>("MiniGame3").Trans_Drag;
			float[] across = drag.Select(t => t.localPosition.x).ToArray();
			Play.Do("tap Button_Handle", "wait 9");
			// After the handle's run, the draggables are back at their starting x positions and
			// LeftBox shows the count from Count0.
			Assert.Equal(across, drag.Select(t => t.localPosition.x));
			int left = int.Parse(Play.Get<TextMesh>("Count0").text), right = int.Parse(Play.Get<TextMesh>("Count1").text);
			Assert.Equal(left, Shown(Play.Obj("LeftBox").transform));
			List<string> options = Enumerable.Range(0, 3).Select(i => Play.Obj("MiniGame3/" + i + "/Number").GetComponent<TextMesh>().text).ToList();
			Assert.Single(options, o => o == (left + right).ToString());
			// wrong is the option after the sum, wrapping at 3, so it can never be the sum.
			int sum = options.IndexOf((left + right).ToString()), wrong = (sum + 1) % 3;
			Vector3 slot = Play.Obj(wrong.ToString()).transform.localPosition;
			Play.Do("drag " + wrong + " GlowTarget", "wait 0.6");
			Assert.Equal(slot, Play.Obj(wrong.ToString()).transform.localPosition);
			Assert.False(Play.Obj("Button_Handle").GetComponent<Collider>().enabled);
			// The wait is half a second per item plus 0.1: for 3 and 4 that is 3.6 seconds, after
			// which BottomBox shows 7 items and the handle is enabled again.
			Play.Do("drag " + sum + " GlowTarget", "wait " + (0.5f * (left + right) + 0.1f));
			Assert.Equal(left + right, Shown(Play.Obj("BottomBox").transform));
			Assert.True(Play.Obj("Button_Handle").GetComponent<Collider>().enabled);
		}

		[Fact]
		public void Colour_window_opens_at_the_texture_size_and_closes()
		{
			Open(4);
			Play.Do("tap Button_Color_2");
			// Input stays off while the window opens and must come back between 1.1 and 1.4
			// seconds after the tap.
			Assert.False(InputX.enabled);
			Assert.Null(Play.Obj("Color_Buttons"));
			Play.Do("wait 1.1");
			Assert.False(InputX.enabled);
			Play.Do("wait 0.3");
			Assert.True(InputX.enabled);
			Assert.Equal(new Vector3(3.84f, 2.56f, 1), Play.Obj("PropsQuad").transform.localScale);
			Assert.Equal(new Vector3(4f, 3.4f, 1), Play.Obj("ColourQuad").transform.localScale);
			Assert.Equal("Props2", Play.Get<MiniGame4>("MiniGame4").mat_props.mainTexture.name);
			Assert.Equal(Vector3.one, Play.Obj("Window").transform.localScale);
			Play.Do("tap Button_Close4", "wait 0.4");
			Assert.Null(Play.Obj("Window"));
			Assert.NotNull(Play.Obj("Color_Buttons"));
		}

		[Fact]
		public void Counting_steps_through_the_numbers_and_shows_their_dice()
		{
			Open(5);
			// Previous starts disabled on the first number.
			Assert.False(Play.Obj("Button_Previous5").GetComponent<Collider>().enabled);
			for (int i = 0; i < 7; i++)
				Play.Do("tap Button_Next5");
			Assert.True(Play.Obj("Button_Previous5").GetComponent<Collider>().enabled);
			// After seven Next taps, tapping the number speaks Number7 and shows dice 5 and 1,
			// with the third die scaled to zero.
			Play.Do("tap Number", "wait 2");
			Assert.True(Play.Printed("sound audio_3: Number7"));
			Assert.Equal("Dice5", Play.Get<Renderer>("Dice0").material.mainTexture.name);
			Assert.Equal("Dice1", Play.Get<Renderer>("Dice1").material.mainTexture.name);
			Assert.Equal(Vector3.zero, Play.Obj("Dice2").transform.localScale);
			for (int i = 0; i < 12; i++)
				Play.Do("tap Button_Next5");
			// Twelve more taps reach the end, where Next is disabled, and one tap on Previous
			// enables it again.
			Assert.False(Play.Obj("Button_Next5").GetComponent<Collider>().enabled);
			Play.Do("tap Button_Previous5");
			Assert.True(Play.Obj("Button_Next5").GetComponent<Collider>().enabled);
		}
	}
}
