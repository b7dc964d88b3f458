/*
 * Each frame, colors the Image im white while TimerGame is freezing and otherwise with the timer's
 * current bar color, assigning only when it differs.
 */
using UnityEngine;
using UnityEngine.UI;

public class Second : MonoBehaviour {

    public Image im;
    void Awake () {




    }
    void Start()
    {
      
      
    }
	// Update is called once per frame
	void Update () {

        // Apply the chosen colour
        if (TimerGame.instance.isFreezing)
        {
            if (im.color != Color.white)
                im.color = Color.white;

        }
        else
        {
            if (im.color != TimerGame.instance.currentBarColor)
                im.color = TimerGame.instance.currentBarColor;


        }





    }
    void OnEnable()
    {
    }

}
