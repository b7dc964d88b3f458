/*
 * Drives one country button on the world menu. Once the shared tour manager reports ready, Update
 * fetches the country for its index, asks the manager for the menu state and styles the button to
 * match, then stops checking. A click uses the stored state to either refuse or register the
 * country with the manager and load the CountryMap scene. The colour, sprite and icon lists are
 * indexed by state, so they need at least three, three and two entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CountryOnMenu : MonoBehaviour
{
    public int countryIndex;

    [SerializeField]
    WorldCountry country;

    //set this color for every state the country have

    public enum COUNTRY_MENU_STATUS { UNDEFINED, LOCKED, UNLOCKED, COMPLETED }
    public COUNTRY_MENU_STATUS status;

    public List<Sprite> icons;
    public List<Color> colorsTXT;
    public List<Sprite> buttonsSprites;

    [Header("UI")]
    public Image buttonBackGround;
    public Image icon;
    public Text _text;
    public GameObject _perc;
    public Text _levelToPlay;
    public GameObject stamp; //show that the country is complete
    public GameObject lockGO; //show that the country is locked

    bool initialized;

    /// <summary>
    /// Stays UNDEFINED until the manager is ready, so an early click only reaches the default
    /// branch and logs.
    /// </summary>
    private void Awake()
    {
        status = COUNTRY_MENU_STATUS.UNDEFINED;

        //hide progression
        _perc.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The initialized flag limits the lookup and styling to the first ready frame, so later
        // state changes are not picked up here.
        if(WorldTourManager.instance.ready.Equals(true) && initialized.Equals(false))
        {
            initialized = true;
            country = WorldTourManager.instance.GetCountry(countryIndex);
            SetStatus();
        }
    }

    void SetStatus()
    {
        status = WorldTourManager.instance.GetCOUNTRY_MENU_STATUS(country);

        switch (status)
        {
            // Index 2 of the text colours and button sprites is the unlocked style, and only this
            // state shows the progress badge.
            case COUNTRY_MENU_STATUS.UNLOCKED:

                _text.color = colorsTXT[2];
                buttonBackGround.sprite = buttonsSprites[2];
                icon.sprite = icons[1];
                stamp.SetActive(false);
                lockGO.SetActive(false);
                SetProgression();

                break;

            case COUNTRY_MENU_STATUS.LOCKED:

                _text.color = colorsTXT[0];
                buttonBackGround.sprite = buttonsSprites[0];
                icon.sprite = icons[0];
                stamp.SetActive(false);
                _perc.SetActive(false);
                lockGO.SetActive(true);

                break;

            case COUNTRY_MENU_STATUS.COMPLETED:

                _text.color = colorsTXT[1];
                buttonBackGround.sprite = buttonsSprites[1];
                icon.sprite = icons[1];
                stamp.SetActive(true);
                _perc.SetActive(false);
                lockGO.SetActive(false);
 
                break;

            // UNDEFINED or any other value clears the text colour and both sprites and hides every
            // marker.
            default:
                //clear color
                _text.color = Color.clear;
                buttonBackGround.sprite = null;
                icon.sprite = null;
                stamp.SetActive(false);
                _perc.SetActive(false);
                lockGO.SetActive(false);

                break;
        }
    }

    /// <summary>
    /// Writes the value from the manager's IndexCurrentLevelToPlay into the badge text, then
    /// reveals the badge.
    /// </summary>
    void SetProgression()
    {
        //set text
        _levelToPlay.text = WorldTourManager.instance.IndexCurrentLevelToPlay().ToString();
        _perc.SetActive(true);
    }

    public void ClickCountry()
    {
        switch(status)
        {
            case COUNTRY_MENU_STATUS.LOCKED:

                Debug.Log("<color=red>COUNTRY LOCKED: </color>can't play");

                break;

            // Unlocked and completed countries take the same route, with the country registered
            // with the manager before the scene load.
            case COUNTRY_MENU_STATUS.UNLOCKED:

                Debug.Log("<color=yellow>COUNTRY TO PLAY:</color> go to map");
                WorldTourManager.instance.Click_County(country);
                SceneManager.LoadScene("CountryMap");

                break;

            case COUNTRY_MENU_STATUS.COMPLETED:

                Debug.Log("<color=green>COUNTRY ALREADY COMPLETED:</color> go to map");
                WorldTourManager.instance.Click_County(country);
                SceneManager.LoadScene("CountryMap");

                break;

            default:

                Debug.Log("<color=red>NO COUNTRY ERROR </color> wrong country");

                break;
        }
    }
}
