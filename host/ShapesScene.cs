/*
 * Builds the "2dShapes" level: a sound object with three child sources, a drag manager, five
 * hidden mini-game roots and the hub panel whose buttons open them. Everything lies in the z = 0
 * plane before a camera at z = -10. The helpers Game, Button, Draggable and Box make the repeated
 * parts, and each mini-game method fills its script's fields before handing its root to the hub.
 */
using UnityEngine;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// "2dShapes": the mini-game hub's panel and the five mini-games, flat in front of one camera, each
	/// with its own home button.
	/// </summary>
	static class ShapesScene
	{
		public static void Setup()
		{
			Cam("MainCam", 0, 0, -10);
			GameObject sound = Obj("Sound_Controller", 0, 0, 0);
			sound.AddComponent<AudioSource>();
			Sound_Controller sounds = sound.Add<Sound_Controller>();
			sounds.mainbg = Obj("mainbg", 0, 0, 0, sound.transform).AddComponent<AudioSource>();
			sounds.audio_2 = Obj("audio_2", 0, 0, 0, sound.transform).AddComponent<AudioSource>();
			sounds.audio_3 = Obj("audio_3", 0, 0, 0, sound.transform).AddComponent<AudioSource>();
			// There are five title clips, one for each game: Main_Screen.Action_Game passes index
			// - 1, from 0 to 4, to play_selectedTitle.
			sounds.button_tap_sound = Clips("Tap", 2);
			sounds.Correct_vocals = Clips("Correct", 5);
			sounds.Wrong_vocals = Clips("Wrong", 5);
			sounds.clip_Numbers = Clips("Number", 20);
			sounds.clip_Colors = Clips("Color", 4);
			sounds.clip_Titles = Clips("Title", 5);
			// The drag manager gets no camera here, and its LateUpdate needs one from SetCamera
			// before any transform is registered for dragging.
			Obj("TouchDragManager", 0, 0, 0).AddComponent<TouchDragManager>();

			// This order is the button numbering: a tap on Game_N reaches Action_Game(N) through
			// the "_N" rule of ProcessInput, which opens Games[N - 1], so Game_1 opens Picture and
			// Game_5 opens Counting.
			GameObject[] games = { Picture(), Multiply(), Addition(), Colours(), Counting() };
			Main_Screen hub = Obj("Main_Screen", 0, 0, 0).Add<Main_Screen>();
			hub.Panel = Obj("Panel", 0, 0, 0);
			// For i = 1 to 5 the buttons land at x -5.3, -2.6, 0.1, 2.8 and 5.5. Their names must
			// keep the number suffix for that call to work.
			for (int i = 1; i <= 5; i++)
				Obj("Game_" + i, -8 + 2.7f * i, 0, 0, hub.Panel.transform).Box(true, false, 2, 2, 0.1f);
			Obj("Back", -7, 5, 0, hub.Panel.transform).Box();
			hub.Games = games;
		}

		static GameObject Game(string name)
		{
			GameObject game = Obj(name, 0, 0, 0);
			Obj("Button_Home", -7, 5, 0, game.transform).Box();
			// Each game root starts inactive, so none of a mini-game shows until
			// Main_Screen.Action_Game activates it.
			game.SetActive(false);
			return game;
		}

		/// <summary>
		/// The Face child sits 0.05 nearer the camera than its button. With active set to false the
		/// button is built but hidden, as the Next buttons of games 1 to 3 are.
		/// </summary>
		static GameObject Button(string name, float x, float y, Transform parent, bool active = true)
		{
			GameObject button = Obj(name, x, y, 0, parent).Box();
			Obj("Face", 0, 0, -0.05f, button.transform).AddComponent<MeshRenderer>();
			if (!active)
				button.SetActive(false);
			return button;
		}

		static GameObject Draggable(string name, float x, float y, Transform parent)
		{
			return Obj(name, x, y, 0, parent, "Drag_Objects").Box(true, false, 1, 1, 0.2f);
		}

		/// <summary>
		/// Lays items out in rows of four, 0.4 apart: x runs -0.6, -0.2, 0.2, 0.6 and each row
		/// drops 0.4 from y = 0.4. Twelve items fill three rows, while nine leave Item8 alone at
		/// (-0.6, -0.4).
		/// </summary>
		static Transform Box(string name, float x, float y, Transform parent, int items)
		{
			Transform box = Obj(name, x, y, 0, parent).transform;
			for (int i = 0; i < items; i++)
				Obj("Item" + i, -0.6f + 0.4f * (i % 4), 0.4f - 0.4f * (i / 4), 0, box).Off();
			return box;
		}

		static GameObject Picture()
		{
			GameObject game = Game("MiniGame1");
			MiniGame1 g = game.Add<MiniGame1>();
			g._tex_Main = Texs("Picture", 18);
			g._tex_Referance = Texs("Outline", 18);
			g._mat_Main = Each(6, i => new Material("Picture" + i));
			g._mat_Referance = Each(6, i => new Material("Outline" + i));
			g.trans_ps = Particles("Sparkle", 0, 0, 0, game.transform).transform;
			g.ps = g.trans_ps.GetComponent<ParticleSystem>();
			g.ps_Fullscreen = Particles("Fullscreen", 0, 0, -1, game.transform);
			g.NextButton = Button("Button_Next1", 7, -5, game.transform, false);
			// Targets and pieces share x = -5 + 2i, from -5 to 5, so each piece, named by its
			// index, starts 4 units straight below its own target.
			g.Trans_Targets = Each(6, i => Obj("Target" + i, -5 + 2 * i, 2, 0, game.transform).transform);
			g.Trans_Drag = Each(6, i => Draggable(i.ToString(), -5 + 2 * i, -2, game.transform).transform);
			return game;
		}

		static GameObject Multiply()
		{
			GameObject game = Game("MiniGame2");
			MiniGame2 g = game.Add<MiniGame2>();
			// All three pieces start stacked at (-5, 0). Each one gets a Label child just in front
			// of it, so Trans_Drag[i] pairs with txt_lbl[i].
			g.Trans_Drag = Each(3, i => Draggable(i.ToString(), -5, 0, game.transform).transform);
			g.txt_lbl = Each(3, i => Obj("Label", 0, 0, -0.1f, g.Trans_Drag[i]).AddComponent<TextMesh>());
			g.trans_targets = Each(3, i => Obj("Target" + i, -1 + 3 * i, 1.5f, 0, game.transform).transform);
			g.trans_Boxprops = Each(3, i => Box("Props", 0, -0.5f, g.trans_targets[i], 12));
			g.tex_props = Texs("Prop", 3);
			g.trans_ps = Particles("Sparkle", 0, 0, 0, game.transform).transform;
			g.ps = g.trans_ps.GetComponent<ParticleSystem>();
			g.ps_Fullscreen2 = Particles("Fullscreen", 0, 0, -1, game.transform);
			g.NextButton = Button("Button_Next2", 7, -5, game.transform, false);
			return game;
		}

		static GameObject Addition()
		{
			GameObject game = Game("MiniGame3");
			MiniGame3 g = game.Add<MiniGame3>();
			g.Trans_Drag = Each(3, i => Draggable(i.ToString(), 5, 0, game.transform).Off().transform);
			g.txt_drag_options = Each(3, i => Obj("Number", 0, 0, -0.1f, g.Trans_Drag[i]).AddComponent<TextMesh>());
			// The two counts stand above LeftBox and RightBox, at the same x of -4 and -1 as the
			// two machine particles.
			g.txt_numbners = Each(2, i => Obj("Count" + i, -4 + 3 * i, 3.5f, 0, game.transform).AddComponent<TextMesh>());
			g.trans_Boxprops = new[] { Box("LeftBox", -4, 1.5f, game.transform, 8), Box("RightBox", -1, 1.5f, game.transform, 8), Box("BottomBox", -2.5f, -3.5f, game.transform, 9) };
			g.trans_drag_targat = Obj("Answer", -2.5f, -1.5f, 0, game.transform).transform;
			g.tex_props = Texs("Prop", 4);
			g.PS_Machine_lt_rt = Each(2, i => Particles("Machine" + i, -4 + 3 * i, 2.5f, 0, game.transform));
			g.ps_Fullscreen3 = Particles("Fullscreen", 0, 0, -1, game.transform);
			g.ps_Glow_Target = Particles("GlowTarget", -2.5f, -1.5f, 0, game.transform);
			g.ps_Correct_Drag = Particles("CorrectDrag", -2.5f, -1.5f, 0, game.transform);
			g.NextButton = Button("Button_Next3", 7, -5, game.transform, false);
			GameObject handle = Obj("Button_Handle", 1.5f, 2.5f, 0, game.transform).Box();
			handle.AddComponent<MeshRenderer>();
			g.trans_BtnHandle = handle.transform;
			g.handelButton = handle;
			return game;
		}

		static GameObject Colours()
		{
			GameObject game = Game("MiniGame4");
			MiniGame4 g = game.Add<MiniGame4>();
			g.Texture_obj = Each(4, i => new MiniGame4.Tex_objects { props = Tex("Props" + i, 512 - 64 * i, 256), color = Tex("Colour" + i, 400, 300 + 20 * i) });
			g.Color_Buttons = Obj("Color_Buttons", 0, 0, 0, game.transform);
			for (int i = 0; i < 4; i++)
				Obj("Button_Color_" + i, -4.5f + 3 * i, -4, 0, g.Color_Buttons.transform).Box();
			g.Close_button = Obj("Button_Close4", 6, 4, -1, game.transform).Box();
			g.animation_Window = Obj("Window", 0, 0.5f, 0, game.transform).transform;
			g.trans_props = Obj("PropsQuad", 0, 0, -0.1f, g.animation_Window).transform;
			g.trans_color = Obj("ColourQuad", 0, 0, 0, g.animation_Window).transform;
			return game;
		}

		static GameObject Counting()
		{
			GameObject game = Game("MiniGame5");
			MiniGame5 g = game.Add<MiniGame5>();
			g.tex_Numbers = Each(20, i => Tex("Number" + i, 200 + 10 * i, 300));
			g.tex_Dice = Texs("Dice", 6);
			g.trans_Dice = Each(4, i => { GameObject die = Obj("Dice" + i, -3 + 2 * i, -3, 0, game.transform); die.AddComponent<MeshRenderer>(); return die.transform; });
			g.tex_Character = Texs("Character", 2);
			// The number button sits between Previous at x -5 and Next at x 5. Both of these are
			// left active, unlike the Next buttons of the other games.
			g.trsns_BtnNumber = Obj("Number", 0, 1.5f, 0, game.transform, "Button_NO").Box(true, false, 2, 3, 0.1f).transform;
			g.NextBtn = Button("Button_Next5", 5, 1.5f, game.transform);
			g.PrevBtn = Button("Button_Previous5", -5, 1.5f, game.transform);
			return game;
		}
	}
}
