using UnityEngine;

/// <summary>
/// Carries the kid down the slipping track: StairCollide enables it at the top, and the kid then goes
/// through the track's points in turn at Speed until the last one, where it stops.
/// </summary>
public class Way : MonoBehaviour
{
	public Transform[] Points;
	public float Speed = 4f;
	int next;

	void OnEnable()
	{
		next = 0;
	}

	void Update()
	{
		Transform kid = Playground.Instance.MainChar.transform;
		kid.position = Vector3.MoveTowards(kid.position, Points[next].position, Speed * Time.deltaTime);
		if (kid.position == Points[next].position && ++next == Points.Length)
			enabled = false;
	}
}
