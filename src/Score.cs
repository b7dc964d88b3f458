using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows and stores the score separately for each game mode, keyed by "score" plus the mode number.
/// </summary>
public class Score : MonoBehaviour {

    private Text text;
    private int score;
    public Font font;
    private GameObject gameController;
	// Use this for initialization
	void Awake () {
        text = GetComponent<Text>();
        gameController = GameObject.Find("GameController");

        // Change the color of the score directly upon starting the game.
        text.color = Constants.gpCurrentScoreColor[Constants.theme];

        // Get score from file 
         score = SecurePlayerPrefs.GetInt("score" + Constants.mode, "PREFS_PASSWORD_PLACEHOLDER" + Constants.mode);
        text.font = font;
    }
	
	// Update is called once per frame
	void Update () {


        if (text.text != score.ToString())
        {
            text.text = score.ToString();
        }

        if (text.font != font )
        {
            text.font = font;
        }

        // Change the color of the score
        if (text.color != Constants.gpCurrentScoreColor[Constants.theme])
        {
            text.color = Constants.gpCurrentScoreColor[Constants.theme];
        }
    }
    public int GetScore()
    {
        return score;
    }
    /// <summary>
    /// With tunichRules the GameController multiplier scales points; otherwise the mode scales
    /// them.
    /// </summary>
    void AddScore(int pt)
    {
        if (GameSettings.tunichRules)
        {
            score += pt * gameController.GetComponent<GameController>().multiply;
        }
        else
        {
            // Rescale the score based upon the game mode
            if (Constants.mode == (int)Constants.gameMode.ADVANCE)
            {
                // ADVANCE skips a step in the scale, for example 10 points in mode 2 give 40
                // rather than 30.
                score += pt * (Constants.mode + 2);
            }
            else
            {
                score += pt * (Constants.mode + 1);
            }
        }

        SocialManager.Instance.RecordAchievement_Score(score);
    }
    /// <summary>
    /// Reset also writes the zero right away, so a restart cannot bring back the old score.
    /// </summary>
    void Reset()
    {
        score = 0;

        // Save this reset score
        SecurePlayerPrefs.SetInt("score" + Constants.mode, score,"PREFS_PASSWORD_PLACEHOLDER" + Constants.mode);
        
    }
    void SaveScore()
    {
        // Save the current score
        SecurePlayerPrefs.SetInt("score" + Constants.mode, score,"PREFS_PASSWORD_PLACEHOLDER" + Constants.mode);
        
    }    
}
