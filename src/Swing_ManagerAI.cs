/*
 * Rocks this object endlessly between two opposite z rotations built from angle at Start, with no
 * input; factor sets the amplitude and speed sets the rate.
 */
using UnityEngine;

public class Swing_ManagerAI : MonoBehaviour {
	
	public static Swing_ManagerAI Instance;	
	public float angle = 0;
	public float factor = 0;
	public float speed = 1.5f;
	private Vector3 lastPosition;
	private float xDirectionShift;
	private Quaternion qStart, qEnd;	
	Vector3 endpos, startpos;
	float length;
	bool Swiped;
	
	void Awake()
	{
		Instance = this;
	}
	
	void Start()
	{
		lastPosition = transform.position;
		xDirectionShift = 0;
		qStart = Quaternion.AngleAxis(angle, Vector3.forward);
		qEnd = Quaternion.AngleAxis(-angle, Vector3.forward);		
	}

	void LateUpdate()
	{
	
			transform.rotation = Quaternion.Slerp (qStart, qEnd, (Mathf.Sin (Time.time*speed) * factor + 1) / 2);
			// The computed z angle is moved onto the local x axis, and y and z are cleared.
			transform.localEulerAngles = new Vector3 (transform.localEulerAngles.z, 0, 0);			
		
	}
}
