/*
 * While enabled, the label gets the theme's ON colour; while disabled, it gets the OFF colour.
 */
using UnityEngine;
using UnityEngine.UI;

public class BgButtonMode : MonoBehaviour {

    public Text text;

	void OnEnable()
    {
        text.color = Constants.uiLabelModeON[Constants.theme];
    }

    void OnDisable()
    {
        text.color = Constants.uiLabelModeOFF[Constants.theme];
    }
}
