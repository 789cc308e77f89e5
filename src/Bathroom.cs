/*
 * Runs a bathroom routine for the character taken over from the bedroom scene: toilet, wash basin
 * with toothbrushing and gargling, a tub bath, then walking out through the door to the "Room"
 * scene. Each step ends by enabling the collider or particles of the next object to tap, so taps
 * on the public Action_ methods move the routine forward in order. Coroutines and Invoke calls
 * supply the timing, and their waits mostly match the durations given to Animation2D.DoAnimate, so
 * a changed animation length usually needs the matching wait changed too. InputX.enabled is
 * switched off during several moves and switched back on by a later step. The static instance and
 * the static HandDone, LegsDone and PottyDone flags outlive this object, and BackToHomeFunc resets
 * the flags and counters.
 */
using System.Collections;
using UnityEngine;
using PRIDALIN;
using PRIDALIN.Button;

public class Bathroom : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake to run; a later duplicate destroys its character and stops setting
	/// itself up.
	/// </summary>
	public static Bathroom Instance;
	public GameObject Boy;
	public Animator BoyAnimator;
	public RuntimeAnimatorController BathroomAnimatorController;
	public Transform ToiletDoor;
	public Transform WashBasin;
	public Camera MainCam;
	public PRIDALINAnimationCurve animCam;
	public Transform Toothbrush;
	public Transform Toothpaste;
	/// <summary>
	/// Turned on when the basin tap is closed after washing, and turned off again only by
	/// BackToHomeFunc.
	/// </summary>
	public bool BrushOn;
	public ParticleSystem BrushParticles;
	public Transform CurtainTrans;

	/// <summary>
	/// Never set to true in this class; BackToHomeFunc only clears them.
	/// </summary>
	public static bool HandDone;
	public static bool LegsDone;

	public GameObject NightDress;
	public Transform ShowerTrans;
	public Transform DoorTrans;

	/// <summary>
	/// Paste blob on the brush; Awake shrinks it to zero and Update grows it back while PasteScale
	/// is on.
	/// </summary>
	public Transform paste;

	/// <summary>
	/// Turned on by PasteEnlarge and cleared by Update once the paste's x scale reaches 0.03676223.
	/// </summary>
	bool PasteScale;

	public GameObject ToiletDoorParticle;
	public ParticleSystem BasinParticles;
	public ParticleSystem Tubparticles;
	public ParticleSystem ShowerParticles;
	public ParticleSystem DoorParticles;
	public ParticleSystem CompletionParticles;

	public GameObject ToiletPartition;
	public GameObject ToiletObjects;

	public GameObject Indication;
	public GameObject TubIndication;
	public GameObject IndicationKid;
	public Transform StartTub, EndTub;

	public SkinnedMeshRenderer KidMeshRenderer;
	public ParticleSystem BrushParticle;

	public GameObject FlushObj;
	public GameObject Freshners;
	public GameObject ToiletPaper;

	public ParticleSystem AfterGargle;
	public ParticleSystem SoapParticles, GlassParticle;

	public Transform KidsFeet, Glass;
	public SkinnedMeshRenderer GlassBlendShape;
	public GameObject TubStand;

	public GameObject WashSoap, ToothpasteGlass;
	/// <summary>
	/// Chooses which branch of Action_WaterTap runs: the first tap opens the tap, the second closes
	/// it.
	/// </summary>
	bool WaterTapOn;
	public Transform WashBasinTap;

	public ParticleSystem HandWash1, HandWash2;

	/// <summary>
	/// Counts taps on the seated character; the StopPressure call that finds it at 3 finishes the
	/// potty step.
	/// </summary>
	int PressureInc;

	public ParticleSystem BathTubHotWater, BathTubColdWater;
	public ParticleSystem WaterParticle;
	public Transform HotTap, ColdTap;
	public Transform Duck;

	public static bool PottyDone;

	public GameObject Bottle1, Bottle2;

	public GameObject TubWater;
	public Color Green,Purple;
	public GameObject Walls,RoundIndicationjk, RoundIndicationAtBucket;

	public GameObject NextButton;
	/// <summary>
	/// Counts finished GargleNow passes; 2 means the second pass, and the counter goes back to 0
	/// after that.
	/// </summary>
	int GargleCounter;

	/// <summary>
	/// Read by TapExpressions together with HotTapBool to pick the face and to decide when the
	/// shared tap sound stops.
	/// </summary>
	public bool ColdTapBool;
	public bool HotTapBool;

	void Awake()
	{
		// Action_Flush_Handle only ends the toilet step once TissueUsed reaches 3, so the count
		// starts from zero here.
		ToiletPaperDrag.TissueUsed = 0;
		// Indication shader starts dim at 0.2; StopPressure raises it to 1 when the indicator
		// points at the flush.
		IndicationKid.GetComponent<Renderer>().material.SetFloat("_Effect", 0.2f);

		// Flush stays untappable until GoToToilet seats the character.
		FlushObj.GetComponent<Collider>().enabled = false;

		MainCam.fieldOfView = 60;

		// Tub-only props stay hidden until StopWalking shows them.
		SoapDrag._trans.gameObject.SetActive(false);
		Freshners.SetActive (false);
		ToiletPaper.SetActive (false);


		Indication.SetActive(true);

		Bottle1.SetActive(false);
		Bottle2.SetActive(false);

		Walls.SetActive(false);
		ShowerTrans.gameObject.SetActive(false);

		// Wide bathroom view; GetOffWashBasin, OutOfTub and Action_GetOutOfToilet return the
		// camera to this same pose.
		MainCam.transform.position = new Vector3 (0f, 5f, 12f);
		MainCam.transform.localEulerAngles = new Vector3 (10f, 0f, 0f);

		// Reuses the bedroom's character, animator and skin mesh instead of spawning new ones, and
		// swaps in the bathroom controller so the bathroom state names used below resolve on that
		// animator.
		BedRoom.Instance.BedroomAnimator.runtimeAnimatorController = BathroomAnimatorController;
		BoyAnimator = BedRoom.Instance.BedroomAnimator;
		Boy = BedRoom.Instance.CharacterGO;
		KidMeshRenderer = BedRoom.Instance.BoySkinMesh;

		// Spawn spot by the door; Action_Door walks the character back here before the scene
		// changes.
		Boy.transform.position = new Vector3 (5f, 0f, 21f);
		Boy.transform.eulerAngles = new Vector3 (0f, 320f, 0f);

		// Zero scale hides the paste until Update grows it after the tube presses on the brush.
		paste.localScale = Vector3.zero;

		TubStand.SetActive (false);


		// Only the first instance keeps the character across scene loads; a duplicate destroys the
		// character it just picked up and returns before starting blinks or wiring the button.
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (Boy);
		} else if (Instance != this) {
			Destroy (Boy);
			return;
		}

		ToiletDoorParticle.SetActive (true);
		NightDress = GameObject.FindGameObjectWithTag ("NightDress");

		StartCoroutine ("Eye_Blink");

		Indication.SetActive(false);
		ToothpasteGlass.SetActive (false);
		WashSoap.SetActive(false);


		// The character's button reports to the object named "_Script"; DelayStart then points it
		// at Action_Character.
		GameObject _Script = GameObject.Find ("_Script");
		Boy.GetComponent<PRIDALINButton> ().EventObject = _Script;
		// The 0.2 s delay lets DelayStart touch DragObjects.Brush and the button after other
		// objects' startup has run.
		Invoke ("DelayStart", .2f);
	}

	void DelayStart()
	{
		// Wires taps on the character to Action_Character through the button's reference and
		// method name, and hides the brush until ClimbStairs shows it.
		PRIDALINButton button = Boy.GetComponent<PRIDALINButton> ();
		DragObjects.Brush.gameObject.SetActive (false);
		DragObjects.Brush.gameObject.SetActive (false);
		button.reference = this;
		button.method = "Action_Character";
	}

	void Update()
	{
		// Input is passed to ButtonXExtension each frame with the main camera.
		ButtonXExtension.ProcessInput (this,MainCam);

		// Grows the paste by 0.001 per axis each frame: from zero it needs 37 frames to pass
		// 0.03676223, then the next frame clears PasteScale, so the growth depends on frame rate.
		if (PasteScale == true) {
			if (paste.localScale.x < 0.03676223f) {
				paste.localScale += new Vector3 (0.001f, 0.001f, 0.001f);
			} else {
				PasteScale = false;
			}
		}
	}

	IEnumerator Eye_Blink()
	{
		// Closes the eyelids through weights 0, 10, … 90, one step per frame, then snaps them
		// open, waits 2 s and restarts itself, so blinking repeats for as long as the object
		// lives.
		for (int i = 0; i <= 90; i+=10) {
			KidMeshRenderer.SetBlendShapeWeight (0, i);
			KidMeshRenderer.SetBlendShapeWeight (2, i);

			// The eyelash mesh follows the lids only for character numbers below 4.
			if (CharacterSelection.CharacterNo < 4) {
								BedRoom.Instance.EyelashSkinMesh.SetBlendShapeWeight (0, i);
								BedRoom.Instance.EyelashSkinMesh.SetBlendShapeWeight (1, i);
						}
			yield return null;
		}
		KidMeshRenderer.SetBlendShapeWeight (0, 0);
		KidMeshRenderer.SetBlendShapeWeight (2, 0);

		if (CharacterSelection.CharacterNo < 4) {
						BedRoom.Instance.EyelashSkinMesh.SetBlendShapeWeight (0, 0);
						BedRoom.Instance.EyelashSkinMesh.SetBlendShapeWeight (1, 0);
				}
		yield return new WaitForSeconds (2f);

		StartCoroutine ("Eye_Blink");
	}

	public void Action_Next()
	{
		// Next skips the remaining pressure and flush steps and leaves the toilet straight away.
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);

		GetOut ();
	}

	public void Action_Toilet_Door()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);
		// Turning off the door's collider and particle keeps the walk from being started twice.
		ToiletDoorParticle.SetActive (false);
		ToiletDoor.GetComponent<Collider> ().enabled = false;
		BoyAnimator.SetInteger ("Walking", 1);
		// Walks to the toilet door over 5 s while turning to face forward; GoToToilet's 0.1 s and
		// 4.6 s waits cover that walk.
		Animation2D.DoAnimate (Boy.transform, new Vector3 (4f, 0f, 26f), Animation2D.AnimationMode.Position, false, 0, animCam, 5f, Vector3.one);
		Animation2D.DoAnimate (Boy.transform, new Vector3 (0f, 0f, 0f), Animation2D.AnimationMode.EulerAngles, false, 0, animCam, 5f, Vector3.one);

		StartCoroutine (GoToToilet());
	}

	IEnumerator GoToToilet()
	{
		yield return new WaitForSeconds (.1f);
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.GoToToilet);
		yield return new WaitForSeconds (4.6f);
		// Second leg of 3 s into the stall, cut off after 2.5 s and replaced by the fixed seated
		// pose below.
		Animation2D.DoAnimate (Boy.transform, new Vector3 (4.6f, 0f, 32f), Animation2D.AnimationMode.Position, false, 0f, animCam, 3f, Vector3.one);

		yield return new WaitForSeconds (2.5f);
		Animation2D.StopAndRemoveAllAnimations (Boy.transform);
		Boy.transform.position = new Vector3 (4.6f, 0.7f, 32.3f);
		Freshners.SetActive (true);
		ToiletPaper.SetActive (true);
		// The seated character can now tap the flush, tap himself for pressure (collider on) or
		// press Next.
		FlushObj.GetComponent<Collider> ().enabled = true;

		// Turns the toilet door back to its rest angle over 0.5 s, although the door is hidden a
		// few lines below.
		Animation2D.DoAnimate (ToiletDoor, new Vector3 (0f, 0, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCam, 0.5f, Vector3.one);
		BoyAnimator.SetInteger ("Walking", 0);
		BoyAnimator.CrossFade ("idle sit on toilet", 0f);
		Boy.transform.position = new Vector3 (5f, 0.5f, 32f);
		Boy.transform.eulerAngles = new Vector3 (0f, 270f, 0f);
		Debug.Log ("Round Indication Active character on toilet");
		RoundIndicationjk.SetActive (true);
		ToiletDoor.gameObject.SetActive (false);
		MainCam.transform.position = new Vector3 (4.41f, 2.33f, 28.51f);
		MainCam.transform.eulerAngles = new Vector3 (15f, 0f, 0f);
		Boy.GetComponent<Collider> ().enabled = true;
		NextButton.SetActive (true);
	}

	public void Action_Character()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.StomachPain);
		// Each tap plays the stomach sound and sets Pressure to 1 for 3 s; input is off for the
		// same 3 s, and StopPressure runs at the end of that time.
		BoyAnimator.SetInteger ("Pressure", 1);
		Invoke ("StopPressure", 3f);
		// Counted right away, but checked only in StopPressure: the third tap's StopPressure call
		// sees 3 and finishes the step.
		PressureInc++;
		InputX.enabled = false;
		Invoke ("InputEnabled", 3f);

		StartCoroutine (FaceExpression ());
	}

	IEnumerator FaceExpression()
	{
		yield return new WaitForSeconds (0f);
		// Ramps face shapes 4 and 7 through 0 to 90 over ten frames and keeps the eyelash at 20
		// while the face strains.
		for (int i = 0; i <= 90; i+=10) {
			KidMeshRenderer.SetBlendShapeWeight (4, i);
			KidMeshRenderer.SetBlendShapeWeight (7, i);
			BedRoom.Instance.EyelashSkinMesh.SetBlendShapeWeight (0, 20f);
			BedRoom.Instance.EyelashSkinMesh.SetBlendShapeWeight (1, 20f);
			yield return null;
		}
	}

	void InputEnabled()
	{
		InputX.enabled = true;
	}

	void StopPressure()
	{
		// The loop sets weights 90 down to 0 in one frame, so only the last value (0) is visible.
		for (int i = 90; i >= 0; i-=10) {
			KidMeshRenderer.SetBlendShapeWeight (4, i);
			KidMeshRenderer.SetBlendShapeWeight (7, i);
			BedRoom.Instance.EyelashSkinMesh.SetBlendShapeWeight (0, 0f);
			BedRoom.Instance.EyelashSkinMesh.SetBlendShapeWeight (1, 0f);
		}
		StopCoroutine (FaceExpression ());

		// Pressure 2 takes the animator out of the strain pose.
		BoyAnimator.SetInteger ("Pressure", 2);

		// Third tap: the round indicator moves from the character to the flush, the character's
		// collider is switched off so later taps can't add to the count, and PottyDone is set.
		if (PressureInc == 3) {
			Debug.Log ("Poty done");
			RoundIndicationjk.SetActive (false);
			IndicationKid.SetActive (true);
			IndicationKid.GetComponent<Renderer> ().material.SetFloat ("_Effect", 1f);
			IndicationKid.transform.position = new Vector3 (4.63f, 1.363f, 31.17f);
			IndicationKid.transform.localEulerAngles = new Vector3 (0f, 0f, 340f);
			Boy.GetComponent<Collider> ().enabled = false;
			PottyDone = true;
			RoundIndicationAtBucket.SetActive (true);
		}
	}

	public void Action_Flush_Handle()
	{
		
		// Next is hidden, so flushing commits the player to this path.
		NextButton.SetActive (false);
		InputX.enabled = false;
		// Input is off for 2.5 s, covering the flush handle going down and coming back up.
		Invoke ("InputEnabled", 2.5f);
		// With fewer than 3 tissues only the sound and animation play, and the step stays open.
		// With 3 or more, GetOut runs 5 s later and the flush collider is switched off so it can't
		// be flushed again.
		if (ToiletPaperDrag.TissueUsed  >= 3) {
			Invoke ("GetOut", 5f);
			IndicationKid.SetActive (false);
			KidMeshRenderer.SetBlendShapeWeight (5, 50f);
			InputX.enabled = false;
			FlushObj.GetComponent<Collider> ().enabled = false;
		}
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.Flush);
		// Pushes the handle down 1 unit over 1 s, then from 1.5 s eases it back to the local
		// position read at this call, which is its rest position.
		Animation2D.DoAnimate(FlushObj.transform, new Vector3(FlushObj.transform.localPosition.x,FlushObj.transform.localPosition.y - 1f,FlushObj.transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 0, animCam, 1f, Vector3.one);
		Animation2D.DoAnimate(FlushObj.transform, new Vector3(FlushObj.transform.localPosition.x,FlushObj.transform.localPosition.y ,FlushObj.transform.localPosition.z), Animation2D.AnimationMode.LocalPosition, false, 1.5f, animCam, 1f, Vector3.one);

		Debug.Log ("Flush Complete");
	}

	/// <summary>
	/// Reachable both from NextButton (Action_Next) and from the delayed flush. Hiding NextButton
	/// and switching off the flush and the potty tap first keeps a second path from running the
	/// exit or the potty again.
	/// </summary>
	void GetOut()
	{
		NextButton.SetActive (false);
		FlushObj.GetComponent<Collider> ().enabled = false;
		Boy.GetComponent<Collider> ().enabled = false;
		Debug.Log ("Get Out From toilet");
		KidMeshRenderer.SetBlendShapeWeight (5, 0f);
		// Input comes back on here even if the flush had just switched it off.
		InputX.enabled = true;
		StartCoroutine (Action_GetOutOfToilet());
	}

	IEnumerator Action_GetOutOfToilet()
	{
		CompletionParticles.Play ();
		// The clip and loop are cleared before Stop so that no looped sound survives on ObjSource
		// under the completion sound.
		AudioManagerScript.Instance.ObjSource.clip  = null;
		AudioManagerScript.Instance.ObjSource.loop = false;
		AudioManagerScript.Instance.ObjSource.Stop ();
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ParticleSound);

		
		yield return new WaitForSeconds (0f);
		// Snaps the character out of the stall facing away from the toilet and walks him 3 s to z
		// 26; the 3 s wait below matches that walk.
		Boy.transform.position = new Vector3 (4.55f, 0f, 31.88f);
		Boy.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
		MainCam.transform.position = new Vector3 (0f, 5f, 12f);
		MainCam.transform.eulerAngles = new Vector3 (10f, 0f, 0f);
		BoyAnimator.CrossFade ("IdlePosStanding", 0f);
		BoyAnimator.SetInteger ("Walking", 1);
		Animation2D.DoAnimate (Boy.transform, new Vector3 (4.6f, 0f, 26f), Animation2D.AnimationMode.Position, false, 0f, animCam, 3f, Vector3.one);
		Freshners.SetActive (false);
		ToiletPaper.SetActive (false);

		yield return new WaitForSeconds (3f);
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.AllDone);
		Animation2D.DoAnimate (ToiletDoor, new Vector3 (0f, 0, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCam, 1f, Vector3.one);
		BoyAnimator.CrossFade ("IdlePosStanding", 0f);
		BoyAnimator.SetInteger ("Walking", 0);

		KidMeshRenderer.SetBlendShapeWeight (3, 0f);

		// Basin particles and collider mark the wash basin as the next tap.
		BasinParticles.Play ();
		WashBasin.GetComponent<Collider> ().enabled = true;

	}

	public void Action_Wash_Basin()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.BrushTeeth);
		AudioManagerScript.Instance.ExtraSoundSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);
		// The basin particles stop and, a few lines down, the basin collider is switched off, so a
		// second tap doesn't restart the walk.
		BasinParticles.Stop ();

		BoyAnimator.SetInteger ("Walking", 1);
		// Walks 5 s to the basin steps; the turn to 270° starts at 4.8 s and lasts 0.3 s, so it
		// ends at 5.1 s, just after ClimbStairs' 5 s wait.
		Animation2D.DoAnimate (Boy.transform, new Vector3 (-2.1f, .2f, 22.1f), Animation2D.AnimationMode.Position, false, 0, animCam, 5f, Vector3.one);
		BoyAnimator.transform.LookAt (WashBasin.position);
		Animation2D.DoAnimate (Boy.transform, new Vector3 (0f, 270f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 4.8f, animCam, 0.3f, Vector3.one);
		WashBasin.GetComponent<Collider> ().enabled = false;
		StartCoroutine (ClimbStairs());
	}

	IEnumerator ClimbStairs()
	{
		yield return new WaitForSeconds (5f);
		BoyAnimator.CrossFade ("IdlePosStanding", 0f);
		BoyAnimator.SetInteger ("Walking",0);

		yield return new WaitForSeconds (.3f);
		// The stair animation gets 2.5 s before the character is snapped onto the step at y 1.813.
		BoyAnimator.CrossFade ("Stair Animation", 0f);
		yield return new WaitForSeconds (2.5f);
		ToothpasteGlass.SetActive (true);
		WashSoap.SetActive (true);

		DragObjects.Brush.gameObject.SetActive (true);

		BoyAnimator.CrossFade ("IdlePosStanding", 0f);
		KidMeshRenderer.SetBlendShapeWeight (3, 0f);
		KidMeshRenderer.SetBlendShapeWeight (0, 20f);
		KidMeshRenderer.SetBlendShapeWeight (2, 20f);
		BedRoom.Instance.EyelashSkinMesh.SetBlendShapeWeight (0, 20f);
		BedRoom.Instance.EyelashSkinMesh.SetBlendShapeWeight (1, 20f);
		// A 0.01 s duration makes the camera move an almost instant cut to the basin close-up;
		// -270 + 360 gives a yaw of 90°.
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (-7f, 3.77f, 22f), Animation2D.AnimationMode.LocalPosition, false, 0, animCam, 0.01f, Vector3.one);
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (15f, -270f + 360f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0, animCam, 0.01f, Vector3.one);

		Indication.SetActive (true);


		Indication.transform.position = new Vector3 (-5.27f, 2.66f, 21.122f);
		Indication.transform.localEulerAngles = new Vector3 (352.3784f, 94.87737f, 320.2528f);

		Boy.transform.position = new Vector3(-4.29f,1.813f,22.006f);
		Boy.transform.eulerAngles = new Vector3 (0f, 270f, 0f);
		// HandWash 1 waits for the tap; Action_WaterTap moves it to 2 and then 3.
		BoyAnimator.SetInteger ("HandWash", 1);
	}

	public void Action_WaterTap()
	{
		if (WaterTapOn == false) {
			AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);
			// The running-water loop goes on ExtraSoundSource so that ObjSource stays free for
			// one-shot sounds.
			AudioManagerScript.Instance.ExtraSoundSource.clip = AudioManagerScript.Instance.TapWaterSound;
			AudioManagerScript.Instance.ExtraSoundSource.loop = true;
			AudioManagerScript.Instance.ExtraSoundSource.Play ();
			WaterParticle.Play ();
			BoyAnimator.SetInteger ("HandWash", 2);
			WaterTapOn = true;
		} else {
			AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);
			AudioManagerScript.Instance.ExtraSoundSource.clip = null;
			AudioManagerScript.Instance.ExtraSoundSource.loop = false;
			AudioManagerScript.Instance.ExtraSoundSource.Stop ();
			WaterParticle.Stop ();
			// Closing the tap moves the indicator to the toothpaste and switches off the tap's
			// collider, so a third tap can't reopen it.
			Indication.transform.position = new Vector3 (-5.267f, 3.45f, 21.406f);
			Indication.transform.localEulerAngles = new Vector3 (0f, 100f, 180f);
			BrushOn = true;

			BoyAnimator.SetInteger ("HandWash", 3);
			WaterTapOn = false;
			WashBasinTap.GetComponent<Collider> ().enabled = false;
		}
	}

	public void Action_Tooth_Paste()
	{
		// DragObjects sets CanPasteNow; it is cleared at once so that repeated taps during the 4 s
		// sequence do nothing.
		if (DragObjects.CanPasteNow == true) {

		DragObjects.CanPasteNow = false;
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ToothPaste);

		Indication.SetActive (false);
		Toothpaste.GetComponent<Collider> ().enabled = false;
		// Tube timeline in seconds: lifts 0–0.5, moves over the brush and tilts 0.5–1.5, presses
		// 1.6–2.1, returns and rights itself 2.1–3.1, lowers 3.1–3.6.
		Animation2D.DoAnimate (Toothpaste, new Vector3 (0.8f,0.3f,0.92f), Animation2D.AnimationMode.LocalPosition, false, 0, animCam, 0.5f, Vector3.one);
		Animation2D.DoAnimate (Toothpaste, new Vector3 (0.067f,0.013f,0.343f), Animation2D.AnimationMode.LocalPosition, false, 0.5f, animCam, 1f, Vector3.one);

		Animation2D.DoAnimate (Toothpaste, new Vector3 (58f,226f,45f), Animation2D.AnimationMode.LocalEulerAngles, false, .5f, animCam, 1f, Vector3.one);

		Animation2D.DoAnimate (Toothpaste, new Vector3 (0.067f,0.013f,0.425f), Animation2D.AnimationMode.LocalPosition, false, 1.6f, animCam, .5f, Vector3.one);

		Animation2D.DoAnimate (Toothpaste, new Vector3 (0.8f,0.3f,0.92f), Animation2D.AnimationMode.LocalPosition, false, 2.1f, animCam, 1f, Vector3.one);
		Animation2D.DoAnimate (Toothpaste, new Vector3 (0f,226f,0f), Animation2D.AnimationMode.LocalEulerAngles, false, 2.1f, animCam, 1f, Vector3.one);
		Animation2D.DoAnimate (Toothpaste, new Vector3 (0.8f,0f,0.92f), Animation2D.AnimationMode.LocalPosition, false, 3.1f, animCam, .5f, Vector3.one);

		// PasteEnlarge at 1.5 s starts the paste growing as the tube reaches the brush; CanBrush
		// at 4 s comes after the tube has settled at 3.6 s.
		Invoke ("PasteEnlarge", 1.5f);
		Invoke ("CanBrush", 4f);
		}
	}

	void PasteEnlarge()
	{
		PasteScale = true;
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.PasteDrop);
	}

	void CanBrush()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.BrushProperly);

		Indication.SetActive (true);
		Indication.transform.position = new Vector3 (-4.891f, 3.19f, 22.326f);
		Indication.transform.localEulerAngles = new Vector3 (0f, 90f, 204.8f);

		// Instance is this same object when the singleton check in Awake passed.
		Instance.Indication.GetComponent<Renderer> ().material.SetFloat ("_Angle", 0.5f);
		DragObjects.Brush.GetComponent<Collider> ().enabled = true;

		// CanBrushNow and the brush collider hand the brushing step to DragObjects.
		DragObjects.CanBrushNow = true;
		// -90 + 360 and -70 + 360 give angles of 270° and 290°, the grip pose for brushing.
		DragObjects.Brush.localEulerAngles = new Vector3 (15f, -90f + 360f, -70f + 360f);

		KidMeshRenderer.SetBlendShapeWeight (9, 100f);
	}

	public void Action_glass()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);
		// Glass particle and collider go off so that the drink can't start twice.
		Instance.GlassParticle.Stop ();
		Glass.GetComponent<Collider> ().enabled = false;
		// Raises and tilts the glass to 330° over 1 s; GlassWater's first 1 s wait matches this
		// move.
		Animation2D.DoAnimate (Glass, new Vector3 (-5f, 3.45f, 22f), Animation2D.AnimationMode.LocalPosition, false, 0, animCam, 1f, Vector3.one);
		Animation2D.DoAnimate (Glass, new Vector3 (0f, 0f, 330), Animation2D.AnimationMode.LocalEulerAngles, false, 0, animCam, 1f, Vector3.one);

		StartCoroutine (GlassWater ());

	}



	IEnumerator GlassWater()
	{
		yield return new WaitForSeconds (1f);
		KidMeshRenderer.SetBlendShapeWeight (8, 100f);
		// Fills the glass shape in steps of 3 per frame, through 0, 3, … 99; the next step, 102,
		// ends the loop, so the last weight set is 99 after 34 frames.
		for (int i = 0; i <= 100; i+=3) {
			GlassBlendShape.SetBlendShapeWeight (0, i);
			yield return null;
		}
		yield return new WaitForSeconds (1f);
		Animation2D.DoAnimate (Glass, new Vector3 (-5f, 2.875f, 23.038f), Animation2D.AnimationMode.LocalPosition, false, 0, animCam, 1f, Vector3.one);
		Animation2D.DoAnimate (Glass, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0, animCam, 1f, Vector3.one);

		// KidMeshRenderer was set to this same renderer in Awake, so this clears the shape 8 set
		// at the start of the drink.
		BedRoom.Instance.BoySkinMesh.SetBlendShapeWeight (8, 0f);
		StartCoroutine (GargleNow());
	}

	/// <summary>
	/// Each pass mouths twice over 1.2 s and then increments GargleCounter. The first pass starts a
	/// second one and ends there; the second gargles, plays AfterGargle, resets the counter and
	/// starts GetOffWashBasin.
	/// </summary>
	public IEnumerator GargleNow()
	{
		// Gargle sound loops on ObjSource until it is cleared and stopped after the Gargling pose.
		AudioManagerScript.Instance.ObjSource.clip = AudioManagerScript.Instance.Gargle;
		AudioManagerScript.Instance.ObjSource.loop = true;
		AudioManagerScript.Instance.ObjSource.Play ();
		// Shape 9, set to 100 by CanBrush, is cleared, and shape 10 switches on and off every 0.3
		// s to move the mouth.
		KidMeshRenderer.SetBlendShapeWeight (9, 0f);
		KidMeshRenderer.SetBlendShapeWeight (10, 100f);
		yield return new WaitForSeconds (.3f);
		KidMeshRenderer.SetBlendShapeWeight (10, 0f);
		yield return new WaitForSeconds (.3f);
		KidMeshRenderer.SetBlendShapeWeight (10, 100f);
		yield return new WaitForSeconds (.3f);
		KidMeshRenderer.SetBlendShapeWeight (10, 0f);
		yield return new WaitForSeconds (.3f);

		GargleCounter++;

		if (GargleCounter < 2) {
			// The first pass hands on to the second and ends here.
			StartCoroutine (GargleNow ());
			yield break;
		} else {
			BoyAnimator.CrossFade ("Gargling", 0f);
			KidMeshRenderer.SetBlendShapeWeight (8, 100f);
		}

		yield return new WaitForSeconds (1f);
		AudioManagerScript.Instance.ObjSource.clip = null;
		AudioManagerScript.Instance.ObjSource.loop = false;
		AudioManagerScript.Instance.ObjSource.Stop ();
		
		BoyAnimator.CrossFade ("IdlePosStanding", 0f);
		KidMeshRenderer.SetBlendShapeWeight (8, 0f);


		yield return new WaitForSeconds (.3f);
		// Reached only on the second pass, where the counter is 2, so AfterGargle plays once per
		// drink.
		if (GargleCounter == 2) {
			AfterGargle.Play ();
		}

		// Reset before the last waits, so a later GargleNow starts again as a first pass.
		GargleCounter = 0;

		yield return new WaitForSeconds (.7f);

		AfterGargle.Stop ();

		yield return new WaitForSeconds (1f);
		AfterGargle.Stop ();

		StartCoroutine (GetOffWashBasin());
	}

	IEnumerator GetOffWashBasin()
	{
		// Waits 2 s after the gargle, then plays the completion effect, hides the basin props and
		// returns to the wide view.
		yield return new WaitForSeconds (2f);
		CompletionParticles.Play ();
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ParticleSound);
		ToothpasteGlass.SetActive (false);
		WashSoap.SetActive (false);
		DragObjects.Brush.gameObject.SetActive (false);
		// Stops the camera animations started in ClimbStairs so that they can't move the camera
		// after the reset below.
		Animation2D.StopAndRemoveAllAnimations (MainCam.transform);
		Boy.transform.position = new Vector3 (-2f, 0f, 22.1f);
		Boy.transform.eulerAngles = new Vector3 (0f, 90f, 0f);
		MainCam.transform.position = new Vector3 (0f, 5f, 12f);
		MainCam.transform.eulerAngles = new Vector3 (10f, 0f, 0f);
		Tubparticles.Play ();
		// Tub particles and the curtain collider mark the bath as the next tap.
		CurtainTrans.GetComponent<Collider> ().enabled = true;
	}

	public void Action_Curtain()
	{
		// Input stays off for the 4 s walk; StopWalking switches it back on.
		InputX.enabled = false;
		AudioManagerScript.Instance.ExtraSoundSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.GoToBath);

		Tubparticles.Stop ();
		CurtainTrans.GetComponent<Collider> ().enabled = false;
		BoyAnimator.SetInteger ("Walking", 1);
		// 4 s walk to the tub; StopWalking waits the same 4 s, then stops the animations and snaps
		// the character into the tub.
		Animation2D.DoAnimate (Boy.transform, new Vector3 (-2f, 0f, 26f), Animation2D.AnimationMode.Position, false, 0, animCam, 4f, Vector3.one);
		Animation2D.DoAnimate (Boy.transform, new Vector3 (0f, 0f, 0f), Animation2D.AnimationMode.EulerAngles, false, 0, animCam, 1f, Vector3.one);

		StartCoroutine (StopWalking ());

	}

	IEnumerator StopWalking()
	{
		yield return new WaitForSeconds (4f);
		Animation2D.StopAndRemoveAllAnimations (Boy.transform);
		BoyAnimator.SetInteger ("Walking", 0);
		BoyAnimator.CrossFade ("IdlePosStanding", 0f);
		Boy.transform.position = new Vector3 (-3.66f, .57f, 31.6f);
		Boy.transform.eulerAngles = new Vector3 (0, 180, 0f);
		BoyAnimator.CrossFade ("Tub Idle", 0f);
		// Draws the curtain across the tub; OutOfTub moves it back to its open spot.
		CurtainTrans.localEulerAngles = new Vector3 (0f, 180f, 0f);
		CurtainTrans.localPosition = new Vector3 (-1.31f, -0.22f, 2.57f);
		CurtainTrans.GetComponent<Collider> ().enabled = false;

		// NightDress was found by tag in Awake; OutOfTub shows it again.
		NightDress.SetActive (false);

		InputX.enabled = true;

		Tubparticles.Stop ();
		CurtainTrans.GetComponent<Collider> ().enabled = false;

		TubStand.SetActive (true);
		Walls.SetActive(true);

		MainCam.transform.position = new Vector3 (1.61f, 3f, 31.64f);
		MainCam.transform.eulerAngles = new Vector3 (16f, 270f, 0f);
		// A narrow 30° field of view frames the tub close-up; OutOfTub sets it back to 60.
		MainCam.fieldOfView = 30f;


		SoapDrag._trans.gameObject.SetActive(true);

		Bottle1.SetActive(true);
		Bottle2.SetActive(true);

		ShowerTrans.gameObject.SetActive(true);

		yield return new WaitForSeconds (2f);
		// After a 2 s pause the tub indicator is placed at StartTub and animated toward EndTub
		// over 0.7 s, and the hand is raised for soap for 1 s.
		TubIndication.transform.localPosition = StartTub.position;
		TubIndication.SetActive (true);
		Animation2D.DoAnimate (TubIndication.transform, EndTub.position, Animation2D.AnimationMode.LocalPosition, true, 0f, animCam, 0.7f, Vector3.one);
		BoyAnimator.SetInteger ("RaiseHand", 1);
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.SoapOnHand);
		yield return new WaitForSeconds (1f);
		// Starts the duck drifting while the character bathes.
		StartCoroutine (DuckAnim ());
		BoyAnimator.SetInteger ("RaiseHand", 0);
	}

	IEnumerator DuckAnim()
	{
		yield return new WaitForSeconds (1f);
		// Every 4 s (1 s wait and 3 s wait) the duck drifts over 1.5 s to a random z between -1
		// and 1, and the coroutine restarts itself with no stop condition.
		Animation2D.DoAnimate (Duck, new Vector3 (-1.35f, 1.33f, Random.Range(-1f,1f)), Animation2D.AnimationMode.LocalPosition, false, 0, animCam, 1.5f, Vector3.one);
		yield return new WaitForSeconds (3f);
		StartCoroutine (DuckAnim ());
	}

	/// <summary>
	/// Lowers the hands, waits 1 s, then raises the legs and lifts KidsFeet to y 1.856 over 1 s;
	/// the soap collider and SoapDrag.Soapbool then open leg soaping.
	/// </summary>
	public IEnumerator LegsAnim()
	{
		BoyAnimator.CrossFade ("Hands down", 0f);
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.SoapOnLegs);
		yield return new WaitForSeconds (1f);
		BoyAnimator.CrossFade ("Legs up", 0f);
		Animation2D.DoAnimate (KidsFeet, new Vector3 (-2.674f, 1.856f, 31.622f), Animation2D.AnimationMode.LocalPosition, false, 0f, animCam, 1f, Vector3.one);
		SoapDrag._trans.GetComponent<Collider> ().enabled = true;
		SoapDrag.Soapbool = true;
	}

	/// <summary>
	/// Drops the feet back to y 1.294, which is 0.562 lower, then shows the tub indicator by the
	/// shower and, after 1 s, enables the shower collider.
	/// </summary>
	public IEnumerator LegsDownAnim()
	{
		yield return new WaitForSeconds (0f);
		BoyAnimator.CrossFade ("Legs down", 0f);
		Animation2D.DoAnimate (KidsFeet, new Vector3 (-2.674f, 1.294f, 31.622f), Animation2D.AnimationMode.LocalPosition, false, 0f, animCam, 1f, Vector3.one);
		yield return new WaitForSeconds (1f);
		TubIndication.SetActive (true);
		TubIndication.transform.localPosition = new Vector3 (-3.87f, 2.16f, 32.2f);
		TubIndication.transform.localEulerAngles = new Vector3 (0f, -90f, -90f);
		Animation2D.DoAnimate (TubIndication.transform, TubIndication.transform.position + new Vector3(0f,0f,.5f), Animation2D.AnimationMode.LocalPosition, true, 0f, animCam, 0.5f, Vector3.one);


		BoyAnimator.CrossFade ("Tub Idle", 0f);
		ShowerTrans.GetComponent<Collider> ().enabled = true;
	}

	/// <summary>
	/// Each tap turns the cold tap over 1 s and toggles its water particles. Both taps use one
	/// looping sound on ExtraSoundSource, so opening either tap restarts that sound, and only
	/// TapExpressions stops it.
	/// </summary>
	public void Action_ColdTap()
	{
		if (ColdTapBool == false) {
			AudioManagerScript.Instance.ExtraSoundSource.clip = AudioManagerScript.Instance.TapWaterSound;
			AudioManagerScript.Instance.ExtraSoundSource.loop = true;
			AudioManagerScript.Instance.ExtraSoundSource.Play ();
			Animation2D.DoAnimate (ColdTap, new Vector3 (0f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCam, 1f, Vector3.one);
			BathTubColdWater.Play ();
			ColdTapBool = true;
		} else {
			Animation2D.DoAnimate (ColdTap, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCam, 1f, Vector3.one);
			BathTubColdWater.Stop ();
			ColdTapBool = false;
		}
		TapExpressions ();

	}
	public void Action_HotTap()
	{
		if (HotTapBool == false) {
			AudioManagerScript.Instance.ExtraSoundSource.clip = AudioManagerScript.Instance.TapWaterSound;
			AudioManagerScript.Instance.ExtraSoundSource.loop = true;
			AudioManagerScript.Instance.ExtraSoundSource.Play ();
			Animation2D.DoAnimate (HotTap, new Vector3 (0, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCam, 1f, Vector3.one);
			BathTubHotWater.Play ();
			HotTapBool = true;
		} else {
			Animation2D.DoAnimate (HotTap, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCam, 1f, Vector3.one);
			BathTubHotWater.Stop ();
			HotTapBool = false;
		}
		TapExpressions ();
	}

	/// <summary>
	/// Cold only sets face shapes 4 and 6 to 50; hot only sets 4 to 50 and 7 to 100. Both open or
	/// both closed clears all three, so cold then hot first shows the cold face and then a neutral
	/// face.
	/// </summary>
	void TapExpressions()
	{
		if (ColdTapBool == true && HotTapBool == false) {
			KidMeshRenderer.SetBlendShapeWeight (4, 50f);
			KidMeshRenderer.SetBlendShapeWeight (6, 50f);
		} else if (ColdTapBool == false && HotTapBool == true) {
			KidMeshRenderer.SetBlendShapeWeight (4, 50f);
			KidMeshRenderer.SetBlendShapeWeight (7, 100f);
		} else {
			KidMeshRenderer.SetBlendShapeWeight (4, 0f);
			KidMeshRenderer.SetBlendShapeWeight (6, 0f);
			KidMeshRenderer.SetBlendShapeWeight (7, 0f);
		}

		// The shared water sound stops only once both taps are closed; closing one while the other
		// runs leaves it playing.
		if (HotTapBool == false && ColdTapBool == false) {
			AudioManagerScript.Instance.ExtraSoundSource.clip = null;
			AudioManagerScript.Instance.ExtraSoundSource.loop = false;
			AudioManagerScript.Instance.ExtraSoundSource.Stop ();
		}
	}

	public void Action_Bath_Tub_Shower()
	{
		
	}

	/// <summary>
	/// Ends the bath: stops both audio sources, plays the completion sound, removes the tub props,
	/// opens the curtain, restores the wide camera and 60° view, and enables the exit door.
	/// </summary>
	public void OutOfTub()
	{
		CompletionParticles.Play ();
		AudioManagerScript.Instance.ExtraSoundSource.clip = null;
		AudioManagerScript.Instance.ExtraSoundSource.loop = false;
		AudioManagerScript.Instance.ExtraSoundSource.Stop ();
		AudioManagerScript.Instance.ObjSource.clip = null;
		AudioManagerScript.Instance.ObjSource.loop = false;
		AudioManagerScript.Instance.ObjSource.Stop ();
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ParticleSound);
		Bottle1.SetActive(false);
		Bottle2.SetActive(false);
		SoapDrag._trans.gameObject.SetActive(false);
		NightDress.SetActive (true);
		Walls.SetActive(false);
		DoorParticles.Play ();
		// Same renderer as KidMeshRenderer; shape 5 is cleared here as in GetOut.
		BedRoom.Instance.BoySkinMesh.SetBlendShapeWeight (5, 0f);
		CurtainTrans.localPosition = new Vector3 (3.459563f, -0.2222424f, 2.57f);
		CurtainTrans.localEulerAngles = new Vector3 (0f, 0, 0f);
		CurtainTrans.GetComponent<Collider> ().enabled = false;
		BoyAnimator.CrossFade ("IdlePosStanding", 0f);
		Boy.transform.position = new Vector3 (-2f, 0f, 26f);
		Boy.transform.eulerAngles = new Vector3 (0f, 180f, 0f);
		MainCam.transform.position = new Vector3 (0f, 5f, 12f);
		MainCam.transform.eulerAngles = new Vector3 (10f, 0f, 0f);
		DoorTrans.GetComponent<Collider> ().enabled = true;
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.FreshNow);
		TubStand.SetActive (false);
		MainCam.fieldOfView = 60;
	}

	public void Action_Door()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);
		DoorParticles.Stop ();
		// Walking 2 is used for the exit walk, back to the Awake spawn point over 5 s;
		// StopAtDoor's 5 s wait matches it.
		BoyAnimator.SetInteger ("Walking", 2);
		Animation2D.DoAnimate (Boy.transform, new Vector3 (5f, 0f, 21f), Animation2D.AnimationMode.Position, false, 0, animCam, 5f, Vector3.one);
		Animation2D.DoAnimate (Boy.transform, new Vector3 (0f, 120f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0, animCam, 1f, Vector3.one);
		DoorTrans.GetComponent<Collider> ().enabled = false;
		StartCoroutine (StopAtDoor());
	}

	IEnumerator StopAtDoor()
	{
		yield return new WaitForSeconds (5f);
		BoyAnimator.SetInteger ("Walking", 0);
		BoyAnimator.CrossFade ("IdlePosStanding", 0f);
		yield return new WaitForSeconds (1f);
		// The character was kept across loads by DontDestroyOnLoad in Awake, so it is destroyed
		// here before UIController is asked to go to "Room".
		Destroy (Boy);
		UIController.Instance.callthis ("Room");
	}

	/// <summary>
	/// Resets the counters and flags that decide step completion. HandDone, LegsDone and PottyDone are
	/// static and survive scene reloads, so a new run starts clean only if this has been called.
	/// </summary>
	public void BackToHomeFunc()
	{
		// Per-run state only; the Instance field and the scene objects keep their values.
		BrushOn = false;
		HandDone = false;
		LegsDone = false;
		PottyDone = false;
		PressureInc = 0;
		GargleCounter = 0;
	}

}
