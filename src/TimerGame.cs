using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Countdown for each piece: it runs while isToCount and not isFreezing, restarts when a piece is
/// placed, and when it runs out the second-chance dialog opens.
/// </summary>
public class TimerGame : MonoBehaviour {

	public static TimerGame instance;

	public bool isToCount;
	public bool isFreezing;
	public Color currentBarColor;

	public Image bar;
	public float timeForPiece = 10f;
	public float freezeDuration = 10f;
	public Color colorFull = Color.green;
	public Color colorEmpty = Color.red;

	private float timeLeft;

	void Awake()
	{
		instance = this;
		isToCount = false;
		isFreezing = false;
		timeLeft = timeForPiece;
		currentBarColor = colorFull;
	}

	void Update()
	{
		if (isToCount && !isFreezing)
		{
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0)
			{
				timeLeft = 0;
				isToCount = false;
				AllDialogs.instance.SendMessage ("ShowSecondChance");
			}
		}
		bar.fillAmount = timeLeft / timeForPiece;
		currentBarColor = Color.Lerp (colorEmpty, colorFull, bar.fillAmount);
	}

	void ResetForPiece()
	{
		timeLeft = timeForPiece;
	}

	public void Reset()
	{
		isToCount = false;
		isFreezing = false;
		CancelInvoke ("Unfreeze");
		timeLeft = timeForPiece;
	}

	public void StartTimerInTutorial()
	{
		timeLeft = timeForPiece;
		isToCount = true;
	}

	/// <summary>
	/// After a rewarded video: the countdown starts again full and holds for freezeDuration.
	/// </summary>
	void FreezTime()
	{
		timeLeft = timeForPiece;
		isFreezing = true;
		isToCount = true;
		Invoke ("Unfreeze", freezeDuration);
	}

	void Unfreeze()
	{
		isFreezing = false;
	}
}
