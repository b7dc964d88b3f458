using UnityEngine;
using UnityEngine.UI;

public class ICSwitcherAndroid : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The object named exactly "IC lb" gets the leaderboard icon; every other object gets
		// GoogleAC.
		if (gameObject.name == "IC lb")
		{
			GetComponent<Image>().sprite = ImageLoader.instance.GoogleLB;
		}
		else
		{
			GetComponent<Image>().sprite = ImageLoader.instance.GoogleAC;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
