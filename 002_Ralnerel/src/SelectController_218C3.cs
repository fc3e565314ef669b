/*
 * Runs a pick-the-right-answer screen: touch stays off while the guide dialog shows and turns on,
 * together with the effect group, after 3.2 s. Releasing a target disables its collider so it
 * cannot be picked twice. The object named Currect opens the success dialog, while Fail_01 to
 * Fail_03 each open their own fail dialog, hide their effect and reopen touch after 4.5 s. A
 * separate idle timer in update shows Dialog_Wait each time waitTime elapses.
 */
using UnityEngine;
using System.Collections;

public class SelectController_218C3 : myTouchController
{
	public GameObject Dialog_Guide;
	public GameObject[] Dialog_Fail;
	public GameObject Dialog_Success;
	public GameObject Dialob_Complete;

	//effect
	public GameObject Eff_Group;
	public GameObject[] Eff_dialogs;

	//Tent
	public GameObject Obj_Tent;

	//closeup
	public Transform Pos_CloseUp;

	void Start()
	{
		base.touchEnable = false;
		Dialog_Guide.SetActive(true);
		StartCoroutine("delayAfterStartGame");
	}

	/// <summary>
	/// isStop starts false, so the idle timer runs from the start until timerStop is called.
	/// </summary>
	bool isStop;
	float stime;

	public float waitTime;

	public GameObject Dialog_Wait;

	void timerStart()
	{
		stime = 0.0f;
		isStop = false;
	}

	void timerStop()
	{
		isStop = true;
		stime = 0.0f;
	}

	/// <summary>
	/// While the timer runs, Dialog_Wait opens each time waitTime passes; a waitTime of zero or
	/// less opens it every frame.
	/// </summary>
	public override void update()
	{
		if (!isStop)
		{
			stime += Time.deltaTime;
			if (stime >= waitTime)
			{
				Dialog_Wait.SetActive(true);
				stime = 0.0f;
			}
		}
	}

	IEnumerator delayAfterStartGame()
	{
		yield return new WaitForSeconds(3.2f);
		touchEnable();
	}

	IEnumerator delayAfterTouchEnable()
	{
		yield return new WaitForSeconds(4.5f);
		base.touchEnable = true;
		Eff_Group.SetActive(true);
	}

	/// <summary>
	/// This method has the same name as the inherited touchEnable member and hides it, which is why
	/// the field is written through base.
	/// </summary>
	void touchEnable()
	{
		base.touchEnable = true;
		Eff_Group.SetActive(true);
	}

	public override void touchRelease(GameObject touchTarget)
	{
		if (touchTarget != null)
		{
			touchTarget.collider.enabled = false;
			base.touchEnable = false;
			Eff_Group.SetActive(false);

			if (touchTarget.name.Equals("Currect"))
			{
				Dialog_Success.SetActive(true);
				Eff_dialogs[3].SetActive(false);
			}
			else if (touchTarget.name.Equals("Fail_01"))
			{
				Dialog_Fail[0].SetActive(true);
				Eff_dialogs[0].SetActive(false);
				StartCoroutine("delayAfterTouchEnable");
			}
			else if (touchTarget.name.Equals("Fail_02"))
			{
				Dialog_Fail[1].SetActive(true);
				Eff_dialogs[1].SetActive(false);
				StartCoroutine("delayAfterTouchEnable");
			}
			else if (touchTarget.name.Equals("Fail_03"))
			{
				Dialog_Fail[2].SetActive(true);
				Eff_dialogs[2].SetActive(false);
				StartCoroutine("delayAfterTouchEnable");
			}
		}
	}

	void CloseUp()
	{
		iTween.MoveTo(Camera.main.camera.gameObject, iTween.Hash(
			"position", Pos_CloseUp.transform.position,
			"time", 1.5f,
			"delay", 0,
			"easeType", iTween.EaseType.easeOutBack,
			"looptype", iTween.LoopType.none));
	}

	void SpawnTent()
	{
		// Starting from zero scale, the tent grows with an elastic overshoot to 0.8.
		Obj_Tent.transform.localScale = new Vector3(0, 0, 0);
		Obj_Tent.SetActive(true);

		iTween.ScaleTo(Obj_Tent, iTween.Hash(
		  "x", 0.8f,
		  "y", 0.8f,
		  "z", 0.8f,
		  "time", 1.5f,
		  "delay", 0,
		  "easeType", iTween.EaseType.easeOutElastic,
		  "looptype", iTween.LoopType.none));
	}
}
