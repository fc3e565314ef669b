/*
 * Activates a dialog object after waitTime seconds and then reschedules itself, so a dialog
 * appears every waitTime until stopped. Each shot picks a dialog at random or in order, and also
 * activates loopDialog and every actionScene object. Starting, restarting and stopping all hide
 * loopDialog.
 */
using UnityEngine;
using System;

[Serializable]
public class WaitingMessage : MonoBehaviour {
	public GameObject[] dialog;
	public GameObject loopDialog;
	public bool isRandom = true;
	public bool autoStart = false;
	public float waitTime = 10.0f;
	public GameObject[] actionScene;
	private int count;
	
	// Use this for initialization
	public virtual void Start () {
		if(autoStart) {
			// Start runs after OnEnable, so restarting cancels the shot that OnEnable already
			// scheduled instead of queuing a second one.
			WaitingRestart();
		}
	}

	public virtual void OnEnable() {
		if(autoStart) {
			WaitingStart();
		}
	}

	public virtual void OnDisable() {
		WaitingStop();
	}
	
	// Update is called once per frame
	public virtual void Update () {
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
		if(isRandom) { 
			dialog[UnityEngine.Random.Range(0, dialog.Length)].SetActive(true);
		} else {
			dialog[count++].SetActive(true);
		}
		WaitingStart();

		if(loopDialog != null) loopDialog.SetActive(true); 

		// With three dialogs in order, count goes 0, 1, 2 and then wraps back to 0.
		if(count >= dialog.Length) count = 0;
		if(actionScene != null) foreach(var a in actionScene) a.SetActive(true);
	}
}
