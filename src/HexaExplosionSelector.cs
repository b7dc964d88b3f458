/*
 * Controls an overlay sprite tied to one hexagon. StopFirstAnim checks whether GameController has
 * queued that hexagon to explode and triggers "fixed" or "finalize". Explode hides the overlay and
 * messages the hexagon.
 */
using UnityEngine;

public class HexaExplosionSelector : MonoBehaviour {

	public GameObject gameController;
	public GameObject tunich;
	public GameObject hexagon;
	public Sprite sr;

	void OnEnable()
	{
		if (tunich == null) {
			tunich = GameObject.Find ("Tunich");
		}

		if (gameController == null) {
			gameController = GameObject.Find ("GameController");
		}

	}

	void FixedColor()
	{
		Invoke ("Disable", 0.3f);
	}

	void SetSprite()
	{
		this.GetComponent<SpriteRenderer> ().sprite = sr;
	}

	void Explode() 
	{
		// Disable deactivates the overlay before the hexagon handles ExplodeAfterTunich.
		Disable ();
		hexagon.SendMessage ("ExplodeAfterTunich");
	}

	void Disable() 
	{
		GetComponent<SpriteRenderer> ().sprite = null;
		gameObject.SetActive (false);
	}

	void StopFirstAnim()
	{
	
		if (gameController.GetComponent<GameController>().GetHexagonsToExplode().Contains (hexagon)) {

			this.GetComponent<Animator> ().SetTrigger ("fixed");

		} else {

			this.GetComponent<Animator> ().SetTrigger ("finalize");
		}
			
	}
}
