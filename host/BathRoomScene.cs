/*
 * Builds the bathroom scene's objects and hands them to one Bathroom component. The soap,
 * toothbrush, tissue, shower and the two bottles each get their own drag or bottle script. Every
 * other prop, particle system and marker is created in place and stored in a Bathroom field.
 * Bathroom is added through Add before any of its fields are set, so the references assigned here
 * replace the placeholder clips, materials and textures that Add fills in. A few markers are built
 * inactive.
 */
using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// "BathRoom": the toilet with its flush, tissue and bin, the wash basin with the tap, brush, paste and
	/// glass, the tub with its curtain, taps, soap, colour bottles and shower, and the door back to the
	/// bedroom. The kid is the one kept from the bedroom.
	/// </summary>
	static class BathRoomScene
	{
		public static void Setup()
		{
			Camera cam = Cam("MainCam", 0, 5, 12);
			// The soap's collider is enabled and solid, stretched to 3 units along x but only 0.3
			// on the other two axes.
			GameObject soap = Obj("Soap", -3.4f, 1.2f, 30.6f).Box(true, false, 3f, 0.3f, 0.3f);
			soap.AddComponent<SoapDrag>();
			GameObject brush = Obj("Toothbrush", -4.7f, 3f, 20.7f).Box(true, true, 0.3f, 0.3f, 0.3f);
			brush.AddComponent<DragObjects>();
			// The paste is a child of the brush, so it sits 0.1 above the brush and moves with it;
			// Bathroom receives it as paste.
			GameObject paste = Obj("Paste", 0, 0.1f, 0, brush.transform);

			GameObject toilet = Obj("Toilet", 5, 0.5f, 32.5f);
			// Next sits at local (1, 0.1, -1.5) under the toilet, which puts it at world (6, 0.6,
			// 31) when the toilet has no rotation or scale. It starts inactive, so GameObject.Find
			// won't return it until it is switched on.
			GameObject next = Obj("Next", 1, 0.1f, -1.5f, toilet.transform).Box(true, false, 0.4f, 0.3f, 0.1f).Off();
			GameObject flush = Obj("Flush_Handle", 6, 2, 32.5f).Box(true, false, 0.3f, 0.3f, 0.3f);
			GameObject bin = Obj("Dustbin", 3.2f, 0.4f, 32);
			// DustbinTop must stay the bin's first child, because the tissue's script is given
			// bin.transform.GetChild(0) below.
			Obj("DustbinTop", -0.271f, 0.262f, 0, bin.transform);
			// Destination and DustbinPos both carry enabled trigger colliders over the bin, a wide
			// one at height 0.8 and a narrow one at 0.6.
			Obj("Destination", 3.2f, 0.8f, 32).Box(true, true, 1.2f, 1f, 1.5f);
			Obj("DustbinPos", 3.2f, 0.6f, 32).Box(true, true, 0.3f, 0.3f, 1.5f);
			GameObject toiletPaper = Obj("ToiletPaper", 3.8f, 1.6f, 32);
			GameObject tissue = Obj("Tissue", 0, 0, 0, toiletPaper.transform).Box(true, false, 0.2f, 0.2f, 0.2f);
			tissue.AddComponent<MeshRenderer>();
			tissue.Add<ToiletPaperDrag>().DustbinTop = bin.transform.GetChild(0);

			GameObject basin = Obj("Basin", -5.5f, 2.7f, 20.5f);
			GameObject toothpaste = Obj("Tooth_Paste", 0.8f, 0.3f, 0.92f, basin.transform).Box(true, false, 0.3f, 0.3f, 0.3f);
			// The glass's collider is built disabled, and its SkinnedMeshRenderer is the one later
			// stored as GlassBlendShape.
			GameObject glass = Obj("glass", -5f, 2.875f, 23.038f).Box(false, false, 0.3f, 0.4f, 0.3f);
			glass.AddComponent<SkinnedMeshRenderer>();
			GameObject tub = Obj("Tub", -4f, 1.2f, 30f);
			GameObject shower = Obj("Shower", -2.55f, 3.8f, 31.6f).Box(false, false, 0.3f, 2.4f, 0.3f);
			// With height 2.4 and the center moved down by 1, the collider spans local y -2.2 to
			// 0.2, which is world y 1.6 to 4.0 under the head at 3.8. A tap aimed at its center
			// therefore lands at world y 2.8.
			shower.GetComponent<BoxCollider>().center = new Vector3(0, -1, 0);
			Obj("Spray", 0, -0.3f, 0, shower.transform);
			shower.AddComponent<ShowerDrag>();
			// Index 0 makes the purple bottle at z 32.4 and index 1 the green one at z 32.9;
			// Bottle1 and Bottle2 take them in that order.
			GameObject[] bottles = Each(2, i => Obj(i == 0 ? "Bottle_Purple" : "Bottle_Green", -3.2f, 1.6f, 32.4f + 0.5f * i).Box(true, false, 0.3f, 0.4f, 0.3f));
			foreach (GameObject bottle in bottles)
			{
				Obj("Pour", 0, 0.3f, 0, bottle.transform);
				bottle.AddComponent<MeshRenderer>();
				bottle.AddComponent<ColorBottle>();
			}

			// "_Script" holds only the Bathroom component; every prop it works with is a separate
			// object referenced through its fields.
			Bathroom bath = Obj("_Script", 0, 0, 0).Add<Bathroom>();
			bath.ToiletDoor = Obj("Toilet_Door", 4, 1.2f, 26.5f).Box(true, false, 1.5f, 2.4f, 0.2f).transform;
			// The wash basin and the door further down get disabled colliders, unlike the enabled
			// toilet door above.
			bath.WashBasin = Obj("Wash_Basin", -3, 1.5f, 22.1f).Box(false, false, 1, 1, 1).transform;
			bath.MainCam = cam;
			bath.Toothbrush = brush.transform;
			bath.Toothpaste = toothpaste.transform;
			bath.BrushParticles = Particles("BrushParticles", 0, 0, 0, brush.transform);
			bath.CurtainTrans = Obj("Curtain", 3.46f, -0.22f, 2.57f, tub.transform).Box(false, false, 0.2f, 2f, 1.5f).transform;
			bath.ShowerTrans = shower.transform;
			bath.DoorTrans = Obj("Door", 5, 1.2f, 22.5f).Box(false, false, 1, 2.4f, 0.2f).transform;
			bath.paste = paste.transform;
			// Unlike the other effect fields, ToiletDoorParticle is a plain object with no
			// ParticleSystem, placed at the toilet door's position.
			bath.ToiletDoorParticle = Obj("ToiletDoorParticle", 4, 1.2f, 26.5f);
			bath.BasinParticles = Particles("BasinParticles", -3, 1.5f, 22.1f);
			bath.Tubparticles = Particles("Tubparticles", -0.5f, 1, 32.5f);
			bath.ShowerParticles = Particles("ShowerParticles", 0, -0.5f, 0, shower.transform);
			bath.DoorParticles = Particles("DoorParticles", 5, 1.2f, 22.5f);
			bath.CompletionParticles = Particles("CompletionParticles", 0, 2, 25);
			bath.ToiletPartition = Obj("ToiletPartition", 4, 1.5f, 29);
			bath.ToiletObjects = Obj("ToiletObjects", 5, 0.5f, 32.5f);
			bath.Indication = Obj("Indication", 0, 0, 0);
			bath.Indication.AddComponent<MeshRenderer>();
			bath.TubIndication = Obj("TubIndication", 0, 0, 0).Off();
			bath.IndicationKid = Obj("IndicationKid", 5, 2.7f, 32);
			bath.IndicationKid.AddComponent<MeshRenderer>();
			// StartTub sits 0.4 above the soap, and EndTub shares its position with SoapParticles.
			bath.StartTub = Obj("StartTub", -3.4f, 1.6f, 30.6f).transform;
			bath.EndTub = Obj("EndTub", -4.1f, 1.8f, 31.6f).transform;
			bath.BrushParticle = Particles("BrushParticle", -4.7f, 3f, 20.7f);
			bath.FlushObj = flush;
			bath.Freshners = Obj("Freshners", 5.8f, 1.5f, 33);
			bath.ToiletPaper = toiletPaper;
			bath.AfterGargle = Particles("AfterGargle", -4.6f, 3.4f, 22);
			bath.SoapParticles = Particles("SoapParticles", -4.1f, 1.8f, 31.6f);
			bath.GlassParticle = Particles("GlassParticle", -5f, 2.875f, 23.038f);
			// KidsLeg carries the same Legs tag that Build.Kid gives each kid's leg part, with an
			// enabled trigger collider.
			bath.KidsFeet = Obj("KidsLeg", -2.674f, 1.294f, 31.622f, null, "Legs").Box(true, true, 0.3f, 0.3f, 0.3f).transform;
			bath.Glass = glass.transform;
			bath.GlassBlendShape = glass.GetComponent<SkinnedMeshRenderer>();
			bath.TubStand = Obj("TubStand", -2.2f, 0, 31.6f);
			bath.WashSoap = Obj("WashSoap", -4.7f, 2.7f, 20.4f);
			bath.ToothpasteGlass = Obj("ToothpasteGlass", -4.7f, 2.7f, 23.5f);
			bath.WashBasinTap = Obj("WaterTap", -4.7f, 2.5f, 21.3f).Box(true, false, 0.3f, 0.3f, 0.3f).transform;
			// HandWash1 and WaterParticle sit 0.1 below the wash basin tap, and HandWash2 sits 0.2
			// further along z.
			bath.HandWash1 = Particles("HandWash1", -4.7f, 2.4f, 21.3f);
			bath.HandWash2 = Particles("HandWash2", -4.7f, 2.4f, 21.5f);
			// The hot and cold water effects sit 0.1 below their taps, at z 30.2 and 30.8.
			bath.BathTubHotWater = Particles("BathTubHotWater", -4.6f, 1.5f, 30.2f);
			bath.BathTubColdWater = Particles("BathTubColdWater", -4.6f, 1.5f, 30.8f);
			bath.WaterParticle = Particles("WaterParticle", -4.7f, 2.4f, 21.3f);
			bath.HotTap = Obj("HotTap", -4.6f, 1.6f, 30.2f).Box(true, false, 0.3f, 0.3f, 0.3f).transform;
			bath.ColdTap = Obj("ColdTap", -4.6f, 1.6f, 30.8f).Box(true, false, 0.3f, 0.3f, 0.3f).transform;
			bath.Duck = Obj("Duck", -1.35f, 1.33f, 0, tub.transform).transform;
			bath.Bottle1 = bottles[0];
			bath.Bottle2 = bottles[1];
			bath.TubWater = Obj("TubWater", -3.6f, 1f, 31.6f);
			bath.TubWater.AddComponent<MeshRenderer>();
			// Both colours are given as RGB with alpha left at 1.
			bath.Green = new Color(0.2f, 0.8f, 0.3f);
			bath.Purple = new Color(0.6f, 0.2f, 0.8f);
			bath.Walls = Obj("Walls", 0, 2, 34);
			// Both round indications start inactive; the first shares IndicationKid's position and
			// the second sits over the bin.
			bath.RoundIndicationjk = Obj("RoundIndicationjk", 5, 2.7f, 32).Off();
			bath.RoundIndicationAtBucket = Obj("RoundIndicationAtBucket", 3.2f, 1, 32).Off();
			bath.NextButton = next;
		}
	}
}
