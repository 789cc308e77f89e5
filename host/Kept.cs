/*
 * Builds two shared objects. The first is an audio manager whose four child audio sources and tap
 * clip go to AudioManagerScript. The second is a button bar with its own camera, whose buttons go
 * to UIController.
 */
using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// What the bedroom scene holds and keeps across scenes: the audio manager with its four sources and
	/// every clip, and the button bar with its own camera.
	/// </summary>
	static class Kept
	{
		public static void AudioManager()
		{
			GameObject go = Obj("AudioManager", 0, 0, 0);
			AudioManagerScript audio = go.Add<AudioManagerScript>();
			audio.AudioManager = go;
			audio.BGSource = Obj("BGSource", 0, 0, 0, go.transform).AddComponent<AudioSource>();
			audio.UISource = Obj("UISource", 0, 0, 0, go.transform).AddComponent<AudioSource>();
			audio.ObjSource = Obj("ObjSource", 0, 0, 0, go.transform).AddComponent<AudioSource>();
			audio.ExtraSoundSource = Obj("ExtraSoundSource", 0, 0, 0, go.transform).AddComponent<AudioSource>();
			// Add has already given every null clip field a placeholder named after it; this line
			// replaces the ObjectTap placeholder with a 0.3 second clip.
			audio.ObjectTap = Clip("ObjectTap", 0.3f);
		}

		public static void ButtonBar()
		{
			// The bar sits at y 2000, away from the scene UI trees at y 1000.
			GameObject bar = Obj("UIBar", 0, 2000, 0);
			UIController ui = bar.Add<UIController>();
			ui.UICam = Obj("BarCam", 0, 0, 0, bar.transform).AddComponent<Camera>();
			// Depth 2 draws the bar above the scene UI cameras at depth 1.
			ui.UICam.depth = 2;
			ui.AllBtns = Obj("AllBtns", 0, 0, 10, bar.transform);
			// Home has a collider but no field of its own, while Zoom and GetOff below start
			// inactive.
			Obj("Home", -7, 5, 0, ui.AllBtns.transform).Box();
			ui.Sound = Obj("Sound", -5.5f, 5, 0, ui.AllBtns.transform).Box();
			ui.Sound.AddComponent<MeshRenderer>();
			ui.Next = Obj("Next", 7, -5, 0, ui.AllBtns.transform).Box();
			ui.Next.AddComponent<MeshRenderer>();
			ui.Zoom = Obj("Zoom", 7, 5, 0, ui.AllBtns.transform).Box().Off();
			ui.Zoom.AddComponent<MeshRenderer>();
			ui.GetOffRidesBtn = Obj("GetOff", 5.5f, -5, 0, ui.AllBtns.transform).Box().Off();
		}
	}
}
