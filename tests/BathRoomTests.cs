/*
 * Walks the bathroom morning stage by stage with helpers that build on each other. ToToilet enters
 * and reaches the toilet, and ToBasin leaves the toilet by Next and reaches the wash basin.
 * ThroughTheGargle brushes and gargles, and ToTub goes on behind the curtain. ThroughTheGargle
 * returns the lines printed by its last Play.Do, so a caller can count what happened during
 * brushing alone.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The toilet, brushing teeth and the bath.</summary>
	public class BathRoomTests
	{
		static void ToToilet()
		{
			Play.Enter("BathRoom");
			Play.Do("tap Toilet_Door", "wait 7.5");
		}

		static void ToBasin()
		{
			ToToilet();
			// Next sends the kid out without presses or tissues, which is what lets ToBasin skip
			// them.
			Play.Do("tap Toilet/Next", "wait 3.2", "tap Wash_Basin", "wait 8");
		}

		static List<string> ThroughTheGargle()
		{
			ToBasin();
			return Play.Do("tap WaterTap", "tap WaterTap", "drag Toothbrush Tooth_Paste", "tap Tooth_Paste", "wait 4.5", "drag Toothbrush Teeth 2", "tap glass", "wait 12");
		}

		static void ToTub()
		{
			ThroughTheGargle();
			Play.Do("tap Curtain", "wait 7.5");
		}

		[Fact]
		public void Toilet_three_presses_three_tissues_and_the_flush()
		{
			ToToilet();
			Assert.NotNull(Play.Obj("Toilet/Next"));
			// A tissue dragged before the three presses is not counted.
			Play.Do("drag Tissue DustbinPos", "wait 2.5");
			Assert.Equal(0, ToiletPaperDrag.TissueUsed);
			Play.Do("tap Character");
			// A press on the kid turns InputX off while it plays.
			Assert.False(PRIDALIN.InputX.enabled);
			Play.Do("wait 3.2", "tap Character", "wait 3.2", "tap Character", "wait 3.2");
			Assert.True(Play.Printed("log Poty done"));
			Play.Do("tap Flush_Handle", "wait 6");
			// Flushing before any tissue is used does not send the kid out.
			Assert.False(Play.Printed("log Get Out From toilet"));
			for (int i = 0; i < 3; i++)
				Play.Do("drag Tissue DustbinPos", "wait 2.5");
			// Three tissues after the presses make the flush handle live.
			Assert.Equal(3, ToiletPaperDrag.TissueUsed);
			Assert.True(Play.Printed("log Flush Active"));
			Play.Do("tap Flush_Handle", "wait 4.9");
			// Leaving takes more than 4.9 s after the flush; by 8.1 s AllDone has played and the
			// basin's collider is on.
			Assert.False(Play.Printed("log Get Out From toilet"));
			Play.Do("wait 3.2");
			Assert.True(Play.Printed("sound ObjSource: AllDone"));
			Assert.True(Play.Obj("Wash_Basin").GetComponent<Collider>().enabled);
		}

		[Fact]
		public void The_second_morning_counts_no_tissue_before_the_presses()
		{
			// Flags left true by an earlier bath must not let tissues count on the next morning.
			Play.Start("Room", () => { StreetView.BackHome = true; Bathroom.LegsDone = Bathroom.HandDone = Bathroom.PottyDone = true; });
			// This is the room's morning path from the bed through the alarm to the bathroom door.
			Play.Do("wait 1", "tap Bed", "wait 24", "tap Table_Alarm_Watch", "wait 7", "tap Character", "wait 2", "tap Door_1_1", "wait 6");
			Assert.Equal("BathRoom", Player.LoadedLevel);
			Play.Do("tap Toilet_Door", "wait 7.5", "drag Tissue DustbinPos", "wait 2.5");
			Assert.Equal(0, ToiletPaperDrag.TissueUsed);
		}

		[Fact]
		public void Next_gets_the_kid_out_of_the_toilet_once()
		{
			ToToilet();
			Play.Do("tap Toilet/Next", "wait 3.2");
			Assert.True(Play.Printed("sound ObjSource: AllDone"));
			// Next is gone after one use, and a tap on the kid then starts no press, so no
			// StomachPain plays.
			Assert.Null(Play.Obj("Toilet/Next"));
			Play.Do("tap Character", "wait 3.2");
			Assert.False(Play.Printed("sound ObjSource: StomachPain"));

			ToToilet();
			Play.Do("tap Character", "wait 3.2", "tap Character", "wait 3.2", "tap Character", "wait 3.2");
			for (int i = 0; i < 3; i++)
				Play.Do("drag Tissue DustbinPos", "wait 2.5");
			Play.Do("tap Toilet/Next", "wait 3.2", "tap Flush_Handle", "wait 6");
			// After both Next and the flush handle, Play.Lines holds the leave message only once.
			Assert.Single(Play.Lines, l => l.EndsWith("log Get Out From toilet"));
		}

		[Fact]
		public void Teeth_tap_brush_paste_scrub_glass_and_gargle()
		{
			ToBasin();
			Play.Do("tap WaterTap");
			Assert.True(Play.Printed("sound ExtraSoundSource: TapWaterSound"));
			Play.Do("tap WaterTap");
			// The first tap plays the water sound, and the second one turns the brush on.
			Assert.True(Play.Get<Bathroom>("_Script").BrushOn);
			Play.Do("tap Tooth_Paste", "wait 2");
			// Paste can't be squeezed before the brush has touched the tube.
			Assert.False(Play.Printed("sound ObjSource: ToothPaste"));
			Play.Do("drag Toothbrush Tooth_Paste");
			Assert.True(DragObjects.CanPasteNow);
			Play.Do("tap Tooth_Paste", "wait 4.5");
			Assert.True(Play.Printed("sound ObjSource: PasteDrop"));
			// Once dropped, the paste blob grows past 0.03 on x.
			Assert.True(Play.Get<Bathroom>("_Script").paste.localScale.x > 0.03f);
			Assert.True(DragObjects.CanBrushNow);
			Play.Do("drag Toothbrush Teeth 1");
			// After the first drag onto the teeth the glass is still off; the second drag brings
			// GlassParticle.
			Assert.False(Play.Obj("glass").GetComponent<Collider>().enabled);
			Play.Do("drag Toothbrush Teeth 1");
			Assert.True(Play.Printed("particles GlassParticle"));
			Play.Do("tap glass", "wait 4");
			Assert.True(Play.Printed("sound ObjSource: Gargle"));
			Assert.Equal(99f, Play.Get<SkinnedMeshRenderer>("glass").GetBlendShapeWeight(0));
			Play.Do("wait 8");
			// Eight seconds after the gargle, the curtain's collider opens the way to the tub.
			Assert.True(Play.Obj("Curtain").GetComponent<Collider>().enabled);
		}

		[Fact]
		public void The_wash_basin_ends_once_after_the_gargle()
		{
			List<string> lines = ThroughTheGargle();
			// The end of the basin stage must not fire twice: its particles and its sound each
			// appear once in the lines of ThroughTheGargle's last step.
			Assert.Single(lines, l => l.EndsWith("particles AfterGargle"));
			Assert.Single(lines, l => l.EndsWith("sound ObjSource: ParticleSound"));
		}

		[Fact]
		public void Bath_soap_taps_colour_shower_and_back_to_the_room()
		{
			ToTub();
			Assert.True(Play.Printed("sound ObjSource: SoapOnHand"));
			// Soap on the leg does not count until the hand is done; after the hand, the same leg
			// drag finishes the legs and enables the shower.
			Play.Do("drag Soap KidsLeg 4");
			Assert.False(Bathroom.LegsDone);
			Play.Do("drag Soap Hand 2", "wait 1.5");
			Assert.True(Bathroom.HandDone);
			Play.Do("drag Soap KidsLeg 4", "wait 2");
			Assert.True(Bathroom.LegsDone);
			Assert.True(Play.Obj("Shower").GetComponent<Collider>().enabled);

			AudioSource extra = Play.Get<AudioSource>("ExtraSoundSource");
			Play.Do("tap HotTap", "tap ColdTap", "tap HotTap");
			Assert.True(extra.isPlaying);
			Assert.Equal(50f, Play.Get<Bathroom>("_Script").KidMeshRenderer.GetBlendShapeWeight(6));
			// After hot, cold, hot the water is still heard and blend shape 6 is at 50; only the
			// second cold tap silences it.
			Play.Do("tap ColdTap");
			Assert.False(extra.isPlaying);

			Color before = Play.Get<Renderer>("TubWater").material.color;
			Play.Do("drag Bottle_Purple TubWater 2");
			Color after = Play.Get<Renderer>("TubWater").material.color;
			// The purple bottle lowers green and leaves blue above green.
			Assert.True(after.g < before.g && after.b > after.g);

			Play.Do("drag Shower TubWater 1", "wait 1.9");
			// FreshNow comes more than 1.9 s after the shower drag.
			Assert.False(Play.Printed("sound ObjSource: FreshNow"));
			Play.Do("wait 0.2", "tap Door", "wait 6.2");
			Assert.True(Play.Printed("sound ObjSource: FreshNow"));
			Assert.Equal("Room", Player.LoadedLevel);
			// LegsDone stays set in Room, and the wardrobe gets its particles.
			Assert.True(Bathroom.LegsDone);
			Assert.True(Play.Printed("particles WardrobeParticle"));
		}
	}
}
