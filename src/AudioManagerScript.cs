/*
 * Holds the clips used by the scenes and four audio sources, split into background, UI, object and
 * extra sounds. Other scripts play them through the static Instance. Start makes the first manager
 * the shared one and keeps its AudioManager object across scene loads. A manager that arrives
 * later with another scene destroys its own object instead. Instance is assigned in Start, not
 * Awake, so it is still null while objects in the first scene run their Awake. MuteAll and
 * UnMuteAll switch all four sources together.
 */
using UnityEngine;

public class AudioManagerScript : MonoBehaviour {

	public static AudioManagerScript Instance;
	public GameObject AudioManager;
	public AudioSource BGSource,UISource,ObjSource,ExtraSoundSource;

	public AudioClip DoorTapClip,FootStepsClip,VeryGood;
	public AudioClip PlayBtnClip,ParticleSound,ObjectTap,AlarmClip;

	/****Get Ready Scene***/

	public AudioClip TimeToGetUp;
	/**Clues**/
	[Space(5)]
	public AudioClip GoodMorning;
	public AudioClip DressUp;
	public AudioClip YesIMReady;
	/*****************/
	/****Pack Essentials Scene***/
	/**Clues**/
	[Space(5)]
	public AudioClip PackNw;
	public AudioClip TapBag,
	                 DragObjs,
	                 BagIsPacked;
	/*****************/

	/****Brush your Teeth Scene***/
	/**Clues**/
	[Space(5)]
	public AudioClip GoToToilet;
	public AudioClip StomachPain,
	                 BrushTeeth,
	                 AllDone;
	public AudioClip ToothBrushHere,
	                 ToothPaste;
	public AudioClip BrushTap,
	                 PasteDrop,
					 BrushProperly,
					 Gargle;
	public AudioClip BrushScrub;
	/*****************/

	/****Take a Bath Scene***/
	/**Clues**/
	[Space(5)]
	public AudioClip GoToBath;
	public AudioClip SoapOnHand,
					 SoapOnLegs,
					 Shower,
					 FreshNow;
	/*****************/

	/****Use Washroom Scene***/
	/**Clues**/
	[Space(5)]
	public AudioClip Flush;
	public AudioClip TissuePick,
					 DustbinThrow,
					 DustbinClose;
	public AudioClip TapWaterSound;
	/*****************/

	/****Breakfast Scene***/
	/**Clues**/
	[Space(5)]
	public AudioClip BreakfastTime;
	public AudioClip LoveBread,
					 IMFullNw;
	public AudioClip EatSound;

	/*****************/

	/****School Day Scene***/
	/**Clues**/
	[Space(5)]
	public AudioClip OffToSchool;
	public AudioClip BusComes,
					 BusStopToIdle,
					 BusLoop,
					 BusIdle;
	public AudioClip GoodMorningFriends;
	public AudioClip HereIsSchool;

	public AudioClip WeReachSchool;
	public AudioClip FavClass;
	public AudioClip GoodMorningTeacher;
	public AudioClip ClassRoomAmbience;
	public AudioClip StudyNw;
	public AudioClip InterestingSubj;
	public AudioClip LunchTime;

	public AudioClip SomethingGood,
					 ThatMyFav,
					 ILoveThis,
					 CanIHaveThis,
					 ILooksYummy,
					 LetMeSit;
	/*****************/

	/****Play School Scene***/
	/**Clues**/
	[Space(5)]
	public AudioClip PlayTime;
	public AudioClip PlayOnSlide,
					 DoJumping,
					 SeasawFav,
					 SwingSometime,
					 MarieGoRound,
					 ItsExciting,
					 SoMuchFun,
					 ILovePlayArea,
					 HadGreatTime;

	/*****************/

	/***BY Default Scene****/
	public AudioClip Yippie,Ambience;

	// Use this for initialization
	void Start () {
		if(Instance == null){
			Instance = this;
			// DontDestroyOnLoad acts on the AudioManager object, which need not be this
			// component's own, so the sources survive a scene change only if they sit on that
			// object or under it.
			DontDestroyOnLoad(AudioManager);
		}else if(Instance != this){
			// Destroying the duplicate's object leaves a single set of sources, so sound is not
			// doubled when a scene with its own manager loads again, and Instance keeps pointing
			// at the first manager.
			Destroy(AudioManager);
		}
	}

	// Mute sound By Default
	public void MuteAll()
	{
		// Muting leaves each source playing silently, so clips keep their place and UnMuteAll
		// brings them back mid-clip rather than restarting them.
		BGSource.mute = true;
		UISource.mute = true;
		ObjSource.mute = true;
		ExtraSoundSource.mute = true;
	}
	
	// UnMute sound By Default
	public void UnMuteAll()
	{
		BGSource.mute = false;
		UISource.mute = false;
		ObjSource.mute = false;
		ExtraSoundSource.mute = false;
	}
}
