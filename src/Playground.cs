/*
 * Drives a playground scene in which the selected child walks by nav mesh to a tapped ride and
 * then plays that ride's sequence. Update runs Walking only while isActive is true. Walking turns
 * a released click into a raycast, sets one ride flag and a destination, and on arrival calls the
 * matching ride method. Each ride method turns off the agent and isActive, so taps are ignored
 * during the ride. GoBackBtn checks the Climbed flags and starts the matching dismount, and
 * NavmeshOn or OfftheSlide later give walking back. LateUpdate spins the carousel every frame and
 * runs its stop-and-board state machine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PRIDALIN;

public class Playground : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so other scripts can reach the scene only after that.
	/// </summary>
	public static Playground Instance;

	public PRIDALINAnimationCurve animCam;
	public Camera MainCam;
	public Transform RotateObjs;
	public GameObject[] CharacterGO;
	public Animator MainAnimator;
	public GameObject MainChar;
	/// <summary>
	/// Each ride's target point. The same transform is both the nav destination and where the child
	/// is placed on arrival.
	/// </summary>
	public Transform SwingPos, SeasawPos, CrouselPos, ClimbPos,TrampolinePos,SlidePos,SlippingTrackPos;
	/// <summary>
	/// Ride-requested flags. AllBoolOff clears them all before each tap, so at most one is true
	/// when the agent arrives.
	/// </summary>
	public bool OnGround,SatOnJhula,SatOnSeasaw,SatOnCrousel,Ontrampoline,OnSlide,OnTrack;
	/// <summary>
	/// Set only once the child is actually on a ride. GoBackBtn reads these, not the requested
	/// flags, to pick a dismount.
	/// </summary>
	public bool ClimbedTrampoline,ClimbedSeasaw,ClimbedSwing,ClimbedCrousel,ClimedSlide;
	public Transform CharJhula,CharSeasaw;
	public Animation SeasawAnimation;
	public bool isActive;
	public Transform CrouselSwing;
	public bool CrouselRotate;
	public Transform HorseParent;
	public Animator TrampolineAnimator;
	public static bool PlaygroundPlayed;
	public SkinnedMeshRenderer MainSkinMesh;
	public SkinnedMeshRenderer[] KidsSkinMesh;
	public GameObject SwingIndication;
	/// <summary>
	/// RandomPos indexes this with values 0 to 5, so it needs at least six entries.
	/// </summary>
	public Vector3[] RandomPosOfParticles;
	public ParticleSystem IndicationParticles;
	private Ray _mouse_click_ray = new Ray(); 
	public NavMeshAgent _nma;
	public bool isWalking;
	/// <summary>
	/// Carousel stop machine: userClicked means "spin until aligned", slowingDown means
	/// "decelerating", and StoppedRotating means "at rest, start the board or leave coroutine".
	/// </summary>
	bool userClicked,
	slowingDown,
	StoppedRotating;
	float startAngle, timer;
	/// <summary>
	/// Random_id_previous starts at 0, so the first RandomPos call can never pick index 0.
	/// </summary>
	int Random_id,Random_id_previous;



	// Use this for initialization
	void Start () {
		// Uses IndicationParticles, and that must happen before anything else moves the particles.
		RandomPos();
		SwingIndication.SetActive(false);
		Instance = this;
		Animation2D.DoAnimate(MainCam.transform, new Vector3(-2f,10.5f,46f), Animation2D.AnimationMode.Position, false,0f, animCam, 0.1f, Vector3.one);
		Animation2D.DoAnimate(MainCam.transform, new Vector3(10f,0f,0f), Animation2D.AnimationMode.LocalEulerAngles, false,0f, animCam, 0.1f, Vector3.one);
		// CharacterNo is one-based: a value of 3 picks KidsSkinMesh[2] and, below, CharacterGO[2].
		MainSkinMesh =  KidsSkinMesh[CharacterSelection.CharacterNo - 1];
		CrouselRotate = true;
		isActive = true;
		MainCam.transform.position = new Vector3 (-2f, 10.5f, 46f);
		// Hides five characters first, so CharacterGO needs at least five entries, and then shows
		// only the selected one.
		for (int i = 0; i < 5; i++) {
			CharacterGO [i].SetActive (false);
		}
		CharacterGO [CharacterSelection.CharacterNo-1].SetActive (true);
		MainChar = CharacterGO [CharacterSelection.CharacterNo-1];
		MainAnimator = MainChar.GetComponent<Animator> ();
		// The agent must come from the active character, because every ride toggles this
		// component.
		_nma=MainChar.GetComponent<NavMeshAgent> ();
		Invoke ("PlayTime",2f);

		AudioManagerScript.Instance.ExtraSoundSource.clip = AudioManagerScript.Instance.Ambience;
		AudioManagerScript.Instance.ExtraSoundSource.loop = true;
		AudioManagerScript.Instance.ExtraSoundSource.Play ();
		UIController.Instance.Next.GetComponent<Renderer> ().material.SetColor ("_Color", new Color (1f, 1f, 1f, 1f));
	}

	void PlayTime(){
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.PlayTime);
	}
	void Walking ()
	{
		// Acts on release, not press, and ignores hits beyond 100 units.
		if (InputX.GetMouseButtonUp (0)) {
			
			_mouse_click_ray = Camera.main.ScreenPointToRay (InputX.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (_mouse_click_ray, out hit, 100f)) {
				// Any hit clears the ride flags, even one on an unnamed collider. A tap elsewhere
				// therefore cancels a walk in progress, but it does not reset isWalking.
				AllBoolOff ();
				if (hit.collider.name.Equals ("Ground")) {
					OnGround =  true;
					_nma.SetDestination (hit.point);
					isWalking = true;
					MainAnimator.SetInteger ("Walk", 1);
				} else if (hit.collider.name.Equals ("Trumpoline")) {
					AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);
					UIController.Instance.GetOffRidesBtn.SetActive (false);
					IndicationParticles.Stop ();
					Animation2D.DoAnimate (MainCam.transform, new Vector3 (-15.8f, 4f, 68.9f), Animation2D.AnimationMode.Position, false,0f, animCam, 3f, Vector3.one);
					Animation2D.DoAnimate (MainCam.transform, new Vector3 (15f, 57.34431f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false,0f, animCam, 3f, Vector3.one);
					GoTo_Trumpoline ();
				} else if (hit.collider.name.Equals ("StandCrousel")) {
					AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);
					UIController.Instance.GetOffRidesBtn.SetActive (false);
					IndicationParticles.Stop ();
					Animation2D.DoAnimate (MainCam.transform, new Vector3 (6f, 5f, 66f), Animation2D.AnimationMode.Position, false,0f, animCam, 3f, Vector3.one);
					Animation2D.DoAnimate (MainCam.transform, new Vector3 (10f, 28f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false,0f, animCam, 3f, Vector3.one);
					GoTo_Crousel ();
				} else if (hit.collider.name.Equals ("Sea_Saw_Swing")) {
					AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);
					UIController.Instance.GetOffRidesBtn.SetActive (false);
					IndicationParticles.Stop ();
					Animation2D.DoAnimate (MainCam.transform, new Vector3 (-4f, 4f, 66f), Animation2D.AnimationMode.Position, false,0f, animCam, 3f, Vector3.one);
					Animation2D.DoAnimate (MainCam.transform, new Vector3 (10f, 22f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false,0f, animCam, 3f, Vector3.one);
					GoTo_Sea_Saw ();
				} else if (hit.collider.name.Equals ("Swing")) {
					AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);
					UIController.Instance.GetOffRidesBtn.SetActive (false);
					IndicationParticles.Stop ();
					Animation2D.DoAnimate (MainCam.transform, new Vector3 (-17.94f, 4.65f, 73.63f), Animation2D.AnimationMode.Position, false,0f, animCam, 3f, Vector3.one);
					Animation2D.DoAnimate (MainCam.transform, new Vector3 (10f, 17.18f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false,0f, animCam, 3f, Vector3.one);
					GoTo_Swing ();
				} else if (hit.collider.name.Equals ("Slide")) {
					AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);
					IndicationParticles.Stop ();
					Animation2D.DoAnimate (MainCam.transform, new Vector3 (-20f, 4f, 64f), Animation2D.AnimationMode.Position, false, 0f, animCam, 3f, Vector3.one);
					Animation2D.DoAnimate (MainCam.transform, new Vector3 (10f, 0f, 0f), Animation2D.AnimationMode.LocalEulerAngles,false, 0f, animCam, 3f, Vector3.one);
					GoTo_Slide ();
				} else if (hit.collider.name.Equals ("Sliping_Track_Swing")) {
					AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ObjectTap);
					IndicationParticles.Stop ();
					Animation2D.DoAnimate (MainCam.transform, new Vector3 (-10f, 7f, 78f), Animation2D.AnimationMode.Position, false, 0f, animCam, 3f, Vector3.one);
					Animation2D.DoAnimate (MainCam.transform, new Vector3 (16f, 25f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false, 0f, animCam, 3f, Vector3.one);
					GoTo_SlippingTrack ();
				}
			}
		}
		// Arrival test: pathPending must be false first, otherwise remainingDistance can read as 0
		// before the path is built and the ride would start on the spot.
		if (isWalking && !_nma.pathPending && _nma.remainingDistance <= 0.1f) {
			// Clearing isWalking makes the ride dispatch below run once per arrival.
			isWalking = false;
			MainAnimator.SetInteger ("Walk", 0);
			if (OnGround) {
				
			} else if (Ontrampoline) {
				Trumpoline ();
				AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.DoJumping);
				// The timed rides chain RandomSoundForJoy after 5 s, and that shows the get-off
				// button 8 s later, about 13 s after arrival. The slide and track never reach that
				// chain.
				Invoke ("RandomSoundForJoy",5f);
			} else if (SatOnCrousel) {
				StandCrousel ();
				AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.MarieGoRound);
				Invoke ("RandomSoundForJoy",5f);
			} else if (SatOnSeasaw) {
				Sea_Saw_Swing ();
				AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.SeasawFav);
				Invoke ("RandomSoundForJoy",5f);
			} else if (SatOnJhula) {
				Swing ();
				AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.SwingSometime);
				Invoke ("RandomSoundForJoy",5f);
			} else if (OnSlide) {
				Slide ();
				AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.PlayOnSlide);
			} else if (OnTrack) {
				SlidingTrack ();
			}
		} 
		}

	void AllBoolOff(){
		OnGround = false;
		Ontrampoline = false;
		SatOnCrousel = false;
		SatOnSeasaw = false;
		SatOnJhula = false;
		OnSlide = false;
		OnTrack = false;
	}

	void RandomSoundForJoy(){
		// The int overload excludes the upper bound, so id is 1 to 4, and each value plays one
		// clip.
		int id = Random.Range (1, 5);
		if (id == 1) {
			AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ItsExciting);
		}
			if (id == 2) {
			AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.SoMuchFun);
			}
		if (id == 3) {
			AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ILovePlayArea);
		}
		if (id == 4) {
			AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.HadGreatTime);
		}
		Invoke ("Waitsec", 8f);
	}

	void Waitsec(){
		UIController.Instance.GetOffRidesBtn.SetActive (true);
	}

	/// <summary>
	/// The GoTo_ methods only set the flag and destination. The ride itself starts from Walking's
	/// arrival check, so Walking must be running, meaning isActive is true.
	/// </summary>
	public void GoTo_Trumpoline(){
		Ontrampoline = true;
		isWalking = true;
		_nma.SetDestination (TrampolinePos.position);
		MainAnimator.SetInteger ("Walk",1);
	}

	public  void GoTo_Crousel(){
		SatOnCrousel = true;
		isWalking = true;
		_nma.SetDestination (CrouselPos.position);
		MainAnimator.SetInteger ("Walk",1);
	}
	public void GoTo_Sea_Saw(){
		SatOnSeasaw = true;
		isWalking = true;
		_nma.SetDestination (SeasawPos.position);
		MainAnimator.SetInteger ("Walk",1);
	}
	public void GoTo_Swing(){
		SatOnJhula = true;
		isWalking = true;
		_nma.SetDestination (SwingPos.position);
		MainAnimator.SetInteger ("Walk",1);
	}
	public void GoTo_Slide(){
		OnSlide = true;
		isWalking = true;
		_nma.SetDestination (SlidePos.position);
		MainAnimator.SetInteger ("Walk",1);
	}
	public void GoTo_SlippingTrack(){
		OnTrack = true;
		isWalking = true;
		_nma.SetDestination (SlippingTrackPos.position);
		MainAnimator.SetInteger ("Walk",1);
	}
	/// <summary>
	/// Spins RotateObjs at 160 degrees per second while CrouselRotate is true. Once CrouselRotate
	/// is cleared with userClicked set, it keeps spinning until the angle is near 115 degrees and
	/// then decelerates.
	/// </summary>
	private void LateUpdate(){
		if (CrouselRotate) {
			RotateObjs.Rotate (0f, Time.deltaTime * 160f, 0f);
		} else {
			if (userClicked) {
				// The tolerance is slightly more than one frame's step, so the angle cannot jump
				// past 115. At 60 fps the step is about 2.67 degrees and the tolerance about 2.68.
				if (Mathf.Abs (RotateObjs.localEulerAngles.y - 115f) > (Time.deltaTime * 161)) {
					RotateObjs.Rotate (0f, Time.deltaTime * 160f, 0f);
				} else {
					slowingDown = true;
					startAngle = RotateObjs.localEulerAngles.y;
					// The speed starts at 160 and drops by 25 each second. That takes about 6.4 s
					// and turns roughly 160²/(2·25) = 512 more degrees, so the rest angle depends
					// on this constant.
					timer = 160;
					userClicked = false;
				}
			}
		}
		if (slowingDown) {
			RotateObjs.Rotate (0f, Time.deltaTime * timer, 0f);
			timer -= Time.deltaTime * 25;
			if (timer <= 0) {
				StoppedRotating = true;
				slowingDown = false;
			}
		}
		// The same stop leads two ways: boarding if the child is not on a horse yet, or getting
		// off if ClimbedCrousel is set.
		if (StoppedRotating) {
			if (ClimbedCrousel) {
				StartCoroutine (StopCrousel ());
				StoppedRotating = false;
			} else {
				StartCoroutine (ClimbCrousel ());
				StoppedRotating = false;
			}
		}
	}

	void Swing(){
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (-17.94f, 4.65f, 73.63f), Animation2D.AnimationMode.Position, false, 0f, animCam, 3f, Vector3.one);
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (10f, 17.18f, 0f), Animation2D.AnimationMode.LocalEulerAngles,false, 0f, animCam, 3f, Vector3.one);
		SwingIndication.SetActive (true);
		// Sets the indication material's "_Effect" to 1.3. GoBackBtn sets it back to 0.6 when the
		// child leaves.
		SwingIndication.GetComponent<Renderer> ().material.SetFloat ("_Effect", 1.3f);
		ClimbedSwing = true;
		_nma.enabled = false;
		isActive = false;
		MainAnimator.SetInteger ("SeasawSit",0);
		MainAnimator.CrossFade ("IdlePosStanding",0f);
		// The child is parented to the swing seat so it moves with it. ClimbedSwing is already
		// true, so GoBackBtn can dismount at once.
		MainChar.transform.parent = CharJhula;
		MainChar.transform.position = SwingPos.position;
		MainChar.transform.localEulerAngles = new Vector3 (0f, 180f, 0f);
		MainAnimator.SetInteger ("Sit",1);
	}

	void Sea_Saw_Swing(){
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (-4f, 4f, 66f), Animation2D.AnimationMode.Position, false, 0f, animCam, 3f, Vector3.one);
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (10f, 22f, 0f), Animation2D.AnimationMode.LocalEulerAngles,false, 0f, animCam, 3f, Vector3.one);
		// Blend shape 5 is set to 100 for the ride. GoBackBtn resets it to 0 whatever the ride.
		MainSkinMesh.SetBlendShapeWeight (5, 100);
		MainChar.transform.parent = null;
		_nma.enabled = false;
		isActive = false;
		MainAnimator.SetInteger ("Sit",0);
		MainAnimator.CrossFade ("IdlePosStanding",0f);
		MainChar.transform.position = SeasawPos.position;
		MainAnimator.SetInteger ("SeasawSit",1);
		// The seesaw's animation is stopped and its board is turned to a fixed pose, so the child
		// can be placed on a still seat.
		SeasawAnimation.Stop ();
		Animation2D.DoAnimate (CharSeasaw, new Vector3(4, 270,0), Animation2D.AnimationMode.LocalEulerAngles,false,0f, animCam, 1f, Vector3.one);
		MainChar.transform.localEulerAngles = new Vector3 (0f, 0f, 0f);
		Animation2D.DoAnimate (MainChar.transform, new Vector3 (0f, -90f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false,0f, animCam, 2f, Vector3.one);
		// ClimbedSeasaw is set only when SeasawChild runs 2 s later, so GoBackBtn before then does
		// not dismount the seesaw.
		Invoke ("SeasawChild",2f);
	}
	void SeasawChild(){
		ClimbedSeasaw = true;
		MainChar.transform.parent = CharSeasaw;
		// The local offset is relative to CharSeasaw, so it depends on that seat's scale and
		// orientation.
		MainChar.transform.localPosition= new Vector3 (0f, -0.0042f, 0.015f);
		Animation2D.DoAnimate (MainChar.transform, new Vector3 (0f, 180f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false,0f, animCam, 0.1f, Vector3.one);
		SeasawAnimation.Play ();
	}

	void StandCrousel(){
		// Ignores the call while the carousel is already decelerating, so a second arrival cannot
		// restart the stop sequence.
		if (!slowingDown) {
			Animation2D.DoAnimate (MainCam.transform, new Vector3 (6f, 5f, 66f), Animation2D.AnimationMode.Position, false,0f, animCam, 3f, Vector3.one);
			Animation2D.DoAnimate (MainCam.transform, new Vector3 (10f, 28f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false,0f, animCam, 3f, Vector3.one);
			MainChar.transform.parent = null;
			MainAnimator.SetInteger ("Sit", 0);
			MainAnimator.SetInteger ("SeasawSit", 0);
			_nma.enabled = false;
			isActive = false;
			CrouselRotate = false;
			// Triggers the LateUpdate sequence that aligns near 115 degrees, decelerates, and then
			// starts ClimbCrousel.
			userClicked = true;
		}
	}

	/// <summary>
	/// Boarding takes about 8 s: place, 1 s, start the climb animation, 1 s, parent to the horse
	/// and glide into the seat, 3 s, restart the spin, 3 s, play a cheer.
	/// </summary>
	IEnumerator ClimbCrousel(){
		MainChar.transform.position = CrouselPos.position;
		MainChar.transform.localEulerAngles = new Vector3 (0f, 0f, 0f);
		yield return new WaitForSeconds (1f);
		MainAnimator.CrossFade ("IdlePosStanding",0f);
		MainAnimator.SetInteger ("CrouselClimb", 1);
		yield return new WaitForSeconds (1f);
		ClimbedCrousel = true;
		// Parenting to HorseParent makes the child turn with the carousel once CrouselRotate is
		// back on.
		MainChar.transform.parent = HorseParent;
		Animation2D.DoAnimate (MainChar.transform, new Vector3 (0.19f, -2.97f, -1.72f), Animation2D.AnimationMode.LocalPosition, false,0f, animCam, 1, Vector3.one);
		yield return new WaitForSeconds (3f);
		CrouselRotate = true;
		userClicked = false;
		yield return new WaitForSeconds (3f);
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.Yippie);
	}
	/// <summary>
	/// Started by LateUpdate after a GetoffCrousel stop. Walking comes back 2 s after the leave
	/// animation starts, and the spin and button collider 3 s after.
	/// </summary>
	IEnumerator StopCrousel(){
		yield return new WaitForSeconds (0f);
		MainAnimator.SetInteger ("CrouselClimb", 2);
		SatOnCrousel = false;
		Invoke ("NavmeshOn",2);
		yield return new WaitForSeconds (2f);
		MainChar.transform.parent = null;
		ClimbedCrousel = false;
		yield return new WaitForSeconds (1f);
		CrouselRotate = true;
		userClicked = false;
		// Undoes GoBackBtn disabling this collider, so the get-off button can't be pressed again
		// while the carousel is stopping.
		UIController.Instance.GetOffRidesBtn.GetComponent<Collider>().enabled = true;

	}
	void Trumpoline(){
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (-15.8f, 4f, 68.9f), Animation2D.AnimationMode.Position, false,0f, animCam, 3f, Vector3.one);
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (15f, 57.34431f, 0f), Animation2D.AnimationMode.LocalEulerAngles,false, 0f, animCam, 3f, Vector3.one);
		TrampolineAnimator.SetInteger ("Start",0);
		// The trampoline ignores raycasts until StartJumpAnim 8.35 s later, and ClimbedTrampoline
		// is only set then.
		TrampolineAnimator.gameObject.GetComponent<Collider>().enabled = false;
		Invoke ("StartJumpAnim",8.35f);
		_nma.enabled = false;
		isActive = false;
		MainChar.transform.parent = null;
		MainAnimator.SetInteger ("CrouselClimb", 0);
		MainAnimator.SetInteger ("Sit", 0);
		MainAnimator.SetInteger ("SeasawSit", 0);
		MainAnimator.CrossFade ("IdlePosStanding",0f);
		MainChar.transform.position = TrampolinePos.position;
		MainChar.transform.localEulerAngles = new Vector3 (0f, -90, 0f);
		MainAnimator.SetInteger ("Trampoline",1);
	}
	void StartJumpAnim(){
		ClimbedTrampoline = true;
		TrampolineAnimator.SetInteger ("Start",1);
		TrampolineAnimator.gameObject.GetComponent<Collider>().enabled = true;
	}

	void Slide(){
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (-20f, 4f, 64f), Animation2D.AnimationMode.Position, false,0f, animCam, 3f, Vector3.one);
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (10f, 0f, 0f), Animation2D.AnimationMode.LocalEulerAngles,false, 0f, animCam, 3f, Vector3.one);
		MainChar.transform.parent = null;
		_nma.enabled = false;
		isActive = false;
		MainChar.transform.localEulerAngles = new Vector3 (0, 150f, 0f);
		MainAnimator.SetInteger ("Slide",1);
		// The slide ends by a timer rather than GoBackBtn. OfftheSlide gives walking back itself,
		// because the slide has no Climbed flag.
		Invoke ("OfftheSlide",7.5f);
	}

	void SlidingTrack(){
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (-10f, 7f, 78f), Animation2D.AnimationMode.Position, false,0f, animCam, 3f, Vector3.one);
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (16f, 25f, 0f), Animation2D.AnimationMode.LocalEulerAngles,false, 0f, animCam, 3f, Vector3.one);
		// A second pair of camera targets is given after the first pair. It passes 3f in the
		// argument that the first pair leaves at 0f.
		Animation2D.DoAnimate (MainCam.transform,new Vector3(1.16f,9.58f,82.98f), Animation2D.AnimationMode.Position,false, 3f, animCam, 3f, Vector3.one);
		Animation2D.DoAnimate (MainCam.transform,new Vector3(24.69964f,8.550292f,4.021347f), Animation2D.AnimationMode.LocalEulerAngles,false, 3f, animCam, 3f, Vector3.one);
		MainChar.transform.parent = null;
		_nma.enabled = false;
		isActive = false;
		MainChar.transform.localEulerAngles = new Vector3 (0, 90f, 0f);
		MainAnimator.CrossFade ("IdlePosStanding",0f);
		// Walking only comes back through the public GetoffSlippingTrack.
		MainAnimator.SetInteger ("SlippingTrack",1);
	}
	void OfftheSlide(){
		RandomPos();
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (-2f, 10.5f, 46f), Animation2D.AnimationMode.Position, false,0f, animCam, 5f, Vector3.one);
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (10f, 0f, 0f), Animation2D.AnimationMode.LocalEulerAngles,false, 0f, animCam, 5f, Vector3.one);
		OnSlide = false;
		MainAnimator.SetInteger ("Slide", 0);
		MainAnimator.CrossFade ("IdlePosStanding",0f);
		_nma.enabled = true;
		isActive = true;
	}

	void GetoffTrampoline(){
		Ontrampoline = false;
		ClimbedTrampoline = false;
		// Value 2 on the Trampoline parameter starts the leave animation. Navigation comes back 8
		// s later so the child doesn't walk off mid-animation.
		MainAnimator.SetInteger ("Trampoline",2);
		TrampolineAnimator.SetInteger ("Start",0);
		Invoke ("NavmeshOn",8f);
	}
	void GetoffSeasaw(){
		SatOnSeasaw = false;
		ClimbedSeasaw = false;
		MainAnimator.SetInteger ("SeasawSit",2);
		SeasawAnimation.Stop ();
		MainChar.transform.parent = null;
		Animation2D.DoAnimate (CharSeasaw, new Vector3 (4f, 270f, 0), Animation2D.AnimationMode.LocalEulerAngles, false,0f, animCam,1f, Vector3.one);
		Animation2D.DoAnimate (MainChar.transform, new Vector3 (0f, 0f, 0f), Animation2D.AnimationMode.LocalEulerAngles, false,0f, animCam, 2f, Vector3.one);
		// Moves the child back to SeasawPos in world space after it is unparented from the seat.
		Animation2D.DoAnimate (MainChar.transform, SeasawPos.position, Animation2D.AnimationMode.Position, false,0f, animCam, 2f, Vector3.one);
		Invoke ("NavmeshOn",3f);
		// The seesaw's own animation restarts only after the child has stepped off.
		Invoke ("StartSeaSawAgain",3f);
	}
	void StartSeaSawAgain(){
		SeasawAnimation.Play ();
	}
	void GetoffSwing(){
		// Resets Swing_Manager's factor before the child leaves the swing.
		Swing_Manager.Instance.factor = 0f;
		SatOnJhula = false;
		ClimbedSwing = false;
		MainAnimator.SetInteger ("Jhula",2);
		MainAnimator.SetInteger ("Sit",0);
		Invoke ("NavmeshOn",2f);
	}

	public void GetoffSlippingTrack(){
		RandomPos();
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (-2f, 10.5f, 46f), Animation2D.AnimationMode.Position, false,0f, animCam, 5f, Vector3.one);
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (10f, 0f, 0f), Animation2D.AnimationMode.LocalEulerAngles,false, 0f, animCam, 5f, Vector3.one);
		OnTrack = false;
		Invoke ("NavmeshOn",0.1f);
	}
	void NavmeshOn(){
		_nma.enabled = true;
		isActive = true;
	}
	void GetoffCrousel(){
		// Only starts the LateUpdate stop sequence. ClimbedCrousel is still true, so that sequence
		// ends in StopCrousel instead of boarding.
		userClicked = true;
		CrouselRotate = false;
	}
	/// <summary>
	/// Runs each dismount whose Climbed flag is set. A ride still in its approach or boarding step,
	/// before its flag is set, is not dismounted.
	/// </summary>
	public void GoBackBtn(){
		UIController.Instance.GetOffRidesBtn.SetActive (false);
		RandomPos();
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (-2f, 10.5f, 46f), Animation2D.AnimationMode.Position, false,0f, animCam, 5f, Vector3.one);
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (10f, 0f, 0f), Animation2D.AnimationMode.LocalEulerAngles,false, 0f, animCam, 5f, Vector3.one);
		MainSkinMesh.SetBlendShapeWeight (5, 0f);
		if (ClimbedTrampoline) {
			GetoffTrampoline ();
		}
		if (ClimbedSeasaw) {
			GetoffSeasaw ();
		}
		if (ClimbedSwing) {
			SwingIndication.SetActive (false);
			SwingIndication.GetComponent<Renderer> ().material.SetFloat ("_Effect", 0.6f);
			GetoffSwing ();
		}
		if (ClimbedCrousel) {
			GetoffCrousel();
			UIController.Instance.GetOffRidesBtn.GetComponent<Collider>().enabled = false;
		}
	}
	// Update is called once per frame
	void Update () {
		// Runs every frame even during rides, while Walking below is gated by isActive.
		this.ProcessInput (MainCam);
		if (isActive) {
			Walking ();
		}
	}

	public void GoToNext(){
		AudioManagerScript.Instance.ExtraSoundSource.clip =null;
		AudioManagerScript.Instance.ExtraSoundSource.loop = false;
		AudioManagerScript.Instance.ExtraSoundSource.Stop ();
		// Fades the Next button to half alpha. Start restores full alpha the next time the scene
		// starts.
		UIController.Instance.Next.GetComponent<Renderer> ().material.SetColor ("_Color", new Color (1f, 1f, 1f, 0.5f));
		UIController.Instance.GetOffRidesBtn.SetActive (false);
		UIController.Instance.callthis ("SchoolStreet");
		// Static, so it survives the scene change to "SchoolStreet".
		PlaygroundPlayed = true;
	}

	void RandomPos(){
		// Draws 0 to 5 until the value differs from the last one. Two points in a row are never
		// the same, and the loop ends quickly because five of the six values are accepted.
		do {
			Random_id = Random.Range (0, 6);
		} while (Random_id == Random_id_previous);
		IndicationParticles.transform.position = RandomPosOfParticles [Random_id];
		IndicationParticles.Play ();
		Random_id_previous = Random_id;
	}
}
