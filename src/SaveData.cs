/*
 * Stores and restores board hexagons and pieces as JSON files through two static containers. Load
 * reads both files, creates a scene object per entry through GameController, raises OnLoaded, then
 * empties the containers. Save raises OnBeforeSave first, writes the containers it is given, then
 * empties the static ones. Entries added between these calls accumulate in the static containers.
 */
using UnityEngine;
using System.IO;

public class SaveData{

    public delegate void SerializeAction();
    public static event SerializeAction OnLoaded;
    public static event SerializeAction OnBeforeSave;

    public static HexagonContainer hexagonContainer = new HexagonContainer();
    public static PieceContainer pieceContainer = new PieceContainer();

    public static void Load(string pathHexagons, string pathPieces)
    {
        hexagonContainer = LoadHexagons(pathHexagons);
        pieceContainer = LoadPieces(pathPieces);

        foreach (HexagonData data in hexagonContainer.hexagons)
        {
            // Hexagons are placed by name through SetHexPosFirstLunch, while pieces below all
            // start at the origin.
            GameController.CreateHexagon(data, "Prefabs/Hexagon", GameController.SetHexPosFirstLunch(data.name), Quaternion.identity);
        }
        foreach (PieceData data in pieceContainer.pieces)
        {
            GameController.CreatePiece(data, "Prefabs/Piece", Vector3.zero, Quaternion.identity);
        }
        // Listeners run while the containers still hold the loaded data, which is cleared right
        // after.
        OnLoaded();
        ClearHexagonList();
        ClearPieceList();
    }
    public static void Save(string pathHexagon, HexagonContainer hexagons, string pathPiece, PieceContainer pieces)
    {
        // Handlers run before writing, so anything they add is included when the static containers
        // are the ones passed in.
        OnBeforeSave();
        SaveHexagons(pathHexagon, hexagons);
        SavePieces(pathPiece, pieces);

        ClearHexagonList();
        ClearPieceList();
    }

    // Hexagons
    public static void AddHexagonData(HexagonData data)
    {
        hexagonContainer.hexagons.Add(data);
    }
    public static void ClearHexagonList()
    {
        hexagonContainer.hexagons.Clear();
    }
    private static HexagonContainer LoadHexagons(string path)
    {
        return JsonUtility.FromJson<HexagonContainer>(File.ReadAllText(path));
    }
    private static void SaveHexagons(string path, HexagonContainer hexagons)
    {
        string jsonData = JsonUtility.ToJson(hexagons);
        // CreateText creates or truncates the file and is closed at once; WriteAllText then writes
        // the JSON.
        StreamWriter sw = File.CreateText(path);
        sw.Close();
        File.WriteAllText(path, jsonData);
    }


    // Pieces
    public static void AddPieceData(PieceData data)
    {
        pieceContainer.pieces.Add(data);
    }
    public static void ClearPieceList()
    {
        pieceContainer.pieces.Clear();
    }
    private static PieceContainer LoadPieces(string path)
    {
        return JsonUtility.FromJson<PieceContainer>(File.ReadAllText(path));
    }
    private static void SavePieces(string path, PieceContainer pieces)
    {
        string jsonData = JsonUtility.ToJson(pieces);
        StreamWriter sw = File.CreateText(path);
        sw.Close();
        File.WriteAllText(path, jsonData);
    }
}
