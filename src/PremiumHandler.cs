/*
 * Keeps one premium popup alive across scene loads: the first instance registers and persists, and
 * later ones remove only this component. Show and close toggle the container; closing in the Game
 * scene resumes the second-chance countdown if that popup is open, and a subscription registers
 * the pass with the ticket manager.
 */
using CompleteProject;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PremiumHandler : MonoBehaviour
{
    public GameObject container;
    public static PremiumHandler instance;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this);
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowPremiumPopup()
    {
        container.SetActive(true);
    }

    public void Close()
    {
        container.SetActive(false);

        if (SceneManager.GetActiveScene().name.Equals("Game"))
        {
            if (WorldTourSecondChance.instance.container.activeSelf.Equals(true))
            {
                WorldTourSecondChance.instance.ResumeCount();
            }
        }
    }

    public void Click()
    {
        OBMENO_Purchaser.instance.BuySubscription();
    }

    public void Subscrive(string pass)
    {
        TicketManager.instance.RegisterAsPremium(pass);
        container.SetActive(false);
    }

	public void Click_Link( string link){
		Application.OpenURL (link);
	}

}
