using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs the board of the Game scene: loads the saved cells and pieces, hands out the next piece,
/// and answers the Save, NewGame, NewGameFromPause, GameOver and SetFreeRefresh messages.
/// </summary>
public class GameController : MonoBehaviour {

	public static GameController instance;

	public bool canTouch;
	// One entry per free slot index on the board, so a slot free in three cells is listed three times.
	public List<int> freeSlots = new List<int>();
	// [0] is the current piece, [1] the next one.
	public List<GameObject> _pieces = new List<GameObject>();
	public Color lastColor;
	public Score score;
	public int multiply = 1;
	public bool FreeRefresh;

	public Transform hexagonsContainer;
	public Transform currentPiecePosition;
	public Transform nextPiecePosition;

	private bool finished;
	private List<Hexagon> hexagons = new List<Hexagon>();
	private List<GameObject> hexagonsToExplode = new List<GameObject>();

	// Board cells "hex0" to "hex6": the centre and the ring around it.
	private static Vector3[] boardPositions = {
		new Vector3 (0f, 0f, 0f), new Vector3 (0f, 2.2f, 0f), new Vector3 (1.9f, 1.1f, 0f), new Vector3 (1.9f, -1.1f, 0f),
		new Vector3 (0f, -2.2f, 0f), new Vector3 (-1.9f, -1.1f, 0f), new Vector3 (-1.9f, 1.1f, 0f)
	};

	void Awake()
	{
		instance = this;
		canTouch = true;
		finished = false;
	}

	void Start()
	{
		SaveData.Load (JsonHandler.instance.GetHexagonPath (), JsonHandler.instance.GetPiecesPath ());
		RefreshFreeSlots ();
		foreach (Hexagon h in hexagons)
			foreach (int i in h.elementsFilled)
				h.GetComponentInChildren<SlicesController> ().ActiveSlice (i, ImageLoader.instance.spriteSlice [h.elementsFilledColor [i]]);
		while (_pieces.Count < 2)
			AddNewPiece ();
		PlacePieces ();

		foreach (Hexagon h in hexagons)
		{
			if (h.CanRecivePiece (_pieces [0]))
			{
				HandSlicesGamePlayer.instance.ActiveHand (h.transform.position);
				break;
			}
		}
	}

	public static Vector3 SetHexPosFirstLunch(string name)
	{
		return boardPositions [int.Parse (name.Substring (3))];
	}

	/// <summary>
	/// The cell goes under the board container at its board position, which replaces the saved one.
	/// </summary>
	public static void CreateHexagon(HexagonData data, string path, Vector3 position, Quaternion rotation)
	{
		GameObject go = Instantiate (Resources.Load<GameObject> (path), instance.hexagonsContainer);
		go.transform.localPosition = position;
		go.transform.rotation = rotation;
		data.position = go.transform.position;
		go.GetComponent<Hexagon> ().data = data;
		instance.hexagons.Add (go.GetComponent<Hexagon> ());
	}

	public static void CreatePiece(PieceData data, string path, Vector3 position, Quaternion rotation)
	{
		GameObject go = Instantiate (Resources.Load<GameObject> (path), position, rotation);
		go.GetComponent<Piece> ().data = data;
		go.GetComponent<Piece> ().LoadData ();
		instance._pieces.Add (go);
	}

	void RefreshFreeSlots()
	{
		freeSlots.Clear ();
		foreach (Hexagon h in hexagons)
			freeSlots.AddRange (h.GetPlaceblesOrientations ());
	}

	/// <summary>
	/// The slot is drawn from freeSlots, so some cell can take it when it is drawn.
	/// </summary>
	void AddNewPiece()
	{
		PieceData data = new PieceData ();
		data.rotationIndex = freeSlots [Random.Range (0, freeSlots.Count)];
		data.colorIndex = Random.Range (0, ImageLoader.instance.spriteSlice.Count);
		CreatePiece (data, "Prefabs/Piece", nextPiecePosition.position, Quaternion.identity);
	}

	void PlacePieces()
	{
		_pieces [0].transform.position = currentPiecePosition.position;
		_pieces [1].transform.position = nextPiecePosition.position;
		lastColor = ImageLoader.instance.particleColor [_pieces [0].GetComponent<Piece> ().colorIndex];
	}

	/// <summary>
	/// Called by the current piece once it has landed: the next piece becomes current.
	/// </summary>
	public void NextPiece()
	{
		Destroy (_pieces [0]);
		_pieces.RemoveAt (0);
		AddNewPiece ();
		PlacePieces ();
		canTouch = true;
		MadeShakePieceIfSomethingNotPlaceble ();
	}

	public void MadeShakePieceIfSomethingNotPlaceble()
	{
		foreach (Hexagon h in hexagons)
			if (h.CanRecivePiece (_pieces [0]))
				return;
		_pieces [0].GetComponent<Animator> ().SetTrigger ("shake");
	}

	public List<GameObject> GetHexagonsToExplode()
	{
		return hexagonsToExplode;
	}

	public void PulseScore()
	{
		iTween.Stop (score.gameObject);
		score.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		iTween.ScaleTo (score.gameObject, Vector3.one, 0.3f);
	}

	public bool IsFinished()
	{
		return finished;
	}

	void Save()
	{
		SaveData.Save (JsonHandler.instance.GetHexagonPath (), SaveData.hexagonContainer, JsonHandler.instance.GetPiecesPath (), SaveData.pieceContainer);
		score.SendMessage ("SaveScore");
	}

	void NewGame()
	{
		if (finished)
		{
			finished = false;
			CanvasContainer.instance.SendMessage ("ShowLastGameFromMagnifier");
			GameObject.Find ("Main Camera").SendMessage ("ChangeX");
		}
		foreach (Hexagon h in hexagons)
			h.Reset ();
		RefreshFreeSlots ();
		foreach (GameObject p in _pieces)
			Destroy (p);
		_pieces.Clear ();
		AddNewPiece ();
		AddNewPiece ();
		PlacePieces ();
		score.SendMessage ("Reset");
		TimerGame.instance.Reset ();
		canTouch = true;
	}

	void NewGameFromPause()
	{
		NewGame ();
	}

	/// <summary>
	/// The camera moves off the board to the game-over canvas; the magnifier moves it back.
	/// </summary>
	void GameOver()
	{
		finished = true;
		TimerGame.instance.Reset ();
		CanvasContainer.instance.SendMessage ("ShowGameOverFromMagnifier");
		GameObject.Find ("Main Camera").SendMessage ("ChangeX");
	}

	void SetFreeRefresh()
	{
		FreeRefresh = true;
	}
}
