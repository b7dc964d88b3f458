using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Main scene popup inviting to the world tour, shown when the wheel is not.
/// </summary>
public class WorldTourPopup : MonoBehaviour
{
    public static WorldTourPopup instance;

    public GameObject container;

    private void Awake()
    {
        instance = this;
    }

    public void ShowPopup()
    {
        container.SetActive(true);
    }

    public void Close()
    {
        container.SetActive(false);
    }

    public void Play()
    {
        container.SetActive(false);
        SceneManager.LoadScene("WorldTourMenu");
    }
}
