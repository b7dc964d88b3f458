using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One country of the world tour, set in WorldTourManager's inspector: its map and the map
/// position of each of its levels (the level count is levelsPositions.Count).
/// </summary>
[Serializable]
public class WorldCountry
{
    public Sprite map;
    public List<Vector3> levelsPositions = new List<Vector3>();
    public List<Sprite> completedLevelSprites = new List<Sprite>();

    public int LevelsCount
    {
        get { return levelsPositions.Count; }
    }
}
