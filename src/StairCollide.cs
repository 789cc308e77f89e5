/*
 * When a "Hand" object enters the trigger, it animates the character toward Destination. Five
 * seconds later it stops those animations, sets SlippingTrack to 2 and enables Wayscript. Six
 * seconds after that it sets SlippingTrack to 3 and calls GetoffSlippingTrack.
 */
using UnityEngine;
using PRIDALIN;

public class StairCollide : MonoBehaviour
{
	public Transform Character;
	public Transform Destination;
	public Animator CharAnimator;
    public PRIDALINAnimationCurve animCam;
	public Way Wayscript;
    void Start()
    {
        // Half a second after Start, Character and the animator are read from Playground.Instance,
        // replacing any inspector values.
        Invoke("DelayStart",0.5f);
	}
    void DelayStart()
    {
        Character=Playground.Instance.MainChar.transform;
        CharAnimator = Playground.Instance.MainAnimator;
    }
	void OnTriggerEnter(Collider col){
		if (col.gameObject.name.Contains ("Hand")) {
			PRIDALIN.Animation2D.DoAnimate (Character, Destination.position, PRIDALIN.Animation2D.AnimationMode.Position, false, 0f, animCam, 5f, Vector3.one);
			Invoke ("Slide", 5f);
		}

	}
	void Slide(){
		Animation2D.StopAndRemoveAllAnimations (Character);
		CharAnimator.SetInteger ("SlippingTrack", 2);
		Wayscript.enabled = true;
		Invoke ("EndOfSweep",6f);
	}
	void EndOfSweep(){
		CharAnimator.SetInteger ("SlippingTrack", 3);
		Playground.Instance.GetoffSlippingTrack ();
	}
}
