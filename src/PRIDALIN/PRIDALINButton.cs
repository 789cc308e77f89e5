using UnityEngine;

namespace PRIDALIN.Button
{
	/// <summary>
	/// Sends a tap on its object to method on reference instead of the tapping behaviour's
	/// "Action_" + name (see ButtonXExtension.ProcessInput).
	/// </summary>
	public class PRIDALINButton : MonoBehaviour
	{
		public GameObject EventObject;
		public MonoBehaviour reference;
		public string method;
	}
}
