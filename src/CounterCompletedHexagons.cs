using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the cells completed in the Game scene.
/// </summary>
public class CounterCompletedHexagons : MonoBehaviour {

	public static CounterCompletedHexagons instance;

	public int completed;
	public Text text;

	void Awake()
	{
		instance = this;
	}

	void AddCount(bool sameColor)
	{
		completed++;
		text.text = completed.ToString ();
	}
}
