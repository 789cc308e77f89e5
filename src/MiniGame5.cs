/*
 * Steps through the numbers 0 to 19 with next and previous buttons, revealing each number's
 * texture with a fill. Tapping the number fades it from red to white, swaps the character texture,
 * and then lays out up to four dice whose textures are chosen from the number. Currentno links the
 * buttons, the number texture and the dice.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

/// <summary>
/// Counting - Numbers 1-19
/// /show obj texture
/// /shows on number click dice spawn
/// </summary>

public class MiniGame5 : MonoBehaviour {
	public Texture2D[] tex_Numbers;
	public Material mat_Numberbtn;

	public Texture2D[] tex_Dice;
	public Transform[] trans_Dice;

	public Texture2D[] tex_Character;
	public Material mat_character;

	/// <summary>
	/// Kept between 0 and 19 by the next and previous buttons, so tex_Numbers needs 20 entries.
	/// </summary>
	private int Currentno;
	public Transform trsns_BtnNumber;
	public GameObject NextBtn,PrevBtn;

	private Ray ray;
	private RaycastHit hit;
	private bool isbuttonclick;
	private bool isDiceClick;

	public PRIDALIN.PRIDALINAnimationCurve animcurvedice;
	void Start () 
	{
		Currentno=0;
		Change_Texture(Currentno);
		// Number 0 is shown first, so going back is blocked from the start.
		_button_Effect(PrevBtn,false);
	}

	void Update () 
	{
		ButtonXExtension.ProcessInput(this,Camera.main);

		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			Action_Button_Home();
		}
		
		
		// A press on a Button_NO or Dices object only sets a flag; the action runs on the next
		// release, wherever the pointer is then.
		if(InputX.GetMouseButtonDown(0))
		{
			ray=Camera.main.ScreenPointToRay (InputX.mousePosition);
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.transform.tag=="Button_NO")
				{
					isbuttonclick=true;
				}
				
				if(hit.transform.tag=="Dices")
				{
					isDiceClick=true;
				}
				
			}
		}

		if(InputX.GetMouseButtonUp(0))
		{
			if(isbuttonclick)
			{
				isbuttonclick=false;
				Action_click_btnno();
			}
			if(isDiceClick)
			{
				isDiceClick=false;
				Action_click_Dice();
			}
		}
	}

	public void Action_click_btnno()
	{
		StartCoroutine(Change_NoColor());
		Sound_Controller.Instance.Play_SelectedNumbers(Currentno);
	}
	public void Action_Button_Next5()
	{
		if(Currentno<19)
		{
			Sound_Controller.Instance.Play_Next_btn();
			Currentno++;
			// Next is greyed out on reaching 19, and previous comes back on leaving 0.
			if(Currentno==19)
			{
				// Next btn disable
				_button_Effect(NextBtn,false);
			}
			if(Currentno==1)
			{
				// Back btn enable
				_button_Effect(PrevBtn,true);
			}
			
			Change_Texture(Currentno);	
		}
	}
	
	public void Action_Button_Previous5()
	{
		if(Currentno>0)
		{
			Sound_Controller.Instance.Play_Next_btn();
			Currentno--;
			// Previous is greyed out at 0, and next comes back on leaving 19.
			if(Currentno<=0)
			{
				// Back btn disable
				_button_Effect(PrevBtn,false);
				
			}
			if(Currentno==18)
			{
				// Next btn enable
				_button_Effect(NextBtn,true);
			}
			Change_Texture(Currentno);
			
		}
	}
	/// <summary>
	/// Toggles the collider and sets the first child's alpha to 1 or 0.5, so a blocked button looks
	/// faded.
	/// </summary>
	void _button_Effect(GameObject g,bool enabled)
	{
		if(enabled)
		{
			// enabled
			g.GetComponent<Collider>().enabled=true;
			g.transform.GetChild(0).GetComponent<MeshRenderer>().material.SetColor("_Color",new Color(1,1,1,1));
		}else{
			// disable
			g.GetComponent<Collider>().enabled=false;
			g.transform.GetChild(0).GetComponent<MeshRenderer> ().material.SetColor("_Color",new Color(1,1,1,0.5f));
		}
	}
	/// <summary>
	/// Hides all four dice, which only a tap shows again, then sizes the number quad at 100 pixels
	/// per unit.
	/// </summary>
	void Change_Texture(int rno)
	{
		for(int i=0;i<4;i++)
		{
			trans_Dice[i].localScale=Vector3.zero;
			trans_Dice[i].localEulerAngles=Vector3.zero;
		}
		mat_Numberbtn.mainTexture=tex_Numbers[rno];
		float nx=tex_Numbers[rno].width;
		float ny=tex_Numbers[rno].height;
		trsns_BtnNumber.localScale=new Vector3(nx/100,ny/100,1);
		// A fill still running for the last number shares _Cutoff, so it stops first.
		StopCoroutine("Fill_Number");
		StartCoroutine("Fill_Number");
	}

	IEnumerator Fill_Number()
	{
		// Starts red, then lowers _CutOff from 1 by 0.03 per frame until it reaches 0 or below,
		// about 34 frames.
		mat_Numberbtn.color=Color.red;
		_Cutoff=1f;
		mat_Numberbtn.SetFloat("_CutOff",_Cutoff);
		while(_Cutoff>0)
		{
			_Cutoff-=0.03f;
			mat_Numberbtn.SetFloat("_CutOff",_Cutoff);
			yield return null;
		}
	}
	private float _Cutoff;
	private float _Color;
	IEnumerator Change_NoColor()
	{
		// Input is off from the tap, through the fill, until DiceAnimation ends.
		InputX.enabled=false;
		// hide dice
		for(int i=0;i<4;i++)
		{
			trans_Dice[i].localScale=Vector3.zero;
			trans_Dice[i].localEulerAngles=Vector3.zero;
		}

		//change character static to animating
		mat_character.mainTexture=tex_Character[0];

		// fill color effect
		Color c=new Color();
		_Color=0f;
		c.r=1;c.a=1;
		// With red fixed at 1, green and blue rise together in steps of 0.05, fading the number
		// from red to white in about 21 frames.
		while(_Color<=1f)
		{
			_Color+=0.05f;
			c.g=_Color;
			c.b=_Color;
			mat_Numberbtn.color=c;
			yield return null;
		}
		mat_character.mainTexture=tex_Character[1];

		_Set_Dice(Currentno);
	}
	int[] dicecheck=new int[4];
	/// <summary>
	/// Maps the number to four texture indexes, where -1 keeps a die hidden. Up to 5, the first die
	/// uses the number itself. From 6 on, die k gets the number minus 6k and earlier dice get 5.
	/// E.g. 13 gives 5, 5, 1 and a hidden fourth die.
	/// </summary>
	void _Set_Dice(int Currentno)
	{
		switch(Currentno)
		{
		case 0:
			Find_Dice(0,-1,-1,-1);
			break;
		case 1:
			Find_Dice(1,-1,-1,-1);
			break;
		case 2:
			Find_Dice(2,-1,-1,-1);
			break;
		case 3:
			Find_Dice(3,-1,-1,-1);
			break;
		case 4:
			Find_Dice(4,-1,-1,-1);
			break;
		case 5:
			Find_Dice(5,-1,-1,-1);
			break;
		case 6:
			Find_Dice(5,0,-1,-1);
			break;
		case 7:
			Find_Dice(5,1,-1,-1);
			break;
		case 8:
			Find_Dice(5,2,-1,-1);
			break;
		case 9:
			Find_Dice(5,3,-1,-1);
			break;
		case 10:
			Find_Dice(5,4,-1,-1);
			break;
		case 11:
			Find_Dice(5,5,-1,-1);
			break;
		case 12:
			Find_Dice(5,5,0,-1);
			break;
		case 13:
			Find_Dice(5,5,1,-1);
			break;
		case 14:
			Find_Dice(5,5,2,-1);
			break;
		case 15:
			Find_Dice(5,5,3,-1);
			break;
		case 16:
			Find_Dice(5,5,4,-1);
			break;
		case 17:
			Find_Dice(5,5,5,-1);
			break;
		case 18:
			Find_Dice(5,5,5,0);
			break;
		case 19:
			Find_Dice(5,5,5,1);
			break;
			
		}
	}
	void Find_Dice(int a=0,int b=-1,int c=-1,int d=-1)
	{
		dicecheck[0]=a;
		dicecheck[1]=b;
		dicecheck[2]=c;
		dicecheck[3]=d;
		StartCoroutine(DiceAnimation());
	}
	/// <summary>
	/// Each die with an index of 0 or more gets its texture and a sound. It then scales to 0.7 and
	/// turns to 180 degrees on z over 0.2 s, followed by a 0.3 s wait. Hidden dice add no wait, and
	/// input returns after the last die.
	/// </summary>
	IEnumerator DiceAnimation()
	{
		InputX.enabled=false;
		for(int i=0;i<4;i++)
		{
			if(dicecheck[i]>=0)
			{
				trans_Dice[i].GetComponent<Renderer>().material.mainTexture=tex_Dice[dicecheck[i]];
				// sound assests directive
				Sound_Controller.Instance.Play_DiceSound();
				
				// animation 
				Animation2D.DoAnimate(trans_Dice[i],new Vector3(0.7f,0.7f,0.7f),Animation2D.AnimationMode.LocalScale,false,0.0f,animcurvedice,0.2f,Vector3.one);
				Animation2D.DoAnimate(trans_Dice[i],new Vector3(0,0,180),Animation2D.AnimationMode.LocalEulerAngles,false,0.0f,animcurvedice,0.2f,Vector3.one);
				
				yield return new WaitForSeconds(0.300f);
			}
		}

		InputX.enabled=true;

		Debug.Log("End Animation");
	}

	public void Action_click_Dice()
	{
	}

	bool IsReach(Vector3 v1,Vector3 v2,float error)
	{
		Vector3 dis=v1-v2;
		if(Mathf.Abs(dis.x)<error && Mathf.Abs(dis.y)<error)
		{
			return true;
		}
		return false;
	}
	
	// random numbers
	private System.Random rs=new System.Random();
	int no;
	/// <summary>
	/// Distinct values from start to end-1, checked only against filled slots. Returns null with an
	/// error log when the range is too small.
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
				for(int i=0;i<count;i++)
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
	/// <summary>
	/// Hides this game and returns to the home screen.
	/// </summary>
	public void Action_Button_Home()
	{
		this.gameObject.SetActive(false);
		Main_Screen.Instance.Goto_HomeScreen();
	}

}
