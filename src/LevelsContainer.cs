using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class LevelsContainer : MonoBehaviour
{
    [SerializeField]
    public List<LevelOnMap> levelsOnMaps;

    // Use this for initialization
    void Start()
    {
        //populate container with the available levels
        for (int i = 0; i < this.transform.childCount; i++)
        {
            // levelNumber comes from child order, so reordering children renumbers levels, and
            // every child needs a LevelOnMap.
            levelsOnMaps.Add(this.transform.GetChild(i).GetComponent<LevelOnMap>());

            levelsOnMaps.Last().levelNumber = i;          
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
