/*
 * Reveals one of three waypoint objects after a delay, chosen from the "102_Position" PlayerPrefs
 * value. After TrunOnTime it activates nextStep and deactivates currentStep. The actor is not
 * moved here. From 0 or 2 it shows waypoint 2 and stores 1; from 1 it shows waypoint 1 or 3 at
 * random and stores 0 or 2.
 */
using UnityEngine;
using System.Collections;

public class ActorMovescene_e102w2 : MonoBehaviour
{
	public  ActorBase	actor;

	public	GameObject	movePosition1;
	public	GameObject	movePosition2;
	public	GameObject movePosition3;
	public	bool		bJumpMode;
	public	float		movespeed = 2f;

	public	float		delayTime;

	public	bool		bSuccessAction = true;

	private	bool		bActionStart;
	/// <summary>
	/// Next index stored to "102_Position"; it starts at 0 and is written back unchanged if the
	/// stored value is outside 0 to 2.
	/// </summary>
	private int temp;
	private int temp2;
	private int rand;

	public float TrunOnTime = 2f;

	public GameObject currentStep;
	public GameObject nextStep;

	void Start()
	{
	}

	void ResetData()
	{
	}

	IEnumerator TimeCheck()
	{
		while (true)
		{
			if (bActionStart == true)
			{
				yield return new WaitForSeconds(delayTime);
				Debug.Log("=====================1====================================================");
				ActionPlay_Sound();
				bActionStart = false;
				yield return new WaitForSeconds(TrunOnTime);
				Debug.Log("ActorMoveReverse bActionStart");
				nextStep.SetActive(true);
				currentStep.SetActive(false);
			}

			yield return null;
		}
	}

	public void StartSuccessAction()
	{
		if (bSuccessAction == true)
		{
			bActionStart = true;
		}

		// Restarting cancels any pending delay, so repeated calls push the reveal back by a full
		// delayTime.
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


	void ActionStart()
	{
		Debug.Log("CbActionItem_ActorMove ActionStart");
		bActionStart = true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void ActionPlay_Sound()
	{
		Debug.Log("^^^^^^^^^^^right!!");

		Debug.Log("position : " + PlayerPrefs.GetInt ("Position"));
		Debug.Log("movePosition : " + movePosition1.transform.position);

		// Nothing here deactivates the waypoint objects, so one shown on an earlier run stays
		// active on later runs.
		if (PlayerPrefs.GetInt ("102_Position") == 0){
			movePosition2.SetActive (true);
			Debug.Log("P1");
			temp = 1;
		}else if(PlayerPrefs.GetInt ("102_Position")==1){
			rand = Random.Range (0, 2);

			if(rand == 0){
				movePosition1.SetActive (true);
				temp = 0;
			}else{
				movePosition3.SetActive (true);
				temp = 2;
			}
			Debug.Log("P2");
		}else if(PlayerPrefs.GetInt ("102_Position")==2){
			movePosition2.SetActive (true);
			Debug.Log("P3");
			temp = 1;
		}

		PlayerPrefs.SetInt("102_Position",temp);
		PlayerPrefs.Save();
		Debug.Log("positionStart : " + PlayerPrefs.GetInt ("Position"));
	}
}
