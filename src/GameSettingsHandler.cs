using UnityEngine;

/// <summary>
/// The kind of game the Game scene starts, set before the scene loads.
/// </summary>
public static class GameSettingsHandler {
	public static bool WORLDTOUR_GAME = false;
	public static bool DAILY_GAME = false;
	public static bool IS_PROGRESSBAR = false;

	/// <summary>
	/// Portrait aspect of 375/812 within 0.01.
	/// </summary>
	public static bool isIphoneX()
	{
		float aspect = (float)Screen.width / Screen.height;
		return Mathf.Abs (aspect - 375.0f / 812f) < 0.01f;
	}
}
