using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// "Room": the bed with the five kids, the alarm clock, the door, the wardrobe with the dresses, the
	/// school bag and six books, and the bed for the evening. It also holds the audio manager and the
	/// button bar that the rest of the day keeps.
	/// </summary>
	static class RoomScene
	{
		public static void Setup()
		{
			Kept.AudioManager();
			Kept.ButtonBar();
			Camera cam = Cam("MainCam", 0, 5, 17);
			GameObject[] kids = Each(5, i => Kid("Character", 0.149f, 1.4f, 27.69f).At(0, 180, 0));
			// The sleeping kid hears no tap: BedRoom turns its collider on after the wake-up.
			foreach (GameObject kid in kids)
				kid.GetComponent<Collider>().enabled = false;
			GameObject bed = Obj("Bed", 0.5f, 0.5f, 27.5f).Box(false, false, 2, 1, 3);
			GameObject clock = Obj("Table_Alarm_Watch", -0.5f, 1.8f, 27f).Box(false, false, 0.3f, 0.3f, 0.3f);
			GameObject door = Obj("Door_1_1", 5.5f, 1.2f, 22f).Box(false, false, 1, 2.4f, 0.2f);
			GameObject dressDoor = Obj("DressDoor", -1.5f, 2f, 21.5f).Box(false, false, 0.2f, 2, 1);
			GameObject dress = Obj("DressGO", -1.6f, 2.3f, 20.5f).Box(false, false, 0.2f, 1, 1);
			GameObject bag = Obj("bag", 6.5f, 1f, 28.3f).Box(false, false, 0.6f, 0.6f, 0.6f);
			bag.AddComponent<Animator>();
			for (int i = 0; i < 6; i++)
				Obj("Book" + (i + 1), 6.5f, 1f, 26.4f + 0.6f * i - (i > 2 ? 0f : 0.4f) + (i > 2 ? 1.2f : 0f)).Box(true, false, 0.3f, 0.4f, 0.1f).AddComponent<DragBooks>();

			BedRoom room = Obj("BedRoom", 0, 0, 0).Add<BedRoom>();
			room.ListOfCharacter = kids;
			room.ListofSkinMesh = Each(5, i => kids[i].Mesh());
			room.ListOfEyelash = Each(5, i => kids[i].Lashes());
			room.ListOfAnimators = Each(5, i => kids[i].GetComponent<Animator>());
			room.BlanketMesh = Obj("Blanket", 0.5f, 1.2f, 27.5f).AddComponent<SkinnedMeshRenderer>();
			room.BagAnimator = bag.GetComponent<Animator>();
			room.AlarmClock = clock.transform;
			room.DoorTrans = door.transform;
			room.MainCam = cam;
			room.AlarmParticle = Particles("AlarmParticle", -0.5f, 1.8f, 27f);
			room.DoorParticle = Particles("DoorParticle", 5.5f, 1.2f, 22f);
			room.WardrobeParticle = Particles("WardrobeParticle", -1.5f, 2f, 21.5f);
			room.DressUpParticle = Particles("DressUpParticle", -1.6f, 2.3f, 20.5f);
			room.BagParticle = Particles("BagParticle", 6.5f, 1f, 28.3f);
			room.BedIndication = Particles("BedIndication", 0.5f, 1f, 27.5f);
			room.DressDoorTrans = dressDoor.transform;
			room.ClosetTrans1 = Obj("Closet1", -1.5f, 2f, 21f).transform;
			room.ClosetTrans2 = Obj("Closet2", -1.5f, 2f, 22f).transform;
			room.DressTrans = dress.transform;
			room.ChangeDressParticles = Obj("ChangeDressParticles", 0.5f, 1f, 20.5f).Off();
			room.DressMat = Each(5, i => new Material("Dress" + (i + 1)));
			room.DressObj = Each(2, i => { GameObject d = Obj("DressObj" + (i + 1), -1.6f, 2.3f, 20.5f); d.AddComponent<MeshRenderer>(); return d; });
			room.bagtrans = bag.transform;
			room.DressUpPos = Obj("DressUpPos", 0.5f, 0, 20.5f).transform;
			room.BagIndication = Obj("BagIndication", 6.5f, 1.6f, 28.3f).Off().transform;
			room.BacktobedPos = Obj("BacktobedPos", 1.2f, 0, 26f).transform;
			room.IndicationKid = Obj("IndicationKid", 1.3f, 2.5f, 27.7f).Off();
			room.BedCollider = bed;
			bed.AddComponent<ButtonScript>().ScriptRef = room.gameObject;
			room.FootStand = Obj("FootStand", 1.5f, 0, 27f);
		}
	}
}
