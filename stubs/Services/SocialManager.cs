// Stand-in for Game Center / Google Play Games sign-in: no one is ever signed in.
using UnityEngine;

public class SocialManager : MonoBehaviour
{
    public static SocialManager Instance;

    void Awake()
    {
        if (Instance != null && Instance != this) { Destroy(gameObject); return; }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowAchievement() { Debug.Log("Social: not signed in, no achievements"); }

    public void ShowLeaderBoard() { Debug.Log("Social: not signed in, no leaderboard"); }

    public void RecordAchievement_Score(int score) { Debug.Log("Social: not signed in, score " + score + " not sent"); }
}
