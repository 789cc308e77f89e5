/*
 * Unity component holding two editable notification strings, a message and an alert action; Start
 * is empty.
 */
using UnityEngine;
namespace PRIDALIN
{
	public class NotificationForIOS:MonoBehaviour
	{
		public string MessageToBeDisplay="Compete with world class players. Race and Destroy.";
		public string MessageToAlertAction="3D Dark Racers";
	
		void Start ()
		{
		
		}
	}
}
