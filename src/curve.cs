using UnityEngine;

/// <summary>
/// Holds x and z curves set in the Inspector; it has no behaviour.
/// </summary>
public class curve : MonoBehaviour {

    public AnimationCurve Curvex;
    public AnimationCurve Curvez;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
