using UnityEngine;

/// <summary>
/// One of AllDialogs' dialogs. Disappear hides it and the panel; closing the tutorial dialog brings
/// the tutorial's next step.
/// </summary>
public class Dialog : MonoBehaviour {

	public bool isTutorialDialog;

	void Disappear()
	{
		gameObject.SetActive (false);
		AllDialogs.instance.panel.SetActive (false);
		if (isTutorialDialog)
			HandSlicesGamePlayer.instance.InvokeNextStep ();
	}
}
