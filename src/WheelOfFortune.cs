/*
 * Runs a once-a-day prize wheel that persists across scenes. Start calls Initialize, which decides
 * toShow from saved state, and then Show, which either opens the wheel or hands off to the
 * world-tour popup. A spin runs as a chain of tween callbacks: Spin, OnRotateDone,
 * OnIndicatorAnimationFinished, moveScreenPosition, then OnShowTicketsEarned and Collect. The
 * container slides between two stored positions, tracked by screenStep. After the tickets are
 * sent, OnAllTicketsSendToIcon either closes the wheel or slides back and offers a rewarded-video
 * spin through the popup, whose handlers end in Spin, Hide or PlayNow.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WheelOfFortune : MonoBehaviour
{
    /// <summary>
    /// The single kept instance, set in Awake, that other scripts reach the wheel through.
    /// </summary>
    public static WheelOfFortune instance;

    public GameObject containerScreenGO;
    public GameObject wheel;
    /// <summary>
    /// Wheel slots; their perc values are cumulative weights for Spin and should sum to 100.
    /// </summary>
    public List<TicketsPositions> ticketsPosiitons;
    public GameObject btSpin;
    public GameObject btCollect;
    public GameObject btPlayNowAWTGame;
    public GameObject indicator;
    /// <summary>
    /// Filled by Initialize: index 0 is the spin screen's position, index 1 is the tickets-earned
    /// screen's position.
    /// </summary>
    public List<Vector3> positionsScreens;
    int ticketsWon;
    public List<GameObject> listTicketsWone;
    /// <summary>
    /// The ticket display picked by SetTicketsWon, which Collect animates; ResetWheel clears it.
    /// </summary>
    [HideInInspector] public GameObject currentTicketListWon;
    public GameObject target;
    public GameObject popup;
    /// <summary>
    /// Whether Show may open the wheel; Show clears it after opening, and Update forces it false.
    /// </summary>
    public bool toShow;
    /// <summary>
    /// Counts spins since Initialize; OnAllTicketsSendToIcon offers a second spin only after the
    /// first.
    /// </summary>
    private int numOfSpin;
    public GameObject messageNoVideo;
    public List<GameObject> screens;
    /// <summary>
    /// When set, Collect runs by itself once the tickets screen arrives, and the collect button
    /// stays hidden.
    /// </summary>
    public bool autoCollect;
    int screenStep = 0; // 0 = spin , 1 = ticketsEarned
    public GameObject screenContainer1;
    private void Awake()
    {
        if(instance == null)//check that the wheel doesnt exist yet
        {
            instance = this;
            DontDestroyOnLoad(gameObject);

        }
        else
        {
            Destroy(gameObject);
        }

        if(isIpad()== true)//if ipad we need to zoom out the wheel so we can see all the wheel 
        {
            screenContainer1.transform.localScale = Vector3.one * 0.7f;
        }
    }

    // Only the kept wheel starts (duplicates destroy themselves in Awake), so it initializes once.
    private void Start()
    {
        Initialize();
        Show();
    }

    bool isIpad()//to check if the ipad is the device
    {
        // Height over width, so a portrait 2048x1536 screen gives 1.333 and matches, while a 16:9
        // portrait screen gives 1.778 and does not.
        float aspectRatio = (float)Screen.height / Screen.width;
        float ipadAspect = 4.0f / 3.0f;
        if (Mathf.Abs(aspectRatio - ipadAspect) <= 0.01f) {
            return true;
        }

        return false;
    }

    private void FixedUpdate()
    {
        // While the wheel is open, the play-now button is kept hidden on every physics step.
        if(containerScreenGO.activeSelf == false)
        {
            return;
        }
        else
        {
            btPlayNowAWTGame.SetActive(false);
        }
    }

    public void Initialize()
    {
        numOfSpin = 0;
        // Appends rather than replaces, so running this twice would push the spin position beyond
        // index 0.
        positionsScreens.Add(containerScreenGO.transform.position);
        Vector3 newPosition = containerScreenGO.transform.position;
        // Shifts left by the horizontal gap between the two screens; for example, screens at x=0
        // and x=10 with the container at x=5 give x=-5, which brings the second screen into view.
        newPosition.x -= Mathf.Abs(screens[1].transform.position.x - screens[0].transform.position.x);
        positionsScreens.Add(newPosition);
        CheckIfPercValuesAreOk();
        // The saved value is a day-of-year number, and -1 means the wheel was never shown.
        int lastDayWheel = PlayerPrefs.GetInt("WHEEL_lastDAY", -1);
        int themeSlice = PlayerPrefs.GetInt("Slices_themeSlice", 0);

        if(autoCollect == true)
        {
            btCollect.SetActive(false);
        }


        // With the bonus level on, a first-ever visit on the first theme opens the wheel at once;
        // every other case falls through to the day check below.
        if (BonusLevel.Instance.firebase_BonusLevel_ON.Equals(true))
            {
                if (themeSlice.Equals(0).Equals(true) && lastDayWheel == -1)
                {
                    toShow = true;
                    return;
                }
                
            

                
        }

        else
            {
                if(themeSlice.Equals(0).Equals(true))//lvl1 dont show anything 
                    {
                        toShow = false;
                        return;
                    }

                

                if (lastDayWheel == -1)//not played yet
                    {
                        toShow = false;
                        return;
                    }

                if (WorldTourManager.instance != null)
                    {
                        if (WorldTourManager.instance.Completed.Equals(true))
                        {
                            toShow = false;
                            return;
                        }
                    }

                if (TicketManager.instance != null)
                    {
                        if (TicketManager.instance.Subscribed.Equals(true))
                        {
                            toShow = false;
                            return;
                        }
                    }
        }
        



        // Reached only if no earlier rule returned; the wheel is offered at most once per day
        // number.
        if (lastDayWheel.Equals(DateTime.Today.DayOfYear).Equals(true))
        {
            toShow = false;

        }
        else//if is not today
        {
            toShow = true;
        }
    }

    public void SetToShowAfterLevel1()
    {
        Debug.Log("<color=yellow>to show wheel</color>");
        toShow = true;

    }

    private void Update()
    {
        // Checked every frame, so completing the world tour or subscribing blocks any later Show,
        // even after Initialize allowed it.
        if (WorldTourManager.instance != null)
        {
            if (WorldTourManager.instance.Completed.Equals(true))
            {
                toShow = false;
            }
        }

        if (TicketManager.instance != null)
        {
            if (TicketManager.instance.Subscribed.Equals(true))
            {
                toShow = false;
            }
        }
    }

    public void Show()
    {

            if(BonusLevel.Instance.firebase_BonusLevel_ON.Equals(true)) //NEW BONUS LEVEL
                {
                    int lastDayWheel = PlayerPrefs.GetInt("WHEEL_lastDAY", -1);
                    // A first visit stores today and forces showing, so it overrides the block
                    // that Initialize or Update may have set.
                    if(lastDayWheel == -1) //if is not played  open wheel and skip the other checks
                        {
                            lastDayWheel = DateTime.Today.DayOfYear;
                            toShow = true;//make sure that is true
                            PlayerPrefs.SetInt( "WHEEL_lastDAY", lastDayWheel);
                        }

                    if (toShow.Equals(false))//the user already seen or is looged 
                        {

                            Debug.Log("<color=red>cannot show wheel</color>");
                            // When the wheel is refused, the world-tour popup is shown in its
                            // place.
                            WorldTourPopup.instance.ShowPopup();
                            return;
                        }
                    else
                        {
                           
                            screenStep = 0;
                            lastDayWheel = DateTime.Today.DayOfYear;
                            // Saving today's day here is what makes Initialize refuse the wheel
                            // again later the same day.
                            PlayerPrefs.SetInt( "WHEEL_lastDAY", lastDayWheel);
                            Debug.Log("<color=yellow>can show wheel</color>");
                            // Cleared so that a second Show in the same session goes to the popup.
                            toShow = false;
                            ResetWheel();
                            // Always starts on the spin screen, whatever position an earlier
                            // session left.
                            containerScreenGO.transform.position = positionsScreens[0];
                            containerScreenGO.SetActive(true);
                        }

                   
                }
            else
                {
                   
                    if (toShow.Equals(false))
                        {

                            //if we cannot show because the user have purchased the game or because just played the wheel
                            //then we check if can show the WT intro ( if tot play >5 ) 
                            Debug.Log("<color=red>cannot show wheel</color>");
                            WorldTourPopup.instance.ShowPopup();
                            return;
                        }
                    else
                        {
                    
                            screenStep = 0;
                            int lastDayWheel = DateTime.Today.DayOfYear;
                            PlayerPrefs.SetInt( "WHEEL_lastDAY", lastDayWheel);
                            Debug.Log("<color=yellow>can show wheel</color>");
                            toShow = false;
                            ResetWheel();
                            containerScreenGO.transform.position = positionsScreens[0];
                            containerScreenGO.SetActive(true);
                        }
            }
        
    }

    public void Hide()
    {
        messageNoVideo.SetActive(false);
        popup.SetActive(false);
        toShow = false;
        containerScreenGO.SetActive(false);
        // Resetting the position here means the next Show begins on the spin screen.
        containerScreenGO.transform.position = positionsScreens[0];
       
    }



    public void SetTicketsProbabilities(float[] prob)
    {
        // Slots beyond prob.Length keep their old perc and extra entries are ignored; the total is
        // not checked again.
        for(int i=0; i< ticketsPosiitons.Count; i++)
        {
            if(i < prob.Length)
            {
                ticketsPosiitons[i].perc = prob[i];
            }
        }
    }

    public void ResetWheel()
    {
        currentTicketListWon = null;
        // Killing without completing stops any running spin, so its OnRotateDone chain does not
        // fire.
        wheel.transform.DOKill();
        wheel.transform.localRotation = Quaternion.Euler(0,0,0);
    }

    public void Spin()
    {
        numOfSpin++;
        btSpin.SetActive(false);
        wheel.transform.localRotation = Quaternion.Euler(0,0,0);

        TicketsPositions tickets = new TicketsPositions();


        // Integer arguments select the int overload, so the draw is a whole number from 0 to 99.
        float randomValue = UnityEngine.Random.Range(0,100);
        float tot = 0;
        for(int i = 0; i < ticketsPosiitons.Count; i++)
        {
            if (i.Equals(0).Equals(true))
            {
                tot = ticketsPosiitons[i].perc;
            }
            else//if is not the first one
            {
                tot += ticketsPosiitons[i].perc;
            }

            // Picks the first slot whose running total reaches the draw; with perc 50, 30 and 20,
            // a draw of 40 picks slot 0 and a draw of 70 picks slot 1. If the totals never reach
            // the draw, tickets stays the freshly built instance.
            if (randomValue <= tot)
            {
                tickets = ticketsPosiitons[i];
                break;
            }

        }

        //we have the tickets we need to stop the wheel in the rotation equal to the tickets.valude
        float z = tickets.GetRotationZ();
        ticketsWon = tickets.value;
        FirebaseInit.instance.Event_FirebaseNew("wheel_spin","prize",ticketsWon.ToString());
        Debug.Log("<color=yellow> we wiil give tickest: </color>" + tickets.value);
        Debug.Log("<color=green> we wiil rotate to zrotation of: </color>" + z);

        //we need to think that after 720 the wheel will be back to 0 degrees
        float endRotationZ = 720 + tickets.GetRotationZ();

        // The rotation is reset to zero above and added here, so the wheel makes two full turns
        // and lands on the slot's angle after 3 seconds.
        wheel.transform.DORotate(new Vector3(0f,0f, endRotationZ), 3f, RotateMode.LocalAxisAdd).SetEase(Ease.InOutBack).OnComplete(OnRotateDone);
        

    }

    void SetTicketsWon()
    {
        foreach(GameObject t  in listTicketsWone)
        {
            t.SetActive(false);
        }

        // Ticket counts map to displays by count minus one, capped at 3: 1 ticket uses index 0,
        // and 4 or more share index 3.
        int index = ticketsWon-1;
        if(index > 3)
        {
            index = 3;
        }
        listTicketsWone[index].SetActive(true);
        currentTicketListWon = listTicketsWone[index];
    }
    void CheckIfPercValuesAreOk()
    {
        float tot = 0;
        foreach(TicketsPositions tp in ticketsPosiitons)
        {
            tot += tp.perc;
        }
        // Only logs the result, and uses exact float equality, so a sum such as 99.99 is reported
        // as an error.
        if(tot.Equals(100))
        {
            Debug.Log("<color=yellow> tot perc = 100 </color>");
        }
        else
        {
            Debug.LogError("ERROR tot perc not 100..check perc in ticketsPosiitons in the inspector");
        }
    }


    public void moveScreenPosition()
    {
        Vector3 startPosition =  containerScreenGO.transform.position;
        containerScreenGO.transform.DOKill();
        Vector3 endPosition = Vector3.zero;

        // screenStep alternates between the two screens: from the tickets screen it slides back
        // and opens the popup, and otherwise it prepares the won tickets and slides forward.
        if(screenStep == 1)//close all
        {   
            endPosition = positionsScreens[0];
            containerScreenGO.transform.DOMove(endPosition,0.5f).OnComplete(ActivatePopup);
            screenStep = 0;
        }
        else
        {
            endPosition = positionsScreens[1];
            SetTicketsWon();
            containerScreenGO.transform.DOMove(endPosition,0.5f).OnComplete(OnShowTicketsEarned);
            screenStep = 1;
        }

        
    }

    void OnShowTicketsEarned()
    {
        if(autoCollect == true)
        {
            Collect();
        }
        else
        {
            btCollect.SetActive(true);
        }
    }

    void OnRotateDone()
    {
        indicator.transform.DOKill();
        float endValue = indicator.transform.position.y + 10;
        // Eight yoyo loops of 0.15 s bob the indicator 10 units for 1.2 s, then the screen slides.
        indicator.transform.DOMoveY(endValue,0.15f).SetLoops(8, LoopType.Yoyo).OnComplete(OnIndicatorAnimationFinished);
    }

    void OnIndicatorAnimationFinished()
    {
        moveScreenPosition();
    }

    public void OnAllTicketsSendToIcon()
    {
        Debug.Log("all Tickets sent");
        bool showVideoOn = true; 
        // After the first spin the player gets a popup offer of another spin, and from the second
        // spin on the wheel closes.
        if(numOfSpin < 2)
            {
                showVideoOn = false;
            }

        if(Application.isEditor.Equals(false))
            {
                // Outside the editor, if no rewarded video is available the offer is pointless, so
                // the wheel closes instead.
                if(OBMENOAdsManager.Instance.isAvailableRW().Equals(false))
                {
                    showVideoOn = true;
                }
            }

        if(showVideoOn.Equals(true))
        {
            Hide();
        }
        else
        {
            moveScreenPosition();
        }


    }

    void ActivatePopup()
    {
         popup.SetActive(true);
    }


    public void Collect()
    {
        if(target == null)
        {
            Debug.LogError("Target is null please add it in the inspector");
            return;
        }

        btCollect.SetActive(false);
        btSpin.SetActive(false);
        // The ticket container needs currentTicketListWon, which SetTicketsWon sets before this
        // screen appears.
        currentTicketListWon.GetComponent<TicketsEarnedContainer>().MoveTicketsToTargetIcon(target.transform.position);
    }

    public void PopupSpin()
    {
        FirebaseInit.instance.Event_FirebaseNew("wheel_spin_again",string.Empty,string.Empty);
        // In the editor no ad is shown and the wheel spins straight away.
        if(Application.isEditor.Equals(true))
        {
             popup.SetActive(false);
            Spin();
            return;
           
        }
        else
        {
            if(OBMENOAdsManager.Instance.isAvailableRW().Equals(true))
            {
                OBMENOAdsManager.Instance.Show_RW(false,false,0,false,true,false);
            }
            else
            {
                messageNoVideo.SetActive(true);
            }
        }
        
    }



    public void PopupNoThanks()
    {
        Hide();
    }

    public void PlayNow()
    {
        // The object survives the scene load through DontDestroyOnLoad, so hiding it afterward
        // still works.
        SceneManager.LoadScene("WorldTourMenu");
        Hide();
    }

    public void RewardUSer()
    {
        // Closes the offer popup and brings back the spin button for one more spin.
        popup.SetActive(false);
        btSpin.SetActive(true);
    }
}
