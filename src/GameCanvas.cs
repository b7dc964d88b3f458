using UnityEngine;

/// <summary>
/// The Game scene's playing canvas; pieces cannot be moved once the game is over.
/// </summary>
public class GameCanvas : MonoBehaviour {

	public static GameCanvas instance;

	void Awake()
	{
		instance = this;
	}

	public bool CantMovePieces()
	{
		return GameController.instance.IsFinished ();
	}
}
