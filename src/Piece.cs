using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// One slice waiting to be placed: rotationIndex is the cell slot it goes into, colorIndex its
/// colour in ImageLoader's lists.
/// </summary>
public class Piece : MonoBehaviour {

	public int rotationIndex;
	public int colorIndex;
	public GameObject currentRecive;
	public PieceData data = new PieceData ();
	public float moveTime = 0.2f;

	/// <summary>
	/// Flies to the receiving cell; on arrival the cell takes the slice and the next piece comes.
	/// Touches wait until then.
	/// </summary>
	public void MovePiece(Vector3 pos)
	{
		GameController.instance.canTouch = false;
		transform.DOKill ();
		transform.DOMove (pos, moveTime).OnComplete (Placed);
	}

	void Placed()
	{
		currentRecive.GetComponent<Hexagon> ().AddSlice (rotationIndex, colorIndex);
		GameController.instance.NextPiece ();
	}

	public void StoreData()
	{
		data.rotationIndex = rotationIndex;
		data.colorIndex = colorIndex;
	}

	/// <summary>
	/// Also turns the slice onto its slot, at the angles of Hexagon's slot highlight.
	/// </summary>
	public void LoadData()
	{
		rotationIndex = data.rotationIndex;
		colorIndex = data.colorIndex;
		GetComponent<SpriteRenderer> ().sprite = ImageLoader.instance.spriteSlice [colorIndex];
		transform.rotation = Quaternion.Euler (0f, 0f, -60f * (rotationIndex + 2));
	}

	public void ApplyData()
	{
		SaveData.AddPieceData (data);
	}

	private void OnEnable()
	{
		SaveData.OnLoaded += LoadData;
		SaveData.OnBeforeSave += StoreData;
		SaveData.OnBeforeSave += ApplyData;
	}
	private void OnDisable()
	{
		SaveData.OnLoaded -= LoadData;
		SaveData.OnBeforeSave -= StoreData;
		SaveData.OnBeforeSave -= ApplyData;
	}
}

[System.Serializable]
public class PieceData {
	public int rotationIndex;
	public int colorIndex;
}

[System.Serializable]
public class PieceContainer {
	public List<PieceData> pieces = new List<PieceData>();
}
