/*
 * On mouse release, sends OnClick to this object's components; no error is raised if none handles
 * it.
 */
using UnityEngine;

namespace I2.Loc
{
	public class SimpleButton : MonoBehaviour {
		
		public void OnMouseUp()
		{
			gameObject.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
		}
	}
}
