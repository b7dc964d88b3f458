/*
 * Controls one level button on a country map. Every physics step, once the tour manager is ready,
 * it places the button at the manager's position for its level, reads the level status and
 * restyles it. The first ready step also plays a bounce to full scale, and only after that ends
 * can an unlocked level enable its button and start pulsing. A click on an unlocked level loads
 * the game directly for subscribers, goes through the ticket popup for players with tickets, or
 * shows the wait timer when none are left.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class LevelOnMap : MonoBehaviour {

	public List<Sprite> buttonSprites;

	public int levelNumber;

	public Image imageBackGround;

	/// <summary>
	/// Colour lists are indexed by status: 0 undefined, 1 locked, 2 unlocked, 3 completed, so each
	/// needs four entries.
	/// </summary>
	public List<Color> currentColor;
	public List<Color> textColor;

    public enum LevelWorldTourStatus {UNDEFINED, LOCKED, UNLOCKED, COMPLETED }

    LevelWorldTourStatus currentStatus;

    bool animatedAtstart;

    public Button _button;

    //text related
    public Text txtLevel;
    public Vector2 fontSize;//x = font size locked, y = font size unlocked

    [SerializeField]
    private bool finishedStartAnimation;

	// Use this for initialization
	void Start () {
        currentStatus = LevelWorldTourStatus.UNDEFINED;
        // The undefined colour shows until the first ready step restyles the button.
        imageBackGround.color = currentColor[0];
	}
	
	void FixedUpdate () {
        if (WorldTourManager.instance != null)
        {
            if (WorldTourManager.instance.ready == true)
            {
                SetLevelStatus();

                if (animatedAtstart.Equals(false))
                {
                    animatedAtstart = true;
                    SetRightScale();
                }
            }
        }

        // The label shows the level number plus one, so level 0 reads 1.
        if (txtLevel.text.Equals(this.levelNumber).Equals(false))
        {
            this.txtLevel.text = (this.levelNumber + 1).ToString();
        }

	}

    void SetRightScale()
    {
        // The bounce's completion sets finishedStartAnimation, which gates enabling and pulsing an
        // unlocked button.
        this.transform.DOScale(Vector3.one, 1f).SetEase(Ease.OutBounce).OnComplete(CompleteStartAnimation);
    }

    void CompleteStartAnimation()
    {
        finishedStartAnimation = true;
    }

    void SetLevelStatus()
    {
        //if not go to position
        if(this.transform.position.Equals(WorldTourManager.instance.PositionLevelInMap(levelNumber)).Equals(false))
        {
            // Both branches recompute status and restyle on every step; this one also moves the
            // button to the manager's slot for its level.
            this.transform.localPosition = WorldTourManager.instance.PositionLevelInMap(levelNumber);
            //check levelStatus
            currentStatus = CheckLevelStatus();

            //SetImage
            SetImageButton();
        }
        else
        {
            currentStatus = CheckLevelStatus();
            SetImageButton();
        }
    }

    LevelWorldTourStatus CheckLevelStatus()
    {
        // When the viewed country is not the one to play, every level on it shows as completed,
        // whatever the per-level status.
        if(WorldTourManager.instance.IsCurrentCountryTheSameAsCountryToPlay().Equals(false))
        {
            return LevelWorldTourStatus.COMPLETED;
        }

        return WorldTourManager.instance.GetLevelStatus(this.levelNumber);
    }

    void SetImageButton()
    {
        switch(currentStatus)
        {
            case LevelWorldTourStatus.UNLOCKED:

                imageBackGround.sprite = buttonSprites[1];
                imageBackGround.color = currentColor[2];
                txtLevel.color = textColor[2];
                txtLevel.fontSize = (int)fontSize.y;

                // Checking enabled first makes Pulse start only on the step that enables the
                // button, not on every step.
                if (finishedStartAnimation.Equals(true))
                {
                    if (_button.enabled.Equals(false))
                    {
                        _button.enabled = true;
                        Pulse();
                    }
                }

                break;

            case LevelWorldTourStatus.COMPLETED:

                imageBackGround.sprite = WorldTourManager.instance.GetComplitedLevelSprite(this.levelNumber);
                imageBackGround.color = currentColor[3];
                txtLevel.color = textColor[3];
                txtLevel.fontSize = (int)fontSize.x;

                break;

            case LevelWorldTourStatus.LOCKED:

                imageBackGround.sprite = buttonSprites[0];
                imageBackGround.color = currentColor[1];
                txtLevel.color = textColor[1];
                txtLevel.fontSize = (int)fontSize.x;

                break;

            default:

                imageBackGround.sprite = null;
                imageBackGround.color = currentColor[0];
                txtLevel.color = textColor[0];
                txtLevel.fontSize = (int)fontSize.x;
                break;
        }
    }

    void Pulse()
    {
        // Killing running tweens and resetting scale keeps the pulse from stacking on other
        // tweens; the yoyo then loops between 1 and 1.2 every 0.3 seconds without end.
        this.transform.DOKill();
        this.transform.localScale = Vector3.one;

        Vector3 newValue = new Vector3(1.2f, 1.2f, 1.2f);
        this.transform.DOScale(newValue, 0.3f).SetLoops(-1, LoopType.Yoyo);
    }

    public void Click()
    {
         if (currentStatus.Equals(LevelWorldTourStatus.UNLOCKED))
         {
             GoToGameOrShowTimer();
         }
    }

    void GoToGameOrShowTimer()
    {
        // Subscribers or players with tickets go on, but nothing happens while the ticket popup is
        // already open, so repeated clicks are ignored.
        if (TicketManager.instance.Subscribed.Equals(true) || TicketManager.instance.Tickets > 0)
        {
            if (TicketLeft.instance.container.activeSelf.Equals(true))
                return;

            if(TicketManager.instance.Subscribed.Equals(true))
            {
                GameSettingsHandler.WORLDTOUR_GAME = true;
                GameSettingsHandler.DAILY_GAME = false;
                GameSettingsHandler.IS_PROGRESSBAR = false;

                SceneManager.LoadScene("Game");
            }
            else
            {
                //firebase tracking
                int ticketUsed = PlayerPrefs.GetInt("ticketsUsedToCompleteCountry", 0);
                // Non-subscribers only have the use counted, an analytics event sent and the
                // ticket popup shown here; this method loads no scene for them.
                ticketUsed += 1;
                PlayerPrefs.SetInt("ticketsUsedToCompleteCountry", ticketUsed);

                FirebaseInit.instance.Event_FirebaseNew(
                    "ticket_use",
                    "used_for",
                    "play_level");

                TicketLeft.instance.Show();
            }

            return;
        }
        
        // Reached only without a subscription and with zero or fewer tickets; the timer shows only
        // for exactly zero.
        if(TicketManager.instance.Tickets.Equals(0).Equals(true))
        {
            if (TicketManager.instance.Subscribed.Equals(false))
            {
                WorldTourTimer.instance.Show_Timer();
                return;
            }
        }
    }

    void DebugComplete()
    {
        WorldTourManager.instance.UnlockLevel();
    }
}
