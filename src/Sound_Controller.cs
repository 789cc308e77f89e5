/*
 * Plays the game's effects and voice lines over three channels. One-shot effects go to this
 * object's own AudioSource and may overlap. Praise, wrong-answer and title voices go to audio_2,
 * and number and color names go to audio_3. Requests on those two are dropped while the source is
 * still playing, so a voice is never cut off. Start begins the quiet background loop and sets the
 * global listener volume from CharacterSelection.AudioOn.
 */
using UnityEngine;

public class Sound_Controller : MonoBehaviour {
	
	public static Sound_Controller Instance = null;
	
	public AudioClip clipbg;
	public AudioSource mainbg;
	
	public AudioSource audio_2;
	public AudioSource audio_3;

	public AudioClip Dice_Sound;
	public AudioClip homebutton;
	public AudioClip nextbutton;
	public AudioClip sparkledrag;
	public AudioClip[] button_tap_sound;
	public AudioClip[] Correct_vocals;
	public AudioClip[] Wrong_vocals;
	public AudioClip[] clip_Numbers;
	public AudioClip[] clip_Colors;
	public AudioClip[] clip_Titles;

	public AudioClip animal_Machineout;
	public AudioClip animal_outFinal;
	public AudioClip Machine_tap_popup;

	void Awake()
	{
		// Each Awake overwrites Instance with no duplicate check, so callers reach the most
		// recently loaded controller.
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {

		mainbg.volume = 0.2f;

		// Background Audio
		mainbg.clip = clipbg;
		mainbg.Play();

		// Foreground Audio
		GetComponent<AudioSource>().volume = 1.0f;
		if(CharacterSelection.AudioOn)
		{
			// AudioListener.volume is global, so the AudioOn setting silences or restores every
			// source in the scene, not just this controller's.
			AudioListener.volume = 1.0f;
		}
		else
		{
			AudioListener.volume = 0;
		}
	}

	public void Play_Home_btn()
	{
		GetComponent<AudioSource>().PlayOneShot (homebutton);
	}

	public void Play_Next_btn()
	{
		GetComponent<AudioSource>().PlayOneShot (nextbutton);
	}

	public void Play_Sparkle_Common()
	{
		GetComponent<AudioSource>().PlayOneShot (sparkledrag);
	}

	public void Play_Tap_Common(int i=0)
	{
		GetComponent<AudioSource>().PlayOneShot(button_tap_sound[i]);
	}

	public void Play_DiceSound()
	{
		GetComponent<AudioSource>().PlayOneShot (Dice_Sound);
	}

	/*Vocal CorrectSound and Wrong Sound*/

	public void Play_Correct_vocals()
	{
		if(!audio_2.isPlaying)
		{
			// The integer overload excludes 20, giving 0 to 19, and only values below the array
			// length play. With 5 clips, a correct answer is voiced 5 times in 20 and is otherwise
			// silent.
			int i=Random.Range(0,20);
			if(i< Correct_vocals.Length)
			{
				audio_2.clip = Correct_vocals[i];
				audio_2.Play();
			}
		}
	}

	public void Play_Wrong_vocals()
	{
		if(!audio_2.isPlaying)
		{
			// The same gating uses 0 to 14, so with 3 clips, 1 call in 5 is voiced.
			int i=Random.Range(0,15);
			if(i< Wrong_vocals.Length)
			{
				audio_2.clip = Wrong_vocals[i];
				audio_2.Play();
			}
		}
	}

	public void Play_SelectedNumbers(int i)
	{
		if(!audio_3.isPlaying)
		{
			audio_3.clip = clip_Numbers[i];
			audio_3.Play();
		}
	}

	public void Play_SelectedColors(int i)
	{
		if(!audio_3.isPlaying)
		{
			audio_3.clip = clip_Colors[i];
			audio_3.Play();
		}
	}

	public void play_selectedTitle(int gameindex)
	{
		if(!audio_2.isPlaying)
		{
			audio_2.clip = clip_Titles[gameindex];
			audio_2.Play();
		}

	}

	/* Animal MachineOut */

	public void Play_Animal_Machine_out()
	{
		GetComponent<AudioSource>().PlayOneShot(animal_Machineout);
	}

	public void Play_Animal_out_final()
	{

		GetComponent<AudioSource>().PlayOneShot(animal_outFinal);
	}

	public void Play_Machine_Tap_Number()
	{
		GetComponent<AudioSource>().PlayOneShot(Machine_tap_popup);
	}
}
