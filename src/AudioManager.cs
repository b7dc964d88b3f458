/*
 * Persistent music player singleton. Start adds an AudioSource, loads three looping clips (main,
 * game, game over) and restores the saved mute state. Each frame Update keeps the source's mute in
 * step with IsMute and chooses the clip from the active scene and GameController.IsFinished,
 * restarting playback only when the wanted clip changes.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class AudioManager : MonoBehaviour {

    public static AudioManager Instance;

    private AudioListener audioListener;

    public AudioSource ad;
    private AudioClip[] musics;


    private bool _isMute;


    public GameObject gameController;

    /// <summary>
    /// The inspector limits music volume to between 0 and 0.7; Start applies it to the source.
    /// </summary>
    [Range(0f, 0.7f)][SerializeField]
    private float volumeMusic = 0.3f;

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;

        DontDestroyOnLoad(this.gameObject);
    }
    // Use this for initialization
    void Start () {
        ad = this.gameObject.AddComponent<AudioSource>();
        ad.playOnAwake = false;
        ad.volume = this.volumeMusic;
        ad.loop = true;
        musics = new AudioClip[3];
        musics[0] = Resources.Load<AudioClip>("Sounds/loop_main");
        musics[1] = Resources.Load<AudioClip>("Sounds/loop_game");
        musics[2] = Resources.Load<AudioClip>("Sounds/loop_gameover");
        // Passes true as the default, so music starts muted when no preference has been saved.
        ad.mute = PlayerPrefsX.GetBool("isMuteMusic", true);

        ad.clip = musics[0];

        

        IsMute = ad.mute;

        gameController = null;
       

    }
    public bool IsMute
    {
        get
        {
            return _isMute;
        }
        set
        {
            this._isMute = value;
        }
    }

    /// <summary>
    /// Toggles the mute and saves it, unlike PauseAndResumeMusic, which toggles without saving.
    /// </summary>
    public void ChangeSoundsStatus()
    {
        IsMute = !IsMute;
        ad.mute = IsMute;
        
        PlayerPrefsX.SetBool("isMuteMusic", IsMute);
    }

   

    public void InitializeSingleton()
    {
    }

    public void PauseAndResumeMusic()
    {
        IsMute = !IsMute;
        ad.mute = IsMute;
    }


    void Update()
    {
        // GameController is found lazily in the Game scene. A destroyed object compares equal to
        // null in Unity, so the lookup runs again after returning to Game.
        if(gameController == null)
        {
            if(SceneManager.GetActiveScene().name == "Game")
            {
                gameController = GameObject.Find("GameController");
            }
        }

        if (IsMute)
        {
            if(ad.mute!=true)
            {
                ad.mute = true;
            }            
        }
        else
        {
            if(ad.mute!=false)
            {
                ad.mute = false;
            }
            // When nothing is playing, the clip is chosen again before Play. In the Game scene,
            // before the controller has been found, the previous clip is replayed.
            if (!ad.isPlaying)
            {
              
                if(SceneManager.GetActiveScene().name!="Game")
                {
                   
                    ad.clip = musics[0];
                }else
                {
                    if(gameController!=null)
                    { 
                        if(gameController.GetComponent<GameController>().IsFinished())
                        {
                            ad.clip = musics[2];
                        }else
                        {
                            ad.clip = musics[1];
                        }
                    }
                }


                ad.Play();
               
                
            }
            else
            {
                // While music is playing, it only stops and restarts when the clip does not match,
                // so the track is not restarted every frame.
                if (SceneManager.GetActiveScene().name != "Game")
                {
                    
                    if (ad.clip != musics[0])
                    {
                        ad.Stop();
                        ad.clip = musics[0];
                        ad.Play();
                    }
                }
                else
                {
                    if (gameController != null)
                    {
                        if (gameController.GetComponent<GameController>().IsFinished())
                        {
                            if (ad.clip != musics[2])
                            {
                                ad.Stop();
                                ad.clip = musics[2];
                                ad.Play();
                            }
                        }
                        else
                        {
                            if (ad.clip !=  musics[1])
                            {
                                ad.Stop();
                                ad.clip = musics[1];
                                ad.Play();
                            }
                        }
                    }
                }
               
            }
        }
    }
   
}
