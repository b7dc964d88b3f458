using UnityEngine;
using UnityEngine.UI;

public class LayoutFIxIphoneX : MonoBehaviour
{
    public VerticalLayoutGroup vl;

    private void Awake()
    {
        // Reset to 60 first so every device starts from the same padding; iPhone X gets 120.
        vl.padding.top = 60;
        if (GameSettingsHandler.isIphoneX().Equals(true))
        {
            vl.padding.top = 120;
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
}
