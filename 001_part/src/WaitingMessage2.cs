/*
 * Activates a dialog object once waitTime seconds pass without a mouse press, then repeats every
 * waitTime. A press cancels the pending shot and a release schedules a new one, so holding the
 * button keeps dialogs away. With autoStart, the countdown begins startIntervalTime seconds after
 * the component is enabled. Each shot also shows loopDialog and every actionScene object, and an
 * empty dialog array is skipped.
 */
using UnityEngine;
using Boo.Lang;
using System;

[Serializable]
public class WaitingMessage2 : MonoBehaviour {
	public GameObject[] dialog;
	public GameObject loopDialog;
	public bool isRandom = true;
	public bool autoStart = false;
	public float startIntervalTime;
	public float waitTime = 10.0f;
	public GameObject[] actionScene;
	private int count;

	// Use this for initialization
	public virtual void Start () {
		// OnEnable has already queued WaitingStart, so these checks keep Start from queuing a
		// second delayed start.
		if(autoStart && !IsInvoking("WaitingStart") && !IsInvoking("WaitingDialog")) {
		  Invoke("WaitingStart", startIntervalTime);
		}
	}
	
	public virtual void OnEnable() {
		if(autoStart) {
			Invoke("WaitingStart", startIntervalTime);
		}
	}
	
	public virtual void OnDisable() {
		WaitingStop();
	}
	
	// Update is called once per frame
	public virtual void Update () {

			if(Input.GetMouseButtonDown(0)) {
				WaitingStop();
			}
			if(Input.GetMouseButtonUp(0)) {
				WaitingStart();
			}


	}
	public virtual void WaitingStart() {
		Invoke("WaitingDialog", waitTime);
		if(loopDialog != null && loopDialog.activeSelf == true) loopDialog.SetActive(false);
	}
	
	public virtual void WaitingRestart() {
		WaitingStop();
		WaitingStart();
		if(loopDialog != null && loopDialog.activeSelf == true) loopDialog.SetActive(false);
	}
	
	public virtual void WaitingStop() {
		if(IsInvoking("WaitingDialog")) CancelInvoke("WaitingDialog");
		if(loopDialog != null && loopDialog.activeSelf == true) loopDialog.SetActive(false);
	}
	
	public virtual void WaitingDialog() {
		if(isRandom) { // Only rendom play
			if(dialog.Length > 0) dialog[UnityEngine.Random.Range(0, dialog.Length)].SetActive(true);
		} else { // seqence play
		    if(dialog.Length > 0) dialog[count++].SetActive(true);
		}
		WaitingStart();
		
		if(loopDialog != null) loopDialog.SetActive(true); 
		
		// count only advances in sequence mode, and wrapping here keeps the next index inside
		// dialog.
		if(count >= dialog.Length) count = 0;
		if(actionScene != null) foreach(var a in actionScene) a.SetActive(true);
	}


}
