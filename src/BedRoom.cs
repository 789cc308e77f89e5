/*
 * Runs the bedroom part of a daily routine for the character chosen in CharacterSelection.
 * OnEnable shows that character and wires up its animator and meshes. Start then picks one of
 * three openings from the static flags StreetView.BackHome and Bathroom.LegsDone. Taps on scene
 * objects reach the public Action_ methods by name through ButtonScript, and each step turns on
 * the collider and particle cue for the next one. Invoke and coroutine waits set the timing
 * between steps. The morning path runs alarm, wake-up, then door to the bathroom; the dressed path
 * runs wardrobe, bag, books, then door to the kitchen; the evening path goes to bed and starts the
 * morning sequence again.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class BedRoom : MonoBehaviour {
	/// <summary>
	/// This array, ListOfEyelash, ListOfCharacter, ListOfAnimators and DressMat are all indexed by
	/// CharacterSelection.CharacterNo - 1, so CharacterNo 1 maps to element 0; OnEnable walks five
	/// characters, so ListOfCharacter needs at least five entries.
	/// </summary>
	public SkinnedMeshRenderer[] ListofSkinMesh;
	public SkinnedMeshRenderer[] ListOfEyelash;
	/// <summary>
	/// OnEnable sets this to the selected character's entry from ListofSkinMesh; every blend shape
	/// change on the body in this class goes through it.
	/// </summary>
	public SkinnedMeshRenderer BoySkinMesh;
	public SkinnedMeshRenderer BlanketMesh;

	public GameObject[] ListOfCharacter;
	public GameObject CharacterGO;
	public Animator[] ListOfAnimators;
	public Animator BedroomAnimator;
	public Animator BagAnimator;
	public Transform AlarmClock;
	public Transform DoorTrans;
	public Camera MainCam;
	public PRIDALINAnimationCurve animCam;

	public ParticleSystem AlarmParticle;
	public ParticleSystem DoorParticle;
	public ParticleSystem WardrobeParticle;
	public ParticleSystem DressUpParticle;
	public ParticleSystem BagParticle;
	public ParticleSystem BedIndication; 


	
	/// <summary>
	/// Holds the first BedRoom that was enabled; OnEnable uses it to keep a single character across
	/// scene loads.
	/// </summary>
	public static BedRoom Instance;


	public RuntimeAnimatorController BedroomAnimatorController;

	public Transform DressDoorTrans,ClosetTrans1,ClosetTrans2;

	public GameObject NightDress,SchoolDress,Shoes;
	public Transform DressTrans;

	public SkinnedMeshRenderer EyelashSkinMesh;

	/// <summary>
	/// Loop flag for RotateChar: Action_DressGO sets it and StopRotation clears it three seconds
	/// later, which ends the spin.
	/// </summary>
	bool RotateCharacterBool;
	public GameObject ChangeDressParticles;

	public Material[] DressMat;
	public GameObject[] DressObj;

	public Transform bagtrans;
	/// <summary>
	/// Action_bag sets this to true when the bag is tapped open.
	/// </summary>
	public bool BagOpened;
	public Transform DressUpPos;
	public Transform BagIndication;
	public Transform BacktobedPos;

	public GameObject IndicationKid;
	public GameObject BedCollider,FootStand;


	void OnEnable(){
		// All five character objects are hidden first, so after the next line only the selected
		// one is active.
		for(int a=0;a<5;a++){
			ListOfCharacter[a].SetActive(false);
		}
		FootStand.SetActive (false);
		ListOfCharacter[CharacterSelection.CharacterNo-1].SetActive(true);
		CharacterGO = ListOfCharacter[CharacterSelection.CharacterNo-1];
		BedroomAnimator = ListOfAnimators[CharacterSelection.CharacterNo-1];
		BedroomAnimator.runtimeAnimatorController = BedroomAnimatorController;
		BoySkinMesh = ListofSkinMesh[CharacterSelection.CharacterNo-1];
		EyelashSkinMesh =ListOfEyelash[CharacterSelection.CharacterNo-1];
		// Both dress objects take the selected character's material; for example, CharacterNo 3
		// gives DressMat[2].
		for(int a=0;a<2;a++){
			DressObj[a].GetComponent<Renderer>().material = DressMat[CharacterSelection.CharacterNo-1];
		}
		
		// Only the first enabled BedRoom marks its character to survive scene loads. A later,
		// different BedRoom destroys its own character and returns here, skipping the tag lookups
		// and Start below.
		if(Instance == null){
			Instance = this;
			DontDestroyOnLoad(CharacterGO);
		}else if(Instance != this){
			Destroy(CharacterGO);
			return;
		}
		BedroomAnimator.runtimeAnimatorController = BedroomAnimatorController;

		// The dresses and shoes are found by tag at run time; SchoolDress and Shoes stay hidden
		// until Action_DressGO swaps them in.
		NightDress = GameObject.FindGameObjectWithTag("NightDress");
		SchoolDress = GameObject.FindGameObjectWithTag("SchoolDress");

		SchoolDress.SetActive(false);
		Shoes = GameObject.FindGameObjectWithTag("Shoes");
		Shoes.SetActive(false);
		// Start is called here by hand as well as by Unity; only the first call sets the state up.
		Start();
	}

	


	bool Started;

	void Start() {
		if(Started)
			return;
		Started = true;
		// Evening return: eyes open, character standing at (5,0,21) facing 270 degrees, and the
		// bed cue and collider enabled so that Action_Bed is the next step.
		if(StreetView.BackHome){
			FootStand.SetActive (true);
			BedIndication.Play();
			BedCollider.GetComponent<Collider>().enabled = true;
			BoySkinMesh.SetBlendShapeWeight(0,0);
			BoySkinMesh.SetBlendShapeWeight(2,0);
			BoySkinMesh.SetBlendShapeWeight(3,0);
			EyelashSkinMesh.SetBlendShapeWeight(0,0);
			EyelashSkinMesh.SetBlendShapeWeight(1,0);
			BedroomAnimator.CrossFade("IdlePosStanding",0f);
			MainCam.transform.position = new Vector3 (0, 5, 11);
			CharacterGO.transform.position = new Vector3 (5, 0, 21);
			CharacterGO.transform.localEulerAngles = new Vector3 (0, 270, 0);
		}else if(!Bathroom.LegsDone){
			BoySkinMesh.SetBlendShapeWeight(0,100f);
			BoySkinMesh.SetBlendShapeWeight(2,100f);
			BoySkinMesh.SetBlendShapeWeight(3,70f);
			// Eyelash blend shapes are changed only for CharacterNo 1 to 3, here and in Eye_Blink.
			if(CharacterSelection.CharacterNo<4){
				EyelashSkinMesh.SetBlendShapeWeight(0,0);
				EyelashSkinMesh.SetBlendShapeWeight(1,0);
			}
			MainCam.transform.position = new Vector3 (0, 5, 17);
			CharacterGO.transform.position = new Vector3 (0.149f, 1.4f, 27.69f);
			Animation2D.DoAnimate(MainCam.transform, new Vector3(2.41f,3.19f,24.64f), Animation2D.AnimationMode.Position, false, 2, animCam, 2f,Vector3.one);
							Animation2D.DoAnimate(MainCam.transform, new Vector3(16,310,0), Animation2D.AnimationMode.LocalEulerAngles, false, 2, animCam, 2f,Vector3.one);
			Invoke("ChangeCam",4f);

		}else{
			DressDoorTrans.GetComponent<Collider>().enabled = true;
			WardrobeParticle.Play();
			AlarmParticle.Stop();
			AlarmClock.GetComponent<Collider>().enabled = false;
			

			BoySkinMesh.SetBlendShapeWeight(0,0);
			BoySkinMesh.SetBlendShapeWeight(2,0);
			BoySkinMesh.SetBlendShapeWeight(3,0);
			EyelashSkinMesh.SetBlendShapeWeight(0,0);
			EyelashSkinMesh.SetBlendShapeWeight(1,0);
			BedroomAnimator.CrossFade("IdlePosStanding",0f);
			MainCam.transform.position = new Vector3 (0, 5, 11);
			CharacterGO.transform.position = new Vector3 (5, 0, 21);
			CharacterGO.transform.localEulerAngles = new Vector3 (0, 270, 0);
			StartCoroutine("Eye_Blink");
		}
		// Change Next Image ALpha
		UIController.Instance.Next.GetComponent<Renderer>().material.SetColor("_Color", new Color(1, 1, 1 , 0.5f));

		Invoke("DelayStart",0.2f);

	}

	void DelayStart(){
	}

	/// <summary>
	/// One blink ramps the weights 0, 10, ..., 90 over ten frames, snaps them back to 0, waits two
	/// seconds and starts a new copy by name, so it repeats until coroutines on this object are
	/// stopped.
	/// </summary>
	IEnumerator Eye_Blink(){
		for(int a=0;a<=90;a+=10){
			BoySkinMesh.SetBlendShapeWeight(0,a);
			BoySkinMesh.SetBlendShapeWeight(2,a);
			if(CharacterSelection.CharacterNo<4){
				EyelashSkinMesh.SetBlendShapeWeight(0,a);
				EyelashSkinMesh.SetBlendShapeWeight(1,a);
			}
			yield return null;
		}
		BoySkinMesh.SetBlendShapeWeight(0,0);
		BoySkinMesh.SetBlendShapeWeight(2,0);
		if(CharacterSelection.CharacterNo<4){
			EyelashSkinMesh.SetBlendShapeWeight(0,0);
			EyelashSkinMesh.SetBlendShapeWeight(1,0);
		}
		yield return new WaitForSeconds(2f);
		StartCoroutine("Eye_Blink");
	}

	/// <summary>
	/// Rocks the clock to 30, 0, -30, then 0 degrees in 0.1 s steps, 0.4 s per swing, and queues
	/// another swing until AlarmClicked is set, so a tap ends it after the current swing.
	/// </summary>
	IEnumerator AlarmRotate(){
		yield return new WaitForSeconds(0.1f);		
		AlarmClock.localEulerAngles = new Vector3(30,0,0);
		yield return new WaitForSeconds(0.1f);		
		AlarmClock.localEulerAngles = new Vector3(0,0,0);
		yield return new WaitForSeconds(0.1f);		
		AlarmClock.localEulerAngles = new Vector3(-30,0,0);
		yield return new WaitForSeconds(0.1f);
		AlarmClock.localEulerAngles = new Vector3(0,0,0);

		if(!AlarmClicked)
			StartCoroutine(AlarmRotate());
	}

	/// <summary>
	/// Loops the alarm on the shared ObjSource and enables the clock collider, so a tap on the
	/// clock reaches Action_Table_Alarm_Watch.
	/// </summary>
	void ChangeCam(){
		
		AudioManagerScript.Instance.ObjSource.loop = true;
		AudioManagerScript.Instance.ObjSource.clip = AudioManagerScript.Instance.AlarmClip;
		AudioManagerScript.Instance.ObjSource.Play();

		StartCoroutine(AlarmRotate());
		AlarmClock.GetComponent<Collider>().enabled = true;
		AlarmParticle.Play();
	}

	// Update is called once per frame
	void Update () {
		this.ProcessInput(MainCam);
		// When six books have been counted, the bag closes; resetting the counter makes this fire
		// once instead of on every frame.
		if(DragBooks.Counter == 6){
			StartCoroutine(BagPacked());
			DragBooks.Counter=0;
		}
	}

	/// <summary>
	/// Half-open pose, applied both on the alarm tap and again when wakeupboy runs two seconds
	/// later.
	/// </summary>
	void WakeUpSkinMesh(){
		BoySkinMesh.SetBlendShapeWeight(0,70);
		BoySkinMesh.SetBlendShapeWeight(2,70);
		BoySkinMesh.SetBlendShapeWeight(3,30);
		EyelashSkinMesh.SetBlendShapeWeight(0,70);
		EyelashSkinMesh.SetBlendShapeWeight(1,70);
	}
	bool AlarmClicked;


	public void Action_Table_Alarm_Watch(){
		// Looping is turned off and the clip cleared before the one-shot, so a later Play on the
		// same source does not bring the alarm back.
		AudioManagerScript.Instance.ObjSource.loop = false;
		AudioManagerScript.Instance.ObjSource.Stop();
		AudioManagerScript.Instance.ObjSource.clip = null;
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.TimeToGetUp);
		StartCoroutine("Eye_Blink");
		AlarmParticle.Stop();
		WakeUpSkinMesh();
		AlarmClock.GetComponent<Collider>().enabled = false;
		// Setting this ends AlarmRotate's self-restart; the angle is then zeroed so the clock does
		// not stay tilted partway through a swing.
		AlarmClicked = true;
		StopCoroutine(AlarmRotate());
		AlarmClock.localEulerAngles = Vector3.zero;
		// wakeupboy runs after two seconds while the camera moves in and BlanketAnim folds the
		// blanket back.
		Invoke("wakeupboy",2f);
		
		Animation2D.DoAnimate(MainCam.transform, new Vector3(5,4.3f,21.7f), Animation2D.AnimationMode.Position, false, 1,animCam, 2f,Vector3.one);
		Animation2D.DoAnimate(MainCam.transform, new Vector3(16,310,0), Animation2D.AnimationMode.LocalEulerAngles, false, 1, animCam, 2f,Vector3.one);
		StartCoroutine(BlanketAnim());
	}

	/// <summary>
	/// Reached by tapping the character once DoorCollOn turns its collider back on; the collider is
	/// switched off again so the greeting plays only once.
	/// </summary>
	public void Action_Character(){
		CharacterGO.GetComponent<Collider>().enabled=false;
		IndicationKid.SetActive(false);
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.GoodMorning);
		GetBack ();
	}

	void GetBack(){
		Animation2D.DoAnimate (MainCam.transform,new Vector3(0,5,11),Animation2D.AnimationMode.Position,false,0,animCam,2f,Vector3.one);
		Animation2D.DoAnimate (MainCam.transform,new Vector3(10,0,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,animCam,2f,Vector3.one);
	}

	/// <summary>
	/// Waits one second, then raises blend shape 0 from 2 to 100 in steps of 2, one step per frame,
	/// which takes fifty frames.
	/// </summary>
	IEnumerator BlanketAnim(){
		int x=0;
		yield return new WaitForSeconds(1f);
		while (x < 100) {
			x += 2;
			BlanketMesh.SetBlendShapeWeight(0,x);
			yield return new WaitForEndOfFrame();
		}
	}
	/// <summary>
	/// Lifts the character to y 1.572, plays WakeUp and starts the door cue; DoorCollOn, four
	/// seconds later, makes the character and the door tappable.
	/// </summary>
	void wakeupboy(){
		Animation2D.DoAnimate (CharacterGO.transform,new Vector3(CharacterGO.transform.position.x,1.572f,CharacterGO.transform.position.z),Animation2D.AnimationMode.Position,false,0,animCam,0.5f,Vector3.one);
		AlarmParticle.Stop();
		WakeUpSkinMesh();
		BedroomAnimator.CrossFade("WakeUp",0f);
		DoorParticle.Play();
		Animation2D.DoAnimate (CharacterGO.transform,new Vector3(0.5f,CharacterGO.transform.position.y,CharacterGO.transform.position.z),Animation2D.AnimationMode.Position,false,2,animCam,0.5f,Vector3.one);
		Animation2D.DoAnimate (CharacterGO.transform,new Vector3(1.3f,0,CharacterGO.transform.position.z),Animation2D.AnimationMode.Position,false,2.5f,animCam,1f,Vector3.one);
		Invoke("DoorCollOn",4f);
	}

	void DoorCollOn(){
		CharacterGO.GetComponent<Collider>().enabled=true;
		// Clears any leftover Animation2D moves on the character before it becomes clickable.
		Animation2D.StopAndRemoveAllAnimations (CharacterGO.transform);
		IndicationKid.SetActive(true);
		DoorTrans.GetComponent<Collider>().enabled = true;
	}

	public void Action_Door_1_1(){
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
		// LegsDone splits the two door trips: when it is set (the trip whose door collider
		// Action_bag enables), the character walks to (5,0,21) and the Kitchen loads; when it is
		// not set, the trip leads to the BathRoom.
		if(Bathroom.LegsDone){
			DoorTrans.GetComponent<Collider>().enabled = false;
			DoorParticle.Stop();
			Animation2D.DoAnimate (CharacterGO.transform,new Vector3(5,0,21),Animation2D.AnimationMode.Position,false,0,animCam,4f,Vector3.one);
			Animation2D.DoAnimate (CharacterGO.transform,new Vector3(0,90,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,animCam,1,Vector3.one);
			BedroomAnimator.SetInteger ("Walking", 1);
			
			Invoke("StopWalkingTurnToIdle",3.8f);
		}else{
			DoorTrans.GetComponent<Collider>().enabled = false;
			DoorParticle.Stop();
			BedroomAnimator.SetInteger ("TapDoorWalk", 1);
			Animation2D.DoAnimate (CharacterGO.transform,new Vector3(5,0,21),Animation2D.AnimationMode.Position,false,0,animCam,5,Vector3.one);
			Animation2D.DoAnimate (CharacterGO.transform,new Vector3(0,120,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,animCam,5,Vector3.one);
			Invoke("StopWalkingTurnToIdle",4.5f);
		}
		
	}

	void WalkClip(){
		AudioManagerScript.Instance.ObjSource.clip = AudioManagerScript.Instance.FootStepsClip;
		AudioManagerScript.Instance.ObjSource.loop = true;
		AudioManagerScript.Instance.ObjSource.Play();
	}

	void StopWalkClip(){
		AudioManagerScript.Instance.ObjSource.clip = null;
		AudioManagerScript.Instance.ObjSource.loop = false;
		AudioManagerScript.Instance.ObjSource.Stop();
	}

	/// <summary>
	/// Both animator integers are cleared because either door branch may have set one; the scene
	/// load waits one second so the idle cross-fade can play.
	/// </summary>
	void StopWalkingTurnToIdle(){
		BedroomAnimator.SetInteger ("Walking", 0);
		BedroomAnimator.SetInteger ("TapDoorWalk", 0);
		BedroomAnimator.CrossFade ("IdlePosStanding", 1f);
		Invoke("StopWalkClip",0.1f);
		if(!Bathroom.LegsDone){
			Invoke("LoadBathRoom",1);
		}else{
			Invoke("LoadKitchen",1);
		}
	}

	/// <summary>
	/// Passes the scene name to callthis and marks the character again so it carries into the next
	/// scene.
	/// </summary>
	void LoadBathRoom(){
		UIController.Instance.callthis("BathRoom");
		DontDestroyOnLoad(CharacterGO);
	}

	void LoadKitchen(){
		UIController.Instance.callthis("Kitchen");
		DontDestroyOnLoad(CharacterGO);
		
	}


	/// <summary>
	/// OpenCloset waits four seconds, the same 4f passed to the walk toward DressUpPos here, before
	/// it opens the closet.
	/// </summary>
	public void Action_DressDoor(){
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
		WardrobeParticle.Stop();
		DressDoorTrans.GetComponent<Collider>().enabled = false;
		BedroomAnimator.SetInteger ("Walking", 1);
		
		
		Animation2D.DoAnimate (CharacterGO.transform,DressUpPos.position,Animation2D.AnimationMode.Position,false,0,animCam,4f,Vector3.one);
		Animation2D.DoAnimate (CharacterGO.transform,new Vector3(0,75,0),Animation2D.AnimationMode.LocalEulerAngles,false,3.8f,animCam,1,Vector3.one);
		
		StartCoroutine(OpenCloset());
	}
	
	/// <summary>
	/// After the wait, the character is turned to 270 degrees, the closet doors open, walking
	/// stops, and the dress collider is enabled so that Action_DressGO comes next.
	/// </summary>
	IEnumerator OpenCloset(){
		yield return new WaitForSeconds(4f);
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.DressUp);
		DressUpParticle.Play();
		CharacterGO.transform.localEulerAngles = new Vector3(0,270,0);
		ClosetTrans1.localEulerAngles = new Vector3(0,270,0);
		Animation2D.DoAnimate (ClosetTrans2,new Vector3(0,90,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,animCam,1,Vector3.one);

		BedroomAnimator.SetInteger ("Walking", 0);
		BedroomAnimator.CrossFade ("IdlePosStanding", 0f);
		
		Animation2D.DoAnimate (MainCam.transform,new Vector3(1.78f,2.8f,20.5f),Animation2D.AnimationMode.Position,false,0,animCam,2f,Vector3.one);
		Animation2D.DoAnimate (MainCam.transform,new Vector3(0,270,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,animCam,2f,Vector3.one);
		
		DressTrans.GetComponent<Collider>().enabled = true;
	}
	
	/// <summary>
	/// Swaps the night dress for the school dress and shoes, then spins the character with
	/// particles for three seconds. It also closes the closet, turns the camera toward the bag and
	/// enables the bag collider; PackBagNw plays its voice line six seconds in.
	/// </summary>
	public void Action_DressGO(){
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.YesIMReady);
		
		DressTrans.GetComponent<Collider>().enabled = false;
		DressUpParticle.Stop();
		
		NightDress.SetActive(false);
		SchoolDress.SetActive(true);
		Shoes.SetActive(true);
		RotateCharacterBool = true;
		StartCoroutine(RotateChar());
		ChangeDressParticles.SetActive(true);
		Invoke("StopRotation",3f);
		Animation2D.DoAnimate (MainCam.transform,new Vector3(0,5,11),Animation2D.AnimationMode.Position,false,2,animCam,2f,Vector3.one);
		Animation2D.DoAnimate (MainCam.transform,new Vector3(10,0,0),Animation2D.AnimationMode.LocalEulerAngles,false,2,animCam,2f,Vector3.one);
		Animation2D.DoAnimate (ClosetTrans1,new Vector3(0,-180,0),Animation2D.AnimationMode.LocalEulerAngles,false,2,animCam,1f,Vector3.one);
		Animation2D.DoAnimate (ClosetTrans2,new Vector3(0,180,0),Animation2D.AnimationMode.LocalEulerAngles,false,2,animCam,1f,Vector3.one);
		Animation2D.DoAnimate (MainCam.transform,new Vector3(3.7f,2.5f,28.3f),Animation2D.AnimationMode.Position,false,4,animCam,2f,Vector3.one);
		Animation2D.DoAnimate (MainCam.transform,new Vector3(26,90,0),Animation2D.AnimationMode.LocalEulerAngles,false,4,animCam,2f,Vector3.one);
		BagParticle.Play();
		bagtrans.GetComponent<Collider>().enabled = true;
		Invoke("PackBagNw",6);

	}
	
	void PackBagNw(){
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.PackNw);
	}
	
	
	/// <summary>
	/// Opening the bag also turns the door back on, so Action_Door_1_1 runs with LegsDone set and
	/// leads to the kitchen; BagIndication is shown and moved 0.7 up from its current position.
	/// </summary>
	public void Action_bag(){
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
		BagParticle.Stop();
		BagIndication.gameObject.SetActive(true);
		Animation2D.DoAnimate (BagIndication,BagIndication.position + (new Vector3(0, 0.7f, 0)),Animation2D.AnimationMode.LocalPosition,true,0,animCam,0.5f,Vector3.one);
		BagOpened = true;
		bagtrans.gameObject.GetComponent<Collider>().enabled = false;
		BagAnimator.SetInteger("Open",1);

		DoorParticle.Play ();
		DoorTrans.GetComponent<Collider>().enabled = true;
	}
	
	
	
	/// <summary>
	/// Update starts this when DragBooks.Counter reaches 6; it closes the bag and sends the camera
	/// back to the room view.
	/// </summary>
	public IEnumerator BagPacked(){
		yield return new WaitForSeconds(0);
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.BagIsPacked);
		BagAnimator.SetInteger("Open",0);
		Animation2D.DoAnimate (MainCam.transform,new Vector3(0,5,11),Animation2D.AnimationMode.Position,false,2,animCam,2f,Vector3.one);
		Animation2D.DoAnimate (MainCam.transform,new Vector3(10,0,0),Animation2D.AnimationMode.LocalEulerAngles,false,2,animCam,2f,Vector3.one);
	}
	
	void StopRotation(){
		RotateCharacterBool = false;
		ChangeDressParticles.SetActive(false);
	}
	
	/// <summary>
	/// Turns 5.1 degrees per frame while RotateCharacterBool holds; at 60 frames per second, the
	/// three seconds before StopRotation give about 918 degrees, roughly two and a half turns.
	/// </summary>
	IEnumerator RotateChar(){
		yield return new WaitForSeconds(0);
		while(RotateCharacterBool){
			CharacterGO.transform.Rotate(0,5.1f,0f);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(0);
	}


	/// <summary>
	/// Evening step: the character faces BacktobedPos and walks to it, while ReachedBed waits five
	/// seconds before the climb into bed.
	/// </summary>
	public void Action_Bed(){
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
		BedIndication.Stop();
		BedCollider.GetComponent<Collider>().enabled = false;
		CharacterGO.transform.LookAt(BacktobedPos.position);
		BedroomAnimator.SetInteger("Walking",1);
		Animation2D.DoAnimate(CharacterGO.transform,BacktobedPos.position,Animation2D.AnimationMode.Position,false,0,animCam,5f,Vector3.one);
		StartCoroutine(ReachedBed());	
		Animation2D.DoAnimate(MainCam.transform, new Vector3(5,4.3f,21.7f), Animation2D.AnimationMode.Position, false, 4,animCam, 2f,Vector3.one);
		Animation2D.DoAnimate(MainCam.transform, new Vector3(16,310,0), Animation2D.AnimationMode.LocalEulerAngles, false, 4, animCam, 2f,Vector3.one);
	}

	/// <summary>
	/// Animations are cleared twice, once when the walk ends and again before the climb move, so
	/// the climb starts with no other moves on the character; SleepBlanketAnim starts five seconds
	/// after the climb.
	/// </summary>
	IEnumerator ReachedBed(){
		yield return new WaitForSeconds(5);
		Animation2D.StopAndRemoveAllAnimations (CharacterGO.transform);
		BedroomAnimator.SetInteger("Walking",0);
		BedroomAnimator.CrossFade ("IdlePosStanding", 0f);
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(BlanketAnim());
		CharacterGO.transform.localEulerAngles = new Vector3(0,270f,0);
		BedroomAnimator.CrossFade("Climb Bed",0);
		Animation2D.StopAndRemoveAllAnimations (CharacterGO.transform);
		Animation2D.DoAnimate (CharacterGO.transform,new Vector3(1.171f,0.367f,27.59f),Animation2D.AnimationMode.Position,false,2,animCam,2f,Vector3.one);
		yield return new WaitForSeconds(5);
		StartCoroutine(SleepBlanketAnim());
		StopCoroutine(Eye_Blink());
	}
	/// <summary>
	/// After a 1.5 s wait, lowers blend shape 0 from 100 to 0 in steps of 5 over twenty frames.
	/// StopAllCoroutines then ends the Eye_Blink loop, and the NowWakeHimUp call five seconds later
	/// still fires because Invoke is not a coroutine.
	/// </summary>
	IEnumerator SleepBlanketAnim(){
		int x=100;
		yield return new WaitForSeconds(1.5f);
		while(x>0){
			x -=5;
			BlanketMesh.SetBlendShapeWeight(0,x);

			yield return new WaitForEndOfFrame();
		}
		StopAllCoroutines();
		BoySkinMesh.SetBlendShapeWeight(0,100);
		BoySkinMesh.SetBlendShapeWeight(2,100);
		BoySkinMesh.SetBlendShapeWeight(3,70);
		Invoke("NowWakeHimUp",5);

	}



	/// <summary>
	/// Clears the static progress flags so the next Start takes the morning branch. It also returns
	/// the character to the sleeping pose and bed position, and restarts the alarm through
	/// ChangeCam three seconds later, so the routine begins again.
	/// </summary>
	void NowWakeHimUp(){
		BedroomAnimator.CrossFade("Sleep Idle",0);
		FootStand.SetActive(false);
		StreetView.BackHome=false;
		Bathroom.LegsDone=false;
		Bathroom.HandDone=false;
		Bathroom.PottyDone=false;
		Playground.PlaygroundPlayed=false;
		BoySkinMesh.SetBlendShapeWeight(0,100);
		BoySkinMesh.SetBlendShapeWeight(2,100);
		BoySkinMesh.SetBlendShapeWeight(3,70);
		EyelashSkinMesh.SetBlendShapeWeight(0,100);
		EyelashSkinMesh.SetBlendShapeWeight(1,100);
		MainCam.transform.position = new Vector3 (0, 5, 17);
		MainCam.transform.localEulerAngles = new Vector3 (10,0,0);
		CharacterGO.transform.position = new Vector3 (0.21f, 1.4f, 27.69f);
		CharacterGO.transform.localEulerAngles = new Vector3 (0, 180, 0);
		Animation2D.DoAnimate(MainCam.transform, new Vector3(2.41f,3.19f,24.64f), Animation2D.AnimationMode.Position, false, 4,animCam, 2f,Vector3.one);
		Animation2D.DoAnimate(MainCam.transform, new Vector3(16,310,0), Animation2D.AnimationMode.LocalEulerAngles, false, 4, animCam, 2f,Vector3.one);
		Invoke("ChangeCam",3f);
	}


	/// <summary>
	/// Public entry point that runs NowWakeHimUp directly.
	/// </summary>
	public void BackToHomeFunc(){
		NowWakeHimUp();
	}

}
