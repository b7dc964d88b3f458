using UnityEngine;
using UnityEngine.UI;

public class HideIfNoMoreTickets : MonoBehaviour
{
    public Image image;

    private void OnEnable()
    {
        //if only one ticket is left, hide this image
        if (TicketManager.instance.Tickets.Equals(1).Equals(true))
        {
            // Only the color is cleared, and only on enable; nothing here restores it.
            image.color = Color.clear;
        }
    }
}
