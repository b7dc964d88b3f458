/*
 * Shows the logo for the current theme, set at Start and on each enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoSwitcher : MonoBehaviour {

	// Use this for initialization
	void Awake () {
	}
	void Start () {
		GetComponent<Image>().sprite = ImageLoader.instance.logos[Constants.theme];
	}
	void OnEnable () {
		GetComponent<Image>().sprite = ImageLoader.instance.logos[Constants.theme];
	}
	// Update is called once per frame
	void Update () {
		// Checked every frame, so a theme change while the object is active swaps the logo.
		if (GetComponent<Image>().sprite != ImageLoader.instance.logos[Constants.theme])
			GetComponent<Image>().sprite = ImageLoader.instance.logos[Constants.theme];
	}
}
