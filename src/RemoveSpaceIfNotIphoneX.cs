/*
 * Deactivates its own object at start unless the screen's width-to-height ratio is within 0.01 of
 * 375/812, about 0.462.
 */
using UnityEngine;

public class RemoveSpaceIfNotIphoneX : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        if (isIphoneX().Equals(false))
        {
            this.gameObject.SetActive(false);
        }

	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    bool isIphoneX()
    {
        float aspect = (float)Screen.width / Screen.height;
        float iphoneXValue = 375.0f / 812f;
        float a = Mathf.Abs(aspect - iphoneXValue);
        if (a < 0.01f)
        {
            return true;
        }
        return false;
    }
}
