/*
 * Waits for the first microphone sound, then shows turnOn, triggers successActionItem and latches
 * gStart to stop all further checks. Until then a reminder dialog appears every 5 seconds.
 * InputCheck latches gStart without a sound, which also ends the reminders.
 */
using UnityEngine;
using System.Collections;

public class InputSound_turnOn : MonoBehaviour
{
	public GameObject pluginObj;
	public GameObject MoveWhale;
	public GameObject successActionItem;
	public GameObject dialog;
	public GameObject turnOn;
	MicComponent micCom;
	private float time;
	public float oldTime;
	private	bool		bActionStart;
	public	float		delayTime;
	public bool gStart = false;

	public	bool		bSuccessAction = true;

	// Use this for initialization
	void Start ()
	{
		GameObject quickMenu = GameObject.FindGameObjectWithTag("QuickMenu");
		micCom = quickMenu.GetComponent<MicComponent>();
		micCom.StartSoundSenser(1,100);

		oldTime = Time.time;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Once gStart is set nothing below runs again, so the sound and reminder checks are
		// one-shot.
		if (gStart == true) {
			return;
		}
		SoundCheck ();
		timeCHK();
	}

	void SoundCheck(){
		if(gStart == false){
			if(micCom.isSounded){
				Debug.Log("Input sound: ");
				gStart = true;
				oldTime = Time.time;
				turnOn.SetActive(true);

				bActionStart = true;

				StopCoroutine("TimeCheck");
				StartCoroutine("TimeCheck");

				successActionItem.SendMessage("ActionStart");
				}
			}
	}
	
	void timeCHK(){
		// Every 5 seconds without a sound, dialog is shown again and the count restarts.
		if(oldTime + 5 <= Time.time){
			oldTime = Time.time;
			dialog.SetActive(true);
		}

	}

	void InputCheck(){
		gStart = true;
		Debug.Log("##############inputcheck_start");
	}


	/// <summary>
	/// Nothing here clears bActionStart, so once armed the loop keeps waiting delayTime per round
	/// and does nothing else.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while (true)
		{
			if (bActionStart == true)
			{
				yield return new WaitForSeconds(delayTime);
			}

			yield return null;
		}
	}

	/// <summary>
	/// Arms only when bSuccessAction is true, but always restarts TimeCheck.
	/// </summary>
	public void StartSuccessAction()
	{
		if (bSuccessAction == true)
		{
			bActionStart = true;
		}

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	public void StartFailAction()
	{
		if (bSuccessAction == false)
		{
			bActionStart = true;
		}

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
}
