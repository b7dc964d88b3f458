// Stand-in for the Firebase analytics wrapper: each event is only logged.
using UnityEngine;

public class FirebaseInit : MonoBehaviour
{
    public static FirebaseInit instance;

    void Awake()
    {
        if (instance != null && instance != this) { Destroy(gameObject); return; }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void Event_FirebaseNew(string name, string param, string value)
    {
        Debug.Log("Firebase: " + name + " " + param + "=" + value);
    }
}
