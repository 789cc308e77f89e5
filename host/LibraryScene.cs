using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// "LibraryScene": a reading table with five seats, the book on it and the exit door, seen by a camera
	/// that zooms in on the table.
	/// </summary>
	static class LibraryScene
	{
		public static void Setup()
		{
			Camera cam = Cam("MainCam", 0, 5, 18);
			cam.gameObject.At(20, 0, 0);
			GameObject[] kids = Each(5, i => Kid("LibraryKid" + (i + 1), 0, 0, 0));
			Library library = Obj("Library", 0, 0, 0).Add<Library>();
			library.MainCam = cam;
			library.Kids = Each(5, i => kids[i].transform);
			library.KidsAnimators = Each(5, i => kids[i].GetComponent<Animator>());
			library.KidsSkinMesh = Each(5, i => kids[i].Mesh());
			library.SittinPos = Each(5, i => Obj("Seat" + (i + 1), i == 4 ? 0 : i < 2 ? -2 : 2, 0, i == 4 ? 32 : 29 + 2 * (i % 2)).transform);
			library.CenterOfTable = Obj("CenterOfTable", 0, 0, 30).transform;
			library.BookCollider = Obj("MainBook", 0.2f, 1.3f, 29.5f).Box(true, false, 0.6f, 0.2f, 0.5f).transform;
			library.DoorCollider = Obj("ExitDoor", 5, 1.5f, 34).Box(false, false, 1.5f, 3, 0.2f).transform;
			library.DoorParticle = Particles("DoorParticle", 5, 1.5f, 34);
			library.Eyelashes = Each(3, i => kids[i].Lashes());
		}
	}
}
