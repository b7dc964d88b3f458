using UnityEngine;

/// <summary>
/// Game-wide values: the current theme and mode, and the per-theme colours indexed by
/// Constants.theme (0 light, 1 dark).
/// </summary>
public static class Constants {

	public enum gameMode { EASY, NORMAL, ADVANCE }

	public static int theme = 0;
	// Index of gameMode; it picks the score factor, the save files and the level label.
	public static int mode = (int)gameMode.EASY;
	// When true, the saved prefs and board files are replaced by the bundled data at start.
	public static bool resetAtStar = false;

	public static Color[] gpCurrentScoreColor = { new Color (0.2f, 0.2f, 0.2f), Color.white };
	public static Color[] gpHexaSelectionWrong = { new Color (0.9f, 0.2f, 0.2f), new Color (1f, 0.35f, 0.35f) };
	public static Color[] uiDiamonds = { new Color (0.1f, 0.6f, 0.9f), new Color (0.4f, 0.8f, 1f) };
	public static Color[] uiLabelModeON = { Color.white, new Color (0.1f, 0.1f, 0.1f) };
	public static Color[] uiLabelModeOFF = { Color.gray, Color.gray };

	// Analytics names
	public static string GA_diamonds = "diamonds";
	public static string GA_reward = "reward";
	public static string GA_noAds = "noAds";
}
