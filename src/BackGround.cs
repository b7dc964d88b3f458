/*
 * Chooses which divider backgrounds this object may show. Awake removes entries from divider
 * according to the scene, GameSettings.tunichRules and Constants.mode. After that, each frame
 * activates the entry at the parent Tunich's currentTunich index and deactivates the others.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using System.Collections.Generic;


public class BackGround : MonoBehaviour {

    public List<GameObject> divider;
    // Use this for initialization

    private void Awake()
    {
        // Removals are based on a copy, so the original indices stay fixed while entries are taken
        // out of divider.
        List<GameObject> temporary = new List<GameObject>(divider);
        if (SceneManager.GetActiveScene().name == "Game")
        {
            // With tunichRules set, only the last divider is kept. Awake then returns early, so
            // the first SelectImage call happens in Update.
            if (GameSettings.tunichRules)
            {
                for (int i = 0; i < temporary.Count; i++)
                {
                    if (i < temporary.Count - 1)
                    {
                        divider.Remove(temporary[i]);
                    }
                }
                return;
            }
            else if (Constants.mode == (int)Constants.gameMode.EASY)
            {
                // EASY keeps the first three dividers, at indices 0 to 2.
                for (int i = 0; i < temporary.Count; i++)
                {
                    if (i > 2)
                    {
                        divider.Remove(temporary[i]);
                    }
                }
            }
            else if (Constants.mode == (int)Constants.gameMode.NORMAL)
            {
                // NORMAL drops the first two. For example, five dividers leave the original
                // entries 2, 3 and 4 as the new indices 0, 1 and 2.
                for (int i = 0; i < temporary.Count; i++)
                {
                    if (i < 2)
                    {
                        divider.Remove(temporary[i]);
                    }
                }
            }
            else
            {
                // Any other mode keeps only the last divider.
                for (int i = 0; i < temporary.Count; i++)
                {
                    if (i < temporary.Count - 1)
                    {
                        divider.Remove(temporary[i]);
                    }
                }
            }
        }else
        {
            if (GameSettings.tunichRules)
            {
                for (int i = 0; i < temporary.Count; i++)
                {
                    if (i < temporary.Count - 1)
                    {
                        divider.Remove(temporary[i]);
                    }
                }
                return;
            }else
            {
                for (int i = 0; i < temporary.Count; i++)
                {
                    if (i > 2)
                    {
                        divider.Remove(temporary[i]);
                    }
                }
            }
                
        }

        SelectImage(this.GetComponentInParent<Tunich>().currentTunich);
    }

    // Update is called once per frame
    void Update ()
    {
        SelectImage(this.GetComponentInParent<Tunich>().currentTunich);
    }

    /// <summary>
    /// tunich indexes the trimmed list and must be less than divider.Count. The loop only runs when
    /// the target divider is inactive, so a frame with the right divider already shown changes
    /// nothing.
    /// </summary>
    private void SelectImage(int tunich)
    { 
       if(!divider[tunich].activeSelf)
        {
            for(int i = 0; i < this.divider.Count; i++)
            {
                if(i != tunich)
                {
                    divider[i].SetActive(false);
                }else
                {
                    divider[i].SetActive(true);
                }
                
            }
        }
    }

    
}
