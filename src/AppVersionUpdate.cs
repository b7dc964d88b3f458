using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AppVersionUpdate : MonoBehaviour {

    private Text text;

    private void Awake()
    {
        text = this.GetComponent<Text>();
        // Requires a Text on the same object; shows the product name, a space, then the version.
        text.text = Application.productName + " " + Application.version;
    }
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
