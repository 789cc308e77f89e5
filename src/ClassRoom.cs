/*
 * Runs the classroom scene; other scripts reach it through the static Instance. Start branches on
 * the static MiniGames flag: after a minigame the five kids are placed seated at once, otherwise
 * CharacterWalkScript sends them walking in one by one while the teacher loops an animation.
 * Tapping the board loads the 2dShapes scene and sets MiniGames so the next visit starts seated,
 * and tapping the door loads the library scene.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class ClassRoom : MonoBehaviour
{
	public static ClassRoom Instance;
	public Camera MainCam;
	public Transform[] Kids;
	/// <summary>
	/// Curve pair for one kid; curve[i] goes to Kids[i], so both arrays need five entries.
	/// </summary>
	[System.Serializable]
	public class _Curve
	{
		public AnimationCurve CurveX;
		public AnimationCurve CurveZ;
	}
	
	public _Curve[] curve;
	public Vector3[] StartPos;
	public Transform DoorPos;
	public PRIDALINAnimationCurve NormalCurve;
	
	public Animator[] KidsAnimators;
	
	public Transform BlackBoard;
	public Transform DoorTrans;
	public static bool MiniGames = false;
	public static bool DoorClicked;
	
	public Animator Teacher;
	public int ReachedKids;
	
	public Vector3[] ChairReachedPos;
	
	public ParticleSystem BoardParticle;
	public ParticleSystem DoorParticle;
	
	void Awake()
	{
		// Set in Awake so that the walk scripts can use it from their OnEnable and coroutines.
		Instance = this;
	}
	void Start()
	{
		Invoke("DelayCode",0.5f);
		if(MiniGames)
		{
			BoardParticle.Play();
			DoorParticle.Play();
			BlackBoard.GetComponent<Collider>().enabled=true;
			DoorTrans.GetComponent<Collider>().enabled=true;
			
		for(int i=0;i<5;i++)
		{
			Kids[i].position = ChairReachedPos[i];
			KidsAnimators[i].CrossFade("Sit on Chair",0);
		}
		
		StartCoroutine(RandomAnimation());
		
		// Only this seated path applies the persisted sound state to the UI sound button and the
		// audio manager.
		if(!CharacterSelection.AudioOn)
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
		
		}
		else
		{
			
		Invoke("FavClass",3f);
		
		StartCoroutine(StartWalking());
		StartCoroutine(TeacherAnimations());
		}
		// The ambience loop starts 10 s in on both paths.
		Invoke("Ambience",10f);
	}
	void DelayCode()
	{
		UIController.Instance.AllBtns.SetActive(true);
	}
	
	void FavClass()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.FavClass);
	}
	
	void Ambience()
	{
			AudioManagerScript.Instance.ExtraSoundSource.clip = AudioManagerScript.Instance.ClassRoomAmbience;
			AudioManagerScript.Instance.ExtraSoundSource.loop = true;
			AudioManagerScript.Instance.ExtraSoundSource.Play();
	}
	
	/// <summary>
	/// Every 3 s gives each seated kid a gesture from 1 to 3, since the integer Random.Range
	/// excludes 4.
	/// </summary>
	IEnumerator RandomAnimation()
	{
		for(int i=0;i<5;i++)
		{
			KidsAnimators[i].SetInteger("RandomAnimations",Random.Range(1,4));
		}
		yield return new WaitForSeconds(3f);
		StartCoroutine(RandomAnimation());
	}
	
	/// <summary>
	/// Index of the next kid to send walking; it is a field so that Action_Door can reset it to 0
	/// before restarting StartWalking.
	/// </summary>
	int i=0;
	/// <summary>
	/// Kid i is enabled at 2 + 2i seconds, so the fifth kid starts at 10 s.
	/// </summary>
	IEnumerator StartWalking()
	{
		yield return new WaitForSeconds(2f);
		
		while(i<5)
		{
			CharacterWalkScript _CharacterWalkScript = Kids[i].GetComponent<CharacterWalkScript>();
			_CharacterWalkScript.SetCurve(curve[i].CurveX, curve[i].CurveZ);
			_CharacterWalkScript.enabled = true;
			yield return new WaitForSeconds(2f);
			i++;
		}
	}
	/// <summary>
	/// An 11 s cycle: the parameter is 1 for 6 s, then 0 for 5 s.
	/// </summary>
	IEnumerator TeacherAnimations()
	{
		Teacher.SetInteger("é¸Fold_Hands",1);
		yield return new WaitForSeconds(6f);
		Teacher.SetInteger("é¸Fold_Hands",0);
		yield return new WaitForSeconds(5f);
		StartCoroutine(TeacherAnimations());
	}
	
	public void Action_Black_Board()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
		AudioManagerScript.Instance.ExtraSoundSource.clip = null;
		AudioManagerScript.Instance.ExtraSoundSource.loop = false;
		AudioManagerScript.Instance.ExtraSoundSource.Stop();
		UIController.Instance.AllBtns.SetActive(false);
		AudioManagerScript.Instance.MuteAll();
		BoardParticle.Stop();
		Main_Screen.MiniGames =1;
		BlackBoard.GetComponent<Collider>().enabled=false;
		DoorTrans.GetComponent<Collider>().enabled=false;
		CharacterSelection.CheckTime = Time.time;
		Application.LoadLevel("2dShapes");
		// Static, so it still holds when the classroom next loads and Start takes the seated path.
		MiniGames =true;
	}
	
	void InputEnable()
	{
		InputX.enabled = true;
	}
	
	/// <summary>
	/// Sets DoorClicked, which makes each kid's ChairRandomAnimation stop its coroutines and
	/// disable its walk script. It also restarts StartWalking from kid 0 before the library scene
	/// loads.
	/// </summary>
	public void Action_Door()
	{
		AudioManagerScript.Instance.ExtraSoundSource.clip = null;
		AudioManagerScript.Instance.ExtraSoundSource.loop = false;
		AudioManagerScript.Instance.ExtraSoundSource.Stop();
		MiniGames =false;
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.DoorTapClip);
		i = 0;
		StartCoroutine(StartWalking());
		DoorClicked = true;
		BlackBoard.GetComponent<Collider>().enabled=false;
		DoorTrans.GetComponent<Collider>().enabled=false;
		Application.LoadLevel("LibraryScene");
	}
	
	void Update()
	{
		// Processes button input through MainCam every frame.
		PRIDALIN.ButtonXExtension.ProcessInput(this,MainCam);
	}
}
