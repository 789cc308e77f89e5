using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using PRIDALIN.Button;

namespace PRIDALIN
{
	/// <summary>
	/// Taps through a camera: a press and a release on the same collider call the hit object's
	/// PRIDALINButton method, or else the behaviour's "Action_" + the object's name. A name ending in
	/// "_N", such as Character_3, calls Action_Character(3) where no method has the whole name.
	/// </summary>
	public static class ButtonXExtension
	{
		const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<MonoBehaviour, GameObject> pressed = new Dictionary<MonoBehaviour, GameObject>();

		public static void ProcessInput(this MonoBehaviour behaviour, Camera cam)
		{
			if (InputX.GetMouseButtonDown(0))
				pressed[behaviour] = ObjectUnderPointer(cam);
			GameObject down;
			if (!InputX.GetMouseButtonUp(0) || !pressed.TryGetValue(behaviour, out down))
				return;
			pressed.Remove(behaviour);
			GameObject up = ObjectUnderPointer(cam);
			if (up == null || up != down)
				return;
			PRIDALINButton button = up.GetComponent<PRIDALINButton>();
			if (button != null && button.reference != null)
				Call(button.reference, button.method);
			else
				Call(behaviour, "Action_" + up.name);
		}

		static GameObject ObjectUnderPointer(Camera cam)
		{
			RaycastHit hit;
			return Physics.Raycast(cam.ScreenPointToRay(InputX.mousePosition), out hit) ? hit.collider.gameObject : null;
		}

		static void Call(MonoBehaviour target, string method)
		{
			MethodInfo m = Find(target, method, 0);
			if (m != null)
			{
				m.Invoke(target, null);
				return;
			}
			int cut = method.LastIndexOf('_');
			int number;
			if (cut > 0 && int.TryParse(method.Substring(cut + 1), out number))
			{
				m = Find(target, method.Substring(0, cut), 1);
				if (m != null && m.GetParameters()[0].ParameterType == typeof(int))
					m.Invoke(target, new object[] { number });
			}
		}

		static MethodInfo Find(MonoBehaviour target, string method, int parameters)
		{
			foreach (MethodInfo m in target.GetType().GetMethods(Methods))
				if (m.Name == method && m.GetParameters().Length == parameters)
					return m;
			return null;
		}
	}
}
