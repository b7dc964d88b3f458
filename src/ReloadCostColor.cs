/*
 * Tints the attached Text or Image with the current theme's score color and, for a Text, shows
 * either the localized free label or a fixed "500" according to the GameController's FreeRefresh
 * flag. Awake looks up the GameController object by name, Start applies the color once, and Update
 * reapplies both color and label every frame.
 */
using UnityEngine;
using I2.Loc;
using UnityEngine.UI;
public class ReloadCostColor : MonoBehaviour {
    public LocalizedString free;
    public GameObject gameController;

    void Awake()
    {
        gameController = GameObject.Find("GameController");

    }
    // Use this for initialization
	void Start () {
        // Change the color of the score directly upon starting the game.

        if (GetComponent<Text>())
        {
            GetComponent<Text>().color = Constants.gpCurrentScoreColor[Constants.theme];
        }
        if (GetComponent<Image>())
        {
            GetComponent<Image>().color = Constants.gpCurrentScoreColor[Constants.theme];
        }

    }
	
	// Update is called once per frame
	void Update () {

        if (GetComponent<Text>())
        {
            // The comparison avoids reassigning an unchanged color every frame, while still
            // picking up theme changes made at runtime.
            if (GetComponent<Text>().color != Constants.gpCurrentScoreColor[Constants.theme])
            {
                GetComponent<Text>().color = Constants.gpCurrentScoreColor[Constants.theme];
            }


            // Relies on the object found in Awake carrying a GameController component.
            if (gameController.GetComponent<GameController>().FreeRefresh)
            {
                if (GetComponent<Text>().text != free)
                {
                    GetComponent<Text>().text = free;
                }
            }
            else if (GetComponent<Text>().text != "500")
            {
                // Any non-free state shows this fixed text.
                GetComponent<Text>().text = "500";
            }
        }

        if (GetComponent<Image>())
        {
            if (GetComponent<Image>().color != Constants.gpCurrentScoreColor[Constants.theme])
            {
                GetComponent<Image>().color = Constants.gpCurrentScoreColor[Constants.theme];
            }
        }

       


    }
}
