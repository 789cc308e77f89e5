/*
 * Rocks this object like a swing while the player sits on it and touches the screen. Start turns
 * swinging on only for objects whose name contains "Swing" and builds two mirrored z rotations.
 * Update reads the first touch when Playground reports SatOnJhula; otherwise it holds a fixed rest
 * pose. Touch movement raises factor, the amplitude that LateUpdate feeds into a sine-driven slerp
 * between those rotations while shrinking it each frame.
 */
using UnityEngine;

public class Swing_Manager : MonoBehaviour {

	/// <summary>
	/// This is set in Awake, so with several instances Swipe_Check raises the factor of whichever
	/// one awoke last.
	/// </summary>
	public static Swing_Manager Instance;
	public float angle = 0;
	public float factor = 0;
	public float speed = 1.5f;
	public float frictionFactor = .999f;
	private Vector3 lastPosition;
	private float xDirectionShift;
	private Quaternion qStart, qEnd;
	private bool Swing;

	Vector3 final;
	Vector3 endpos, startpos;
	float length;
	bool Swiped;
	
	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		if (this.transform.name.Contains ("Swing")) {
			Swing = true;
		} else {
			Swing = false;
		}
		lastPosition = transform.position;
		xDirectionShift = 0;
		qStart = Quaternion.AngleAxis(angle, Vector3.forward);
		qEnd = Quaternion.AngleAxis(-angle, Vector3.forward);
		transform.localEulerAngles = Vector3.zero;
		transform.localPosition = new Vector3(1.1524f, 2.533f, 0);
	}

	void Update()
	{
		if (Swing && Playground.Instance.SatOnJhula) {
			Swipe_Check();
		} else {
			this.transform.localEulerAngles = Vector3.zero;
			transform.localPosition = new Vector3(1.1524f, 2.533f, 0);
		}
	}

	void Swipe_Check()
	{
		// Began and Moved set the animator integer Jhula to 1, while Canceled, Stationary and
		// Ended set it back to 0.
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) {
			Playground.Instance.MainAnimator.SetInteger ("Jhula", 1);
			final = Vector3.zero;
			length = 0;
			Swiped = false;
			startpos = new Vector3 (Input.GetTouch (0).position.x, 0, Input.GetTouch (0).position.y);
		} 
		
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved) {
			Playground.Instance.MainAnimator.SetInteger ("Jhula", 1);
			Swiped = true;
			Swiped = false;
			// It grows by one per second of dragging, and because the check comes before the add,
			// it can end slightly above 0.999.
			if (Instance.factor < 0.999f) {
				Instance.factor += 1f * Time.deltaTime;
			} 			
		}
		
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Canceled) {
			Swiped = false;
			Playground.Instance.MainAnimator.SetInteger ("Jhula", 0);
		}

		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Stationary) {

			Playground.Instance.MainAnimator.SetInteger ("Jhula", 0);
			Swiped = false;
		}
		
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) {
			Playground.Instance.MainAnimator.SetInteger ("Jhula", 0);
			if (Swiped) {
							
				endpos = new Vector3 (Input.GetTouch (0).position.x, 0, Input.GetTouch (0).position.y);
				final = endpos - startpos;
				length = final.magnitude;			
			}
		}
	}

	void LateUpdate()
	{
		if (Swing) {
			if (factor > 0) {
				// Each frame factor loses frictionFactor/200 (0.004995 at the default), and in the
				// slerp branch it is also multiplied by frictionFactor.
				factor -= frictionFactor / 200;
			} else { 
				factor = 0; 
				Playground.Instance.MainAnimator.SetInteger ("Jhula", 0);
			}
			
			float xDirectionShift = (transform.position.x - lastPosition.x) * Time.deltaTime;		
			if (Mathf.Abs (xDirectionShift) > 1) {
				this.xDirectionShift = xDirectionShift;
				lastPosition = transform.position;
				
				angle = Mathf.Atan2 (this.xDirectionShift, 200);
				qStart = Quaternion.AngleAxis (angle * 10000, Vector3.forward);
				qEnd = Quaternion.AngleAxis (-angle * 10000, Vector3.forward);
			} else {
				// The weight is (sin(t*speed)*factor+1)/2: factor 1 sweeps from 0 to 1, factor 0.5
				// from 0.25 to 0.75, and factor 0 rests at 0.5, midway between qStart and qEnd.
				transform.rotation = Quaternion.Slerp (qStart, qEnd, (Mathf.Sin (Time.time*speed) * factor + 1) / 2);
				transform.localEulerAngles = new Vector3 (transform.localEulerAngles.z, 0, 0);				
				factor *= frictionFactor;
			
			}
		}
	}
}
