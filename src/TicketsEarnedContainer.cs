using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// The tickets won on the wheel, one image per ticket: they fly to the ticket icon, are added to
/// TicketManager, then the wheel goes on.
/// </summary>
public class TicketsEarnedContainer : MonoBehaviour
{
    public List<GameObject> tickets;
    public float duration = 0.5f;

    List<Vector3> startPositions;
    int arrived;

    public void MoveTicketsToTargetIcon(Vector3 target)
    {
        arrived = 0;
        startPositions = new List<Vector3>();
        if (tickets.Count == 0)
        {
            OnAllArrived();
            return;
        }
        for (int i = 0; i < tickets.Count; i++)
        {
            startPositions.Add(tickets[i].transform.localPosition);
            tickets[i].transform.DOKill();
            tickets[i].transform.DOMove(target, duration + 0.1f * i).OnComplete(OnTicketArrived);
        }
    }

    void OnTicketArrived()
    {
        arrived++;
        if (arrived == tickets.Count)
        {
            OnAllArrived();
        }
    }

    void OnAllArrived()
    {
        // Back in place for the next spin.
        for (int i = 0; i < startPositions.Count; i++)
        {
            tickets[i].transform.localPosition = startPositions[i];
        }
        TicketManager.instance.AddTickets(tickets.Count);
        WheelOfFortune.instance.OnAllTicketsSendToIcon();
    }
}
