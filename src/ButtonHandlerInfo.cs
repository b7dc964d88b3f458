using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonHandlerInfo : MonoBehaviour {

	private void ClickMain()
	{
		SceneManager.LoadScene ("Main");
	}
}
