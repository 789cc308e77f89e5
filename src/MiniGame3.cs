/*
 * Runs one addition round at a time. Two machines drop a random count of boxes each. The player
 * drags the option showing their sum onto a target, and a correct drop merges the boxes into the
 * bottom row. Action_Button_Handle and Action_Button_Next3 clear the board with Reset_OnHome and
 * then start Generate_Random, which animates each machine through Character_Animations and lays
 * out three shuffled options. Update picks and drops options, and Fix_Object2TargetScale scores a
 * correct drop and starts BottomCharAnimation, which re-enables the handle. r_no carries the
 * addends and their sum between these steps.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

/// <summary>
/// Addition within 10
/// /has two machines upper
/// /Three boxes bottom
/// /Two boxes generate upper and third box bottom
/// /the boxed added count its then vanish
/// /Update text mesh 2D on Drag Down () RToL 
/// </summary>
public class MiniGame3 : MonoBehaviour {
	
	

	public ParticleSystem ps_Fullscreen3;
	public ParticleSystem ps_Glow_Target;
	public ParticleSystem ps_Correct_Drag;
	public ParticleSystem[] PS_Machine_lt_rt;
	public Transform[] Trans_Drag;
	/// <summary>
	/// Scale of the first drag option at Start. It is restored on all three options at reset and
	/// enlarged from when an option snaps to the target.
	/// </summary>
	private Vector3 Actual_Scale;
	/// <summary>
	/// Start positions of the three drag options, captured at Start and again in Generate_Random
	/// after they are shuffled; a wrong drop animates back to the entry whose index is the option's
	/// name.
	/// </summary>
	private Vector3[] OPos_TransDrag=new Vector3[3];
	/// <summary>
	/// Index 0 and 1 hold the addends, which set how many boxes each machine drops; index 2 holds
	/// the sum, which sets how many boxes fill the bottom row.
	/// </summary>
	private int[] r_no=new int[3];            // (lt,rt) last sum 
	/// <summary>
	/// Three distinct option values. Index 2 is always the sum; index 0 and 1 are random values
	/// from 1 to 9.
	/// </summary>
	private int[] R_options=new int[3];
	private int[] Random_pos=new int[3];
	/// <summary>
	/// Counts correct drops in a round; only the first one starts the bottom-row animation.
	/// </summary>
	private int Score3;
	public TextMesh[] txt_numbners;
	public TextMesh[] txt_drag_options;
	public Transform[] trans_Boxprops;
	private Vector3 spawn_position;

	public PRIDALIN.PRIDALINAnimationCurve animcurve_character;
	//random 3 props
	public Material mat_props;
	public Texture2D[] tex_props;

	// Handler
	public GameObject NextButton;
	public Transform trans_BtnHandle;
	public GameObject handelButton;
	/// <summary>
	/// Rest and pulled handle positions, both read at Start; the pulled one is 0.44 units lower on
	/// y.
	/// </summary>
	private Vector3 Pos_handelOn,Pos_handelOff;

	private Ray ray;
	private RaycastHit hit;
	private bool isobjclicked;
	// Use this for initialization
	void Start () {


		//Score
		Score3=0;
		TouchDragManager.Instance.SetCamera(Camera.main);
		Actual_Scale=Trans_Drag[0].localScale;
		for(int i=0;i<Trans_Drag.Length;i++)
		{
			OPos_TransDrag[i]=Trans_Drag[i].localPosition;
		}

		// Handler
		
		Pos_handelOn=trans_BtnHandle.localPosition-new Vector3(0f,0.44f,0f);
		Pos_handelOff=trans_BtnHandle.localPosition;

	}
	
	void OnEnable()
	{
	}


	void Reset_OnHome()
	{
		Score3=0;
		ps_Glow_Target.Stop();
		// Handler
		trans_BtnHandle.localPosition=Pos_handelOff;
		handelButton.GetComponent<Collider>().enabled=true;
		trans_BtnHandle.gameObject.GetComponent<Renderer>().material.SetFloat("_Glow",2f);

		

		// Halts a round that is still animating, so its coroutines cannot show boxes or options
		// after the board is cleared.
		StopAllCoroutines();
		for(int i=0;i<3;i++)
		{
			// Uses the positions saved by the last Generate_Random, or at Start before the first
			// round.
			Trans_Drag[i].localPosition=OPos_TransDrag[i];
			Trans_Drag[i].localScale=Actual_Scale;
			Trans_Drag[i].GetComponent<Collider>().enabled=true;
			Trans_Drag[i].gameObject.SetActive(false);
		}
		// Random.Range with ints excludes the maximum, so this picks index 0 to 3 and tex_props
		// needs at least four textures.
		mat_props.mainTexture=tex_props[Random.Range(0,4)];
		for(int i=0;i<trans_Boxprops[0].childCount;i++)
		{
			trans_Boxprops[0].GetChild(i).gameObject.SetActive(false);
		}
		for(int i=0;i<trans_Boxprops[1].childCount;i++)
		{
			trans_Boxprops[1].GetChild(i).gameObject.SetActive(false);
		}
		for(int i=0;i<trans_Boxprops[2].childCount;i++)
		{
			trans_Boxprops[2].GetChild(i).gameObject.SetActive(false);
		}
		txt_numbners[0].text=string.Empty;
		txt_numbners[1].text=string.Empty;
	}
	
	// random numbers
	IEnumerator Generate_Random()
	{
		
		mat_props.mainTexture=tex_props[Random.Range(0,4)];
		for(int i=0;i<trans_Boxprops[0].childCount;i++)
		{
			trans_Boxprops[0].GetChild(i).gameObject.SetActive(false);
		}
		for(int i=0;i<trans_Boxprops[1].childCount;i++)
		{
			trans_Boxprops[1].GetChild(i).gameObject.SetActive(false);
		}
		for(int i=0;i<trans_Boxprops[2].childCount;i++)
		{
			trans_Boxprops[2].GetChild(i).gameObject.SetActive(false);
		}
		txt_numbners[0].text=string.Empty;
		txt_numbners[1].text=string.Empty;
		
		do
		{
			// Each addend is 1 to 8, and the loop redraws until the sum is at most 9; e.g. 6 and 5
			// is rejected, while 3 and 4 gives 7.
			r_no[0]=Random.Range(1,9);
			r_no[1]=Random.Range(1,9);
		}while(r_no[0]+r_no[1]>=10);
		r_no[2]=r_no[0]+r_no[1];
		
		txt_numbners[0].text=r_no[0].ToString();

		// Animation Directives and Sound
		PS_Machine_lt_rt[0].Play ();
		// The right machine starts only after the left one has dropped all its boxes.
		yield return StartCoroutine(Character_Animations(0));
		PS_Machine_lt_rt[0].Stop ();
		txt_numbners[1].text=r_no[1].ToString();
		PS_Machine_lt_rt[1].Play ();
		yield return StartCoroutine(Character_Animations(1));
		PS_Machine_lt_rt[1].Stop ();
		
		trans_drag_targat.name=r_no[2].ToString();
		// Redraws until all three values differ, so exactly one option matches the sum; e.g. a sum
		// of 7 with a random 7 is redrawn.
		do
		{
			R_options[0]=Random.Range(1,10);
			R_options[1]=Random.Range(1,10);
			R_options[2]=r_no[2];
		}while(R_options[0]==R_options[1] || R_options[1]==R_options[2] ||R_options[0]== R_options[2]);
		
		txt_drag_options[0].text=R_options[0].ToString();
		txt_drag_options[1].text=R_options[1].ToString();
		txt_drag_options[2].text=R_options[2].ToString();
		Trans_Drag[0].gameObject.SetActive(true);
		Trans_Drag[1].gameObject.SetActive(true);
		Trans_Drag[2].gameObject.SetActive(true);

		// drag random position
		Random_pos=Random_Unique(0,4,3);
		float Y=2f;
		// The first chosen option goes to y 2, the next to 0 and the last to -2, keeping x and z;
		// e.g. order 2, 0, 1 puts option 2 on top.
		for(int i=0;i<3;i++)
		{
			Random_pos[i]--;
			Trans_Drag[Random_pos[i]].localPosition=new Vector3(Trans_Drag[Random_pos[i]].localPosition.x,Y,Trans_Drag[Random_pos[i]].localPosition.z);
			Y-=2f;
		}
		// Stores the shuffled layout, so a wrong drop and the next reset return each option to
		// where it sat this round.
		for(int i=0;i<Trans_Drag.Length;i++)
		{
			OPos_TransDrag[i]=Trans_Drag[i].localPosition;
		}

		// Particle and Soundasset  
		ps_Glow_Target.Play ();
		// Handler
		
		Animation2D.DoAnimate(trans_BtnHandle,Pos_handelOff,Animation2D.AnimationMode.LocalPosition,false,0.0f,animcurve_character,1,Vector3.one);
	}
	/// <summary>
	/// Each of the r_no[idx] child boxes keeps its layout position as the target, jumps to the
	/// machine's spawn point and slides back over 0.5 s. It is then set exactly on the target.
	/// trans_Boxprops[idx] needs at least r_no[idx] children, up to 8.
	/// </summary>
	IEnumerator Character_Animations(int idx)
	{
		if(idx==0)
		{
			spawn_position=new Vector3(0.192f,0.673f,-0.1f);
		}else{
			spawn_position=new Vector3(-0.264f,0.672f,-0.1f);
		}
		for(int i=0;i<r_no[idx];i++)
		{
			// Asset Sound
			Sound_Controller.Instance.Play_Animal_Machine_out();
			Transform temp=trans_Boxprops[idx].GetChild(i);
			Vector3 target_pos=temp.localPosition;
			temp.localPosition=spawn_position;
			temp.gameObject.SetActive(true);
			Animation2D.DoAnimate(temp,target_pos,Animation2D.AnimationMode.LocalPosition,false,0.0f,animcurve_character,0.5f,Vector3.one);
			yield return new WaitForSeconds(0.500f);
			temp.localPosition=target_pos;
		}
	}

	/// <summary>
	/// Each bottom box starts at the world position of a matching upper box, which is hidden as the
	/// bottom box appears. For 3 + 4, bottom boxes 0 to 2 start at left children 0 to 2, and boxes
	/// 3 to 6 start at right children 0 to 3.
	/// </summary>
	IEnumerator BottomCharAnimation()
	{
		for(int i=0;i<r_no[2];i++)
		{
			// Asset sound
			Sound_Controller.Instance.Play_Animal_out_final();
			Transform temp=trans_Boxprops[2].GetChild(i);
			Vector3 target_pos=temp.position;
			Transform spawn_object;
			if(i<r_no[0])
				spawn_object=trans_Boxprops[0].GetChild(i);
			else
				spawn_object=trans_Boxprops[1].GetChild(i-r_no[0]);
			temp.position=spawn_object.position;
			temp.gameObject.SetActive(true);
			spawn_object.gameObject.SetActive(false);
			Animation2D.DoAnimate(temp,target_pos,Animation2D.AnimationMode.Position,false,0.0f,animcurve_character,0.4f,Vector3.one);
			yield return new WaitForSeconds(0.500f);
			temp.position=target_pos;
		}

		// Handler / or next button
		handelButton.GetComponent<Collider>().enabled=true;
		trans_BtnHandle.gameObject.GetComponent<Renderer>().material.SetFloat("_Glow",2f);

		ps_Fullscreen3.Play ();
	}

	public void Action_Button_Next3()
	{
		Reset_OnHome();
		StartCoroutine(Generate_Random());
	}
	public void Action_Button_Handle()
	{
		Sound_Controller.Instance.Play_Machine_Tap_Number();
		Reset_OnHome();
		StartCoroutine(Generate_Random());
		// Generate_Random raises the handle back to its rest position once the options are ready.
		Animation2D.DoAnimate(trans_BtnHandle,Pos_handelOn,Animation2D.AnimationMode.LocalPosition,false,0.0f,animcurve_character,1,Vector3.one);
		
		// Reset_OnHome enabled the collider, so it is disabled afterwards to block a second pull
		// during the round.
		handelButton.GetComponent<Collider>().enabled=false;
		trans_BtnHandle.gameObject.GetComponent<Renderer>().material.SetFloat("_Glow",0f);

	}
	void Update () 
	{
	
		ButtonXExtension.ProcessInput(this,Camera.main);
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			Action_Button_Home();
		}


		if(InputX.GetMouseButtonDown(0))
		{
			ray=Camera.main.ScreenPointToRay (InputX.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{
				// Only objects tagged Drag_Objects can be picked; the picked option is moved 1
				// unit lower on z.
				if(hit.transform.tag=="Drag_Objects")
				{
					// Sound Assets
					Sound_Controller.Instance.Play_Tap_Common (0);


					isobjclicked=true;
					trans_Dragging=hit.transform;
					trans_Dragging.localPosition=new Vector3(trans_Dragging.localPosition.x,
					                                         trans_Dragging.localPosition.y,
					                                         trans_Dragging.localPosition.z-1);
					trans_Dragging.AddToCurrentlyDraggingObject();
				}
			}
		}
		if(InputX.GetMouseButtonUp(0) && isobjclicked)		
		{
			isobjclicked=false;
			trans_Dragging.RemoveDragListener();
			// The value comes from the option's first child TextMesh. A drop counts only if the
			// option lies within 1 unit of the target in x and y and the value equals the sum.
			int n=int.Parse(trans_Dragging.GetChild(0).GetComponent<TextMesh>().text);
			if(IsReach(trans_Dragging.position,trans_drag_targat.position,1) && n==r_no[2])
			{
				Fix_Object2TargetScale();
			}else
			{

				// Slides back to the stored position whose index is the option's name.
				Animation2D.DoAnimate(trans_Dragging,OPos_TransDrag[int.Parse(trans_Dragging.name)],Animation2D.AnimationMode.LocalPosition,false,0,anim_curve,0.5f,Vector3.one);
				// Sound Incorrect
				Sound_Controller.Instance.Play_Wrong_vocals();
			}
		}

	}

	/// <summary>
	/// Compares only x and y with a strict bound, so the z shift from picking up has no effect; a
	/// gap of exactly error fails.
	/// </summary>
	bool IsReach(Vector3 v1,Vector3 v2,float error)
	{
		Vector3 dis=v1-v2;
		if(Mathf.Abs(dis.x)<error && Mathf.Abs(dis.y)<error)
		{
			return true;
		}
		return false;
	}

	private Transform trans_Dragging;     //temp ref
	public Transform trans_drag_targat;
	public PRIDALIN.PRIDALINAnimationCurve anim_curve;
	private bool isReach;

	void Fix_Object2TargetScale()
	{

		// Sound Assets
		Sound_Controller.Instance.Play_Sparkle_Common ();

		// correct vocals
		Sound_Controller.Instance.Play_Correct_vocals ();
		
		// Places the enlarged option just below the target centre; z+1 undoes the lift applied on
		// pick-up.
		trans_Dragging.localScale=Actual_Scale+new Vector3(0.26f,0.30f,0.30f);
		trans_Dragging.position=new Vector3(trans_drag_targat.position.x,
		                                    trans_drag_targat.position.y-0.09f,
		                                    trans_Dragging.position.z+1);

		// Keeps the placed option from being picked again.
		trans_Dragging.GetComponent<Collider>().enabled=false;
		Score3+=1;
		if(Score3==1){
			// Machine
			StartCoroutine(BottomCharAnimation());
		}
		ps_Glow_Target.Stop ();
		ps_Correct_Drag.Play ();

	}
	// random numbers
	private System.Random rs=new System.Random();
	int no;
	/// <summary>
	/// The check scans every slot, including unfilled zeros, so 0 is never returned. When the range
	/// is smaller than total_number, or total_number is 0, it logs an error and returns null.
	/// </summary>
	public int[] Random_Unique(int start,int end,int total_number)
	{
		int[] array;
		if(Mathf.Abs(Mathf.Abs(end)-Mathf.Abs(start))>=total_number && total_number!=0)
		{
			array=new int[total_number];
			int count=0;
			while(count<total_number)
			{
				no=rs.Next(start,end);
				bool found=false;
				for(int i=0;i<total_number;i++)
				{
					if(array[i]==no)
					{
						found=true;
						break;
					}
				}
				if(found)
					continue;
				array[count]=no;
				count++;
			}
			return array;
		}else{
			Debug.LogError("Total Number Must Less then Range");
			return null;
		}

	}

	public void Action_Button_Home()
	{
		// Clears the round first, so stopped coroutines and hidden options do not carry over to
		// the next visit.
		Reset_OnHome();
		this.gameObject.SetActive(false);
		Main_Screen.Instance.Goto_HomeScreen();
	}
}
