using UnityEngine;

/// <summary>
/// Holds only a curve set in the Inspector; it has no behaviour.
/// </summary>
public class ObjectGroup : MonoBehaviour {

    public AnimationCurve curve;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
