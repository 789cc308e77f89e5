/*
 * Runs the canteen scene from start to finish. The chosen kid walks to the counter, climbs the
 * stairs and picks a dish from a menu panel. The kid then carries the plate to a table and eats
 * it, and can finally leave through the door. Each step is a public Action_ method or a coroutine
 * that ends by enabling the collider or hint object for the next step: stand, menu card, food pick
 * and close, eating (driven by CanteenFood through CanEat and AteFood), then the exit door.
 * Movement and camera moves are Animation2D tweens, and WaitForSeconds pauses keep later steps
 * behind them.
 */
using UnityEngine;
using PRIDALIN;
using System.Collections;

public class Canteen : MonoBehaviour {

	/// <summary>
	/// Set in Start so that CanteenFood can read CanEat, IndicationFood and MainCharAnimator, and
	/// can call AteFood.
	/// </summary>
	public static Canteen Instance;
	public Camera MainCam;
	public Camera UICam;
	public PRIDALINAnimationCurve animCam;
	public PRIDALINAnimationCurve simpleCurve;
	public PRIDALINAnimationCurve CharCurve;
	public Transform ExitDoor;
	public GameObject[] CharacterGO;
	public Animator[] CharacterAnimator;
	public GameObject MainCharacter;
	public Transform ReachStand;
	public GameObject UIFood;
	public Animator MainCharAnimator;
	/// <summary>
	/// StandColl and MenuColl are switched on and off to control which counter step can be tapped.
	/// StandColl is turned on when the walk ends, and MenuColl is turned on by Action_Stand.
	/// </summary>
	public Transform StandColl, MenuColl;
	/// <summary>
	/// True while the food menu panel is open. Update reads it to choose the camera that input goes
	/// through.
	/// </summary>
	public bool UIMenu;
	public Transform Stamp, StartPosStamp, OkStamp;
	public Transform[] OkPos;
	/// <summary>
	/// 0 means no dish has been picked yet. The four food actions set it to 1 to 4, and PlateNull
	/// shows FoodItems[SelectedFood - 1].
	/// </summary>
	public int SelectedFood;
	public Animator ChefAnimator;
	public Transform Plate, PlatePos;
	public GameObject[] FoodItems;
	public Transform CharPosWithPlate, SitWithPlatePos, SitPos;
	public GameObject Chest;
	public GameObject PlatePosTable;
	
	/// <summary>
	/// Set true at the end of PlateNull and set false by CanteenFood when the dish is finished.
	/// CanteenFood ignores grabs and drags while it is false.
	/// </summary>
	public bool CanEat;
	public GameObject IndicationStairs, IndicationFood, Door;
	public ParticleSystem DoorIndication;

	public SkinnedMeshRenderer[] KidsRenderer;
	public SkinnedMeshRenderer[] Eyelashes;
	public SkinnedMeshRenderer KidMeshRenderer;
	public ParticleSystem CompletionParticle;
	
	void Start(){
		// Kept off until StartWalking finishes, so the stand can't be used while the kid is still
		// walking.
		StandColl.GetComponent<Collider>().enabled = false;
		Instance = this;
		SelectedFood = 0;
		// PlateNull and AfterAteFood tween the camera back to this same pose.
		MainCam.transform.position = new Vector3(0, 5f, 19f);
		MainCam.transform.localEulerAngles = new Vector3(10f, 0, 0);

		// CharacterNo is 1-based, so character 2 uses element 1 of CharacterGO, CharacterAnimator
		// and KidsRenderer. These arrays must line up by index.
		CharacterGO [CharacterSelection.CharacterNo - 1].SetActive (true);
		MainCharacter = CharacterGO [CharacterSelection.CharacterNo - 1];
		MainCharAnimator = CharacterAnimator [CharacterSelection.CharacterNo - 1];
		KidMeshRenderer = KidsRenderer [CharacterSelection.CharacterNo - 1];
		
		StartCoroutine (StartWalking ());
		// PlateNull later parents the plate to this object so that the plate follows the kid.
		Chest = GameObject.FindGameObjectWithTag ("Chest");
		StartCoroutine (Eye_Blink ());
	}
	
