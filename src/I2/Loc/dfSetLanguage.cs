/*
 * On OnClick, switches the current language to Language; names the manager lacks are ignored.
 */
using UnityEngine;

namespace I2.Loc
{
	public class dfSetLanguage : MonoBehaviour {

		public string Language;
		
		void OnClick()
		{
			if (LocalizationManager.HasLanguage (Language))
				LocalizationManager.CurrentLanguage= Language;
		}
	}
}
