using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// "PlayGround": the ground the kid walks on and the rides, spread out in front of the camera:
	/// trampoline, carousel, seesaw, swing, slide, the slipping track with its stairs and way down, and a
	/// swing that rocks by itself.
	/// </summary>
	static class PlayGroundScene
	{
		public static void Setup()
		{
			Camera cam = Cam("MainCam", -2, 10.5f, 46);
			Obj("Ground", 0, -0.5f, 65).Box(true, false, 100, 1, 60);
			GameObject[] kids = Each(5, i => Kid("PlayKid" + (i + 1), -2, 0, 55));
			foreach (GameObject kid in kids)
			{
				kid.AddComponent<NavMeshAgent>();
				// The hand reaches the stairs' rail only where the kid stands at the stairs and turns to them.
				kid.Part("Hand").localPosition = new Vector3(0, 1.25f, 1);
			}
			GameObject trampoline = Obj("Trumpoline", -10, 0.5f, 70).Box(true, false, 3, 1, 3);
			GameObject carousel = Obj("Carousel", 9, 1, 72);
			Obj("StandCrousel", 9, 0.5f, 72).Box(true, false, 4, 1, 4);
			GameObject seesaw = Obj("Sea_Saw_Swing", -2, 0.5f, 72).Box(true, false, 4, 1, 1);
			seesaw.AddComponent<Animation>();
			GameObject frame = Obj("SwingFrame", -17.15f, 0.5f, 80);
			GameObject swing = Obj("Swing", 0, 0, 0, frame.transform).Box(true, false, 1, 3, 0.5f);
			swing.GetComponent<BoxCollider>().center = new Vector3(0, -1.5f, 0);
			Swing_Manager rocking = swing.AddComponent<Swing_Manager>();
			rocking.angle = 30;
			Obj("Slide", -20, 1, 72).Box(true, false, 2, 2, 5);
			Obj("Sliping_Track_Swing", -7, 2, 87).Box(true, false, 2, 4, 6);
			Swing_ManagerAI aiSwing = Obj("AISwing", -25, 2.5f, 80).AddComponent<Swing_ManagerAI>();
			aiSwing.angle = 30;
			aiSwing.factor = 0.5f;

			Way way = Obj("Way", 0, 0, 0).AddComponent<Way>();
			way.Points = new[] { Obj("Way1", -7, 3, 87).transform, Obj("Way2", -6, 1.5f, 90).transform, Obj("Way3", -5, 0, 92).transform };
			way.enabled = false;
			// In front of SlippingTrackPos, where the kid faces on arrival, and wide enough to meet the hand
			// wherever the agent counts the kid as arrived, up to 0.1 short.
			StairCollide stairs = Obj("Stairs", -7, 1.25f, 82).Box(true, true, 0.2f, 0.5f, 0.2f).Add<StairCollide>();
			stairs.Destination = Obj("TrackTop", -8, 4, 84).transform;
			stairs.Wayscript = way;

			Playground ground = Obj("Playground", 0, 0, 0).Add<Playground>();
			ground.MainCam = cam;
			ground.RotateObjs = carousel.transform;
			ground.CharacterGO = kids;
			ground.SwingPos = Obj("SwingPos", -17, 0, 77.5f).transform;
			ground.SeasawPos = Obj("SeasawPos", -2, 0, 70.5f).transform;
			ground.CrouselPos = Obj("CrouselPos", 9, 0, 69).transform;
			ground.ClimbPos = Obj("ClimbPos", 9, 0, 69.5f).transform;
			ground.TrampolinePos = Obj("TrampolinePos", -10, 0, 67.5f).transform;
			ground.SlidePos = Obj("SlidePos", -20, 0, 69).transform;
			ground.SlippingTrackPos = Obj("SlippingTrackPos", -8, 0, 82).transform;
			ground.CharJhula = Obj("CharJhula", 0, -2, 0, swing.transform).transform;
			ground.CharSeasaw = Obj("CharSeasaw", -3.5f, 0.5f, 0, seesaw.transform).At(4, 270, 0).transform;
			ground.SeasawAnimation = seesaw.GetComponent<Animation>();
			ground.CrouselSwing = carousel.transform;
			ground.HorseParent = Obj("HorseParent", 0, 3, 3, carousel.transform).transform;
			ground.TrampolineAnimator = trampoline.AddComponent<Animator>();
			ground.KidsSkinMesh = Each(5, i => kids[i].Mesh());
			ground.SwingIndication = Obj("SwingIndication", -17, 3, 79);
			ground.SwingIndication.AddComponent<MeshRenderer>();
			ground.RandomPosOfParticles = new[] { new Vector3(-10, 1, 68), new Vector3(9, 1, 69), new Vector3(-2, 1, 70), new Vector3(-17, 1, 77), new Vector3(-20, 1, 69), new Vector3(-8, 1, 81) };
			ground.IndicationParticles = Particles("IndicationParticles", 0, 0, 0);
		}
	}
}
