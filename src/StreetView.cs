/*
 * Runs a scripted street scene in one of two variants, picked by Playground.PlaygroundPlayed each
 * time the object is enabled. In the first, the bus pulls up and five characters board, ride and
 * get off; a later action sends them running before the ClassRoom screen loads. In the second, the
 * bus picks them up, turns and drives back; they get off, BackHome is set and the Room screen
 * loads. Each phase is a chain of coroutines and Invoke calls whose waits are sized to the
 * durations passed to Animation2D.DoAnimate, so each step begins as the previous motion ends.
 * StopWheels is shared state: the sequences set it and Update reads it every frame for the tyres
 * and the driver's animator. Colliders on BusBody and SchoolTrans are switched on at the end of a
 * phase and off again by Action_Out_Body and Action_Wall, which carry the sequence on.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class StreetView : MonoBehaviour
{
	/// <summary>
	/// Moved by its local position in every drive; while riding, the kids are parented to it so
	/// they travel with it.
	/// </summary>
	public Transform Bus;
	/// <summary>
	/// Update spins elements 0 to 3 every frame while StopWheels is false, so this array needs at
	/// least four entries.
	/// </summary>
	public Transform[] BusTyres;
	/// <summary>
	/// CurvedCurve is used only for the turning move in SitBack; every other animation here uses
	/// SimpleCurve.
	/// </summary>
	public PRIDALINAnimationCurve SimpleCurve,CurvedCurve;
	/// <summary>
	/// Shared between the sequences and Update. False makes Update spin the tyres and set the
	/// driver's Drive parameter to 1; true stops the tyres and sets it to 0. Each stop sets it true
	/// and each departure sets it false.
	/// </summary>
	public bool StopWheels;
	public Transform BusDoor;
	/// <summary>
	/// KidsCharacters[i] goes with Animators[i]. Every sequence addresses kids 0 to 4 directly, so
	/// both arrays need at least five entries.
	/// </summary>
	public Transform[] KidsCharacters;
	public Transform[] Chairs;
	public Animator[] Animators;
	/// <summary>
	/// Its world position is used as the target of LocalPosition moves. For a kid that has been
	/// detached (parent set to null), local and world positions coincide.
	/// </summary>
	public Transform StairsTarget;
	public Camera MainCam;
	public Transform BusBody;
	/// <summary>
	/// Filled from the far end in both boarding sequences: kid 0 goes to ChairTarget[4], kid 1 to
	/// [3], down to kid 4 at [0].
	/// </summary>
	public Transform[] ChairTarget;
	public Transform BusOutTarget;
	public Transform SchoolTrans;
	public Animator DriverAnimator;
	public ParticleSystem BusParticle;
	public ParticleSystem SchoolParticle;
	/// <summary>
	/// Set to the origin for the first ride and to x = 195 after the playground, carrying its child
	/// transforms with it.
	/// </summary>
	public Transform MainParent;

	/// <summary>
	/// Static, so it keeps its value across scene changes; set true just before the Room screen is
	/// requested at the end of BackGetOffBus and cleared by BackToHomeFunc.
	/// </summary>
	public static bool BackHome=false;
	/// <summary>
	/// Reassigned on every OnEnable, so it refers to the most recently enabled instance.
	/// </summary>
	public static StreetView Instance;
	// Use this for initialization
	void OnEnable ()
	{
		// Both branches reposition the bus and camera from scratch on each enable. Each schedules
		// StopBus with an Invoke delay equal to the last DoAnimate argument of its bus move (3 or
		// 4.5), so the stop begins as the drive ends.
		Instance=this;
		// After the playground the bus drives from local x -70 to -113 with the camera held still;
		// otherwise the camera glides in while the bus drives from 107.3 to 77.67107.
		if(Playground.PlaygroundPlayed)
		{
			MainParent.position=new Vector3(195,0,0);
			Bus.localPosition=new Vector3(-70f,-3.44f,11.9f);
			Animation2D.DoAnimate(Bus,new Vector3(-113f,-3.4f,11.9f),Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3f);
			MainCam.transform.position=new Vector3(274f,6f,26);
			MainCam.transform.localEulerAngles=new Vector3(20f,331f,0);
			Invoke("StopBus",3f);
		}
		else
		{
			MainParent.position=Vector3.zero;
			MainCam.transform.position=new Vector3(72f,4.3f,56.8f);
			MainCam.transform.localEulerAngles=new Vector3(20f,4,0);
			Animation2D.DoAnimate(MainCam.transform,new Vector3(73.0f,6f,36.5f),Animation2D.AnimationMode.Position,false,0.5f,SimpleCurve,3f);
			Animation2D.DoAnimate(MainCam.transform,new Vector3(10,0,0),Animation2D.AnimationMode.LocalEulerAngles,false,0.5f,SimpleCurve,3F);
			Invoke("BusSound",0.1f);
			// Clearing StopWheels lets Update spin the tyres during the approach; StopBus sets it
			// back to true.
			StopWheels=false;
			Bus.localPosition=new Vector3(107.3f,-3.44f,11.9f);
			Animation2D.DoAnimate(Bus,new Vector3(77.67107f,-3.44f,11.9f),Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,4.5f);
			Invoke("StopBus",4.5f);
		}
		Invoke("DelayStart",0.2f);
	}
	void DelayStart()
	{
		
	}
	/// <summary>
	/// Starts the approach clip 0.1 s after enable on ExtraSoundSource. That is the channel every
	/// later stop and drive swaps clips on, while ObjSource carries the one-shot sounds.
	/// </summary>
	void BusSound()
	{
		AudioManagerScript.Instance.ExtraSoundSource.clip=AudioManagerScript.Instance.BusStopToIdle;
		AudioManagerScript.Instance.ExtraSoundSource.Play();
	}
	/// <summary>
	/// Runs when the approaching bus arrives. It swaps the approach sound for the looping idle
	/// clip, halts the wheels and moves the door to local x 0.71. Enabling the BusBody collider
	/// here pairs with Action_Out_Body switching it off again.
	/// </summary>
	void StopBus()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.BusComes);
		// ExtraSoundSource is stopped before its clip is replaced and restarted, so the looping
		// idle clip starts from its beginning.
		AudioManagerScript.Instance.ExtraSoundSource.Stop();
		BusBody.GetComponent<Collider>().enabled=true;
		StopWheels=true;
		AudioManagerScript.Instance.ExtraSoundSource.clip=AudioManagerScript.Instance.BusIdle;
		AudioManagerScript.Instance.ExtraSoundSource.loop=true;
		AudioManagerScript.Instance.ExtraSoundSource.Play();
		Animation2D.DoAnimate(BusDoor,new Vector3(0.71f,3.37f,-2.93f),Animation2D.AnimationMode.LocalPosition,false,0f,SimpleCurve,1);

	}
	//-----------Action----------------
	public void Action_Out_Body()
	{
		// Continues the scene after StopBus, picking the return-ride or first-ride boarding by the
		// same flag OnEnable used. Turning the BusBody collider off undoes StopBus, and nothing
		// here turns it on again until the next StopBus.
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
		BusParticle.Stop();
		BusBody.GetComponent<Collider>().enabled=false;
		if(Playground.PlaygroundPlayed)
		{
			StartCoroutine(BackBusHalt());
			// For the return ride the five kids are detached first, so their LocalPosition moves
			// toward BusOutTarget.position land on that world position.
			for(int i=0;i<5;i++)
			{
				KidsCharacters[i].parent=null;
			}
		}
		else
			StartCoroutine(BusHalt());
	}

	//----------Bus Up----------------
	IEnumerator BusHalt()
	{		
		// Boarding on the first ride. Kids set off 2 s apart (t = 0, 2, 4, 6, 8) on 3-second walks
		// to the same spot. EnterBusAnimations, started at t = 0, puts each kid on the stairs at t
		// = 3, 5, 7, 9 and 11, the moment that kid's walk ends. The final 4.5 s wait brings the
		// door move to t = 8 + 4.5 = 12.5, when kid 4's 1.5-second climb ends.
		StartCoroutine(EnterBusAnimations());
		// The Walk parameter drives the animator's walk cycle, while DoAnimate moves the Transform
		// separately; both must be set for a kid to walk along its path.
		Animators[0].SetInteger("Walk",1);		
		Animation2D.DoAnimate(KidsCharacters[0],new Vector3(74.29f,0.07f,58.22f),Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3f);
		yield return new WaitForSeconds(2f);
		Animators[1].SetInteger("Walk",1);		
		Animation2D.DoAnimate(KidsCharacters[1],new Vector3(74.29f,0.07f,58.22f),Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3f);
		yield return new WaitForSeconds(2f);
		Animators[2].SetInteger("Walk",1);		
		Animation2D.DoAnimate(KidsCharacters[2],new Vector3(74.29f,0.07f,58.22f),Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3f);
		yield return new WaitForSeconds(2f);
		Animators[3].SetInteger("Walk",1);		
		Animation2D.DoAnimate(KidsCharacters[3],new Vector3(74.29f,0.07f,58.22f),Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3f);
		yield return new WaitForSeconds(2f);
		Animators[4].SetInteger("Walk",1);		
		Animation2D.DoAnimate(KidsCharacters[4],new Vector3(74.29f,0.07f,58.22f),Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3f);
		yield return new WaitForSeconds(4.5f);
		Animation2D.DoAnimate(BusDoor,new Vector3(-0.68f,3.37f,-2.93f),Animation2D.AnimationMode.LocalPosition,false,0f,SimpleCurve,1);

	}
	/// <summary>
	/// Switches each kid from Walk to ClimbStairs and moves it to StairsTarget, one kid every 2 s
	/// (a 1.5 s climb plus a 0.5 s gap). The first 3 s wait lets kid 0 finish its walk. SitOnChairs
	/// is started after kid 0's climb, at t = 4.5 on BusHalt's clock, and runs alongside the
	/// remaining climbs.
	/// </summary>
	IEnumerator EnterBusAnimations()
	{
		yield return new WaitForSeconds(3f);
		Animators[0].SetInteger("Walk",0);		
		Animators[0].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[0],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,1.5f);
		yield return new WaitForSeconds(1.5f);
		Animators[0].SetInteger("ClimbStairs",0);
		StartCoroutine(SitOnChairs());
		yield return new WaitForSeconds(0.5f);

		Animators[1].SetInteger("Walk",0);		
		Animators[1].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[1],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,1.5f);
		yield return new WaitForSeconds(1.5f);
		Animators[1].SetInteger("ClimbStairs",0);
		yield return new WaitForSeconds(0.5f);

		Animators[2].SetInteger("Walk",0);		
		Animators[2].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[2],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,1.5f);
		yield return new WaitForSeconds(1.5f);
		Animators[2].SetInteger("ClimbStairs",0);
		yield return new WaitForSeconds(0.5f);

		Animators[3].SetInteger("Walk",0);		
		Animators[3].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[3],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,1.5f);
		yield return new WaitForSeconds(1.5f);
		Animators[3].SetInteger("ClimbStairs",0);
		yield return new WaitForSeconds(0.5f);

		Animators[4].SetInteger("Walk",0);		
		Animators[4].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[4],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,1.5f);
		yield return new WaitForSeconds(1.5f);
		Animators[4].SetInteger("ClimbStairs",0);
	}
	/// <summary>
	/// Walks each kid from the stairs to its seat. Starting at t = 4.5 + 1 = 5.5, its waits send
	/// kids 2 to 4 off at t = 8.5, 10.5 and 12.5, the moments their climbs end, and kid 1 at t = 7,
	/// 0.5 s after its climb. After each walk the kid is turned to a fixed local angle and
	/// cross-faded straight to IdlePosStanding.
	/// </summary>
	IEnumerator SitOnChairs()
	{
		yield return new WaitForSeconds(1f);
		Animators[0].SetInteger("Walk",1);
		Animation2D.DoAnimate(KidsCharacters[0],ChairTarget[4].position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,1.5f);
		// SitAnimations starts as kid 0 heads for its seat; it also later sends the bus on.
		StartCoroutine(SitAnimations());
		yield return new WaitForSeconds(1.5f);
		Animation2D.DoAnimate(KidsCharacters[0],new Vector3(0,0,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,0.5f);
		Animators[0].SetInteger("Walk",0);
		Animators[0].CrossFade("IdlePosStanding",0.0f);

		Animators[1].SetInteger("Walk",1);
		Animation2D.DoAnimate(KidsCharacters[1],ChairTarget[3].position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2.0f);
		yield return new WaitForSeconds(1.5f);
		Animation2D.DoAnimate(KidsCharacters[1],new Vector3(0,0,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,0.5f);
		Animators[1].SetInteger("Walk",0);
		Animators[1].CrossFade("IdlePosStanding",0.0f);


		Animators[2].SetInteger("Walk",1);
		// Kids 2 to 4 are snapped to yaw 270 before walking and then eased to 90 (180 for kid 4).
		// Kids 0 and 1 only ease to 0 after arriving.
		KidsCharacters[2].localEulerAngles=new Vector3(0,270f,0);
		Animation2D.DoAnimate(KidsCharacters[2],ChairTarget[2].position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2.5f);
		yield return new WaitForSeconds(2f);
		Animation2D.DoAnimate(KidsCharacters[2],new Vector3(0,90,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,0.5f);
		Animators[2].SetInteger("Walk",0);
		Animators[2].CrossFade("IdlePosStanding",0.0f);

		Animators[3].SetInteger("Walk",1);
		KidsCharacters[3].localEulerAngles=new Vector3(0,270f,0);
		Animation2D.DoAnimate(KidsCharacters[3],ChairTarget[1].position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3.0f);
		yield return new WaitForSeconds(2f);
		Animation2D.DoAnimate(KidsCharacters[3],new Vector3(0,90,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,0.5f);
		Animators[3].SetInteger("Walk",0);
		Animators[3].CrossFade("IdlePosStanding",0.0f);

		Animators[4].SetInteger("Walk",1);
		KidsCharacters[4].localEulerAngles=new Vector3(0,270f,0);
		Animation2D.DoAnimate(KidsCharacters[4],ChairTarget[0].position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2f);
		yield return new WaitForSeconds(2f);
		Animation2D.DoAnimate(KidsCharacters[4],new Vector3(0,180,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,0.5f);
		Animators[4].SetInteger("Walk",0);
		Animators[4].CrossFade("IdlePosStanding",0.0f);
	}
	/// <summary>
	/// Gives each seated kid a BusIdle value, one kid every 2 s. The int overload of Random.Range
	/// excludes its maximum, so the values are 1 to 3. Begun at t = 5.5, it reaches kid 4 at t =
	/// 15.5, after the last kid sits down at t = 14.5, and then starts the drive.
	/// </summary>
	IEnumerator SitAnimations()
	{
		yield return new WaitForSeconds(2f);
		Animators[0].SetInteger("BusIdle",UnityEngine.Random.Range(1,4));
		yield return new WaitForSeconds(2f);
		Animators[1].SetInteger("BusIdle",UnityEngine.Random.Range(1,4));
		yield return new WaitForSeconds(2f);
		Animators[2].SetInteger("BusIdle",UnityEngine.Random.Range(1,4));
		yield return new WaitForSeconds(2f);
		Animators[3].SetInteger("BusIdle",UnityEngine.Random.Range(1,4));
		yield return new WaitForSeconds(2f);
		Animators[4].SetInteger("BusIdle",UnityEngine.Random.Range(1,4));

		//call voice good morning friends
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.GoodMorningFriends);

		// Parenting the kids to the bus makes them follow its transform during the drive;
		// StopBusAtSchool detaches them again.
		for (int i = 0; i < 5; i++) {
			KidsCharacters[i].parent=Bus.transform;
		}
		AudioManagerScript.Instance.ExtraSoundSource.Stop();
		StopWheels=false;
		AudioManagerScript.Instance.ExtraSoundSource.clip=AudioManagerScript.Instance.BusLoop;
		AudioManagerScript.Instance.ExtraSoundSource.loop=true;
		AudioManagerScript.Instance.ExtraSoundSource.Play();
		// Camera and bus are both given 12 s, and StopBusAtSchool is invoked after the same 12 s
		// so the stop lands as they arrive.
		Animation2D.DoAnimate(MainCam.transform,new Vector3(226f,6f,36.5f),Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,12f);
		Animation2D.DoAnimate(Bus,new Vector3(-77f,-3.4f,11.9f),Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,12f);
		Invoke("StopBusAtSchool",12f);
		// RandomAnimations runs alongside the drive until StopAllCoroutines in StopBusAtSchool
		// ends it.
		StartCoroutine(RandomAnimations());
	}
	/// <summary>
	/// Rerolls every kid's BusIdle once a second with values 1 to 4, since the maximum is excluded.
	/// Instead of looping, it then starts a fresh copy of itself, so the chain never ends by
	/// itself; StopAllCoroutines is what stops it.
	/// </summary>
	IEnumerator RandomAnimations()
	{
		Animators[0].SetInteger("BusIdle",UnityEngine.Random.Range(1,5));
		Animators[1].SetInteger("BusIdle",UnityEngine.Random.Range(1,5));
		Animators[2].SetInteger("BusIdle",UnityEngine.Random.Range(1,5));
		Animators[3].SetInteger("BusIdle",UnityEngine.Random.Range(1,5));
		Animators[4].SetInteger("BusIdle",UnityEngine.Random.Range(1,5));
		yield return new WaitForSeconds(1f);
		StartCoroutine(RandomAnimations());
	}
	/// <summary>
	/// Arrival at the end of the first ride, mirroring StopBus for sound, wheels and door. The kids
	/// are detached and their BusIdle reset to 0 before StopAllCoroutines ends the RandomAnimations
	/// chain. That call stops every coroutine on this component, which is why GetOffBus is started
	/// only afterwards. Pending Invoke calls are not coroutines and are not affected.
	/// </summary>
	void StopBusAtSchool()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.WeReachSchool);
		AudioManagerScript.Instance.ExtraSoundSource.Stop();
		StopWheels=true;
		AudioManagerScript.Instance.ExtraSoundSource.clip=AudioManagerScript.Instance.BusIdle;
		AudioManagerScript.Instance.ExtraSoundSource.loop=true;
		AudioManagerScript.Instance.ExtraSoundSource.Play();
		Animation2D.DoAnimate(BusDoor,new Vector3(0.71f,3.37f,-2.93f),Animation2D.AnimationMode.LocalPosition,false,0f,SimpleCurve,1);

		//detach kids from bus

		for (int i = 0; i < 5; i++) {
			KidsCharacters[i].parent=null;
			Animators[i].SetInteger("BusIdle",0);

		}
		StopAllCoroutines();
		StartCoroutine(GetOffBus());
	}
	/// <summary>
	/// Kids leave in reverse order, 4 down to 0. Each one turns and walks to StairsTarget, then two
	/// moves are issued at once: one to BusOutTarget and one, with a fifth argument of 2, to its
	/// own final spot (x = 226.2, 231.4, 236.2, 233.8 and 229 for kids 4 to 0). A kid's ClimbStairs
	/// flag is cleared only when the next kid reaches the stairs, so it stays on one step longer.
	/// </summary>
	IEnumerator GetOffBus()
	{
		yield return new WaitForSeconds(2f);
		Animation2D.DoAnimate(KidsCharacters[4],Vector3.zero,Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,2f);
		Animation2D.DoAnimate(KidsCharacters[4],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2f);
		Animators[4].SetInteger("Walk",1);
		yield return new WaitForSeconds(2f);
		Animators[4].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[4],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2f);
		// As with the door and bus near the end of BackGetOffBus, the 2 here matches the 2-second
		// move to BusOutTarget, so the kid reaches the bus exit before heading to its spot.
		Animation2D.DoAnimate(KidsCharacters[4],new Vector3(226.2f,0.1f,65.5f),Animation2D.AnimationMode.LocalPosition,false,2,SimpleCurve,2f);
		Animators[4].SetInteger("Walk",0);

		Animation2D.DoAnimate(KidsCharacters[3],Vector3.zero,Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,3f);
		Animation2D.DoAnimate(KidsCharacters[3],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3f);
		Animators[3].SetInteger("Walk",1);
		yield return new WaitForSeconds(3f);
		Animators[3].SetInteger("ClimbStairs",1);
		Animators[4].SetInteger("ClimbStairs",0);
		Animation2D.DoAnimate(KidsCharacters[3],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2f);
		Animation2D.DoAnimate(KidsCharacters[3],new Vector3(231.4f,0.1f,65.5f),Animation2D.AnimationMode.LocalPosition,false,2,SimpleCurve,2f);
		Animators[3].SetInteger("Walk",0);


		Animation2D.DoAnimate(KidsCharacters[2],Vector3.zero,Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,2f);
		Animation2D.DoAnimate(KidsCharacters[2],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3f);
		Animators[2].SetInteger("Walk",1);
		yield return new WaitForSeconds(3f);
		Animators[3].SetInteger("ClimbStairs",0);
		Animators[2].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[2],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2f);
		Animation2D.DoAnimate(KidsCharacters[2],new Vector3(236.2f,0.1f,65.5f),Animation2D.AnimationMode.LocalPosition,false,2,SimpleCurve,3f);
		Animators[2].SetInteger("Walk",0);

		Animation2D.DoAnimate(KidsCharacters[1],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3f);
		Animators[1].SetInteger("Walk",1);
		yield return new WaitForSeconds(3f);
		Animators[2].SetInteger("ClimbStairs",0);
		Animators[1].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[1],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2f);
		Animation2D.DoAnimate(KidsCharacters[1],new Vector3(233.8f,0.1f,65.5f),Animation2D.AnimationMode.LocalPosition,false,2,SimpleCurve,3f);
		Animators[1].SetInteger("Walk",0);

		Animation2D.DoAnimate(KidsCharacters[0],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2f);
		Animators[0].SetInteger("Walk",1);
		yield return new WaitForSeconds(3f);
		Animators[1].SetInteger("ClimbStairs",0);
		Animators[0].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[0],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3f);
		Animation2D.DoAnimate(KidsCharacters[0],new Vector3(229f,0.1f,65.5f),Animation2D.AnimationMode.LocalPosition,false,2,SimpleCurve,3f);
		Animators[0].SetInteger("Walk",0);
		yield return new WaitForSeconds(2f);

		// At 2 + 2 + 3 + 3 + 3 + 3 + 2 = 18 s after the stop, with kid 0 just off, the door
		// returns to -0.68. The bus then drives on to local x -117 over 6 s, with the wheels
		// spinning again because StopWheels is cleared.
		Animation2D.DoAnimate(BusDoor,new Vector3(-0.68f,3.37f,-2.93f),Animation2D.AnimationMode.LocalPosition,false,0f,SimpleCurve,1);
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.HereIsSchool);
		StopWheels=false;
		Animation2D.DoAnimate(Bus,new Vector3(-117f,-3.4f,11.9f),Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,6f);
		yield return new WaitForSeconds(3f);
		Animators[0].SetInteger("ClimbStairs",0);
		for(int i=0;i<5;i++)
		{
			Animators[i].CrossFade("IdlePosStanding",0.0f);

		}
		// The school's particle and collider come on only after all five kids stand idle. This
		// pairs with Action_Wall, which turns both off again.
		SchoolParticle.Play();
		SchoolTrans.GetComponent<Collider>().enabled=true;
		yield return new WaitForSeconds(2f);
		// Clearing the clip and looping, 5 s into the bus's 6-second move, leaves ExtraSoundSource
		// silent and no longer looping.
		AudioManagerScript.Instance.ExtraSoundSource.clip=null;
		AudioManagerScript.Instance.ExtraSoundSource.loop=false;
		AudioManagerScript.Instance.ExtraSoundSource.Stop();
	}
	/// <summary>
	/// Follows GetOffBus: plays the tap sound, turns off the particle and collider that GetOffBus
	/// turned on, and starts the run.
	/// </summary>
	public void Action_Wall()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
		SchoolParticle.Stop();
		SchoolTrans.GetComponent<Collider>().enabled=false;
		StartCoroutine(RunToSchool());
	}
	/// <summary>
	/// Moves each kid 40 units along +z from where it stands, with the fifth DoAnimate argument
	/// rising 0.2 per kid (0 to 0.8). The kids are detached, so a world position plus the offset
	/// works as a local target: a kid at (226.2, 0.1, 65.5) heads for (226.2, 0.1, 105.5). The 5 s
	/// wait exceeds the 4-second move plus kid 4's 0.8 before ClassRoom is requested.
	/// </summary>
	IEnumerator RunToSchool()
	{//run to school anim
		Animation2D.DoAnimate(KidsCharacters[0],KidsCharacters[0].position+new Vector3(0f,0f,40f),Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,4f);
		Animators[0].SetInteger("Walk",1);
		Animation2D.DoAnimate(KidsCharacters[1],KidsCharacters[1].position+new Vector3(0f,0f,40f),Animation2D.AnimationMode.LocalPosition,false,0.2f,SimpleCurve,4f);
		Animators[1].SetInteger("Walk",1);
		Animation2D.DoAnimate(KidsCharacters[2],KidsCharacters[2].position+new Vector3(0f,0f,40f),Animation2D.AnimationMode.LocalPosition,false,0.4f,SimpleCurve,4f);
		Animators[2].SetInteger("Walk",1);
		Animation2D.DoAnimate(KidsCharacters[3],KidsCharacters[3].position+new Vector3(0f,0f,40f),Animation2D.AnimationMode.LocalPosition,false,0.6f,SimpleCurve,4f);
		Animators[3].SetInteger("Walk",1);
		Animation2D.DoAnimate(KidsCharacters[4],KidsCharacters[4].position+new Vector3(0f,0f,40f),Animation2D.AnimationMode.LocalPosition,false,0.8f,SimpleCurve,4f);
		Animators[4].SetInteger("Walk",1);
		yield return new WaitForSeconds(5f);
		UIController.Instance.callthis("ClassRoom");
	}


	//-------------Press Down----------
	void Update()
	{
		// Input is handed to ButtonXExtension with this component and MainCam every frame, before
		// the wheel check.
		ButtonXExtension.ProcessInput(this, MainCam);
		if(!StopWheels)
		{
			// Only tyres 0 to 3 turn, at 500 degrees per second about their local z axis; at 60
			// frames per second that is about 8.3 degrees a frame.
			for(int i=0;i<4;i++)
			{
				BusTyres[i].Rotate(0f,0f,500*Time.deltaTime);
			}
			// Drive is written every frame, so the driver's animator follows StopWheels with no
			// further bookkeeping.
			DriverAnimator.SetInteger("Drive",1);
		}
		else
		{
			DriverAnimator.SetInteger("Drive",0);
		}
	}

	//--------------School Riding-------------
	IEnumerator BackBusHalt()
	{		
		// Boarding for the return ride, with the same 2 s stagger as BusHalt but 4-second walks to
		// BusOutTarget. BackEnterBusAnimations therefore waits 4 s and puts kids on the stairs at
		// t = 4, 6, 8, 10 and 12. The door moves back at t = 8 + 6 = 14, after kid 4's climb ends
		// at 13.5.
		StartCoroutine(BackEnterBusAnimations());
		Animators[0].SetInteger("Walk",1);		
		Animation2D.DoAnimate(KidsCharacters[0],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,4f);
		yield return new WaitForSeconds(2f);
		Animators[1].SetInteger("Walk",1);		
		Animation2D.DoAnimate(KidsCharacters[1],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,4f);
		yield return new WaitForSeconds(2f);
		Animators[2].SetInteger("Walk",1);		
		Animation2D.DoAnimate(KidsCharacters[2],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,4f);
		yield return new WaitForSeconds(2f);
		Animators[3].SetInteger("Walk",1);		
		Animation2D.DoAnimate(KidsCharacters[3],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,4f);
		yield return new WaitForSeconds(2f);
		Animators[4].SetInteger("Walk",1);		
		Animation2D.DoAnimate(KidsCharacters[4],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,4f);
		yield return new WaitForSeconds(6f);
		Animation2D.DoAnimate(BusDoor,new Vector3(-0.68f,3.37f,-2.93f),Animation2D.AnimationMode.LocalPosition,false,0f,SimpleCurve,1);
	} 
	/// <summary>
	/// The same 2 s climb cycle as EnterBusAnimations, shifted by the longer walk. It starts
	/// BackSitOnChairs after kid 0's climb, at t = 5.5.
	/// </summary>
	IEnumerator BackEnterBusAnimations()
	{
		yield return new WaitForSeconds(4f);
		Animators[0].SetInteger("Walk",0);		
		Animators[0].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[0],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,1.5f);
		yield return new WaitForSeconds(1.5f);
		Animators[0].SetInteger("ClimbStairs",0);
		StartCoroutine(BackSitOnChairs());
		yield return new WaitForSeconds(0.5f);

		Animators[1].SetInteger("Walk",0);		
		Animators[1].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[1],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,1.5f);
		yield return new WaitForSeconds(1.5f);
		Animators[1].SetInteger("ClimbStairs",0);
		yield return new WaitForSeconds(0.5f);

		Animators[2].SetInteger("Walk",0);		
		Animators[2].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[2],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,1.5f);
		yield return new WaitForSeconds(1.5f);
		Animators[2].SetInteger("ClimbStairs",0);
		yield return new WaitForSeconds(0.5f);

		Animators[3].SetInteger("Walk",0);		
		Animators[3].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[3],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,1.5f);
		yield return new WaitForSeconds(1.5f);
		Animators[3].SetInteger("ClimbStairs",0);
		yield return new WaitForSeconds(0.5f);

		Animators[4].SetInteger("Walk",0);		
		Animators[4].SetInteger("ClimbStairs",1);
		Animation2D.DoAnimate(KidsCharacters[4],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,1.5f);
		yield return new WaitForSeconds(1.5f);
		Animators[4].SetInteger("ClimbStairs",0);
	}
	/// <summary>
	/// Seating identical to SitOnChairs, including the reversed ChairTarget order, but it starts
	/// SitBack rather than SitAnimations, at t = 6.5. Kid 4 reaches its seat at t = 15.5 and has
	/// finished turning by t = 16.
	/// </summary>
	IEnumerator BackSitOnChairs()
	{
		yield return new WaitForSeconds(1f);
		Animators[0].SetInteger("Walk",1);
		Animation2D.DoAnimate(KidsCharacters[0],ChairTarget[4].position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,1.5f);
		StartCoroutine(SitBack());
		yield return new WaitForSeconds(1.5f);
		Animation2D.DoAnimate(KidsCharacters[0],new Vector3(0,0,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,0.5f);
		Animators[0].SetInteger("Walk",0);
		Animators[0].CrossFade("IdlePosStanding",0.0f);

		Animators[1].SetInteger("Walk",1);
		Animation2D.DoAnimate(KidsCharacters[1],ChairTarget[3].position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2.0f);
		yield return new WaitForSeconds(1.5f);
		Animation2D.DoAnimate(KidsCharacters[1],new Vector3(0,0,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,0.5f);
		Animators[1].SetInteger("Walk",0);
		Animators[1].CrossFade("IdlePosStanding",0.0f);


		Animators[2].SetInteger("Walk",1);
		KidsCharacters[2].localEulerAngles=new Vector3(0,270f,0);
		Animation2D.DoAnimate(KidsCharacters[2],ChairTarget[2].position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2.5f);
		yield return new WaitForSeconds(2f);
		Animation2D.DoAnimate(KidsCharacters[2],new Vector3(0,90,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,0.5f);
		Animators[2].SetInteger("Walk",0);
		Animators[2].CrossFade("IdlePosStanding",0.0f);

		Animators[3].SetInteger("Walk",1);
		KidsCharacters[3].localEulerAngles=new Vector3(0,270f,0);
		Animation2D.DoAnimate(KidsCharacters[3],ChairTarget[1].position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3.0f);
		yield return new WaitForSeconds(2f);
		Animation2D.DoAnimate(KidsCharacters[3],new Vector3(0,90,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,0.5f);
		Animators[3].SetInteger("Walk",0);
		Animators[3].CrossFade("IdlePosStanding",0.0f);

		Animators[4].SetInteger("Walk",1);
		KidsCharacters[4].localEulerAngles=new Vector3(0,270f,0);
		Animation2D.DoAnimate(KidsCharacters[4],ChairTarget[0].position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2f);
		yield return new WaitForSeconds(2f);
		Animation2D.DoAnimate(KidsCharacters[4],new Vector3(0,180,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,0.5f);
		Animators[4].SetInteger("Walk",0);
		Animators[4].CrossFade("IdlePosStanding",0.0f);
	}
	/// <summary>
	/// The return drive. The 10 s wait from t = 6.5 ends at 16.5, after every kid is seated, and
	/// only then are the kids parented to the bus. Over 5 s the bus turns to yaw 180 while moving
	/// to (-112, -3.4, 22) on CurvedCurve. It then drives 12 s to x 77.67107, the first ride's
	/// stopping x, while the camera pulls back to (72, 10, 17).
	/// </summary>
	IEnumerator SitBack()
	{
		yield return new WaitForSeconds(10f);
		AudioManagerScript.Instance.ExtraSoundSource.Stop();
		StopWheels=false;
		AudioManagerScript.Instance.ExtraSoundSource.clip=AudioManagerScript.Instance.BusLoop;
		AudioManagerScript.Instance.ExtraSoundSource.loop=true;
		AudioManagerScript.Instance.ExtraSoundSource.Play();
		for (int i = 0; i < 5; i++) {
			KidsCharacters[i].parent=Bus.transform;
		}
		// Rotation and position animate at the same time on different curves, giving the turn its
		// path.
		Animation2D.DoAnimate(Bus,new Vector3(0,180f,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,5f);
		Animation2D.DoAnimate(Bus,new Vector3(-112,-3.4f,22),Animation2D.AnimationMode.LocalPosition,false,0,CurvedCurve,5f);
		Animation2D.DoAnimate(MainCam.transform,new Vector3(MainCam.transform.localPosition.x,MainCam.transform.localPosition.y,17f),Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2f);

		yield return new WaitForSeconds(5f);
		Animation2D.DoAnimate(MainCam.transform,new Vector3(72,10,17),Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,12f);
		Animation2D.DoAnimate(MainCam.transform,new Vector3(20,4,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,5);
		Animation2D.DoAnimate(Bus,new Vector3(77.67107f,-3.44f,22f),Animation2D.AnimationMode.LocalPosition,false,0.3f,SimpleCurve,12f);
		// The 12 s wait matches the drive's duration. The stop mirrors StopBus and detaches the
		// kids before BackGetOffBus, so the world-space targets there apply directly.
		yield return new WaitForSeconds(12f);
		AudioManagerScript.Instance.ExtraSoundSource.Stop();
		StopWheels=true;
		AudioManagerScript.Instance.ExtraSoundSource.clip=AudioManagerScript.Instance.BusIdle;
		AudioManagerScript.Instance.ExtraSoundSource.loop=true;
		AudioManagerScript.Instance.ExtraSoundSource.Play();
		for (int i = 0; i < 5; i++) {
			KidsCharacters[i].parent=null;
		}
		Animation2D.DoAnimate(BusDoor,new Vector3(0.71f,3.37f,-2.93f),Animation2D.AnimationMode.LocalPosition,false,0f,SimpleCurve,1);

		StartCoroutine(BackGetOffBus());
	}
	/// <summary>
	/// Same exit order as GetOffBus, kid 4 down to kid 0, but each kid faces yaw 180 and heads for
	/// a point 20 units behind BusOutTarget along z: a BusOutTarget at (x, y, 65) gives (x, y, 45).
	/// Unlike GetOffBus, the previous kid's Walk is set back to 1 when the next one climbs, so kids
	/// keep walking once off the bus.
	/// </summary>
	IEnumerator BackGetOffBus()
	{
		yield return new WaitForSeconds(2f);
		Animation2D.DoAnimate(KidsCharacters[4],new Vector3(0,180f,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,2);
		Animation2D.DoAnimate(KidsCharacters[4],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2);
		Animators[4].SetInteger("Walk",1);
		yield return new WaitForSeconds(2f);
		Animators[4].SetInteger("ClimbStairs",1);
		Animators[4].SetInteger("Walk",1);
		Animation2D.DoAnimate(KidsCharacters[4],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2f);
		Animation2D.DoAnimate(KidsCharacters[4],BusOutTarget.position-new Vector3(0,0,20),Animation2D.AnimationMode.LocalPosition,false,2,SimpleCurve,4);
		Animators[4].SetInteger("Walk",0);

		Animation2D.DoAnimate(KidsCharacters[3],new Vector3(0,180f,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,3);
		Animation2D.DoAnimate(KidsCharacters[3],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3);
		Animators[3].SetInteger("Walk",1);
		yield return new WaitForSeconds(3f);
		Animators[4].SetInteger("ClimbStairs",0);
		Animators[3].SetInteger("ClimbStairs",1);
		Animators[4].SetInteger("Walk",1);
		Animation2D.DoAnimate(KidsCharacters[3],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2f);
		Animation2D.DoAnimate(KidsCharacters[3],BusOutTarget.position-new Vector3(0,0,20),Animation2D.AnimationMode.LocalPosition,false,2,SimpleCurve,4);
		Animators[3].SetInteger("Walk",0);

		Animation2D.DoAnimate(KidsCharacters[2],new Vector3(0,180f,0),Animation2D.AnimationMode.LocalEulerAngles,false,0,SimpleCurve,2);
		Animation2D.DoAnimate(KidsCharacters[2],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3);
		Animators[2].SetInteger("Walk",1);
		yield return new WaitForSeconds(3f);
		Animators[3].SetInteger("ClimbStairs",0);
		Animators[2].SetInteger("ClimbStairs",1);
		Animators[3].SetInteger("Walk",1);
		Animation2D.DoAnimate(KidsCharacters[2],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2f);
		Animation2D.DoAnimate(KidsCharacters[2],BusOutTarget.position-new Vector3(0,0,20),Animation2D.AnimationMode.LocalPosition,false,2,SimpleCurve,4);
		Animators[2].SetInteger("Walk",0);

		Animation2D.DoAnimate(KidsCharacters[1],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3);
		Animators[1].SetInteger("Walk",1);
		yield return new WaitForSeconds(3f);
		Animators[2].SetInteger("ClimbStairs",0);
		Animators[1].SetInteger("ClimbStairs",1);
		Animators[2].SetInteger("Walk",1);
		Animation2D.DoAnimate(KidsCharacters[1],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2f);
		Animation2D.DoAnimate(KidsCharacters[1],BusOutTarget.position-new Vector3(0,0,20),Animation2D.AnimationMode.LocalPosition,false,2,SimpleCurve,4);
		Animators[1].SetInteger("Walk",0);

		Animation2D.DoAnimate(KidsCharacters[0],StairsTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,2);
		Animators[0].SetInteger("Walk",1);
		yield return new WaitForSeconds(3f);
		Animators[1].SetInteger("ClimbStairs",0);
		Animators[1].SetInteger("Walk",1);
		Animators[0].SetInteger("ClimbStairs",1);
		Animators[0].SetInteger("Walk",1);
		Animation2D.DoAnimate(KidsCharacters[0],BusOutTarget.position,Animation2D.AnimationMode.LocalPosition,false,0,SimpleCurve,3f);
		Animation2D.DoAnimate(KidsCharacters[0],BusOutTarget.position-new Vector3(0,0,20),Animation2D.AnimationMode.LocalPosition,false,2,SimpleCurve,4);
		Animators[0].SetInteger("Walk",1);
		// The 5 s wait, the longest in the sequence, lets kid 0 finish its 3-second move to the
		// exit and most of its 4-second walk-away before the door moves.
		yield return new WaitForSeconds(5f);
		Animators[0].SetInteger("ClimbStairs",0);
		Animators[0].SetInteger("Walk",1);


		Animation2D.DoAnimate(BusDoor,new Vector3(-0.68f,3.37f,-2.93f),Animation2D.AnimationMode.LocalPosition,false,0f,SimpleCurve,1);
		// The 2 matches the one-second door close and leaves it time to finish before the bus
		// drives off. The 4.5-second wait below ends 2.5 s into that 4-second move, so the sound
		// stops and the room loads as the bus drives away, as at school.
		Animation2D.DoAnimate(Bus,new Vector3(117.3f,-3.44f,22f),Animation2D.AnimationMode.LocalPosition,false,2,SimpleCurve,4);

		yield return new WaitForSeconds(4.5f);
		// The clip and looping are cleared, as at the end of GetOffBus, so the idle loop does not
		// carry into the Room screen.
		AudioManagerScript.Instance.ExtraSoundSource.clip=null;
		AudioManagerScript.Instance.ExtraSoundSource.loop=false;
		AudioManagerScript.Instance.ExtraSoundSource.Stop();
		yield return new WaitForSeconds(0.5f);
		// BackHome is set before the Room call rather than after it.
		BackHome=true;
		UIController.Instance.callthis("Room");

	}
	//-----------------Back To Home-------------
	public void BackToHomeFunc()
	{
		// Clears both static flags, so the next OnEnable takes the first-ride branch and BackHome
		// reads false again.
		BackHome=false;
		Playground.PlaygroundPlayed=false;
	}
}
