/*
 * Places the hexagon container according to the screen aspect ratio, and on 3:4 screens also
 * scales it to 0.8.
 */
using UnityEngine;

public class HexagonsConatiner : MonoBehaviour {
	public GameObject gameController;

	// Use this for initialization
	void Awake ()
	{
		SetPositionAtStart ();
	}
	void Start () {
	

		if (AspectHandler.instance.GetRatio () == "3:4")
		{
			transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		} 
	}
	
	void Update () {
	}

	/// <summary>
	/// 9:16, 10:16 and 3:5 put it at y 5, 2:3 at y 10, and 3:4 at the origin; any other ratio keeps
	/// the scene position.
	/// </summary>
	void SetPositionAtStart()
	{
		if (AspectHandler.instance.GetRatio () == "9:16") {
			transform.position = new Vector3 (0f, 5.0f, 0f);
		}
		else if (AspectHandler.instance.GetRatio () == "10:16") {
			transform.position = new Vector3 (0f, 5.0f, 0f);
		}
		else if (AspectHandler.instance.GetRatio () == "3:4") {
			transform.position = new Vector3 (0f, 0f, 0f);
		}
		else if (AspectHandler.instance.GetRatio () == "2:3") {
			transform.position = new Vector3 (0f, 10f, 0f);
		} 
		else if (AspectHandler.instance.GetRatio () == "3:5") {
			transform.position = new Vector3 (0f, 5f, 0f);
		} 


	}
}
