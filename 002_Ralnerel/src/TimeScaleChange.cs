/*
 * Eases Time.timeScale toward changeTimeScale, then optionally back to the value it had at Start.
 * Each frame during an active phase, PlayChangeMode steps the scale by changeSpeed times
 * Time.deltaTime. ChangeModeComplete snaps to the exact target when it is reached. After the first
 * phase, Invoke restarts the component in restore mode after restoreDelayTime.
 */
using UnityEngine;

[AddComponentMenu("Pet & Pritevio_/[Game_TimeBar]/TimeScaleChange")]
public class TimeScaleChange : MonoBehaviour {
	
	public float changeTimeScale;
	public float changeSpeed;
	
	public bool bAutoStart;
	public bool bAutoRestoreOriginalState = true;
	public float restoreDelayTime;
	
	private bool bActionStart;
	private bool bChangeMode = true;
	private bool bPlusMode;
	private float curTimeScale;
	
	// Use this for initialization
	void Start () {
		// Captured once; this is the value the restore phase returns to.
		curTimeScale = Time.timeScale;
		
		if(bAutoStart) {
			ActionStart();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!bActionStart) {
			return;
		}
		
		PlayChangeMode();
	}
	
	void PlayChangeMode() {
		float targetTimeScale = bChangeMode ? changeTimeScale : curTimeScale;
		if(bPlusMode) {
			// Time.deltaTime is itself scaled, so the step shrinks as the scale drops. From 1
			// toward 0.2 at changeSpeed 2, the first 1/60-second frame lowers it by about 0.033.
			Time.timeScale += Time.deltaTime * changeSpeed;
			if(Time.timeScale >= targetTimeScale) {
				ChangeModeComplete();
			}
		} else {
			Time.timeScale -= Time.deltaTime * changeSpeed;
			if(Time.timeScale <= targetTimeScale) {
				ChangeModeComplete();
			}
		}
	}
	
	void ChangeModeComplete() {
		if(bChangeMode) {
			ActionStop();
			
			bChangeMode = false;
			bPlusMode = !bPlusMode;
			
			// Snapping removes any overshoot from the last step.
			Time.timeScale = changeTimeScale;
			
			if(bAutoRestoreOriginalState) {
				// Invoke runs on scaled time, so the delay is stretched while the scale is low.
				Invoke("ActionStart", restoreDelayTime);
			}
		} else {
			ActionStop();
			Time.timeScale = curTimeScale;
		}
	}
	
	/// <summary>
	/// Direction is chosen from curTimeScale during the change phase; the restore phase keeps
	/// the direction flipped at the first completion.
	/// </summary>
	void ActionStart() {
		bActionStart = true;
		
		if(bChangeMode) {
			if(curTimeScale < changeTimeScale) {
				bPlusMode = true;
			} else {
				bPlusMode = false;
			}
		}
	}
	
	void ActionStop() {
		bActionStart = false;
	}
}
