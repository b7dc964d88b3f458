/*
 * Runs a three-step hand-pointer tutorial whose captions come from localized strings. ActiveHand
 * starts it, and Update swaps and pops in the caption whenever the steps field changes. MoveHand
 * sets step 1, starts the timer and schedules StopCountTimer two seconds later. StopCountTimer
 * stops the count and shows the continue button. InvokeNextStep reaches step 2 after half a
 * second. Awake must fill allStrings before ActiveHand or Update index it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HandSlicesGamePlayer : MonoBehaviour {

	public static HandSlicesGamePlayer instance;

	public GameObject hand;
	public GameObject button;
	public Text text;
	public List<I2.Loc.LocalizedString> locStrings;

	[SerializeField]
	List<string> allStrings;

	public Transform textTR;

	public int steps;

	public bool isTutorial;

	void Awake () {
		isTutorial = false;
		instance = this;
		steps = 0;

		textTR = text.gameObject.transform;
		// Starting at zero scale lets the first ScaleTo tween grow the caption into view.
		textTR.localScale = Vector3.zero;

		allStrings = new List<string>();
		// locStrings needs at least three entries, because steps indexes allStrings from 0 to 2.
		allStrings.Add(locStrings[0].ToString());
		allStrings.Add(locStrings[1].ToString());
		allStrings.Add(locStrings[2].ToString());

	}

	void Start () {
		
	}
	
	void Update () {

		if(!isTutorial)
			return;

		if(!text.gameObject.activeSelf)
			return;

		// Because the caption is compared with the current step's string, the pop-in tween runs
		// once per step change, not every frame.
		if(text.text != allStrings[steps]) {
			textTR.localScale = Vector3.zero;
			text.text = allStrings[steps];
			iTween.ScaleTo(text.gameObject, Vector3.one, 0.5f);
		}
	}

	public void MoveHand () {

		Vector3 myPos = TimerGame.instance.transform.position;

		hand.GetComponent<Animator>().enabled = false;
		hand.transform.localScale = Vector3.one;

		myPos.x = 30;
		myPos.z = -2;
		// The hand is placed at x 30 and z -2, 30 units below the timer.
		myPos.y -= 30;

		hand.transform.position = myPos;

		hand.GetComponent<Animator>().SetTrigger("show");

		steps = 1;

		TimerGame.instance.StartTimerInTutorial();

		OBMENO_Analytics.Instance.DesignEvent_Tutorial("step1");

		Invoke("StopCountTimer", 2);
	}

	public void ActiveHand (Vector3 pos) {
	
		gameObject.transform.position = pos;

		// The tutorial shows only while the "hdSlic" preference is false or unset.
		if(!PlayerPrefsX.GetBool("hdSlic", false)) {
			hand.SetActive(true);
			text.text = allStrings[0];
			text.gameObject.SetActive(true);

			isTutorial = true;

			iTween.ScaleTo(text.gameObject, Vector3.one, 0.5f);

			OBMENO_Analytics.Instance.DesignEvent_Tutorial("start");
		}
	}
	
	void StopCountTimer () {

		TimerGame.instance.isToCount = false;
		button.GetComponent<BTTutContinue>().Appear();
	}

	public void InvokeNextStep () {
		Invoke("NextStep", 0.5f);
	}

	void NextStep () {

		steps = 2;
		button.GetComponent<BTTutContinue>().Appear();
	}
}
