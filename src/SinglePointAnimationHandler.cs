using UnityEngine;

/// <summary>
/// The "+10" point of a completed single-colour cell; its animation hides it again at the end.
/// </summary>
public class SinglePointAnimationHandler : MonoBehaviour {

	public void StartPointAnim()
	{
		gameObject.SetActive (true);
		GetComponent<Animator> ().SetTrigger ("start");
	}
}
