using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// "SchoolStreet": the road from the bus stop to the school with the bus, its door, seats and tyres,
	/// the five kids at the stop and the school's wall. The bus road is turned round, so the bus drives
	/// toward the school as its local x falls.
	/// </summary>
	static class SchoolStreetScene
	{
		public static void Setup()
		{
			Camera cam = Cam("MainCam", 72, 4.3f, 56.8f);
			GameObject road = Obj("BusRoad", 150, 3.44f, 70.3f).At(0, 180, 0);
			GameObject bus = Obj("Bus", 0, 0, 0, road.transform);
			GameObject body = Obj("Out_Body", 0, 1.5f, 0, bus.transform).Box(false, false, 10, 3, 3);
			GameObject parent = Obj("MainParent", 0, 0, 0);

			StreetView street = Obj("StreetView", 0, 0, 0).Add<StreetView>();
			street.Bus = bus.transform;
			street.BusTyres = Each(4, i => Obj("Tyre" + (i + 1), -3 + 6 * (i % 2), 0.5f, -1.5f + 3 * (i / 2), bus.transform).transform);
			street.BusDoor = Obj("BusDoor", -0.68f, 3.37f, -2.93f, bus.transform).transform;
			GameObject[] kids = Each(5, i => Kid("StreetKid" + (i + 1), 70 + 1.5f * i, 0, 62, parent.transform));
			street.KidsCharacters = Each(5, i => kids[i].transform);
			street.Animators = Each(5, i => kids[i].GetComponent<Animator>());
			street.StairsTarget = Obj("StairsTarget", 1.5f, 0.5f, 1.2f, bus.transform).transform;
			street.MainCam = cam;
			street.BusBody = body.transform;
			street.ChairTarget = Each(5, i => Obj("ChairTarget" + (i + 1), -3.5f + 1.5f * i, 0.6f, 0, bus.transform).transform);
			street.BusOutTarget = Obj("BusOutTarget", 1.5f, 0, 2.5f, bus.transform).transform;
			street.SchoolTrans = Obj("Wall", 231, 3, 80).Box(false, false, 12, 6, 1).transform;
			street.DriverAnimator = Obj("Driver", 4, 1, 0, bus.transform).AddComponent<Animator>();
			street.BusParticle = Particles("BusParticle", 0, 3.5f, 0, bus.transform);
			street.SchoolParticle = Particles("SchoolParticle", 231, 3, 79);
			street.MainParent = parent.transform;
		}
	}
}
