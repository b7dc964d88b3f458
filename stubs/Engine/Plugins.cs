// Stand-in for small plug-ins: PlayerPrefsX (bools over PlayerPrefs ints), SecurePlayerPrefs (plain PlayerPrefs: no cipher, the password is ignored), GameAnalyticsSDK's GAResourceFlowType.
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool(string key, bool defaultValue = false)
	{
		return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) == 1 : defaultValue;
	}
	public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
}

public static class SecurePlayerPrefs
{
	public static int GetInt(string key, string password) { return PlayerPrefs.GetInt(key, 0); }
	public static void SetInt(string key, int value, string password) { PlayerPrefs.SetInt(key, value); }
}

namespace GameAnalyticsSDK
{
	public enum GAResourceFlowType { Source = 1 }
}
