/*
 * Maps each level name to its setup method in Player.Scenes. Program calls Register before loading
 * "Home", so any name passed to a load, such as "LibraryScene" or "2dShapes", must match one of
 * these keys exactly.
 */
using UnityEngine;

namespace Host
{
	/// <summary>The scene registry that Application.LoadLevel uses: each level's setup, by name.</summary>
	public static class Scenes
	{
		public static void Register()
		{
			Player.Scenes["Home"] = HomeScene.Setup;
			Player.Scenes["Room"] = RoomScene.Setup;
			Player.Scenes["BathRoom"] = BathRoomScene.Setup;
			Player.Scenes["Kitchen"] = KitchenScene.Setup;
			Player.Scenes["SchoolStreet"] = SchoolStreetScene.Setup;
			Player.Scenes["ClassRoom"] = ClassRoomScene.Setup;
			Player.Scenes["LibraryScene"] = LibraryScene.Setup;
			Player.Scenes["2dShapes"] = ShapesScene.Setup;
			Player.Scenes["Canteen"] = CanteenScene.Setup;
			Player.Scenes["PlayGround"] = PlayGroundScene.Setup;
		}
	}
}
