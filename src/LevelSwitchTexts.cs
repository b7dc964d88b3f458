/*
 * Shows the localized name of the current mode from levels[Constants.mode] at Start and on every
 * enable.
 */
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class LevelSwitchTexts : MonoBehaviour {
	public List<LocalizedString> levels;
	GameObject gamecontroller;

	void Awake()
	{
		// Without tunichRules the difficulty label is hidden.
		if (!GameSettings.tunichRules)
		{
			if (gameObject.name == "txt difficulty")
				gameObject.SetActive (false);
		}
	}
	// Use this for initialization
	void Start () {
		if (SceneManager.GetActiveScene().name == "Game") {
			if (gameObject.name == "txt level" || gameObject.name == "txt difficulty") {
				gamecontroller = GameObject.Find ("GameController");
			} else
				gamecontroller = null;
		} else
			gamecontroller = null;
		
		GetComponent<Text>().text= levels[Constants.mode];
	}
	
	void OnEnable()
	{
		GetComponent<Text>().text= levels[Constants.mode];
	}
	// Update is called once per frame
	void Update () {

		// With tunichRules, the Game scene's "txt level" text is replaced every frame by "x" and
		// the controller's multiply value. This relies on Start having found the GameController
		// for that name.
		if (GameSettings.tunichRules)
		{
			if (SceneManager.GetActiveScene().name == "Game" && gameObject.name == "txt level") {
				GetComponent<Text> ().text = "x" + gamecontroller.GetComponent<GameController> ().multiply.ToString ();
			}
		}
	}
}
