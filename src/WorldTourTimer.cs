using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Country map panel shown when the player has neither tickets nor a subscription: the wait until
/// the next daily wheel (midnight), as hh:mm:ss.
/// </summary>
public class WorldTourTimer : MonoBehaviour
{
    public static WorldTourTimer instance;

    public GameObject container;
    public Text txtTime;

    private void Awake()
    {
        instance = this;
    }

    private void Update()
    {
        if (container.activeSelf)
        {
            SetTime();
        }
    }

    public void Show_Timer()
    {
        container.SetActive(true);
        SetTime();
    }

    public void Close()
    {
        container.SetActive(false);
    }

    void SetTime()
    {
        TimeSpan wait = DateTime.Today.AddDays(1) - DateTime.Now;
        txtTime.text = string.Format("{0:00}:{1:00}:{2:00}", wait.Hours, wait.Minutes, wait.Seconds);
    }
}
