/*
 * Lets code without a MonoBehaviour start coroutines. The first call creates one hidden host
 * object, later calls reuse it, and it persists across scene loads only in play mode.
 */
using System.Collections;
using UnityEngine;

namespace I2
{
	public class CoroutineManager : MonoBehaviour
	{
		static CoroutineManager mInstance;
		static public Coroutine Start (IEnumerator coroutine)
		{
			if (mInstance == null)
			{
				var go = new GameObject ("_Coroutiner");
				go.hideFlags |= HideFlags.HideAndDontSave;
				mInstance = go.AddComponent<CoroutineManager> ();
				if (Application.isPlaying) DontDestroyOnLoad (go);
			}
			
			return mInstance.StartCoroutine( coroutine );
		}
	}
}
