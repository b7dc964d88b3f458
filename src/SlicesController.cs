using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The slice visuals of one cell, a child of it; every list is indexed by slot 0 to 5.
/// </summary>
public class SlicesController : MonoBehaviour {

	public List<SpriteRenderer> slices;
	public List<ParticleSystem> placedParticles;
	// One point per slice, shown when a tunich explodes the cell.
	public List<GameObject> points;
	// The "+5" point of a completed mixed cell, named "pt".
	public GameObject pt;
	public ParticleSystem explosion;
	public float explosionTime = 0.3f;

	public void ActiveSlice(int index, Sprite sprite)
	{
		slices [index].sprite = sprite;
		slices [index].gameObject.SetActive (true);
	}

	public void DeativeSlice(int index)
	{
		slices [index].gameObject.SetActive (false);
	}

	public void ActiveParticlesPlacedSlice(int index, int colorIndex)
	{
		ParticleSystem.MainModule settings = placedParticles [index].main;
		settings.startColor = ImageLoader.instance.particleColor [colorIndex];
		placedParticles [index].Play ();
	}

	public void AddPointAnimComplete(int index)
	{
		pt.SetActive (true);
	}

	public void AddPointAnim(int index)
	{
		points [index].SetActive (true);
	}

	/// <summary>
	/// The cell is emptied once the explosion has played.
	/// </summary>
	public void MadeExplosion()
	{
		explosion.Play ();
		Invoke ("ResetHexagon", explosionTime);
	}

	void ResetHexagon()
	{
		GetComponentInParent<Hexagon> ().Reset ();
	}
}
