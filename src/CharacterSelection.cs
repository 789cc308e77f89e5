/*
 * Drives the home and character-selection screens of a menu scene. Start picks one of two paths
 * from UIController.BackHomeBool. One path goes straight to the selection screen with a fixed
 * camera pose. The other plays an intro in which the camera flies in and three kids walk to their
 * marks before the UI appears. Button actions switch between the two screens, store the chosen
 * character in the static CharacterNo, toggle sound through the static AudioOn and load the Room
 * scene. While the selection screen is up, three self-restarting coroutines drive gestures,
 * blinking and facial blend shapes on the five character meshes, and StopAllCoroutines ends them
 * when the screen is left.
 */
using System.Collections;
using UnityEngine;
using PRIDALIN;

public class CharacterSelection : MonoBehaviour
{
	/// <summary>
	/// 1-based index of the chosen character, from 1 to 5; static so it survives the load of the
	/// Room scene. Values 1–3 use the Boy clips and eyelash meshes, values 4–5 use the Girl clips.
	/// </summary>
	public static int CharacterNo = 1;
	public static float TimeChecker = 120f;
	public GameObject HomeScreen;
	public GameObject CharacterSelectionScreen;
	public GameObject MoreButton;
	public Camera Cam3D;
	public Camera UICam;
    public AudioSource MainAudioSource;
    public AudioSource UIAudioSource;
	public PRIDALINAnimationCurve animCam;
	/// <summary>
	/// Static so the sound setting carries across scene loads; Start here and ClassRoom.Start apply
	/// it again to the mute flags and the button material.
	/// </summary>
	public static bool AudioOn = true;
	public Transform[] KidPos;
	public Transform[] Kids;
	public Animator[] KidsAnimator;
	public AudioClip PlayBtnClip;
	public AudioClip ActualPlayClip;
	public AudioClip TourOfSchool;
	public Material SoundOnMat;
	public Material SoundOffMat;
	public GameObject SoundBtn;
    /// <summary>
    /// Gesture index last played by RandomAnimations, kept so that the next pick differs.
    /// </summary>
    public int last;
	public GameObject[] Characters;
	public Transform ParticleCharSelection;
	public Transform[] CharPos;
	public Animator[] CharSelAnimators;
	public GameObject MoreBtn;
	public Transform titleImg;
	public GameObject MainLogo;
	public GameObject UIObjs;
	public SkinnedMeshRenderer[] AllSkinMesh;
	public SkinnedMeshRenderer[] EyeLash;
	public AudioClip[] Boy;
	public AudioClip[] Girl;
	 public bool CharSelScreen;
    private Renderer moreRenderer;
	public bool MorePopUp = false;
	public bool ExitPopUp = false;
	public static int screen_id = 0; 
	public static float CheckTime;
	public string SysLang;
	public Texture2D [] Title_Lang;
    public static CharacterSelection Instance;
	void Start() 
	{ 
		moreRenderer = MoreButton.GetComponent<Renderer>();
		// Returning path: skip the intro and show the selection screen with only the stored
		// character visible and the particle marker placed on it.
		if(UIController.BackHomeBool)
		{
			
			CharSelScreen = true;
			Invoke("load_ad",0.2f);
			
			
			for(int i=0;i<5;i++)
			{
				Characters[i].SetActive(false);
			}
			Characters[CharacterNo-1].SetActive(true);
			
			ParticleCharSelection.position = CharPos[CharacterNo-1].position;
			
			// Same close-up camera pose that Action_PlayBtn sets, so both ways into the selection
			// screen look the same.
			Cam3D.fieldOfView = 30f;
			Cam3D.transform.localPosition = new Vector3(0,1.14f,-3.6f);
			Cam3D.transform.localEulerAngles = new Vector3(8.5f,0f,0f);
			
			UIAudioSource.PlayOneShot(PlayBtnClip);
			HomeScreen.SetActive(false);
			CharacterSelectionScreen.SetActive(true);
			
			
			Animation2D.DoAnimate(Kids[0],KidPos[0].position,PRIDALIN.Animation2D.AnimationMode.Position,false,0f,animCam,.1f,Vector3.one);
			Animation2D.DoAnimate(Kids[1],KidPos[1].position,PRIDALIN.Animation2D.AnimationMode.Position,false,0f,animCam,.1f,Vector3.one);
			Animation2D.DoAnimate(Kids[2],KidPos[2].position,PRIDALIN.Animation2D.AnimationMode.Position,false,0f,animCam,.1f,Vector3.one);
			
			StartCoroutine(RandomAnimations());
			StartCoroutine(Eye_Blink());
			StartCoroutine(FaceExpressions());
			
		}
		else
		{
			// Intro path: the UI and its camera stay hidden while the 3D camera starts high at
			// (0,15,-20), tilted 60°, and is animated back to the origin position and rotation.
			CharSelScreen = false;
			UIObjs.SetActive(false);
			UICam.gameObject.SetActive(false);
			Invoke("ShowHomeAlert",1f);
			Cam3D.transform.position = new Vector3(0,15,-20);
			Cam3D.transform.localEulerAngles = new Vector3(60,0,0);
		
			Animation2D.DoAnimate(Cam3D.transform,Vector3.zero,PRIDALIN.Animation2D.AnimationMode.Position,false,1f,animCam,2f);
			Animation2D.DoAnimate(Cam3D.transform,Vector3.zero,PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles,false,1f,animCam,2f);
			
			for(int i=0;i<3;i++)
			{
				// Each kid starts its walk animation and turns to face its mark before it is moved
				// there.
				KidsAnimator[i].SetInteger("Walk",1);
				Kids[i].LookAt(KidPos[i].position);
			}
			
			// The 9, 7 and 6 passed here match the stops in UIcamOn: kid 2 stops at 6 s, kid 1 at
			// 7 s and kid 0 at 9 s.
			Animation2D.DoAnimate(Kids[0],KidPos[0].position,PRIDALIN.Animation2D.AnimationMode.Position,false,0f,animCam,9f);
			Animation2D.DoAnimate(Kids[1],KidPos[1].position,PRIDALIN.Animation2D.AnimationMode.Position,false,0f,animCam,7f);
			Animation2D.DoAnimate(Kids[2],KidPos[2].position,PRIDALIN.Animation2D.AnimationMode.Position,false,0f,animCam,6f);
			
			StartCoroutine(UIcamOn());
			
		}
		// Applies the persisted sound state to both audio sources and to the sound button.
		if(AudioOn)
		{
			SoundBtn.GetComponent<Renderer>().material = SoundOnMat;
			MainAudioSource.mute = false;
			UIAudioSource.mute = false;
			AudioOn = true;
		}
		else
		{
			SoundBtn.GetComponent<Renderer>().material = SoundOffMat;
			MainAudioSource.mute = true;
			UIAudioSource.mute = true;
			AudioOn = false;
		}
		
        Instance = this;
        // Sets the title for the current language now, because the languageChanged event only
        // fires on later changes.
        Title_Language_Img_Fun();
	}
	void OnDisable()
	{
		// Paired with OnEnable so that a disabled screen is not called back on a language change.
		PRIDALINLocalizationController.Instance.languageChanged-=Title_Language_Img_Fun;
	}
	void OnEnable()
	{
		PRIDALINLocalizationController.Instance.languageChanged+=Title_Language_Img_Fun;
	}
	void ShowHomeAlert()
	{
	}
	void Action_MoreBtn()
	{
	}
	/// <summary>
	/// Cumulative timings: the UI appears at 2 s, then kid 2 stops at 6 s, kid 1 at 7 s and kid 0
	/// at 9 s, each switching from walking to the standing idle.
	/// </summary>
	IEnumerator UIcamOn()
	{
		yield return new WaitForSeconds(2f);
		UICam.gameObject.SetActive(true);
		UIObjs.SetActive(true);
		
		yield return new WaitForSeconds(4f);
		
		KidsAnimator[2].SetInteger("Walk",0);
		KidsAnimator[2].CrossFade("IdlePosStanding",0);
		
		yield return new WaitForSeconds(1f);
		
		KidsAnimator[1].SetInteger("Walk",0);
		KidsAnimator[1].CrossFade("IdlePosStanding",0);
	
		
		yield return new WaitForSeconds(2f);
		
		KidsAnimator[0].SetInteger("Walk",0);
		KidsAnimator[0].CrossFade("IdlePosStanding",0);
		
	}
	
