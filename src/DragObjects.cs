/*
 * Moves the toothbrush through two stages. AtPaste marks that it has reached the paste, while the
 * static CanPasteNow and CanBrushNow flags pass the step to other scripts, and Brush gives them
 * this transform. Awake clears both flags on each load, because statics outlive the scene. Drags
 * go through UIController's MainCam.
 */
using UnityEngine;
using PRIDALIN;

/// <summary>
/// The toothbrush: once the water tap is off (Bathroom.BrushOn) it is dragged to the paste, where it
/// stays and allows the paste tap (CanPasteNow). Once pasted (CanBrushNow) it is scrubbed at the teeth
/// until done, which starts the glass step.
/// </summary>
public class DragObjects : MonoBehaviour
{
	public static Transform Brush;
	public static bool CanPasteNow, CanBrushNow;
	Vector3 screenPoint, offset, RestPos;
	bool AtPaste;
	float TimeNearTeeth;

	void Awake()
	{
		Brush = transform;
		CanPasteNow = false;
		CanBrushNow = false;
		RestPos = transform.position;
	}

	/// <summary>
	/// True before the paste, and after it only once CanBrushNow is set. BrushOn must hold in both
	/// cases.
	/// </summary>
	bool CanDrag
	{
		get { return Bathroom.Instance.BrushOn && (!AtPaste || CanBrushNow); }
	}

	void OnMouseDown()
	{
		if (!CanDrag)
			return;
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.BrushTap);
		screenPoint = UIController.Instance.MainCam.WorldToScreenPoint(transform.position);
		offset = transform.position - UIController.Instance.MainCam.ScreenToWorldPoint(new Vector3(InputX.mousePosition.x, InputX.mousePosition.y, screenPoint.z));
	}

	void OnMouseDrag()
	{
		if (CanDrag)
			transform.position = UIController.Instance.MainCam.ScreenToWorldPoint(new Vector3(InputX.mousePosition.x, InputX.mousePosition.y, screenPoint.z)) + offset;
	}

	void OnMouseUp()
	{
		// Every release sends the brush back, even when the drag was blocked. RestPos moves to the
		// paste spot once the brush reaches it, so from then on the brush rests there.
		transform.position = RestPos;
	}

	void OnTriggerEnter(Collider col)
	{
		if (AtPaste || !Bathroom.Instance.BrushOn || col.transform != Bathroom.Instance.Toothpaste)
			return;
		AtPaste = true;
		RestPos = transform.position;
		GetComponent<Collider>().enabled = false;
		CanPasteNow = true;
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ToothBrushHere);
	}

	void OnTriggerStay(Collider col)
	{
		if (!CanBrushNow || col.tag != "Teeth")
			return;
		// About 100 frames at the teeth finish the brushing.
		TimeNearTeeth += 0.1f;
		// The scrub loop starts only when the source is silent, so a clip that is still playing
		// delays it.
		if (!AudioManagerScript.Instance.ObjSource.isPlaying)
		{
			Bathroom.Instance.BrushParticles.Play();
			AudioManagerScript.Instance.ObjSource.clip = AudioManagerScript.Instance.BrushScrub;
			AudioManagerScript.Instance.ObjSource.loop = true;
			AudioManagerScript.Instance.ObjSource.Play();
		}
		if (TimeNearTeeth >= 10f)
		{
			CanBrushNow = false;
			StopScrub();
			Bathroom.Instance.Indication.SetActive(false);
			GetComponent<Collider>().enabled = false;
			transform.position = RestPos;
			Bathroom.Instance.GlassParticle.Play();
			Bathroom.Instance.Glass.GetComponent<Collider>().enabled = true;
		}
	}

	void OnTriggerExit()
	{
		StopScrub();
	}

	void StopScrub()
	{
		Bathroom.Instance.BrushParticles.Stop();
		// Only the scrub clip is stopped, so leaving the teeth does not touch any other clip set
		// on the shared source.
		if (AudioManagerScript.Instance.ObjSource.clip == AudioManagerScript.Instance.BrushScrub)
		{
			AudioManagerScript.Instance.ObjSource.clip = null;
			AudioManagerScript.Instance.ObjSource.loop = false;
			AudioManagerScript.Instance.ObjSource.Stop();
		}
	}
}
