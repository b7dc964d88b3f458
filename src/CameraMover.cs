using UnityEngine;

/// <summary>
/// On "Main Camera": ChangeX swaps the camera between the board and the game-over canvas beside it.
/// </summary>
public class CameraMover : MonoBehaviour {

	public float offsetX = 20f;
	private bool moved;

	void ChangeX()
	{
		moved = !moved;
		Vector3 pos = transform.position;
		if (moved)
			pos.x += offsetX;
		else
			pos.x -= offsetX;
		transform.position = pos;
	}
}
