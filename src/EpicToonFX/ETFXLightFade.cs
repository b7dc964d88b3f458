using UnityEngine;

namespace EpicToonFX
{
	/// <summary>
	/// Dims the attached Light to zero over about life seconds, optionally removing the Light
	/// component when it gets there.
	/// </summary>
	public class ETFXLightFade : MonoBehaviour
	{
		//change how fast the light dims
		[Header ("Seconds to dim the light")]
		public float life = 0.2f; // higher is slower, lower is faster
		//If kill after life is true then it will destroy the light after the flash is done
		public bool killAfterLife = true;
		Light li;
		float initIntensity;
	
	
		// Use this for initialization
		void Start ()
		{
			//Checks to see if a light is attached to your object, if not it prints a message to the debug console
			if (gameObject.GetComponent<Light>()) {
				li = gameObject.GetComponent<Light>();
				initIntensity = li.intensity;
			} else {
				print ("No light object found on " + gameObject.name);
			}
		}
	
		// Update is called once per frame
		void Update ()
		{
			// Each frame removes initIntensity * deltaTime / life; with life 0.2 at 60 fps that is
			// about 8% of the start intensity per frame.
			if (gameObject.GetComponent<Light>()) {
				//takes the information from the recorded initial intensity and divides it by the life to dim the light
				li.intensity -= initIntensity * (Time.deltaTime / life);

				if (killAfterLife) {
					if (li.intensity <= 0) {
						// Only the Light component is destroyed, so the check above then skips all
						// later frames.
						Destroy (gameObject.GetComponent<Light>());
					}
				}	
			}
		}
	}
}
