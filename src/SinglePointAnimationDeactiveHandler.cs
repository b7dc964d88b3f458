/*
 * On enable, resets a white TextMesh to "+5" for an object named "pt" or "+10" otherwise;
 * DeactivePoint hides the object again.
 */
using UnityEngine;
using UnityEngine.UI;
public class SinglePointAnimationDeactiveHandler : MonoBehaviour {

    GameObject gameController;
    void OnEnable()
    {
        if (gameObject.name == "pt")
        {
            GetComponent<TextMesh>().text = "+5";
            GetComponent<TextMesh>().color = Color.white;
        }
        else
        {
            GetComponent<TextMesh>().text = "+10";
            GetComponent<TextMesh>().color = Color.white;
        }
    }
	public void DeactivePoint()
    {
        gameObject.SetActive(false);
    }
}
