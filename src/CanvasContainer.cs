using UnityEngine;

/// <summary>
/// Holds the Game scene's game-over canvas; the magnifier hides it to show the last board and
/// brings it back.
/// </summary>
public class CanvasContainer : MonoBehaviour {

	public static CanvasContainer instance;

	public GameObject gameOverCanvas;

	void Awake()
	{
		instance = this;
	}

	public bool isGameOver()
	{
		return GameController.instance.IsFinished ();
	}

	void ShowLastGameFromMagnifier()
	{
		gameOverCanvas.SetActive (false);
	}

	void ShowGameOverFromMagnifier()
	{
		gameOverCanvas.SetActive (true);
	}
}
