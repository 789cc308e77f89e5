using UnityEngine;

namespace Host
{
	/// <summary>The scene registry that Application.LoadLevel uses: each level's setup, by name.</summary>
	public static class Scenes
	{
		public static void Register()
		{
			Player.Scenes["Home"] = HomeScene.Setup;
		}
	}
}
