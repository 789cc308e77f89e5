/*
 * Shows a picture popup for a chosen colour button. The index selects a background and a props
 * texture, the popup scales up, and both textures are revealed by raising the shader value _Inner,
 * background first. Closing scales the popup down and brings the colour buttons back. InputX is
 * off while either animation runs.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

/// <summary>
/// Combination -LtoR
/// /there is zoom animations and combine
/// </summary>
public class MiniGame4 : MonoBehaviour {
	public Tex_objects[] Texture_obj;
	public Material mat_color;
	public Material mat_props;
	public Transform trans_color;
	public Transform trans_props;


	[System.Serializable]
	public class Tex_objects
	{
		public Texture2D props;
		public Texture2D color;
	}
	public Transform animation_Window;
	public GameObject Color_Buttons;
	public GameObject Close_button;
	/// <summary>
	/// Last chosen index; being static, it holds one value shared across instances.
	/// </summary>
	public static int currentcolor;
	void Update()
	{
		if(InputX.GetKeyUp(KeyCode.Escape))
		{
			Action_Button_Home();
		}
		ButtonXExtension.ProcessInput(this,Camera.main);
	}
	private float centerx;
	private float centery;
	private float time;
	/// <summary>
	/// The popup always starts hidden at zero scale, with only the colour buttons showing.
	/// </summary>
	void OnEnable()
	{
		animation_Window.gameObject.SetActive(false);
		animation_Window.localScale=Vector3.zero;
		Color_Buttons.SetActive(true);
		Close_button.SetActive(false);

	}

	public PRIDALIN.PRIDALINAnimationCurve animcurvepopup;
	public void Action_Button_Color(int index)
	{
		Sound_Controller.Instance.Play_Tap_Common (1);
		currentcolor=index;
		Color_Buttons.SetActive(false);
		Close_button.SetActive(true);
		Change_Texture(index);
		StartCoroutine(_Common_Popup_Anim(animation_Window.gameObject,true));
	}
	public void Action_Button_Close4()
	{
		Sound_Controller.Instance.Play_Next_btn();
		Close_button.SetActive(false);
		StartCoroutine(_Common_Popup_Anim(animation_Window.gameObject,false));
	}

	/// <summary>
	/// Sizes each quad to its texture at 100 pixels per unit; e.g. a 512 by 256 texture gives a
	/// scale of 5.12 by 2.56.
	/// </summary>
	void Change_Texture(int rno)
	{
		mat_color.mainTexture=Texture_obj[rno].color;
		mat_props.mainTexture=Texture_obj[rno].props;
		float nx=Texture_obj[rno].props.width;
		float ny=Texture_obj[rno].props.height;
		trans_props.localScale=new Vector3(nx/100,ny/100,1);
		nx=Texture_obj[rno].color.width;
		ny=Texture_obj[rno].color.height;
		trans_color.localScale=new Vector3(nx/100,ny/100,1);
	}
	/// <summary>
	/// After 0.1 s, sets _Inner to -0.1 and holds it for 0.6 s, then adds 0.05 per frame until the
	/// value passes 1.3, about 29 frames.
	/// </summary>
	IEnumerator TransitionEffect(Material mat)
	{
		centerx=Random.Range(0f,1f);
		yield return new WaitForSeconds(0.1f);
		time=-0.1f;
		mat.SetFloat("_Inner",time);
		yield return new WaitForSeconds(0.6f);
		while(time<=1.3f)
		{
			time+=0.05f;
			mat.SetFloat("_Inner",time);
			yield return null;
		}
	}
	public IEnumerator _Common_Popup_Anim(GameObject popup,bool show)
	{
		if(show)
		{
			mat_props.SetFloat("_Inner",-0.1f);
			mat_color.SetFloat("_Inner",-0.1f);
			popup.SetActive(true);
			Animation2D.DoAnimate(popup.transform,Vector3.one,Animation2D.AnimationMode.LocalScale,false,0,animcurvepopup,0.3f,Vector3.one);
			InputX.enabled=false;
			// The background transition runs to the end first. The props transition then runs on
			// its own, and input returns 0.1 s after it starts.
			yield return StartCoroutine(TransitionEffect(mat_color));//background texture
			StartCoroutine(TransitionEffect(mat_props));// props texture
			yield return new WaitForSeconds(0.1f);
			InputX.enabled=true;
		}else{
			InputX.enabled=false;
			Animation2D.DoAnimate(popup.transform,Vector3.zero,Animation2D.AnimationMode.LocalScale,false,0,animcurvepopup,0.3f,Vector3.one);
			// Waits out the 0.3 s shrink before hiding the popup.
			yield return new WaitForSeconds(0.3f);
			popup.SetActive(false);
			InputX.enabled=true;
			Color_Buttons.SetActive(true);
		}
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
	/// Returns total_number distinct values from start to end-1 by redrawing any value already in a
	/// filled slot. When the range is smaller than total_number, or total_number is 0, it logs an
	/// error and returns null.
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
	public void Action_Button_Home()
	{
		this.gameObject.SetActive(false);
		Main_Screen.Instance.Goto_HomeScreen();
	}
}
