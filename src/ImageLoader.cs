using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Persistent holder of the sprites and colours the scenes index: per theme (hexagonHolder, logos)
/// and per slice colour (spriteSlice, particleColor share the colour index).
/// </summary>
public class ImageLoader : MonoBehaviour {

	public static ImageLoader instance;

	public List<Sprite> hexagonHolder;
	public List<Sprite> logos;
	public List<Sprite> spriteSlice;
	public List<Color> particleColor;
	// [0] is the neutral selector colour.
	public List<Color> hexaSelection;
	public Sprite GoogleLB;
	public Sprite GoogleAC;

	void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}
}
