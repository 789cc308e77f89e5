/*
 * Builds the canteen scene and hands everything to one Canteen component. The five kid models
 * start inactive, and the food menu floats at y 1000 in front of a second camera. The stand,
 * plate, dishes, seats and markers are all stored in Canteen fields. The seat's Teeth marker is
 * made first and belongs to no kid.
 */
using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// "Canteen": the food stand with its steps, menu card and chef, the menu on a UI camera, the plate
	/// with its four dishes, the table with a seat, and the exit door. The seat's mouth point is tagged
	/// "Teeth" for the food.
	/// </summary>
	static class CanteenScene
	{
		public static void Setup()
		{
			Obj("Teeth", 3.7f, 2f, 38.5f, null, "Teeth");
			Camera cam = Cam("MainCam", 0, 5, 19);
			// This camera is untagged with depth 1, so it draws over the main camera; the menu at
			// y 1000, z 10 lies 10 units in front of it.
			Camera uiCam = Cam("UICam", 0, 1000, 0, "Untagged", 1);
			// The kids stand 2 apart from x -4 to 4. Each one's own Teeth child from Kid stays
			// inactive along with it.
			GameObject[] kids = Each(5, i => Kid("CanteenKid" + (i + 1), -4 + 2 * i, 0, 27).Off());
			GameObject menu = Obj("UIFood", 0, 1000, 10).Off();
			string[] dishes = { "Burger", "Hotdog", "Cake", "Pizza" };
			// The dishes land at x -4.5, -1.5, 1.5 and 4.5, the same x values as OkPos1 to OkPos4
			// below, so dish i lines up with OkPos i.
			for (int i = 0; i < 4; i++)
				Obj(dishes[i], -4.5f + 3 * i, 0, 0, menu.transform).Box(true, false, 2, 2, 0.1f);
			Obj("CloseBtn", 6, 4, 0, menu.transform).Box();
			// Counter sits at the origin, so the plate's local position is also its world
			// position.
			GameObject plate = Obj("Plate", -1.2f, 1.6f, 44, Obj("Counter", 0, 0, 0).transform);

			Canteen canteen = Obj("Canteen", 0, 0, 0).Add<Canteen>();
			canteen.MainCam = cam;
			canteen.UICam = uiCam;
			canteen.CharacterGO = kids;
			canteen.CharacterAnimator = Each(5, i => kids[i].GetComponent<Animator>());
			canteen.ReachStand = Obj("ReachStand", -1.5f, 0, 40.5f).transform;
			canteen.UIFood = menu;
			canteen.StandColl = Obj("Stand", -1, 1.5f, 42).Box(false, false, 1, 1, 1).transform;
			canteen.MenuColl = Obj("MenuCard", 0, 3, 45).Box(false, false, 1, 0.8f, 0.2f).transform;
			canteen.StartPosStamp = Obj("StartPosStamp", 6, -4, -0.5f, menu.transform).transform;
			// Stamp starts on top of StartPosStamp; both are children of the menu.
			canteen.Stamp = Obj("Stamp", 6, -4, -0.5f, menu.transform).transform;
			canteen.OkStamp = Obj("OkStamp", -16, 0, 10).transform;
			canteen.OkPos = Each(4, i => Obj("OkPos" + (i + 1), -4.5f + 3 * i, -1.5f, -0.5f, menu.transform).transform);
			canteen.ChefAnimator = Obj("Chef", 1, 0, 47).AddComponent<Animator>();
			canteen.Plate = plate.transform;
			canteen.PlatePos = Obj("PlatePos", -1.2f, 1.4f, 42.5f).transform;
			// The dish names end in "Dish", as in BurgerDish, so they stay distinct from the menu
			// buttons named Burger, Hotdog, Cake and Pizza.
			canteen.FoodItems = Each(4, i => Obj(dishes[i] + "Dish", 0, 0.1f, 0, plate.transform).Box(true, false, 0.3f, 0.2f, 0.3f));
			foreach (GameObject dish in canteen.FoodItems)
				dish.AddComponent<CanteenFood>();
			canteen.CharPosWithPlate = Obj("CharPosWithPlate", -4, 0, 40).transform;
			canteen.SitWithPlatePos = Obj("SitWithPlatePos", 3.7f, 0, 40.2f).transform;
			canteen.SitPos = Obj("SitPos", 3.7f, 0.35f, 38.85f).transform;
			canteen.PlatePosTable = Obj("PlatePosTable", 3.7f, 1f, 37.9f);
			canteen.IndicationStairs = Obj("IndicationStairs", -1, 2.5f, 42).Off();
			canteen.IndicationFood = Obj("IndicationFood", 3.7f, 1.5f, 37.9f).Off();
			canteen.Door = Obj("ExitDoor", 4, 1.5f, 30).Box(false, false, 1.5f, 3, 0.2f);
			canteen.ExitDoor = canteen.Door.transform;
			canteen.DoorIndication = Particles("DoorIndication", 4, 1.5f, 30);
			canteen.KidsRenderer = Each(5, i => kids[i].Mesh());
			// Only the first three kids' eyelash renderers are passed on, while KidsRenderer
			// covers all five.
			canteen.Eyelashes = Each(3, i => kids[i].Lashes());
			canteen.CompletionParticle = Particles("CompletionParticle", 3.7f, 2, 38);
		}
	}
}
