/*
 * Records an analytics event, then opens the world-tour menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class WorldTourButton : MonoBehaviour
{
    public void Click()
    {
        FirebaseInit.instance.Event_FirebaseNew("wt_passport_open","origin","main");
        SceneManager.LoadScene("WorldTourMenu");
    }
}
