using UnityEngine;
using System;

/// <summary>
/// Persistent clock of the store's free video: after one is watched the next is free a day later;
/// until then the store shows tomorrowFree instead of free.
/// </summary>
public class Timer : MonoBehaviour {

	public static Timer Instance;

	void Awake()
	{
		if (Instance != null && Instance != this)
		{
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	void Update()
	{
		bool available = IsVideoAvailable ();
		if (AllDialogs.instance.free.activeSelf != available)
		{
			AllDialogs.instance.free.SetActive (available);
			AllDialogs.instance.tomorrowFree.SetActive (!available);
		}
	}

	bool IsVideoAvailable()
	{
		string next = PlayerPrefs.GetString ("timeNextVideo", string.Empty);
		return next == string.Empty || DateTime.Now.Ticks >= long.Parse (next);
	}

	void SetTimeNextVideo()
	{
		PlayerPrefs.SetString ("timeNextVideo", DateTime.Now.AddDays (1).Ticks.ToString ());
	}
}
