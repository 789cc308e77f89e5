/*
 * Drags a soap bar over the character: Soapbool is true while it is held, and releasing snaps it
 * back to its local start. Staying in a trigger whose name contains "Hand" builds TimeNearHand
 * with scrub sound and particles; past the limit, LegsUp sets Bathroom.HandDone and starts the
 * legs animation. Only then does "Leg" contact count, and its limit leads to LegsDown, which sets
 * Bathroom.LegsDone, the flag ShowerDrag checks. Every stop of the shared ObjSource first checks
 * the current clip.
 */
using UnityEngine;
public class SoapDrag : MonoBehaviour
{
	private Vector3 screenPoint;
    private Vector3 offset;
    /// <summary>
    /// Static, so other scripts can read whether the soap is being used.
    /// </summary>
    public static bool Soapbool;
	GameObject Hand,Leg;
    float TimeNearHand,TimeNearLeg;
    /// <summary>
    /// Static: with several enabled instances, the last one enabled holds it.
    /// </summary>
    public static Transform _trans;
    public Vector3 StartPos;
    void OnEnable()
    {
        Soapbool = false;
        _trans = transform;
        StartPos = _trans.localPosition;
        Hand = GameObject.FindGameObjectWithTag("Hands");
        Leg = GameObject.FindGameObjectWithTag("Legs");
    }
	
	void OnMouseDown()
    {
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
		screenPoint = UIController.Instance.MainCam.WorldToScreenPoint(gameObject.transform.position);
		offset = gameObject.transform.position - UIController.Instance.MainCam.ScreenToWorldPoint(new Vector3(PRIDALIN.InputX.mousePosition.x, PRIDALIN.InputX.mousePosition.y, screenPoint.z));
        Soapbool = true;
	}
	
	void OnMouseDrag()
    {

        // Until the legs are done, any drag hides the tub hint and removes its animations.
        if (!Bathroom.LegsDone)
        {
            Bathroom.Instance.TubIndication.SetActive(false);
            PRIDALIN.Animation2D.StopAndRemoveAllAnimations(Bathroom.Instance.TubIndication.transform);
        }
        var curScreenPoint = new Vector3(PRIDALIN.InputX.mousePosition.x, PRIDALIN.InputX.mousePosition.y + 15, screenPoint.z);
        var curPosition = UIController.Instance.MainCam.ScreenToWorldPoint(curScreenPoint) + offset;
		_trans.position = curPosition;
    }
    void OnMouseUp()
    {
        Soapbool = false;
		AudioManagerScript.Instance.ObjSource.clip=null;
		AudioManagerScript.Instance.ObjSource.loop=false;
		AudioManagerScript.Instance.ObjSource.Stop();
        _trans.localPosition = StartPos;
    }
    void OnTriggerStay(Collider Col)
    {
		if (Col.gameObject.name.Contains ("Hand")) 
        {
           
            // Grows by 0.1 per trigger-stay call, so roughly 100 calls of contact finish the
            // hands.
            if (TimeNearHand < 10)
            {

                TimeNearHand += 0.1f;
				if (!AudioManagerScript.Instance.ObjSource.isPlaying) 
                {
					Bathroom.Instance.SoapParticles.Play ();
					AudioManagerScript.Instance.ObjSource.clip = AudioManagerScript.Instance.BrushScrub;
					AudioManagerScript.Instance.ObjSource.loop = true;
					AudioManagerScript.Instance.ObjSource.Play ();
				}
			} 
            else 
            {
				// Past the limit, every stay call reaches this branch and schedules LegsUp. LegsUp
				// checks HandDone itself, so the legs animation starts once even with several
				// invokes queued.
				if (!Bathroom.HandDone)
                {
					if (AudioManagerScript.Instance.ObjSource.clip == AudioManagerScript.Instance.BrushScrub) 
                    {
						AudioManagerScript.Instance.ObjSource.clip = null;
						AudioManagerScript.Instance.ObjSource.loop = false;
						AudioManagerScript.Instance.ObjSource.Stop ();
					}
					Bathroom.Instance.SoapParticles.Stop ();
					Bathroom.Instance.SoapParticles.Clear ();
				}
				Invoke ("LegsUp", 0.1f);
			}
		}
		// Leg contact is ignored until HandDone, which enforces hands before legs.
		if (Bathroom.HandDone && Col.gameObject.name.Contains ("Leg")) 
        {
            // Twice the hand limit, so about 200 stay calls at 0.1 each.
            if (TimeNearLeg < 20)
            {
				if (!AudioManagerScript.Instance.ObjSource.isPlaying) 
                {
                    // The particles are moved to a fixed spot before playing for the legs.
                    Bathroom.Instance.SoapParticles.transform.position = new Vector3(-2.543f, 1.847f, 31.603f);
                    Bathroom.Instance.SoapParticles.gameObject.SetActive(true);
                    Bathroom.Instance.SoapParticles.Play ();
					AudioManagerScript.Instance.ObjSource.clip = AudioManagerScript.Instance.BrushScrub;
					AudioManagerScript.Instance.ObjSource.loop = true;
					AudioManagerScript.Instance.ObjSource.Play ();
				}

                TimeNearLeg += 0.1f;
			}
            else
            {
				if (!Bathroom.LegsDone) 
                {
					if (AudioManagerScript.Instance.ObjSource.clip == AudioManagerScript.Instance.BrushScrub) 
                    {
						AudioManagerScript.Instance.ObjSource.clip = null;
						AudioManagerScript.Instance.ObjSource.loop = false;
						AudioManagerScript.Instance.ObjSource.Stop ();
					}
					Bathroom.Instance.SoapParticles.Stop ();
				}
                // Clears the in-use flag once the legs are finished, even while the soap is still
                // held.
                Soapbool = false;
				Invoke ("LegsDown",0.1f);
			}
		}
    }
	void OnTriggerExit()
    {
		// Only the scrub clip is stopped, so leaving a trigger does not silence another sound.
		if (AudioManagerScript.Instance.ObjSource.clip == AudioManagerScript.Instance.BrushScrub) 
        {
			AudioManagerScript.Instance.ObjSource.clip=null;
			AudioManagerScript.Instance.ObjSource.loop=false;
			AudioManagerScript.Instance.ObjSource.Stop();
		}
	}
	/// <summary>
	/// The HandDone check makes repeated invokes harmless; only the first one starts the coroutine.
	/// </summary>
	void LegsUp()
    {
		if (!Bathroom.HandDone) 
        {
			Bathroom.HandDone = true;
			StartCoroutine (Bathroom.Instance.LegsAnim ());
		}
	}

	/// <summary>
	/// Like LegsUp, it is guarded by its flag so LegsDownAnim starts only once.
	/// </summary>
	void LegsDown()
    {
		if (!Bathroom.LegsDone) 
        {
			Bathroom.LegsDone = true;
			StartCoroutine (Bathroom.Instance.LegsDownAnim ());
		}
	}
}
