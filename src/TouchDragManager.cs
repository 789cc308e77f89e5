using System.Collections.Generic;
using UnityEngine;
using PRIDALIN;

/// <summary>
/// Moves what the mini-games drag: while registered, a transform follows the pointer at its own depth
/// from the camera that SetCamera gave.
/// </summary>
public class TouchDragManager : MonoBehaviour
{
	public static TouchDragManager Instance;
	internal readonly List<Transform> Dragging = new List<Transform>();
	Camera DragCamera;

	void Awake()
	{
		Instance = this;
	}

	public void SetCamera(Camera cam)
	{
		DragCamera = cam;
	}

	void LateUpdate()
	{
		foreach (Transform trans in Dragging)
		{
			float depth = DragCamera.WorldToScreenPoint(trans.position).z;
			trans.position = DragCamera.ScreenToWorldPoint(new Vector3(InputX.mousePosition.x, InputX.mousePosition.y, depth));
		}
	}
}

public static class TouchDragExtension
{
	public static void AddToCurrentlyDraggingObject(this Transform trans)
	{
		TouchDragManager.Instance.Dragging.Add(trans);
	}

	public static void RemoveDragListener(this Transform trans)
	{
		TouchDragManager.Instance.Dragging.Remove(trans);
	}
}
