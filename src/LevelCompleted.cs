using UnityEngine;

public class LevelCompleted : MonoBehaviour
{
    public GameObject ticketCounter;

    /// <summary>
    /// World tour and daily games never show the ticket counter; other modes show it only to
    /// non-subscribers.
    /// </summary>
    private void OnEnable()
    {
        //turn off this UI if this scene is worldTour or daily
        if (GameSettingsHandler.WORLDTOUR_GAME.Equals(true) == true || GameSettingsHandler.DAILY_GAME.Equals(true) == true)
        {
            ticketCounter.SetActive(false);
        }
        else //turn off the ticket UI if we are a subscriper, no need to show it
        {
            if (TicketManager.instance.Subscribed.Equals(false))
            {
                ticketCounter.SetActive(true);
            }
            else
            {
                ticketCounter.SetActive(false);
            }
        }
    }

    private void OnDisable()
    {
        // The counter is a separate object, so disabling this screen hides it explicitly.
        ticketCounter.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
