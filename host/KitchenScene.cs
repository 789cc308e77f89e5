using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// "Kitchen": the breakfast table with its chair and three pieces of food in front of the kid kept
	/// from the bedroom, seen face on.
	/// </summary>
	static class KitchenScene
	{
		public static void Setup()
		{
			Cam("MainCam", 0, 1.6f, 2.5f);
			string[] names = { "Bread", "Milk", "Apple" };
			GameObject[] foods = Each(3, i => Obj(names[i], -0.8f + 0.8f * i, 1.15f, 4.65f).Box(true, false, 0.3f, 0.3f, 0.3f));
			foreach (GameObject food in foods)
				food.AddComponent<KitchenFood>()._trans = food.transform;
			Kitchen kitchen = Obj("Kitchen", 0, 0, 0).Add<Kitchen>();
			kitchen.FoodIndication = Obj("FoodIndication", 0, 0.3f, 0, foods[1].transform).transform;
			kitchen.CompletionParticle = Particles("CompletionParticle", 0, 2, 4.5f);
			kitchen.SitPos = Obj("SitPos", 0, 0, 5).At(0, 180, 0).transform;
			kitchen.Foods = foods;
		}
	}
}
