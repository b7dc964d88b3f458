/*
 * Persistent startup singleton. Awake turns off multitouch, notes whether the system language is
 * Russian, optionally wipes all preferences, caches a screen aspect label and loads the saved
 * theme. Start then loads Game if the start tutorial has not been done, and Main otherwise.
 * canTouch is the shared switch that AllDialogs clears while a dialog is open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class AspectHandler : MonoBehaviour {

    public string aspect = string.Empty;

    public Font russianFont;
    public bool isRussian;

    public static AspectHandler instance;

    public bool tutorialShown;

    /// <summary>
    /// Set to false while a dialog is open and back to true by AllDialogs.ClickClose.
    /// </summary>
    public bool canTouch;

    public bool registerTutorialEvents;

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        DontDestroyOnLoad(this.gameObject);

        instance = this;

        registerTutorialEvents = false;

        Input.multiTouchEnabled = false;
        isRussian = false;
        if (Application.systemLanguage == SystemLanguage.Russian)
        {
            isRussian = true;
        }
        canTouch = true;
        // When Constants.resetAtStar is set, every stored preference is erased before the theme is
        // read, so the theme falls back to 0.
        if (Constants.resetAtStar)
        {
            PlayerPrefs.DeleteAll();
        }
        if (this.aspect == string.Empty)
            this.aspect = this.GetRatio();

        Constants.theme = PlayerPrefs.GetInt("theme", 0);
    }
    // Use this for initialization
    void Start()
    {
        ChooseSceneToLaunch();
    }

    private void ChooseSceneToLaunch()
    {
        if (PlayerPrefs.GetInt("madeTutorialAtStart", 0) == 0)
        {
            SceneManager.LoadScene("Game");
        }else
        {
            SceneManager.LoadScene("Main");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Returns the cached label if there is one. Otherwise it picks the first ratio within 0.01 of
    /// width divided by height: for example 1080x1920 gives 0.5625, which is "9:16". A screen such
    /// as 1080x2340 (about 0.46) matches none of them and also gets "9:16".
    /// </summary>
    public string GetRatio()
    {

        if (this.aspect != string.Empty)
            return this.aspect;

         float screenAspect = (float)Screen.width / Screen.height;


        float Aspect_9_16 = 0.5625f;
        float Aspect_10_16 = 0.625f;
        float Aspect_3_4 = 0.75f;
        float Aspect_2_3 = 0.6666667f;
        float Aspect_3_5 = 0.6f;

       if(Mathf.Abs(screenAspect - Aspect_9_16)<0.01f)
        {
            this.aspect = "9:16";
            return this.aspect;
        }else
        if(Mathf.Abs(screenAspect - Aspect_10_16) < 0.01f)
        {
            this.aspect = "10:16";
            return this.aspect;
        }else
        if(Mathf.Abs(screenAspect - Aspect_3_4) < 0.01f)
        {
            this.aspect = "3:4";
            return this.aspect;
        }else
        if(Mathf.Abs(screenAspect - Aspect_2_3) < 0.01f)
        {
            this.aspect = "2:3";
            return this.aspect;
        }else
        if(Mathf.Abs(screenAspect - Aspect_3_5) < 0.01f)
        {
            this.aspect = "3:5";
            return this.aspect;
        }else
        {
            this.aspect = "9:16";
            return this.aspect;
        }
        
    }

    /// <summary>
    /// The theme is saved whenever the app pauses, because it is otherwise held only in
    /// Constants.theme.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        PlayerPrefs.SetInt("theme", Constants.theme);
    } 
}