	/// <summary>
	/// Raises blend shapes 0 and 2 over ten frames (weights 0, 10, ... 90), then snaps them back to
	/// 0. It then waits 2 seconds and starts itself again, so blinking repeats while the object is
	/// active.
	/// </summary>
	IEnumerator Eye_Blink(){
		for (int i = 0; i <= 90; i +=10){
			KidMeshRenderer.SetBlendShapeWeight (0, i);
			KidMeshRenderer.SetBlendShapeWeight(2, i);

			// Eyelash meshes are only driven for characters 1 to 3.
			if (CharacterSelection.CharacterNo < 4) {
				Eyelashes [CharacterSelection.CharacterNo - 1].SetBlendShapeWeight (0, i);
				Eyelashes [CharacterSelection.CharacterNo - 1].SetBlendShapeWeight (1, i);
			}

			yield return null;
		}
		KidMeshRenderer.SetBlendShapeWeight (0, 0);
		KidMeshRenderer.SetBlendShapeWeight(2, 0);
		if (CharacterSelection.CharacterNo < 4) {
			Eyelashes [CharacterSelection.CharacterNo - 1].SetBlendShapeWeight (0, 0);
			Eyelashes [CharacterSelection.CharacterNo - 1].SetBlendShapeWeight (1, 0);
		}

		yield return new WaitForSeconds (2f);
		StartCoroutine ("Eye_Blink");
	}
	IEnumerator StartWalking(){
		yield return new WaitForSeconds (2);
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.LunchTime);
		Animation2D.DoAnimate(MainCharacter.transform, ReachStand.position, Animation2D.AnimationMode.Position, false, 0 , animCam, 5f, Vector3.one);
		Animation2D.DoAnimate(MainCharacter.transform, new Vector3(0, 270f, 0), Animation2D.AnimationMode.LocalEulerAngles, false, 4f, animCam, 1f, Vector3.one);
		MainCharAnimator.SetInteger ("Walking", 1);
		// The 4.8 second wait lets the 5 second walk tween nearly finish before the walk animation
		// stops and the camera swings toward the counter. The stair hint and StandColl come on
		// after the 2 second camera move.
		yield return new WaitForSeconds (4.8f);
		MainCharAnimator.SetInteger ("Walking", 0);
		Animation2D.DoAnimate(MainCam.transform, new Vector3(-2.2f, 5f, 37f), Animation2D.AnimationMode.Position, false, 0 , simpleCurve, 2f, Vector3.one);
		Animation2D.DoAnimate(MainCam.transform, new Vector3(15, 15, 0), Animation2D.AnimationMode.LocalEulerAngles, false, 0, simpleCurve, 2f, Vector3.one);
		yield return new WaitForSeconds (2f);
		IndicationStairs.SetActive (true);
		StandColl.GetComponent<Collider>().enabled = true;
	}
	
	
	// Update is called once per frame
	void Update () {
		// Input goes through UICam while the menu panel is open and through MainCam otherwise.
		if (UIMenu) {
			this.ProcessInput (UICam);
		} else {
			this.ProcessInput (MainCam);
		}
	}
	/// <summary>
	/// Final step, available once AfterAteFood enables the door collider. The collider is turned
	/// off at once so that a second tap can't call callthis again.
	/// </summary>
	public void Action_ExitDoor(){
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
		DoorIndication.Stop ();
		Door.GetComponent<Collider> ().enabled = false;
		UIController.Instance.callthis ("PlayGround");
	}
	/// <summary>
	/// Lifts the kid onto the stairs with two overlapping position tweens. It then swaps the stand
	/// collider for the menu collider and moves the stair hint to a new position.
	/// </summary>
	public void Action_Stand(){
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
		IndicationStairs.SetActive (false);
		StandColl.GetComponent<Collider>().enabled = false;
		Animation2D.DoAnimate(MainCharacter.transform, MainCharacter.transform.position + new Vector3(0, .2f, 0), Animation2D.AnimationMode.Position, false, 0 , simpleCurve, .5f, Vector3.one);
		Animation2D.DoAnimate(MainCharacter.transform, MainCharacter.transform.position + new Vector3(-.6f, .2f, 0), Animation2D.AnimationMode.Position, false, .3f , simpleCurve, 1f, Vector3.one);
		MainCharAnimator.SetInteger ("ClimbStairs", 1);
		MenuColl.GetComponent<Collider>().enabled = true;
		IndicationStairs.SetActive (true);
		IndicationStairs.transform.position = new Vector3 (0.05f, 3.22f, 44.8f);
	}
	/// <summary>
	/// Opens the food menu. MenuColl is turned off while the panel is up, and the button bar stays
	/// hidden until Action_CloseBtn.
	/// </summary>
	public void Action_MenuCard(){
		AudioManagerScript.Instance.ExtraSoundSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
		UIController.Instance.AllBtns.SetActive (false);
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.SomethingGood);
		UIMenu = true;
		MenuColl.GetComponent<Collider> ().enabled = false;
		UIFood.SetActive (true);
	}
	public void Action_CloseBtn(){
		AudioManagerScript.Instance.ExtraSoundSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
		UIController.Instance.AllBtns.SetActive (true);
		MenuColl.GetComponent<Collider> ().enabled = true;
		UIFood.SetActive (false);
		UIMenu = false;
		// With no dish picked, the menu just closes and MenuColl stays on so the menu can be
		// reopened. With a dish picked, MenuColl is turned off again and the serving sequence
		// starts, so the menu can't be reopened.
		if (SelectedFood > 0) {
			IndicationStairs.SetActive (false);
			AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.CanIHaveThis);
			MenuColl.GetComponent<Collider> ().enabled = false;
			ChefAnimator.SetInteger("PickDish", 1);
			StartCoroutine (PlateNull ());
		}
	}
	/// <summary>
	/// Shows only the chosen dish among the first four FoodItems; for example, SelectedFood 3
	/// leaves only FoodItems[2] visible. This needs at least four FoodItems and a SelectedFood of 1
	/// to 4.
	/// </summary>
	IEnumerator PlateNull(){
		for (int i=0; i<4; i++) {
			FoodItems[i].SetActive(false);
		}
		FoodItems [SelectedFood-1].SetActive (true);
		yield return new WaitForSeconds(1.8f);
		// The plate is unparented so that it can tween to PlatePos in world space. A second later
		// it is parented to Chest and tweened in local space, so it rides along with the kid.
		Plate.parent = null;
		Animation2D.DoAnimate(Plate, PlatePos.position, Animation2D.AnimationMode.Position, false, 0 , simpleCurve,.5f, Vector3.one);
		MainCharAnimator.SetInteger ("TakeTray", 1);
		Animation2D.DoAnimate(Plate, PlatePos.position+ new Vector3(0, 0, -.5f), Animation2D.AnimationMode.Position, false, .5f , simpleCurve,.5f, Vector3.one);
		yield return new WaitForSeconds(1f);
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ILooksYummy);
		Plate.parent = Chest.transform;
		Animation2D.DoAnimate(Plate, new Vector3(0.027f, -0.159f, 0.976f), Animation2D.AnimationMode.LocalPosition, false, 0 , simpleCurve,.3f, Vector3.one);
		Plate.transform.localEulerAngles = new Vector3(6.000123f, 37.16124f, 8.386003f);
		MainCharAnimator.SetInteger ("WalkStairs", 1);
		Animation2D.DoAnimate(MainCharacter.transform, MainCharacter.transform.position + new Vector3(-3, 0, 0), Animation2D.AnimationMode.Position, false, 0 , simpleCurve,2.4f, Vector3.one);
		yield return new WaitForSeconds(2.3f);
		MainCharAnimator.SetInteger ("WalkStairs", 0);
		MainCharAnimator.CrossFade ("climbing down", 0);
		Animation2D.DoAnimate(MainCharacter.transform, MainCharacter.transform.position + new Vector3(0, 0, 0), Animation2D.AnimationMode.Position, false, 0 , simpleCurve,.1f, Vector3.one);
		Animation2D.DoAnimate(MainCharacter.transform, MainCharacter.transform.position + new Vector3(-.5f, 0, 0), Animation2D.AnimationMode.Position, false, 0 , simpleCurve,1f, Vector3.one);
		yield return new WaitForSeconds (1);
		// The camera returns to the starting pose while the kid keeps moving left.
		Animation2D.DoAnimate(MainCam.transform, new Vector3 (0, 5f, 19), Animation2D.AnimationMode.Position, false, 0, animCam, 3, Vector3.one);
		Animation2D.DoAnimate(MainCam.transform, new Vector3 (10, 0, 0), Animation2D.AnimationMode.LocalEulerAngles, false, 0, animCam, 3, Vector3.one);


		Animation2D.DoAnimate(MainCharacter.transform, MainCharacter.transform.position + new Vector3(-3, 0, 0), Animation2D.AnimationMode.Position, false, 0 , simpleCurve,2.4f, Vector3.one);
		yield return new WaitForSeconds(2.3f);
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.ILoveThis);
		MainCharAnimator.SetInteger ("ClimbStairs", 0);
		// The kid tweens to the seat over 5 seconds, and the 4.5 second wait ends just before that
		// tween finishes.
		Animation2D.DoAnimate (MainCharacter.transform, SitWithPlatePos.position, Animation2D.AnimationMode.Position, false, 0, CharCurve, 5, Vector3.one);
		Animation2D.DoAnimate (MainCharacter.transform, new Vector3 (0, -230f, 0), Animation2D.AnimationMode.LocalEulerAngles, false, 0, simpleCurve, 2f, Vector3.one);
		yield return new WaitForSeconds (4.5f);
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.LetMeSit);
		MainCharAnimator.CrossFade ("Idle with plate", 0);
		// The plate is unparented again so it can be set down at PlatePosTable on its own. The kid
		// then moves to SitPos.
		Plate.parent = null;
		MainCharAnimator.SetInteger ("DropTray", 1);
		Animation2D.DoAnimate (Plate.transform, PlatePosTable.transform.position, Animation2D.AnimationMode.Position, false, 0, simpleCurve, 1, Vector3.one);
		Animation2D.DoAnimate (Plate.transform, new Vector3(0, 180, 0), Animation2D.AnimationMode.LocalEulerAngles, false, 0, simpleCurve, 1, Vector3.one);
		Animation2D.DoAnimate (MainCharacter.transform, SitPos.position, Animation2D.AnimationMode.Position, false, 1, simpleCurve, 1, Vector3.one);
		Animation2D.DoAnimate (MainCharacter.transform, new Vector3(0, 180, 0), Animation2D.AnimationMode.LocalEulerAngles, false, 1, simpleCurve, 1, Vector3.one);
		yield return new WaitForSeconds(1f);
		IndicationFood.SetActive (true);
		
		Animation2D.DoAnimate(MainCam.transform, new Vector3(3.7f, 2.26f, 35.57f), Animation2D.AnimationMode.Position, false, 0 , simpleCurve, 2, Vector3.one);
		Animation2D.DoAnimate(MainCam.transform, new Vector3(5, 0, 0), Animation2D.AnimationMode.LocalEulerAngles, false, 0 , simpleCurve, 2, Vector3.one);
		yield return new WaitForSeconds(2.5f);
		// Eating is allowed only after the 2 second camera tween to the table and half a second
		// more.
		CanEat = true;
	}
	/// <summary>
	/// The four food actions differ only in the OkPos index and the SelectedFood value, so OkPos
	/// needs four entries. The stamp tweens to the chosen slot and back. OkStamp is moved to a
	/// fixed point and its tweens are cleared before it tweens to the slot, so a quick second pick
	/// restarts it. InputX is turned off for 1 second, until the Invoke of InputEnable.
	/// </summary>
	public void Action_Burger(){
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.TapBag);
		Animation2D.DoAnimate (Stamp, OkPos [0].position, Animation2D.AnimationMode.Position, false, 0, simpleCurve, .5f, Vector3.one);
		Animation2D.DoAnimate (Stamp, StartPosStamp.position, Animation2D.AnimationMode.Position, false, 0.5f, simpleCurve, .5f, Vector3.one);
		OkStamp.transform.position = new Vector3(-16, 0, 10);
		Animation2D.StopAndRemoveAllAnimations (OkStamp);
		Animation2D.DoAnimate (OkStamp, OkPos [0].position, Animation2D.AnimationMode.Position, false, 0.4f, simpleCurve, .1f, Vector3.one);
		SelectedFood = 1;
		InputX.enabled = false;
		Invoke ("InputEnable", 1);
	}
	public void Action_Hotdog(){
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.TapBag);
		Animation2D.DoAnimate (Stamp, OkPos [1].position, Animation2D.AnimationMode.Position, false, 0, simpleCurve, .5f, Vector3.one);
		Animation2D.DoAnimate (Stamp, StartPosStamp.position, Animation2D.AnimationMode.Position, false, 0.5f, simpleCurve, .5f, Vector3.one);
		OkStamp.transform.position = new Vector3(-16, 0, 10);
		Animation2D.StopAndRemoveAllAnimations (OkStamp);
		Animation2D.DoAnimate (OkStamp, OkPos [1].position, Animation2D.AnimationMode.Position, false, 0.4f, simpleCurve, .1f, Vector3.one);
		SelectedFood = 2;
		InputX.enabled = false;
		Invoke ("InputEnable", 1);
	}
	public void Action_Cake(){
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.TapBag);
		Animation2D.DoAnimate (Stamp, OkPos [2].position, Animation2D.AnimationMode.Position, false, 0, simpleCurve, .5f, Vector3.one);
		Animation2D.DoAnimate (Stamp, StartPosStamp.position, Animation2D.AnimationMode.Position, false, 0.5f, simpleCurve, .5f, Vector3.one);
		OkStamp.transform.position = new Vector3(-16, 0, 10);
		Animation2D.StopAndRemoveAllAnimations (OkStamp);
		Animation2D.DoAnimate (OkStamp, OkPos [2].position, Animation2D.AnimationMode.Position, false, 0.4f, simpleCurve, .1f, Vector3.one);
		SelectedFood = 3;
		InputX.enabled = false;
		Invoke ("InputEnable", 1);
	}
	public void Action_Pizza(){
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.TapBag);
		Animation2D.DoAnimate (Stamp, OkPos [3].position, Animation2D.AnimationMode.Position, false, 0, simpleCurve, .5f, Vector3.one);
		Animation2D.DoAnimate (Stamp, StartPosStamp.position, Animation2D.AnimationMode.Position, false, 0.5f, simpleCurve, .5f, Vector3.one);
		OkStamp.transform.position = new Vector3(-16, 0, 10);
		Animation2D.StopAndRemoveAllAnimations (OkStamp);
		Animation2D.DoAnimate (OkStamp, OkPos [3].position, Animation2D.AnimationMode.Position, false, 0.4f, simpleCurve, .1f, Vector3.one);
		SelectedFood = 4;
		InputX.enabled = false;
		Invoke ("InputEnable", 1);
	}
	void InputEnable(){
		InputX.enabled = true;
	}

	/// <summary>
	/// Called by CanteenFood once the dish is eaten. The coroutine runs on Canteen, so it keeps
	/// going after the food object is deactivated.
	/// </summary>
	public void AteFood(){
		StartCoroutine (AfterAteFood ());
	}
	/// <summary>
	/// After a 1 second pause, turns on the exit door collider and its particle hint. It also puts
	/// the kid back in the standing idle and returns the camera to the starting pose.
	/// </summary>
	IEnumerator AfterAteFood(){
		yield return new WaitForSeconds (1);
		AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.IMFullNw);
		Door.GetComponent<Collider> ().enabled = true;
		DoorIndication.Play ();
		MainCharAnimator.SetInteger ("ClimbStairs", 0);
		MainCharAnimator.CrossFade ("IdlePosStanding", 0);
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (0, 5f, 19), Animation2D.AnimationMode.Position, false, 0, simpleCurve, 3, Vector3.one);
		Animation2D.DoAnimate (MainCam.transform, new Vector3 (10, 0, 0), Animation2D.AnimationMode.LocalEulerAngles, false, 0, simpleCurve, 3, Vector3.one);
	}
}
