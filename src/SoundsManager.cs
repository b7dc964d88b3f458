/*
 * Keeps one sound player across scene loads, and later copies destroy themselves in Awake. The
 * mute flag is read once in Awake, saved on every toggle, and checked before each clip plays.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Persistent sound effects player; the sound toggle is kept in "isMuteSounds".
/// </summary>
public class SoundsManager : MonoBehaviour {

	public static SoundsManager Instance;

	public AudioClip sfx_piece_dropped;
	public AudioClip sfx_hexagon_1;
	public AudioClip sfx_hexagon_2;
	public AudioClip sfx_error;

	public AudioSource adHexagons;
	public List<AudioSource> audiosources;

	public bool isMute;

	void Awake()
	{
		if (Instance != null && Instance != this)
		{
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);

		isMute = PlayerPrefsX.GetBool ("isMuteSounds", false);
	}

	public void PLAY_sound(AudioClip clip, AudioSource source)
	{
		if (isMute)
			return;
		// PlayOneShot lets clips overlap on one source without changing that source's clip.
		source.PlayOneShot (clip);
	}

	public void ChangeSoundsStatus()
	{
		isMute = !isMute;
		PlayerPrefsX.SetBool ("isMuteSounds", isMute);
	}
}
