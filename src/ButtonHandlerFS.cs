/*
 * Start hides bt. Each FixedUpdate then shows it only while OBMENOAdsManager reports
 * isAvailableFS, changing its active state only when that differs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonHandlerFS : MonoBehaviour {

    public GameObject bt;
   
	// Use this for initialization
	void Start ()
    {
        bt.SetActive(false);
	}
	
	void FixedUpdate ()
    {
	    if(OBMENOAdsManager.Instance.isAvailableFS())
        {
            if(!bt.activeSelf)
            {
                bt.SetActive(true);
            }
        }else
        {
            if(bt.activeSelf)
            {
                bt.SetActive(false);
            }
        }

	}
}
