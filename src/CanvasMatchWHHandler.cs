/*
 * Sets the CanvasScaler match value on this object once at start from the screen's width-to-height
 * ratio, which Start caches before either detector reads it. The iPhone X check runs first and
 * returns early, so it wins over the iPad check; a flag that is off, or no matching ratio, leaves
 * the default value.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasMatchWHHandler : MonoBehaviour
{
    [Tooltip("available for iphoneX: yes or not")]
    public bool iphoneX;
    [Tooltip("available for iphoneX: yes or not")]
    public bool iPad;
    [Header("match value")]
    public float value_iphoneX;
    public float value_ipad;
    public float value_default;
    float aspectRatio;

    // Use this for initialization
    void Start()
    {
        var canvScaler = GetComponent<CanvasScaler>();
        aspectRatio = (float)Screen.width / Screen.height;

        if(iphoneX.Equals(true))
        {
            if (isIphoneX().Equals(true))
            {
                canvScaler.matchWidthOrHeight = value_iphoneX;
                Debug.Log("<color=yellow>setted custom match widht for IPHONE X</color>");
                return;
            }
        }

        if (iPad.Equals(true))
        {
            if (isIpad().Equals(true))
            {
                canvScaler.matchWidthOrHeight = value_ipad;
                Debug.Log("<color=yellow>setted custom match widht for IPAD</color>");
                return;
            }
        }

        canvScaler.matchWidthOrHeight = value_default;
        Debug.Log("<color=yellow>setted custom match widht for DEFAULT DEVICE</color>");

    }

    // Update is called once per frame
    void Update()
    {

    }

    bool isIphoneX()
    {
        // 375/812 is about 0.462, so a 1125x2436 portrait screen (also 0.462) passes the 0.01
        // tolerance.
        float iphoneXValue = 375.0f / 812f;
        float a = Mathf.Abs(aspectRatio - iphoneXValue);
        if (a <= 0.01f)
        {
            return true;
        }
        return false;
    }

    bool isIpad()
    {
        float value = 0.75f;
        float a = Mathf.Abs(aspectRatio - value);
        if (a <= 0.01f)
        {
            return true;
        }
        return false;
    }
}
