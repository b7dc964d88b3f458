using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "diamonds" label: shows the player's diamonds, kept in SecurePlayerPrefs "_dm".
/// </summary>
public class Diamonds : MonoBehaviour {

	private Text text;

	void Awake()
	{
		text = GetComponent<Text> ();
	}

	void Update()
	{
		text.text = SecurePlayerPrefs.GetInt ("_dm", "13210!diamonds").ToString ();
		text.color = Constants.uiDiamonds [Constants.theme];
	}

	void AddDiamonds(int amount)
	{
		int diamonds = amount + SecurePlayerPrefs.GetInt ("_dm", "13210!diamonds");
		SecurePlayerPrefs.SetInt ("_dm", diamonds, "13210!diamonds");
	}
}
