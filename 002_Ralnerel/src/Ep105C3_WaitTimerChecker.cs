/*
 * Once a "TimerStart" message arrives, this counts down from waitDelayTime. On expiry it restarts
 * the countdown, shows guideEffect and sends "ActionStart" to waitActionItem, and it keeps
 * repeating until "TimerStop" hides the guide.
 */
using UnityEngine;

public class Ep105C3_WaitTimerChecker : MonoBehaviour {
	
	public GameObject waitActionItem;
	public GameObject guideEffect;

	public float			waitDelayTime;

	/// <summary>
	/// Stays 0 until TimerReset runs, so without an earlier TimerStop the first tick after
	/// TimerStart expires at once.
	/// </summary>
	private float			limitTime;

	private bool			bTimerStart;

	void Start () {

	}

	void Update () {
		if (!bTimerStart) 
			return;
		
		limitTime -= Time.deltaTime;
		
		if (limitTime < 0) {
			TimerReset();
			guideEffect.SetActive(true);
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}

	void TimerStart() {
		bTimerStart = true;
	}

	void TimerStop() {
		bTimerStart = false;
		TimerReset();

		guideEffect.SetActive(false);
	}
	
	void TimerReset() {
		limitTime = waitDelayTime;
	}
}
