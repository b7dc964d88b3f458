/*
 * A hexagonal board slot that fills with up to six coloured slices, one per rotation index 0–5. A
 * click takes the GameController's first pending piece, and the slot accepts it only if that
 * rotation index is still free. AddSlice records the slice, removes the index from
 * GameController.freeSlots, shows it and calls StartAnimation. That call scores every placement
 * and, on the sixth slice, hands all indices back to freeSlots and explodes the hexagon. On save,
 * StoreData fills data before ApplyData registers it with SaveData, and LoadData copies it back
 * after loading.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Hexagon : MonoBehaviour
{

	/// <summary>
	/// Hides the inherited name property; Awake and FixedUpdate keep the GameObject's name equal to
	/// it, and it is saved and restored through data.
	/// </summary>
	public string name;
	private GameObject gameController;

	public GameObject PointCompleteHexagon;
	public GameObject selector;
	public GameObject slectorExplode;
	public GameObject slotHighlight;

	private Animator anim;

	public GameObject lastPieceIndex;
	public GameObject lastPieceColorIndex;
	public ParticleSystem ps;

	private SpriteRenderer sr;
	private ParticleSystem.MainModule settings;

	public Color lastPieceColor;
	public HexagonData data = new HexagonData();

	/// <summary>
	/// elementsFilled holds filled rotation indices in the order they were placed.
	/// elementsFilledColor is indexed by rotation index, so it needs at least six entries because
	/// AddSlice writes into it without adding; 100 marks an empty index.
	/// </summary>
	public List<int> elementsFilled = new List<int>();	//these two list must have always same number of elements
	public List<int> elementsFilledColor = new List<int>();

	void Awake()
	{
		gameObject.name = name;
		gameController = GameObject.Find ("GameController");
		anim = GetComponent<Animator> ();
		DeactiveSlot ();
		sr = GetComponent<SpriteRenderer> ();
	}

	// Use this for initialization
	void Start ()
	{
		GetComponent<SpriteRenderer>().sprite = ImageLoader.instance.hexagonHolder[Constants.theme];
		SelectorNeutral ();

		//particles
		if(AspectHandler.instance.GetRatio()=="3:4")
		{
			ps.gameObject.transform.localScale = new Vector3(.8f,.8f,.8f);
		}
	}
		
	void DeactiveSlot()
	{
		slotHighlight.SetActive (false);
	}
	/// <summary>
	/// Turns the highlight to the slot's angle in 60° steps, index n giving -(120 + 60n) mod 360.
	/// For example, 2 gives -240 and 4 gives 0; any other value, including 5, gives -60.
	/// </summary>
	void ActiveSlot(int pos)
	{
		Vector3 r=Vector3.zero;
		switch(pos)
		{
		case 0: 
			r = new Vector3 (0f, 0f, -120f);
			break;
		case 1: 
			r = new Vector3 (0f, 0f, -180f);
			break;
		case 2: 
			r = new Vector3 (0f, 0f, -240f);
			break;
		case 3: 
			r = new Vector3 (0f, 0f, -300f);
			break;
		case 4: 
			r = new Vector3 (0f, 0f, -0f);
			break;
		default:
			r = new Vector3 (0f, 0f, -60f);
			break;
		}

		slotHighlight.transform.localRotation = Quaternion.Euler (r);
		slotHighlight.SetActive (true);
	}

	void FixedUpdate()
	{
		// Runs every physics step, so a name changed through the field reaches the GameObject.
		if (gameObject.name != name)
		{
			gameObject.name = name;
		}
	}
	/// <summary>
	/// Returns the free rotation indices; with filled {1,4} the result is {0,2,3,5}. An empty
	/// hexagon gives all six, and a full one is emptied slice by slice before all six are returned.
	/// </summary>
	public List<int> GetPlaceblesOrientations()
	{
		List<int> positions = new List<int>() { 0, 1, 2, 3, 4, 5 };

		if (elementsFilled.Count == 0)
			return positions;
		
		if (elementsFilled.Count == 6)
		{
			for(int i=0;i<6;i++)
				RemoveSlice (i);
			return positions;
		}
			
		for (int i = 0; i < 6 ; i++)
		{
			if (elementsFilled.Contains (i))
				positions.Remove (i);
		}
		return positions;
	}
	/// <summary>
	/// Expects an index not yet filled, as checked by CanRecivePiece. The index is added before
	/// StartAnimation runs, so StartAnimation sees the count including this slice.
	/// </summary>
	public void AddSlice(int index, int colorIndex)
	{
		SoundsManager.Instance.PLAY_sound(SoundsManager.Instance.sfx_piece_dropped, SoundsManager.Instance.adHexagons);

		elementsFilled.Add(index);
		elementsFilledColor[index] = colorIndex;

		if (gameController.GetComponent<GameController> ().freeSlots.Contains (index))
			gameController.GetComponent<GameController> ().freeSlots.Remove (index);
		
		GetComponentInChildren<SlicesController> ().ActiveSlice (index, ImageLoader.instance.spriteSlice [colorIndex]);
		GetComponentInChildren<SlicesController> ().ActiveParticlesPlacedSlice (index,colorIndex);
		StartAnimation (index);
		SelectorNeutral ();
	}
	/// <summary>
	/// Removes one occurrence of the index and writes the empty marker 100; an index that was not
	/// filled still has its colour and slice visual reset.
	/// </summary>
	public void RemoveSlice(int index)
	{
		elementsFilled.Remove (index);
		elementsFilledColor[index] = 100;
		GetComponentInChildren<SlicesController> ().DeativeSlice(index);
	}

	public void Reset()
	{
		for (int i = 0 ; i < 6 ; i++)
			RemoveSlice (i);

		SelectorNeutral ();
		DeactiveSlot ();
	}
	/// <summary>
	/// Needs all six filled, then compares every colour entry with entry 0.
	/// </summary>
	bool areAllPiecesTheSameColor(){

		if (elementsFilled.Count < 6) {
			Debug.Log ("Hexagon is not complete so not all hexagon slices have same color...element filled count == " + elementsFilled.Count);
			return false;
		}
		
		int refColor = elementsFilledColor[0];
		for(int i=0;i<6;i++)
			if (refColor != elementsFilledColor [i])
				return false;
		
		return true;
	}

	public bool isHexagonClear()
	{
		if (elementsFilled.Count == 0)
			return true;
		return false;
	}
		
	/// <summary>
	/// Compares only the filled indices, reached through elementsFilled; an empty hexagon returns
	/// false.
	/// </summary>
	public bool isElementsFilledSameColor(){
		if (elementsFilled.Count == 0)
			return false;	//nothing to check

		int refColor = elementsFilledColor[elementsFilled[0]];

		for (int i = 0; i < elementsFilled.Count; i++) {
			if (elementsFilledColor [elementsFilled [i]] != refColor)
				return false;
		}
		
		return true;
	}

	public bool CanRecivePiece(GameObject piece)
	{
		if (elementsFilled.Contains (piece.GetComponent<Piece> ().rotationIndex))
			return false;
		return true;
	}

	/// <summary>
	/// Under six slices in the Game scene, each placement adds 1 point. A full single-colour
	/// hexagon adds 10 points and counts as a same-colour completion, and its point animation plays
	/// in any scene. A full mixed hexagon adds 5 points in every scene. Either way, all indices go
	/// back to freeSlots and the hexagon explodes, and the piece timer is reset for every
	/// placement.
	/// </summary>
	private void StartAnimation(int _idx)
	{
		if (elementsFilled.Count < 6) {
			if(SceneManager.GetActiveScene().name=="Game")
			{
				gameController.GetComponent<GameController> ().score.SendMessage ("AddScore", 1);
				gameController.GetComponent<GameController> ().PulseScore ();
			}
		}
		else
		{
			if (areAllPiecesTheSameColor ())
			{
				if(SceneManager.GetActiveScene().name=="Game")
				{
					gameController.GetComponent<GameController> ().score.SendMessage ("AddScore", 10);
					gameController.GetComponent<GameController> ().PulseScore ();
					CounterCompletedHexagons.instance.SendMessage("AddCount",true);
				}
				PointCompleteHexagon.GetComponent<SinglePointAnimationHandler>().StartPointAnim();
				
			}
			else 
			{
				gameController.GetComponent<GameController> ().score.SendMessage ("AddScore", 5);
				gameController.GetComponent<GameController> ().PulseScore ();
				CounterCompletedHexagons.instance.SendMessage("AddCount",false);


				GetComponentInChildren<SlicesController> ().AddPointAnimComplete(_idx);
			}

			for (int i = 0; i < elementsFilledColor.Count; i++) {
				gameController.GetComponent<GameController> ().freeSlots.Add (i);
			}

			Explode ();
			ps.Stop ();

		}
		TimerGame.instance.SendMessage ("ResetForPiece");

		
	}

	/// <summary>
	/// Counts runs of equal colours in index order, not distinct colours; {2,2,3,3,100,100} has
	/// three runs and returns false.
	/// </summary>
	bool AreTwoColors()
	{
		int prevC = -1;
		int mCount = 0;
		for(int i=0;i<elementsFilledColor.Count;i++)
		{
			if (elementsFilledColor[i] != prevC) {
				prevC = elementsFilledColor[i];
				mCount++;
				if (mCount > 2)
					return false;
			}
		}
		return true;
		
	}

	public void ActiveSelectorExplode()
	{
		slectorExplode.SetActive (true);
	}
	/// <summary>
	/// Clears only the data; unlike Reset, the slice visuals and selector are left as they are.
	/// </summary>
	public void ResetHexagonData() //reset elements filled && colors
	{
		elementsFilled.Clear ();
		for (int i = 0; i < elementsFilledColor.Count; i++)
			elementsFilledColor [i] = 100;
	}

	public void Explode()
	{	

		if (areAllPiecesTheSameColor() && elementsFilled.Count == 6)
			SoundsManager.Instance.PLAY_sound(SoundsManager.Instance.sfx_hexagon_2, SoundsManager.Instance.adHexagons);
		else
			SoundsManager.Instance.PLAY_sound(SoundsManager.Instance.sfx_hexagon_1, SoundsManager.Instance.adHexagons);

		GetComponentInChildren<SlicesController> ().MadeExplosion ();

	}
	/// <summary>
	/// Every filled index returns to freeSlots. In the Game scene each slice gets a point
	/// animation, and the score grows by the slice count, so four slices give 4 points. Unless
	/// fastExplosion is set, the controller is asked half a second later to shake a piece that
	/// cannot be placed.
	/// </summary>
	public void ExplodeAfterTunich()
	{
		SoundsManager.Instance.PLAY_sound(SoundsManager.Instance.sfx_hexagon_1, SoundsManager.Instance.adHexagons);
		int counter = 0;
		foreach(int _idx in elementsFilled)
		{
			counter++;
			gameController.GetComponent<GameController> ().freeSlots.Add (_idx);

			if(SceneManager.GetActiveScene().name=="Game")
				GetComponentInChildren<SlicesController> ().AddPointAnim (_idx);
		}
		if(!GameSettings.fastExplosion)
			Invoke ("ShakeAferTunichIfNoPositionFound",.5f);

		if(SceneManager.GetActiveScene().name=="Game")
			gameController.GetComponent<GameController> ().score.SendMessage ("AddScore", counter);

		GetComponentInChildren<SlicesController> ().MadeExplosion ();
		gameController.GetComponent<GameController> ().PulseScore ();
	}
		
	void ShakeAferTunichIfNoPositionFound()
	{
		gameController.GetComponent<GameController> ().MadeShakePieceIfSomethingNotPlaceble ();
	}
	void ResetRotationAferExplode()
	{
		gameObject.transform.rotation = Quaternion.Euler (0,0,0);
	}
	public void SelectorNeutral()
	{
		selector.GetComponent<SpriteRenderer> ().color = ImageLoader.instance.hexaSelection[0];
		DeactiveSlot ();
	}
	public void SelectorOK(int indexColor, int pos)
	{
		selector.GetComponent<SpriteRenderer> ().color = ImageLoader.instance.particleColor [indexColor];
		ActiveSlot (pos);

	}
	public void SelectorWrong()
	{
		DeactiveSlot ();
		selector.GetComponent<SpriteRenderer> ().color = Constants.gpHexaSelectionWrong [Constants.theme];
	}

	/// <summary>
	/// The lists are assigned by reference, so data and this hexagon share the same list objects
	/// until one side replaces them.
	/// </summary>
	public void StoreData()
	{
		data.name = name;
		data.position = transform.position;
		data.elementsFilled = elementsFilled;
		data.elementsFilledColors = elementsFilledColor;
	}

	public void LoadData()
	{
		name = data.name;
		transform.position = data.position;
		elementsFilled = data.elementsFilled;
		elementsFilledColor = data.elementsFilledColors;
	}

	public void ApplyData()
	{
		SaveData.AddHexagonData(data);
	}

	private void OnEnable()
	{
		// Multicast delegates run in subscription order, so StoreData fills data before ApplyData
		// registers it.
		SaveData.OnLoaded += LoadData;
		SaveData.OnBeforeSave += StoreData;
		SaveData.OnBeforeSave += ApplyData;
	}
	private void OnDisable()
	{
		SaveData.OnLoaded -= LoadData;
		SaveData.OnBeforeSave -= StoreData;
		SaveData.OnBeforeSave -= ApplyData;
	}

	/// <summary>
	/// Ignored while touch is disabled, a dialog is open, pieces cannot move, or at tutorial step
	/// 1. Otherwise any running tween is stopped and the scale reset before shrinking to 0.7 over
	/// 0.3 s.
	/// </summary>
	void OnMouseDown()
	{
		if(!gameController.GetComponent<GameController>().canTouch || !AspectHandler.instance.canTouch || AllDialogs.instance.isADialogActive())
			return;
		if (SceneManager.GetActiveScene().name == "Game") {
			if (GameCanvas.instance.CantMovePieces())
				return;
			if (HandSlicesGamePlayer.instance.isTutorial && HandSlicesGamePlayer.instance.steps == 1)
				return;
		}

		iTween.Stop(gameObject);
		gameObject.transform.localScale = Vector3.one;
		ps.Stop ();
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (0.7f, 0.7f, 0.7f), "time", 0.3f, "easetype", iTween.EaseType.spring));

	}
	/// <summary>
	/// The scale is restored before the guards, so a blocked release never leaves the hexagon
	/// shrunk. In the tutorial only step 0 passes, and it moves the hand first; outside it the
	/// timer starts counting unless frozen.
	/// </summary>
	void OnMouseUp(){
		iTween.Stop(gameObject);
		iTween.ScaleTo (gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.3f, "easetype", iTween.EaseType.spring));


		if(!gameController.GetComponent<GameController>().canTouch || !AspectHandler.instance.canTouch || AllDialogs.instance.isADialogActive())
			return;
		

		if (SceneManager.GetActiveScene().name == "Game") {
			if (GameCanvas.instance.CantMovePieces())
				return;
			if (HandSlicesGamePlayer.instance.isTutorial)
			{ 
				if (HandSlicesGamePlayer.instance.steps == 0)
					HandSlicesGamePlayer.instance.MoveHand ();
				else
					return;
			}
			else if(!TimerGame.instance.isFreezing)
			{
				TimerGame.instance.isToCount = true;
			}
		}
		if (CanRecivePiece (gameController.GetComponent<GameController> ()._pieces [0])) {
			gameController.GetComponent<GameController> ()._pieces [0].GetComponent<Piece> ().currentRecive = gameObject;
			gameController.GetComponent<GameController> ()._pieces [0].GetComponent<Piece> ().MovePiece (gameObject.transform.position);



			PlayParticleSelection(GameController.instance.lastColor);
		} else
		{
			gameController.GetComponent<GameController> ()._pieces [0].GetComponent<Piece> ().currentRecive = null;
			anim.SetTrigger ("error");
			SoundsManager.Instance.PLAY_sound(SoundsManager.Instance.sfx_error, SoundsManager.Instance.audiosources[0]);
		}


	}
	/// <summary>
	/// Particles start with a colour picked between the given colour and the same colour at alpha
	/// 0.2.
	/// </summary>
	void PlayParticleSelection(Color c){
		Color colorAlpha = c;
		colorAlpha.a = 0.2f;

		settings = ps.main;
		settings.startColor = new ParticleSystem.MinMaxGradient (c, colorAlpha);
		ps.Play();
	}
}

/// <summary>
/// Serializable snapshot of one hexagon for SaveData.
/// </summary>
[System.Serializable]
public class HexagonData {
	public string name;
	public Vector3 position;
	public List<int> elementsFilled;
	public List<int> elementsFilledColors;
}

[System.Serializable]
public class HexagonContainer {
	public List<HexagonData> hexagons = new List<HexagonData>();
}
