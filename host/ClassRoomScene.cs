using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// "ClassRoom": five chairs facing the board, the teacher, the door the kids come in by (each kid
	/// walks its own curve from the door to its chair) and the door out to the library.
	/// </summary>
	static class ClassRoomScene
	{
		public static void Setup()
		{
			Camera cam = Cam("MainCam", 0, 5, -6);
			cam.gameObject.At(20, 0, 0);
			GameObject[] kids = Each(5, i => Kid("ClassKid" + (i + 1), 6, 0, 0));
			Transform[] chairs = Each(5, i => Obj("Chair" + (i + 1), -4 + 2 * i, 0.5f, 6).transform);
			ClassRoom room = Obj("ClassRoom", 0, 0, 0).Add<ClassRoom>();
			room.MainCam = cam;
			room.Kids = Each(5, i => kids[i].transform);
			room.curve = Each(5, i => new ClassRoom._Curve
			{
				CurveX = AnimationCurve.Linear(0, 6, 1, chairs[i].position.x + 0.5f),
				CurveZ = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 3), new Keyframe(1, 5.5f))
			});
			room.KidsAnimators = Each(5, i => kids[i].GetComponent<Animator>());
			room.BlackBoard = Obj("Black_Board", 0, 3, 10).Box(false, false, 6, 3, 0.2f).transform;
			room.DoorTrans = Obj("Door", 5, 1.5f, 2).Box(false, false, 0.2f, 3, 1.5f).transform;
			room.Teacher = Obj("Teacher", 3, 0, 9).AddComponent<Animator>();
			room.ChairReachedPos = Each(5, i => chairs[i].position + new Vector3(0, -0.5f, 0.5f));
			room.BoardParticle = Particles("BoardParticle", 0, 3, 9.8f);
			room.DoorParticle = Particles("DoorParticle", 5, 1.5f, 2);
			for (int i = 0; i < 5; i++)
			{
				CharacterWalkScript walk = kids[i].Add<CharacterWalkScript>();
				walk.KidsAnimators = room.KidsAnimators[i];
				walk.speed = 0.25f;
				walk.Chair = chairs[i];
				walk.enabled = false;
			}
		}
	}
}
