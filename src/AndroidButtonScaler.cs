using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AndroidButtonScaler : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
       // Shrinks to 90% in the Main scene only; other scenes keep the prefab scale.
       if(SceneManager.GetActiveScene().name == "Main")
        {
            gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
