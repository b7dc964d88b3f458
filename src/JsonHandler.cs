using UnityEngine;
using System.IO;

/// <summary>
/// Persistent singleton that seeds one hexagon file and one pieces file per game mode, and for the
/// tutorial, from bundled text assets.
/// </summary>
public class JsonHandler : MonoBehaviour {
	public static JsonHandler instance;
	
	public static string dataPathHexagonsTutorial = string.Empty;
	public static string dataPathPiecesTutorial = string.Empty;

	public static string dataPathHexagons0 = string.Empty;
	public static string dataPathPieces0 = string.Empty;

	public static string dataPathHexagons1 = string.Empty;
	public static string dataPathPieces1 = string.Empty;

	public static string dataPathHexagons2 = string.Empty;
	public static string dataPathPieces2 = string.Empty;

	public TextAsset hexagonsText_tutorial;
	public TextAsset hexagonsText_game;
	public TextAsset piecesText_tutorial;
	public TextAsset piecesText_game;

	public TextAsset hexagonsText_tutorial1;
	public TextAsset piecesText_tutorial1;




	void Awake()
	{
		// A duplicate from a reloaded scene destroys itself, so the paths are set and the files
		// seeded only once.
		if(instance != null && instance!= this)
		{
			Destroy (gameObject);
			return;
		}
		instance = this;
		
		DontDestroyOnLoad (gameObject);

		if(GameSettings.tutorialVersion==0)
		{
			dataPathHexagonsTutorial = Application.persistentDataPath + "/ShexagonsTutorial.json";
			dataPathPiecesTutorial = Application.persistentDataPath + "/SpiecesTutorial.json";
		}
		else
		{
			// Tutorial version 1 uses its own assets and file names, so its saves stay separate
			// from version 0.
			hexagonsText_tutorial = hexagonsText_tutorial1;
			piecesText_tutorial = piecesText_tutorial1;
			dataPathHexagonsTutorial = Application.persistentDataPath + "/ShexagonsTutorial1.json";
			dataPathPiecesTutorial = Application.persistentDataPath + "/SpiecesTutorial1.json";
		}
		dataPathHexagons0 = Application.persistentDataPath + "/Shexagons0.json";
		dataPathPieces0 = Application.persistentDataPath + "/Spieces0.json";

		dataPathHexagons1 = Application.persistentDataPath + "/Shexagons1.json";
		dataPathPieces1 = Application.persistentDataPath + "/Spieces1.json";

		dataPathHexagons2 = Application.persistentDataPath + "/Shexagons2.json";
		dataPathPieces2 = Application.persistentDataPath + "/Spieces2.json";
	
		CreateOrRetriveJson();
	}

	/// <summary>
	/// Outside the Game scene the tutorial file is returned; any mode other than 0 or 1 uses mode
	/// 2's file.
	/// </summary>
	public string GetHexagonPath()
	{
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Game")
		{
			if (Constants.mode == (int)Constants.gameMode.EASY) {
				return dataPathHexagons0;
			} else {
				if (Constants.mode == (int)Constants.gameMode.NORMAL) {
					return dataPathHexagons1;
				} else {
					return dataPathHexagons2;
				}
			}
		} else
		{
			return dataPathHexagonsTutorial;
		}
	}
	public string GetPiecesPath()
	{
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Game")
		{
			if (Constants.mode == (int)Constants.gameMode.EASY) {
				return dataPathPieces0;
			} else {
				if (Constants.mode == (int)Constants.gameMode.NORMAL) {
					return dataPathPieces1;
				} else {
					return dataPathPieces2;
				}
			}
		}
		else
		{
			return dataPathPiecesTutorial;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	
	}

	/// <summary>
	/// Existing files are kept, so saved progress survives; resetAtStar overwrites every file with
	/// its bundled text.
	/// </summary>
	void CreateOrRetriveJson()
	{
		// Check if the file exists or not
		if (!File.Exists (dataPathHexagonsTutorial) || Constants.resetAtStar)
		{ 
			// the file doesn't exist (or was cleared before) so we have to create it from scratch
			Debug.Log("hexagon tutorial JSON doesn't exist...CREATE");
			File.WriteAllText(dataPathHexagonsTutorial, hexagonsText_tutorial.text);
		}
		if (!File.Exists (dataPathPiecesTutorial) || Constants.resetAtStar)
		{ 
			// the file doesn't exist (or was cleared before) so we have to create it from scratch
			Debug.Log("pieces tutorial JSON doesn't exist...CREATE");
			File.WriteAllText(dataPathPiecesTutorial, piecesText_tutorial.text);
		}

		if (!File.Exists (dataPathHexagons0) || Constants.resetAtStar)
		{
			// the file doesn't exist (or was cleared before) so we have to create it from scratch
			Debug.Log("hexagon easy JSON doesn't exist...CREATE");
			// All three modes start from the same game asset and only diverge once saved.
			File.WriteAllText(dataPathHexagons0, hexagonsText_game.text);
		}
		if (!File.Exists (dataPathPieces0) || Constants.resetAtStar)
		{
			// the file doesn't exist (or was cleared before) so we have to create it from scratch
			Debug.Log("hexagon easy JSON doesn't exist...CREATE");
			File.WriteAllText(dataPathPieces0, piecesText_game.text);
		}
		if (!File.Exists (dataPathHexagons1) || Constants.resetAtStar)
		{
			// the file doesn't exist (or was cleared before) so we have to create it from scratch
			Debug.Log("hexagon easy JSON doesn't exist...CREATE");
			File.WriteAllText(dataPathHexagons1, hexagonsText_game.text);
		}
		if (!File.Exists (dataPathPieces1) || Constants.resetAtStar)
		{ 
			// the file doesn't exist (or was cleared before) so we have to create it from scratch
			Debug.Log("hexagon easy JSON doesn't exist...CREATE");
			File.WriteAllText(dataPathPieces1, piecesText_game.text);
		}

		if (!File.Exists (dataPathHexagons2) || Constants.resetAtStar)
		{
			// the file doesn't exist (or was cleared before) so we have to create it from scratch
			Debug.Log("hexagon easy JSON doesn't exist...CREATE");
			File.WriteAllText(dataPathHexagons2, hexagonsText_game.text);
		}
		if (!File.Exists (dataPathPieces2) || Constants.resetAtStar)
		{
			// the file doesn't exist (or was cleared before) so we have to create it from scratch
			Debug.Log("hexagon easy JSON doesn't exist...CREATE");
			File.WriteAllText(dataPathPieces2, piecesText_game.text);
		}


	}
	
}
