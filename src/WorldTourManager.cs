using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Persistent world tour singleton: the countries (set in the inspector), the player's progress
/// (country and level to play, kept in PlayerPrefs) and the country being viewed on the map.
/// </summary>
public class WorldTourManager : MonoBehaviour
{
    public static WorldTourManager instance;

    public List<WorldCountry> countries = new List<WorldCountry>();
    public bool ready;

    public int indexCountryToPlay;
    public int indexLevelToPlay;
    public int indexCurrentCountry; // the country shown on the map

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        indexCountryToPlay = PlayerPrefs.GetInt("WT_countryToPlay", 0);
        indexLevelToPlay = PlayerPrefs.GetInt("WT_levelToPlay", 0);
        if (Completed)
        {
            indexCurrentCountry = countries.Count - 1;
        }
        else
        {
            indexCurrentCountry = indexCountryToPlay;
        }
        ready = true;
    }

    /// <summary>True once every country is completed.</summary>
    public bool Completed
    {
        get { return indexCountryToPlay >= countries.Count; }
    }

    WorldCountry CurrentCountry
    {
        get { return countries[indexCurrentCountry]; }
    }

    public WorldCountry GetCountry(int index)
    {
        return countries[index];
    }

    public CountryOnMenu.COUNTRY_MENU_STATUS GetCOUNTRY_MENU_STATUS(WorldCountry country)
    {
        int index = countries.IndexOf(country);
        if (index < indexCountryToPlay)
        {
            return CountryOnMenu.COUNTRY_MENU_STATUS.COMPLETED;
        }
        if (index == indexCountryToPlay)
        {
            return CountryOnMenu.COUNTRY_MENU_STATUS.UNLOCKED;
        }
        return CountryOnMenu.COUNTRY_MENU_STATUS.LOCKED;
    }

    public void Click_County(WorldCountry country)
    {
        indexCurrentCountry = countries.IndexOf(country);
    }

    public bool IsCurrentCountryTheSameAsCountryToPlay()
    {
        return indexCurrentCountry == indexCountryToPlay;
    }

    /// <summary>
    /// The level to play counted from 1, as the map labels levels (level 0 reads "1").
    /// </summary>
    public int IndexCurrentLevelToPlay()
    {
        return indexLevelToPlay + 1;
    }

    public LevelOnMap.LevelWorldTourStatus GetLevelStatus(int level)
    {
        if (level < indexLevelToPlay)
        {
            return LevelOnMap.LevelWorldTourStatus.COMPLETED;
        }
        if (level == indexLevelToPlay)
        {
            return LevelOnMap.LevelWorldTourStatus.UNLOCKED;
        }
        return LevelOnMap.LevelWorldTourStatus.LOCKED;
    }

    /// <summary>
    /// The level to play is completed: the next level unlocks, or the next country after the
    /// country's last level.
    /// </summary>
    public void UnlockLevel()
    {
        if (Completed)
        {
            return;
        }
        indexLevelToPlay++;
        if (indexLevelToPlay >= countries[indexCountryToPlay].LevelsCount)
        {
            indexLevelToPlay = 0;
            indexCountryToPlay++;
        }
        PlayerPrefs.SetInt("WT_countryToPlay", indexCountryToPlay);
        PlayerPrefs.SetInt("WT_levelToPlay", indexLevelToPlay);
    }

    /// <summary>The level's local position on the viewed country's map.</summary>
    public Vector3 PositionLevelInMap(int level)
    {
        return CurrentCountry.levelsPositions[level];
    }

    public Sprite GetComplitedLevelSprite(int level)
    {
        WorldCountry country = CurrentCountry;
        return country.completedLevelSprites[level % country.completedLevelSprites.Count];
    }

    /// <summary>
    /// Scrollbar value showing the level to play: 1 at the first level, 0 at the last.
    /// </summary>
    public float GetScrollPositionToGo()
    {
        return 1f - (float)indexLevelToPlay / (CurrentCountry.LevelsCount - 1);
    }

    public Sprite GetMap()
    {
        return CurrentCountry.map;
    }
}
