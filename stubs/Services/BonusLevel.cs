// Stand-in for the Firebase remote-config holder of the bonus level flag: off unless set.
using UnityEngine;

public class BonusLevel : MonoBehaviour
{
    public static BonusLevel Instance;

    public bool firebase_BonusLevel_ON;

    void Awake()
    {
        if (Instance != null && Instance != this) { Destroy(gameObject); return; }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
