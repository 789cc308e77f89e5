/*
 * Sends ScriptRef a message named Action_ plus this object's name when clicked.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {
	public GameObject ScriptRef;
	void OnMouseUpAsButton () {
		
		ScriptRef.SendMessage ("Action_" + this.name.ToString ());
	}
}
