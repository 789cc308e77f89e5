// Stand-in for Unity's static services: Input (fed by the host through Player), Time, Screen,
// Application, Debug, Resources, and the inspector attributes the scripts carry.
using System;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return Player.Pointer; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Player.ButtonHeld && !Player.ButtonHeldBefore; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !Player.ButtonHeld && Player.ButtonHeldBefore; }
		public static bool GetMouseButton(int button) { return button == 0 && Player.ButtonHeld; }
		public static bool GetKeyUp(KeyCode key) { return key != KeyCode.None && Player.KeyReleased == key; }
		public static int touchCount { get { return Player.Touches.Length; } }
		public static Touch GetTouch(int index) { return Player.Touches[index]; }
	}

	public static class Time
	{
		public static float time { get { return (float)Player.time; } }
		public static float deltaTime { get { return (float)Player.FrameTime; } }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		/// <summary>Loads the level at the end of this frame.</summary>
		public static void LoadLevel(string name) { Player.pendingLevel = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Print("log " + message); }
		public static void LogError(object message) { Player.Print("error " + message); }
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets() { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height) { }
	}
}

namespace UnityEngine.UI
{
	/// <summary>Unity's UI module; KitchenFood imports it and uses none of its types.</summary>
	public static class UIModule { }
}
