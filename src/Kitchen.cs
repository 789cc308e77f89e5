using System.Collections;
using UnityEngine;

/// <summary>
/// Breakfast: the kid kept from the bedroom sits at the table, each food is dragged to its mouth
/// (KitchenFood), and once every piece is eaten the day goes on to the street.
/// </summary>
public class Kitchen : MonoBehaviour
{
	public static Kitchen Instance;
	public static int FoodEaten;
	public bool BreakfastComplete;
	public Transform FoodIndication;
	public Animator CharAnimator;
	public ParticleSystem CompletionParticle;
	public RuntimeAnimatorController KitchenAnimatorController;
	public Transform SitPos;
	public GameObject[] Foods;
	GameObject Kid;

	void Awake()
	{
		Instance = this;
		FoodEaten = 0;
	}

	void Start()
	{
		Kid = BedRoom.Instance.CharacterGO;
		CharAnimator = BedRoom.Instance.BedroomAnimator;
		CharAnimator.runtimeAnimatorController = KitchenAnimatorController;
		CharAnimator.CrossFade("Sit on Chair", 0f);
		Kid.transform.position = SitPos.position;
		Kid.transform.eulerAngles = SitPos.eulerAngles;
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.BreakfastTime);
	}

	void Update()
	{
		if (!BreakfastComplete && FoodEaten == Foods.Length)
		{
			BreakfastComplete = true;
			StartCoroutine(EndBreakfast());
		}
	}

	IEnumerator EndBreakfast()
	{
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.LoveBread);
		yield return new WaitForSeconds(2f);
		AudioManagerScript.Instance.ObjSource.PlayOneShot(AudioManagerScript.Instance.IMFullNw);
		yield return new WaitForSeconds(2f);
		// The kid was kept from the bedroom; the street has its own five kids.
		Destroy(Kid);
		UIController.Instance.callthis("SchoolStreet");
	}
}
