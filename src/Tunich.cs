using UnityEngine;

/// <summary>
/// The board's tunich; currentTunich indexes the background divider shown under it.
/// </summary>
public class Tunich : MonoBehaviour {
	public int currentTunich = 0;
}
