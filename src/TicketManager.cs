/*
 * Keeps one ticket and subscription store across scene loads; later copies destroy themselves
 * before loading. Each change is saved at once.
 */
using UnityEngine;

/// <summary>
/// Persistent holder of the player's world tour tickets and premium subscription, both kept in
/// PlayerPrefs.
/// </summary>
public class TicketManager : MonoBehaviour
{
    public static TicketManager instance;

    public int Tickets;
    public bool Subscribed;

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        Tickets = PlayerPrefs.GetInt("WT_tickets", 0);
        Subscribed = PlayerPrefsX.GetBool("WT_subscribed", false);
    }

    public void AddTickets(int amount)
    {
        Tickets += amount;
        PlayerPrefs.SetInt("WT_tickets", Tickets);
    }

    public void UseTicket()
    {
        // Spending goes through AddTickets, so it is saved the same way; from 0 it stores -1.
        AddTickets(-1);
    }

    public void RegisterAsPremium(string pass)
    {
        Debug.Log("<color=green>PREMIUM:</color> " + pass);
        // Once set, the flag stays true; nothing here clears it.
        Subscribed = true;
        PlayerPrefsX.SetBool("WT_subscribed", true);
    }
}
