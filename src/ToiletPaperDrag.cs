/*
 * Lets the player drag a tissue and drop it into a dustbin. OnMouseDown records the camera depth
 * and the grab offset, OnMouseDrag follows the pointer, and OnMouseUp snaps the tissue back to its
 * start position and default material. Touching a collider whose name contains "Destination" opens
 * the lid and swaps the material. Reaching "DustbinPos" with the lid open hides the tissue and
 * closes the lid; after delays a close sound plays and the tissue returns.
 */
using UnityEngine;
using PRIDALIN;

public class ToiletPaperDrag : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;	
	public PRIDALINAnimationCurve animCam;
	Transform _trans;
	Vector3 StartPos;
	public Transform DustbinTop;
	/// <summary>
	/// This static count is shared by every instance and is not reset here; at 3 or more, OnLater
	/// moves the flush hint.
	/// </summary>
	public static int TissueUsed;
	public Material PaperMat, DefaultMat;
	
	void OnEnable() {
		
		_trans = this.transform;
		// Captured on every enable, so release and OnLater restore whatever material the renderer
		// had at the last enable.
		DefaultMat = _trans.GetComponent<Renderer>().material;
		StartPos = _trans.position;
	}

	void OnMouseDown()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.TissuePick);
		
		screenPoint = UIController.Instance.MainCam.WorldToScreenPoint(gameObject.transform.position);
		
		// The offset keeps the grabbed point under the pointer instead of snapping the object's
		// centre to it.
		offset = gameObject.transform.position - UIController.Instance.MainCam.ScreenToWorldPoint(new Vector3(InputX.mousePosition.x, InputX.mousePosition.y, screenPoint.z));
	}

	void OnMouseDrag()
	{
		// The 20 pixel lift on y keeps the tissue slightly above the pointer while dragging.
		Vector3 curScreenPoint = new Vector3(InputX.mousePosition.x, InputX.mousePosition.y + 20, screenPoint.z);
		
		Vector3 curPosition = UIController.Instance.MainCam.ScreenToWorldPoint(curScreenPoint) + offset;
		
		transform.position = curPosition;
	}
	
	void OnMouseUp()
	{
		_trans.position = StartPos;
		_trans.GetComponent<Renderer>().material = DefaultMat;
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.name.Contains ("Destination")) 
		{
			AudioManagerScript.Instance.ObjSource.PlayOneShot (AudioManagerScript.Instance.DustbinThrow);
			AudioManagerScript.Instance.ObjSource.loop = false;
			AudioManagerScript.Instance.ObjSource.Play ();
			
			_trans.GetComponent<Renderer> ().material = PaperMat;
			Animation2D.DoAnimate (DustbinTop, new Vector3 (-90, 0, 0), Animation2D.AnimationMode.LocalEulerAngles, false, 0, animCam, 1f, Vector3.one);
			Animation2D.DoAnimate (DustbinTop, new Vector3 (-0.271f, 0.482f, -0.266f), Animation2D.AnimationMode.LocalPosition, false, 0, animCam, 1f, Vector3.one);
		}
		if (col.name.Contains ("DustbinPos")) {
			// The lid's local z is nonzero only after the Destination animation opened it (to
			// -0.266); closing returns it to 0.
			if(DustbinTop.localPosition.z != 0)
			{
				AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.DustbinThrow);
				Animation2D.DoAnimate (DustbinTop, Vector3.zero, Animation2D.AnimationMode.LocalEulerAngles, false, 0, animCam, 1f, Vector3.one);
				Animation2D.DoAnimate (DustbinTop, new Vector3 (-0.271f, 0.262f, 0), Animation2D.AnimationMode.LocalPosition, false, 0, animCam, 1f, Vector3.one);
				
				_trans.gameObject.SetActive (false);
				_trans.position = StartPos;
				// OnLater re-enables the tissue after 2 s, and DustbinClose plays its sound after
				// 1 s.
				Invoke ("OnLater", 2f);
				Invoke ("DustbinClose",1f);

				// Throws count toward TissueUsed only after Bathroom.PottyDone is set.
				if(Bathroom.PottyDone)
					TissueUsed++;
			}			
		}
	}
	
	void DustbinClose() {
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.DustbinClose);
	}

	void OnLater() {
		
		_trans.GetComponent<Renderer> ().material = DefaultMat;
		_trans.gameObject.SetActive (true);
		if (TissueUsed >= 3) {
			Debug.Log("Flush Active");
			Bathroom.Instance.RoundIndicationAtBucket.SetActive(false);
			Bathroom.Instance.IndicationKid.transform.position = new Vector3(5.18f,2.5f,31);
			Bathroom.Instance.IndicationKid.transform.localEulerAngles = new Vector3(0,0,200);
			Bathroom.Instance.IndicationKid.GetComponent<Renderer>().material.SetFloat("_Effect",0);
		}
	}
}