	/// <summary>
	/// Processes button input for the UI camera every frame. Escape on the selection screen goes
	/// back home; otherwise it flips screen_id between 0 and 1.
	/// </summary>
	void LateUpdate()
	{
		
		PRIDALIN.ButtonXExtension.ProcessInput(this,UICam);
		
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			if(CharSelScreen)
			Action_BackToHome();
			else
			{
				 print(screen_id);
				if(screen_id == 0)
				screen_id = 1;
				else
                    screen_id = 0;
				}
				if(screen_id == 2)
				{
					Invoke("ScreenId",0.3f);
				}
				
		}
		
	}
	void ScreenId()
	{
		screen_id = 0;
	}

	/// <summary>
	/// index is 1-based like CharacterNo: index 3 shows Characters[2] and moves the particle marker
	/// to CharPos[2]. All five characters are hidden first so that only one stays active.
	/// </summary>
	public void Action_Character(int index)
	{
		ParticleCharSelection.position = CharPos[index-1].position;
		
		for(int i=0;i<5;i++)
		{
			Characters[i].SetActive(false);
		}
		Characters[index-1].SetActive(true);
		UIAudioSource.PlayOneShot(PlayBtnClip);
		CharacterNo = index;
		
	}
	
	/// <summary>
	/// Stops any camera animation left from the intro before setting the close-up pose; otherwise
	/// the fly-in would keep moving the camera. The three idle coroutines started here run until a
	/// StopAllCoroutines call in Action_BackToHome or Action_NextToPlayArea.
	/// </summary>
	public void Action_PlayBtn()
	{
		CharSelScreen = true;
		AdTimer();
		MoreButton.SetActive(false);
		PRIDALINExitPopupInteraction.HomeViewEnded();
		PRIDALIN.Animation2D.StopAndRemoveAllAnimations(Cam3D.transform);
		Cam3D.fieldOfView = 30f;
		Cam3D.transform.localPosition = new Vector3(0,1.14f,-3.6f);
		Cam3D.transform.localEulerAngles = new Vector3(8.5f,0f,0f);
		UIAudioSource.PlayOneShot(ActualPlayClip);
		HomeScreen.SetActive(false);
		CharacterSelectionScreen.SetActive(true);
		Invoke("load_ad",0.2f);
		StartCoroutine(RandomAnimations());
		
		
		StartCoroutine(Eye_Blink());
		StartCoroutine(FaceExpressions());
	}
	
	void AdTimer()
	{
		CheckTime = Time.time;
	}
	void load_ad()
	{
	}
	
	/// <summary>
	/// Toggles the persisted AudioOn. The click clip is played only after unmuting, so it is heard
	/// as sound returns.
	/// </summary>
	public void Action_SoundBtn()
	{
		if(AudioOn)
		{
			AudioListener.volume = 0f;
			SoundBtn.GetComponent<Renderer>().material = SoundOffMat;
			MainAudioSource.mute = true;
			UIAudioSource.mute = true;
			AudioOn = false;
		}
		else
		{
			AudioListener.volume = 1f;
			 UIAudioSource.PlayOneShot(PlayBtnClip);
			SoundBtn.GetComponent<Renderer>().material = SoundOnMat;
			MainAudioSource.mute = false;
			UIAudioSource.mute = false;
			AudioOn = true;
		}
	}
	/// <summary>
	/// Restores the home camera (60° field of view at the origin) and shows the more button again.
	/// StopAllCoroutines ends the self-restarting idle loops, which would otherwise keep animating
	/// the hidden characters.
	/// </summary>
	public void Action_BackToHome()
	{
		CharSelScreen = false;
		MoreButton.SetActive(true);
		MoreButtonManager.instance.SetMoreButton(moreRenderer);
		PRIDALINExitPopupInteraction.HomeViewStarted();
		PRIDALIN.Promotion.PRIDALINPromotion.Instance.AtGameStart();
		Invoke("ShowHomeAlert",1f);
		Cam3D.fieldOfView = 60f;
		Cam3D.transform.localPosition = Vector3.zero;
		Cam3D.transform.localEulerAngles = Vector3.zero;
		UIAudioSource.PlayOneShot(PlayBtnClip);
		HomeScreen.SetActive(true);
		CharacterSelectionScreen.SetActive(false);
		StopAllCoroutines();
	}
	/// <summary>
	/// Clears BackHomeBool before loading Room; the chosen character stays in the static
	/// CharacterNo.
	/// </summary>
	public void Action_NextToPlayArea()
	{
		CharSelScreen = false;
		if(UIController.Instance != null)
		{
		UIController.Instance.AllBtns.SetActive(false);
		UIController.Instance.DelayCall();
		}
		
		UIController.BackHomeBool = false;
		StopAllCoroutines();
		UIAudioSource.PlayOneShot(PlayBtnClip);
		Application.LoadLevel("Room");
	}
	
	public void Action_MultiLanguage()
	{
		UIAudioSource.PlayOneShot(PlayBtnClip);
		PRIDALINMultiLanguageMenu.Instance.Show();
	}
	
	/// <summary>
	/// English and any unlisted language show MainLogo and hide titleImg. The other languages show
	/// titleImg with Title_Lang entries 1–10, so the array needs at least 11 textures.
	/// </summary>
	void Title_Language_Img_Fun()
	{
		SysLang = PRIDALINLocalizationController.GetSelectedLanguage.ToString();
		
		MainLogo.SetActive(false);
		titleImg.gameObject.SetActive(true);
			
		switch(SysLang)
		{
		case "English":
			
			MainLogo.SetActive(true);
			titleImg.gameObject.SetActive(false);
			titleImg.GetComponent<Renderer>().material.mainTexture = Title_Lang[0];
		break;
		case "Spanish":
			titleImg.GetComponent<Renderer>().material.mainTexture = Title_Lang[1];
		break;
		case "Arabic":
			titleImg.GetComponent<Renderer>().material.mainTexture = Title_Lang[2];
		break;
		case "Chinese":
			titleImg.GetComponent<Renderer>().material.mainTexture = Title_Lang[3];
		break;	
		case "French":
			titleImg.GetComponent<Renderer>().material.mainTexture = Title_Lang[4];
		break;
		case "Japanese":
			titleImg.GetComponent<Renderer>().material.mainTexture = Title_Lang[5];
		break;
		case "Russian":
			titleImg.GetComponent<Renderer>().material.mainTexture = Title_Lang[6];
		break;
		case "Korean":
			titleImg.GetComponent<Renderer>().material.mainTexture = Title_Lang[7];
		break;
		case "Dutch":
			titleImg.GetComponent<Renderer>().material.mainTexture = Title_Lang[8];
		break;
		case "Hindi":
			titleImg.GetComponent<Renderer>().material.mainTexture = Title_Lang[9];
		break;
		case "German":
			titleImg.GetComponent<Renderer>().material.mainTexture = Title_Lang[10];
		break;
		
		default:
			MainLogo.SetActive(true);
			titleImg.gameObject.SetActive(false);
			titleImg.GetComponent<Renderer>().material.mainTexture = Title_Lang[0];
		break;
			
		}
		
	}
	
		/// <summary>
		/// One blink takes ten frames. Weights 0, 10, … 90 go to blend shapes 0 and 2 of all five
		/// meshes, and for characters 1–3 also to shapes 0 and 1 of the three eyelash meshes.
		/// Weights then drop to 0 at once, and after 2 s the coroutine starts itself again by name.
		/// </summary>
		IEnumerator Eye_Blink()
	{
		for(int i=0;i<=90;i+=10)
		{
			for(int j=0;j<5;j++)
			{
			AllSkinMesh[j].SetBlendShapeWeight(0,i);
			
			AllSkinMesh[j].SetBlendShapeWeight(2,i);
			}
			if(CharacterNo<4)
			{
				for(int j=0;j<3;j++)
				{
					EyeLash[j].SetBlendShapeWeight(0,i);
					
					EyeLash[j].SetBlendShapeWeight(1,i);
				}
			}
			yield return null;
			
		}
		
		for(int j=0;j<5;j++)
			{
			AllSkinMesh[j].SetBlendShapeWeight(0,0);
			
			AllSkinMesh[j].SetBlendShapeWeight(2,0);
			}
			if(CharacterNo<4)
			{
				for(int j=0;j<3;j++)
				{
					EyeLash[j].SetBlendShapeWeight(0,0);
					
					EyeLash[j].SetBlendShapeWeight(1,0);
				}
			}
		
		
		yield return new WaitForSeconds(2f);
		StartCoroutine("Eye_Blink");
	}
	
	/// <summary>
	/// Picks one blend shape from 3 to 7, since the integer Random.Range excludes 8. It raises that
	/// shape to 90 over ten frames, holds it for 2 s, lowers it back to 0 and waits 6 s before
	/// restarting.
	/// </summary>
	IEnumerator FaceExpressions()
	{
		yield return new WaitForSeconds(0f);
		
		int x = Random.Range(3,8);
		
		for(int i=0;i<=90;i+=10)
		{
			for(int j=0;j<5;j++)
			{
			AllSkinMesh[j].SetBlendShapeWeight(x,i);
			}
			yield return null;
			
		}
		
		yield return new WaitForSeconds(2f);
		for(int i=90;i>=0;i-=10)
		{
			for(int j=0;j<5;j++)
			{
			AllSkinMesh[j].SetBlendShapeWeight(x,i);
			}
		}
		
		yield return new WaitForSeconds(6f);
		StartCoroutine("FaceExpressions");
	}
	
	/// <summary>
	/// Repeats every 6 s (a 1 s wait, a 1 s gesture, then a 4 s pause). Each round sets a gesture
	/// index from 0 to 4 on all five animators, never the same as the previous one, and plays the
	/// matching voice clip, so Boy and Girl each need five clips. The parameter is reset to 0 after
	/// 1 s so the gesture plays once.
	/// </summary>
	public IEnumerator RandomAnimations()
	{
		yield return new WaitForSeconds(1f);
		
		int next_anim;
		do
		{
			next_anim =  Random.Range(0,5);
		}
		while(next_anim==last);
		
		for(int i=0;i<5;i++)
		{
			CharSelAnimators[i].SetInteger("RandomAnims",next_anim);
		}
		
		print (next_anim);
		
		
		if(CharacterNo < 4)
		{
			UIAudioSource.PlayOneShot(Boy[next_anim]);
		}
		else
		{
			UIAudioSource.PlayOneShot(Girl[next_anim]);
		}
		
		last = next_anim;
		
		yield return new WaitForSeconds(1f);
		
			for(int i=0;i<5;i++)
			{
				CharSelAnimators[i].SetInteger("RandomAnims",0);
			}
		 
		 yield return new WaitForSeconds(4f);
		 
		 StartCoroutine(RandomAnimations());
	}
	
	/// <summary>
	/// Starts the tour clip only when UIAudioSource is not already playing, so repeated taps do not
	/// restart it.
	/// </summary>
	public void Action_Title()
	{
		if(!UIAudioSource.isPlaying)
		{
			UIAudioSource.clip = TourOfSchool;
			UIAudioSource.Play();
		}
	}
}
