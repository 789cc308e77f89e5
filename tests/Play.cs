using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Starts a scene through the host's setup on a fresh engine, with the game's statics as at start,
	/// and plays the host's commands, keeping every printed line.
	/// </summary>
	static class Play
	{
		public static readonly List<string> Lines = new List<string>();
		static Dictionary<FieldInfo, object> initial;

		/// <summary>statics, where given, sets the game's statics before the scene loads.</summary>
		public static void Start(string scene, System.Action statics = null)
		{
			if (initial == null)
			{
				initial = new Dictionary<FieldInfo, object>();
				foreach (System.Type type in typeof(CharacterSelection).Assembly.GetTypes())
				{
					RuntimeHelpers.RunClassConstructor(type.TypeHandle);
					foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsInitOnly && !f.IsLiteral && !type.ContainsGenericParameters)
							initial[f] = f.GetValue(null);
				}
				Host.Scenes.Register();
				Player.Output = Lines.Add;
			}
			Player.Reset();
			foreach (KeyValuePair<FieldInfo, object> s in initial)
				s.Key.SetValue(null, s.Value);
			Lines.Clear();
			UnityEngine.Random.InitState(1);
			if (statics != null)
				statics();
			Player.LoadLevel(scene);
		}

		/// <summary>
		/// Starts on "Room", as the day does, and loads the scene with what the bedroom keeps: the audio
		/// manager, the button bar (hidden for the mini-games, as the classroom and library leave it)
		/// and, for the bathroom and the kitchen, the kid.
		/// </summary>
		public static void Enter(string scene, System.Action statics = null)
		{
			Start("Room", statics);
			if (scene != "BathRoom" && scene != "Kitchen")
				Object.Destroy(GameObject.Find("Character"));
			UIController.Instance.AllBtns.SetActive(scene != "2dShapes");
			Do("wait 0.1");
			Player.LoadLevel(scene);
		}

		/// <summary>Plays the commands and returns the lines they printed.</summary>
		public static List<string> Do(params string[] commands)
		{
			int from = Lines.Count;
			foreach (string command in commands)
				Host.Commands.Run(command);
			return Lines.Skip(from).ToList();
		}

		public static bool Printed(string text)
		{
			return Lines.Any(l => l.EndsWith(text));
		}

		public static GameObject Obj(string name)
		{
			return GameObject.Find(name);
		}

		public static T Get<T>(string name)
		{
			return GameObject.Find(name).GetComponent<T>();
		}

		public static void NoException()
		{
			Assert.DoesNotContain(Lines, l => l.Contains(" exception ") || l.Contains(" error "));
		}
	}
}
