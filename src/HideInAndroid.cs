using UnityEngine;

/// <summary>
/// Disables its object on the first frame.
/// </summary>
public class HideInAndroid : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
