/*
 * At scene start, scrolls a scrollbar from the top toward a target from the tour manager, one step
 * per frame in a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScrollBarPosition : MonoBehaviour
{
    public Scrollbar scrollbar;

    [SerializeField]
    bool animate;

    public float animationSpeed;
    [SerializeField]
    float positionToGo;

    public ScrollRect scrollRect;

    bool defined;

    // Use this for initialization
    void Start()
    {
        scrollbar.value = 1;

        positionToGo = WorldTourManager.instance.GetScrollPositionToGo();

        if (WorldTourManager.instance.IsCurrentCountryTheSameAsCountryToPlay().Equals(false))
        {
            // A country other than the one to play scrolls all the way down to 0.
            positionToGo = 0f;
        }

        if (positionToGo.Equals(1f).Equals(false))
        {
            scrollbar.value = 1f;
            StartCoroutine("MoveDown");
        }
        else
        {
            scrollbar.value = 1f;
        }
    }

    IEnumerator MoveDown()
    {
        while(scrollbar.value.Equals(positionToGo).Equals(false))
        {
            // Each frame lowers the value by animationSpeed and clamps it at the target, so the
            // equality test ends the loop; from 1 at 0.1 per frame to 0.35 takes seven frames.
            scrollbar.value -= animationSpeed;
            if(scrollbar.value <= positionToGo)
            {
                scrollbar.value = positionToGo;
            }

            yield return null;
        }

        yield return null;
        Debug.Log("finish");
    }
}
