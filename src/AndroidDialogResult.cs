using UnityEngine;

/// <summary>
/// Enumeration for the button presses of the dialogs. No Cancel due to android.os.
/// </summary>
public enum AndroidDialogResult
{
	/** Alert dialog was closed with the YES Button **/
	YES = 0,
	/** Alert dialog was closed with the NO Button **/
	NO = 1,
	/** Alert dialog was closed with the RATED Button **/
	RATED = 2,
	/** Alert dialog was closed with the REMIND Button **/
	REMIND = 3,
	/** Alert dialog was closed with the DECLINED Button **/
	DECLINED = 4,
	/** Alert dialog was closed with a CLOSE Button **/
	CLOSED = 5
}
