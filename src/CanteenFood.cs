/*
 * Lets the player drag a food item to the kid's mouth once Canteen sets CanEat. While the item
 * stays near the Teeth object, it shrinks each frame, the mouth opens and the eat sound loops.
 * After enough frames near the teeth, it calls Canteen.AteFood, clears CanEat and hides itself.
 * Letting go puts the item back at its start position.
 */
using UnityEngine;
using PRIDALIN;

public class CanteenFood : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 offset;
	GameObject Teeth;
	Transform _trans;
	Vector3 startPos;
	/// <summary>
	/// Grows by 0.1 per LateUpdate while the item is within 0.2 of the teeth, and eating finishes
	/// when it reaches 20, about 200 frames. It is only reset on completion, so progress adds up
	/// over several drags.
	/// </summary>
	float NearTeeth;
	void OnEnable ()
	{
		_trans = transform;
		// Captured on enable; OnMouseUp snaps the item back here.
		startPos = _trans.localPosition;
		Teeth=GameObject.FindGameObjectWithTag ("Teeth");
	}
	void OnMouseDown()
	{
		if (Canteen.Instance.CanEat) {
			AudioManagerScript.Instance.ObjSource.clip = AudioManagerScript.Instance.ObjectTap;
			Canteen.Instance.IndicationFood.SetActive (false);
			// The item's screen depth and its offset from the pointer's world point are saved, so
			// the drag keeps the grab point under the pointer at the same depth.
			screenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (InputX.mousePosition.x, InputX.mousePosition.y, screenPoint.z));
		}
	}
	void OnMouseDrag()
	{
		if (Canteen.Instance.CanEat) {
			// The pointer is raised by 15 pixels before it is converted to a world position.
			Vector3 v3 = new Vector3 (InputX.mousePosition.x, InputX.mousePosition.y + 15f, screenPoint.z);
			Vector3 pos = Camera.main.ScreenToWorldPoint (v3) + offset;
			
			_trans.position = pos;
		}
	}
	void OnMouseUp()
	{
		// Releasing the item returns it to its start position and stops the looping eat sound.
		_trans.localPosition = startPos;
		AudioManagerScript.Instance.ObjSource.clip = null;
		AudioManagerScript.Instance.ObjSource.loop = false;
		AudioManagerScript.Instance.ObjSource.Stop ();
	}
	
	void LateUpdate()
	{
		// Keeps local y at 0.051 or above.
		if (_trans.localPosition.y<0.051) {
			_trans.localPosition=new Vector3(_trans.localPosition.x, 0.051f,_trans.localPosition.z);
		}
		// Vector2.Distance drops z, so only the x and y gap counts.
		float distance = Vector2.Distance(_trans.position, Teeth.transform.position);
		if (distance < 0.2f) {
			if(NearTeeth<20){
				NearTeeth += .1f;
				Canteen.Instance.MainCharAnimator.SetInteger("OpenMouth",1);
				// The loop is started only when nothing is playing, so it isn't restarted every
				// frame.
				if(!AudioManagerScript.Instance.ObjSource.isPlaying){
					AudioManagerScript.Instance.ObjSource.clip = AudioManagerScript.Instance.EatSound;
					AudioManagerScript.Instance.ObjSource.loop = true;
					AudioManagerScript.Instance.ObjSource.Play();
				}
				// Shrinks by 0.001 per frame, down to a scale of 0.15.
				if(_trans.localScale.x>.15f){
					_trans.localScale-=new Vector3(.001f,.001f,.001f);
				}
			}
			else{
				AudioManagerScript.Instance.ObjSource.clip = null;
				AudioManagerScript.Instance.ObjSource.loop = false;
				AudioManagerScript.Instance.ObjSource.Stop ();
				Canteen.Instance.CompletionParticle.Play();
				AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ParticleSound);
				Canteen.Instance.AteFood();
				Canteen.Instance.CanEat = false;
				_trans.gameObject.SetActive(false);
				
				Canteen.Instance.MainCharAnimator.SetInteger("CloseMouth",1);
				Canteen.Instance.MainCharAnimator.SetInteger("OpenMouth",0);
				
				NearTeeth = 0;
			}
		}
		else{
			// The source is stopped only if the eat sound is playing, so other clips on ObjSource
			// aren't cut off.
			if(AudioManagerScript.Instance.ObjSource.clip == AudioManagerScript.Instance.EatSound){
				AudioManagerScript.Instance.ObjSource.clip = null;
				AudioManagerScript.Instance.ObjSource.loop = false;
				AudioManagerScript.Instance.ObjSource.Stop ();
			}
			Canteen.Instance.MainCharAnimator.SetInteger("CloseMouth",1);
			Canteen.Instance.MainCharAnimator.SetInteger("OpenMouth",0);
		}
	}
}
