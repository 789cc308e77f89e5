/*
 * Sets up the library scene and handles its taps. On start it seats five kids around a table,
 * restores the sound state and starts a repeating eye blink. It then glides the camera from its
 * scene position to the table view while two voice lines play two seconds apart. The public Action
 * methods load the shapes or canteen scene, or toggle the camera between the recorded start
 * position and the table view, with ZoomOut tracking which one it is in.
 */
using UnityEngine;
using System.Collections;

public class Library : MonoBehaviour
{
	public PRIDALIN.PRIDALINAnimationCurve animCam;

	public Camera MainCam;

	public Transform[] Kids;
	public Animator[] KidsAnimators;
	public SkinnedMeshRenderer[] KidsSkinMesh;

	public Transform[] SittinPos;

	public Transform CenterOfTable;

	public Vector3 CamStartPos;

	public Transform BookCollider;
	public Transform DoorCollider;

	public bool ZoomOut;

	public ParticleSystem DoorParticle;

    public static Library Instance;
	public SkinnedMeshRenderer[] Eyelashes;

	// Use this for initialization
	void Start () 
	{
		UIController.Instance.AllBtns.SetActive (true);

        Instance = this;

		UIController.Instance.Zoom.SetActive (true);

		// Recorded before the opening camera move so that the back button can later return the
		// camera here.
		CamStartPos = MainCam.transform.position;

		// CharacterNo is 1-based, and the chosen kid takes seat 4. In the loop, the kid whose own
		// seat is 4 gets the chosen kid's seat instead. For example, CharacterNo 2 puts kid 1 at
		// seat 4 and kid 4 at seat 1.
		Kids [CharacterSelection.CharacterNo - 1].position = SittinPos[4].position;

		for (int i = 0; i < 5; i++)
		{
			if (i != CharacterSelection.CharacterNo-1) 
			{
				Kids[i].position = SittinPos[i].position;

				if(Kids[i].position == SittinPos[4].position)
				{
					Kids[i].position = SittinPos[CharacterSelection.CharacterNo-1].position;
				}
			}

			Kids[i].LookAt(CenterOfTable.transform.position);

			KidsAnimators[i].SetInteger("PageFlip",1);
		}

        // Carries the mute choice across scenes through the static flag and sets the sound
        // button's material to match.
        if (!CharacterSelection.AudioOn)
        {
            UIController.Instance.Sound.GetComponent<Renderer>().material = UIController.Instance.SoundOff;
            AudioManagerScript.Instance.MuteAll();
            CharacterSelection.AudioOn = false;
        }
        else
        {
            UIController.Instance.Sound.GetComponent<Renderer>().material = UIController.Instance.SoundOn;
            AudioManagerScript.Instance.UnMuteAll();
            CharacterSelection.AudioOn = true;
        }

		StartCoroutine(Eye_Blink());

		PRIDALIN.Animation2D.DoAnimate (MainCam.transform, new Vector3(0.27f, 3.2f, 26.0f),PRIDALIN.Animation2D.AnimationMode.Position, false, 2.0f,animCam, 3f, Vector3.one);

		// StudyNw plays its clip at 2 s and schedules Interesting, which plays at 4 s.
		Invoke ("StudyNw", 2.0f);
	}

	void StudyNw() 
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.StudyNw);

		Invoke ("Interesting", 2.0f);
	}

	void Interesting()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.InterestingSubj);
	}

	// Update is called once per frame
	void Update () 
	{
		PRIDALIN.ButtonXExtension.ProcessInput (this, MainCam);
	}

	IEnumerator Eye_Blink()
	{
		// Ramps the eyelid and eyelash blend weights from 0 to 90 in steps of 10, one step per
		// frame over ten frames, then snaps them back to 0.
		for (int i = 0; i <= 90; i = i + 10) 
		{
			for(int j = 0; j < 5; j++)
			{
				KidsSkinMesh[j].SetBlendShapeWeight (0, i);
				KidsSkinMesh[j].SetBlendShapeWeight (2, i);

				for(int k = 0; k < 3; k++)
				{
					Eyelashes[k].SetBlendShapeWeight(0,i);
					Eyelashes[k].SetBlendShapeWeight(1,i);
				}
			}

			yield return null;
		}

		for(int j = 0; j < 5; j++)
		{
			KidsSkinMesh[j].SetBlendShapeWeight (0, 0);
			KidsSkinMesh[j].SetBlendShapeWeight (2, 0);

			for(int k = 0; k < 3; k++)
			{
				Eyelashes[k].SetBlendShapeWeight(0,0);
				Eyelashes[k].SetBlendShapeWeight(1,0);
			}
		}

		// After a two-second pause, a fresh coroutine repeats the blink, so blinking continues
		// cycle after cycle.
		yield return new WaitForSeconds (2.0f);

		StartCoroutine (Eye_Blink ());
	}

	public void Action_MainBook()
	{
		UIController.Instance.AllBtns.SetActive (false);

		AudioManagerScript.Instance.MuteAll ();

		BookCollider.GetComponent<Collider> ().enabled = false;
		DoorCollider.GetComponent<Collider> ().enabled = false;
		
		// Static values outlive the scene load below, so the next scene can see which mini-game
		// was chosen and when.
		Main_Screen.MiniGames = 2;
		
		CharacterSelection.CheckTime = Time.time;

		Application.LoadLevel ("2dShapes");
	}

	public void Action_BackBtn()
	{
		DoorParticle.Play ();

		DoorCollider.GetComponent<Collider> ().enabled = true;

		// ZoomOut false means the camera is at the table view, so it returns to CamStartPos. With
		// ZoomOut left false, the first press zooms out and the second goes back to the table.
		if(!ZoomOut)
		{
			UIController.Instance.Zoom.GetComponent<Renderer>().material = UIController.Instance.ZoomIn;

			PRIDALIN.Animation2D.DoAnimate (MainCam.transform, CamStartPos,PRIDALIN.Animation2D.AnimationMode.Position, false, 0f,animCam, 3f, Vector3.one);

			ZoomOut = true;
		}
		else
		{
			UIController.Instance.Zoom.GetComponent<Renderer>().material = UIController.Instance.ZoomOut;

            PRIDALIN.Animation2D.DoAnimate (MainCam.transform, new Vector3(0.27f, 3.2f, 26.0f), PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCam, 3f, Vector3.one);

            ZoomOut = false;

		}
	}

	public void Action_ExitDoor()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);

		UIController.Instance.Zoom.SetActive (false);

		DoorParticle.Stop ();

		BookCollider.GetComponent<Collider> ().enabled = false;
		DoorCollider.GetComponent<Collider> ().enabled = false;

		Application.LoadLevel ("Canteen");
	}
}
