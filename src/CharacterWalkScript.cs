/*
 * Moves one kid along a pair of position curves, either into the classroom and onto its chair or
 * back out again. ClassRoom.MiniGames, read when the component is enabled, decides the direction.
 * ClassRoom supplies the curves through SetCurve before enabling the component, and counts
 * arrivals in ReachedKids.
 */
using UnityEngine;
using System.Collections;
using PRIDALIN;

public class CharacterWalkScript : MonoBehaviour
{
	public Animator KidsAnimators;
	public PRIDALINAnimationCurve animCam;
	public AnimationCurve CurveX;
	public AnimationCurve CurveZ;
	public float time=0,speed;
	Vector3 pos;
	public Transform Chair;
	void OnEnable()
	{
		KidsAnimators.SetInteger("Walk",1);
		time = 0f;
		if(ClassRoom.MiniGames)
		{StartCoroutine(Move_Kid2());}
		else
		{StartCoroutine (Move_Kid());}
	}
	public void SetCurve(AnimationCurve X, AnimationCurve Z)
	{
	CurveX = X;
	CurveZ = Z;
	}
	


	/// <summary>
	/// time runs from 0 to 1 at speed per second; for example, speed 0.25 takes 4 s. LookAt comes
	/// before the move so the kid faces its next point. The fifth kid to arrive triggers the
	/// greeting clip.
	/// </summary>
	IEnumerator Move_Kid()
	{
		while (time <= 1f)
		{
			time += Time.deltaTime * speed;
			pos = new Vector3(CurveX.Evaluate(time), transform.position.y, CurveZ.Evaluate(time));
			transform.LookAt (pos);
			transform.position = pos;
			
			yield return 0;
		}
		
		ClassRoom.Instance.ReachedKids++;
		
		if(ClassRoom.Instance.ReachedKids==5)
		{
			AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.GoodMorningTeacher);
		}
		
		
		KidsAnimators.SetInteger("Walk",0);
		
		// After arriving, the kid steps 0.5 to the side, is animated to its chair's position
		// offset down and forward, and is straightened, before SitOnChair is set 1 s later.
		Animation2D.DoAnimate(transform,transform.position + new Vector3(-0.5f,0,0),PRIDALIN.Animation2D.AnimationMode.Position,false,0f,animCam,1f);
		Animation2D.DoAnimate(transform,Chair.position + new Vector3(0,-0.5f,.5f),PRIDALIN.Animation2D.AnimationMode.LocalPosition,false,1f,animCam,1f);
		Animation2D.DoAnimate(transform,new Vector3(0,0,0),PRIDALIN.Animation2D.AnimationMode.LocalEulerAngles,false,0f,animCam,1f);
		
		yield return new WaitForSeconds(1f);
		
		KidsAnimators.SetInteger("SitOnChair",1);
		
		yield return new WaitForSeconds(0.1f);
		
		StartCoroutine(ChairRandomAnimation());
	}
	
	/// <summary>
	/// Reverse walk: time runs from 1 back to 0 along the same curves, and then the kid slides 5
	/// units along x.
	/// </summary>
	public IEnumerator Move_Kid2()
	{
		
		Animation2D.DoAnimate(transform,new Vector3(transform.position.x,0,transform.position.z),PRIDALIN.Animation2D.AnimationMode.Position,false,0f,animCam,0.5f);
		
		KidsAnimators.SetInteger("Walk",1);
		KidsAnimators.CrossFade("Walk Touching bag",0);
		
		KidsAnimators.SetInteger("SitOnChair",0);
		StopCoroutine(ChairRandomAnimation());
		
		time = 1f;
		
		while (time >= 0f)
		{
			
			time -= Time.deltaTime * speed;
			pos = new Vector3(CurveX.Evaluate(time), transform.position.y, CurveZ.Evaluate(time));
			transform.LookAt (pos);
			
			transform.position = pos;
			
			yield return 0;
			
		}
		
		Animation2D.DoAnimate(transform,transform.position + new Vector3(5f,0,0),PRIDALIN.Animation2D.AnimationMode.Position,false,0f,animCam,1f);
	}
		
	
	/// <summary>
	/// Every 3 s picks a seated gesture from 1 to 3 and enables the board and door colliders and
	/// particles again.
	/// </summary>
	IEnumerator ChairRandomAnimation()
	{
		
		if(ClassRoom.DoorClicked)
		{
		StopAllCoroutines();
		this.enabled = false;
		}
		
		ClassRoom.Instance.BlackBoard.GetComponent<Collider>().enabled=true;
		ClassRoom.Instance.DoorTrans.GetComponent<Collider>().enabled=true;
		ClassRoom.Instance.BoardParticle.Play();
		ClassRoom.Instance.DoorParticle.Play();
		
		KidsAnimators.SetInteger("RandomAnimations",Random.Range(1,4));
		yield return new WaitForSeconds(3f);
		
		StartCoroutine(ChairRandomAnimation());
	}
}
