using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the cells completed in the Game scene, and among them the single-colour ones.
/// </summary>
public class CounterCompletedHexagons : MonoBehaviour {

	public static CounterCompletedHexagons instance;

	public int completed;
	public int completedSameColor;
	public Text text;

	void Awake()
	{
		instance = this;
	}

	void AddCount(bool sameColor)
	{
		completed++;
		if (sameColor)
			completedSameColor++;
		text.text = completed.ToString ();
	}
}
