/// <summary>
/// Build-time switches of the game's rules.
/// </summary>
public static class GameSettings {
	// Tunich rules: points are scaled by GameController.multiply instead of the mode.
	public static bool tunichRules = false;
	// With a fast explosion the cell does not wait to check the current piece after a tunich.
	public static bool fastExplosion = false;
	// 0 or 1: which bundled tutorial board JsonHandler seeds.
	public static int tutorialVersion = 0;
}
