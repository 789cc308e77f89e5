using UnityEngine;
using PRIDALIN;

/// <summary>
/// One of the six books packed into the school bag: once the bag is open (BedRoom.BagOpened), a book
/// released over the bag goes in and is counted; released anywhere else it goes back.
/// </summary>
public class DragBooks : MonoBehaviour
{
	public static int Counter;
	Vector3 screenPoint, offset, StartPos;

	void Awake()
	{
		Counter = 0;
		StartPos = transform.position;
	}

	void OnMouseDown()
	{
		if (!BedRoom.Instance.BagOpened)
			return;
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.ObjectTap);
		screenPoint = BedRoom.Instance.MainCam.WorldToScreenPoint(transform.position);
		offset = transform.position - BedRoom.Instance.MainCam.ScreenToWorldPoint(new Vector3(InputX.mousePosition.x, InputX.mousePosition.y, screenPoint.z));
	}

	void OnMouseDrag()
	{
		if (BedRoom.Instance.BagOpened)
			transform.position = BedRoom.Instance.MainCam.ScreenToWorldPoint(new Vector3(InputX.mousePosition.x, InputX.mousePosition.y, screenPoint.z)) + offset;
	}

	void OnMouseUp()
	{
		if (!BedRoom.Instance.BagOpened)
			return;
		// Compared on the screen, so the book counts wherever the camera looks at the bag from.
		Vector2 book = BedRoom.Instance.MainCam.WorldToScreenPoint(transform.position);
		Vector2 bag = BedRoom.Instance.MainCam.WorldToScreenPoint(BedRoom.Instance.bagtrans.position);
		if (Vector2.Distance(book, bag) < 80f)
		{
			DragBooks.Counter++;
			gameObject.SetActive(false);
		}
		else
		{
			transform.position = StartPos;
		}
	}
}
