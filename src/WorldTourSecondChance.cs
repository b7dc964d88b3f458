using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game scene panel of a world tour level: a countdown, paused while the premium popup is open,
/// after which the game is over.
/// </summary>
public class WorldTourSecondChance : MonoBehaviour
{
    public static WorldTourSecondChance instance;

    public GameObject container;
    public Text txtCount;
    public float timeLeft;
    public bool counting;

    private void Awake()
    {
        instance = this;
    }

    private void Update()
    {
        if (counting.Equals(false) || container.activeSelf.Equals(false))
        {
            return;
        }
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0)
        {
            timeLeft = 0;
            counting = false;
            container.SetActive(false);
            GameObject.Find("GameController").SendMessage("GameOver");
        }
        txtCount.text = System.Math.Ceiling(timeLeft).ToString();
    }

    public void ResumeCount()
    {
        counting = true;
    }
}
