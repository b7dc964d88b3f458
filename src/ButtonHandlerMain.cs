using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonHandlerMain : MonoBehaviour
{
    // The bg of btEasy, btNormal and btAdvance, in the order of Constants.gameMode.
    public List<GameObject> bgModes;

    private void ClickPlay()
    {
        GameSettingsHandler.WORLDTOUR_GAME = false;
        GameSettingsHandler.DAILY_GAME = false;
        GameSettingsHandler.IS_PROGRESSBAR = false;

        SceneManager.LoadScene("Game");
    }

    private void ClickInfo()
    {
        SceneManager.LoadScene("Info");
    }

    private void ClickMode(int mode)
    {
        Constants.mode = mode;
        for (int i = 0; i < bgModes.Count; i++)
        {
            bgModes[i].SetActive(i == mode);
        }
    }
}
