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

    const string KEY_COUNTRY = "WT_countryToPlay";
    const string KEY_LEVEL = "WT_levelToPlay";

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        indexCountryToPlay = PlayerPrefs.GetInt(KEY_COUNTRY, 0);
        indexLevelToPlay = PlayerPrefs.GetInt(KEY_LEVEL, 0);
        indexCurrentCountry = Completed ? countries.Count - 1 : indexCountryToPlay;
        ready = true;
    }

    /// <summary>True once every country is completed.</summary>
    public bool Completed
    {
        get { return indexCountryToPlay >= countries.Count; }
    }

    WorldCountry CurrentCountry
    {
        get { return GetCountry(indexCurrentCountry); }
    }

    public WorldCountry GetCountry(int index)
    {
        if (index < 0 || index >= countries.Count)
        {
            return null;
        }
        return countries[index];
    }

    public CountryOnMenu.COUNTRY_MENU_STATUS GetCOUNTRY_MENU_STATUS(WorldCountry country)
    {
        int index = countries.IndexOf(country);
        if (index < 0)
        {
            return CountryOnMenu.COUNTRY_MENU_STATUS.UNDEFINED;
        }
        if (index < indexCountryToPlay)
        {
            return CountryOnMenu.COUNTRY_MENU_STATUS.COMPLETED;
        }
        return index == indexCountryToPlay ? CountryOnMenu.COUNTRY_MENU_STATUS.UNLOCKED : CountryOnMenu.COUNTRY_MENU_STATUS.LOCKED;
    }

    public void Click_County(WorldCountry country)
    {
        int index = countries.IndexOf(country);
        if (index >= 0)
        {
            indexCurrentCountry = index;
        }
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
        return level == indexLevelToPlay ? LevelOnMap.LevelWorldTourStatus.UNLOCKED : LevelOnMap.LevelWorldTourStatus.LOCKED;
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
        PlayerPrefs.SetInt(KEY_COUNTRY, indexCountryToPlay);
        PlayerPrefs.SetInt(KEY_LEVEL, indexLevelToPlay);
    }

    /// <summary>The level's local position on the viewed country's map.</summary>
    public Vector3 PositionLevelInMap(int level)
    {
        WorldCountry country = CurrentCountry;
        if (country == null || level < 0 || level >= country.LevelsCount)
        {
            return Vector3.zero;
        }
        return country.levelsPositions[level];
    }

    public Sprite GetComplitedLevelSprite(int level)
    {
        WorldCountry country = CurrentCountry;
        if (country == null || country.completedLevelSprites.Count == 0)
        {
            return null;
        }
        return country.completedLevelSprites[level % country.completedLevelSprites.Count];
    }

    /// <summary>
    /// Scrollbar value showing the level to play: 1 at the first level, 0 at the last.
    /// </summary>
    public float GetScrollPositionToGo()
    {
        WorldCountry country = CurrentCountry;
        if (country == null || country.LevelsCount < 2)
        {
            return 1f;
        }
        float position = 1f - (float)indexLevelToPlay / (country.LevelsCount - 1);
        return position < 0f ? 0f : position;
    }

    public Sprite GetMap()
    {
        WorldCountry country = CurrentCountry;
        return country == null ? null : country.map;
    }
}
