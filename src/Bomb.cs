/*
 * Sets the Animator's "pulse" trigger when madePulse is called by name.
 */
using UnityEngine;

using UnityEngine.UI;

public class Bomb : MonoBehaviour {

    void madePulse()
    {
        this.gameObject.GetComponent<Animator>().SetTrigger("pulse");
    }
}
