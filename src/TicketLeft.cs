using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Country map panel shown when a ticket pays for the level: it uses the ticket and starts the
/// level in world tour mode.
/// </summary>
public class TicketLeft : MonoBehaviour
{
    public static TicketLeft instance;

    public GameObject container;

    private void Awake()
    {
        instance = this;
    }

    public void Show()
    {
        container.SetActive(true);
        TicketManager.instance.UseTicket();

        GameSettingsHandler.WORLDTOUR_GAME = true;
        GameSettingsHandler.DAILY_GAME = false;
        GameSettingsHandler.IS_PROGRESSBAR = false;

        SceneManager.LoadScene("Game");
    }
}
