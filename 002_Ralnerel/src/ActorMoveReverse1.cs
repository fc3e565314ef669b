/*
 * Runs a delayed move along three waypoints in a row, driven by the shared "102_Position"
 * PlayerPrefs value. From either end the actor returns to the middle waypoint, and from the middle
 * it picks an end at random. TimeCheck waits delayTime, moves the actor, waits TrunOnTime, then
 * activates nextStep and deactivates currentStep.
 */
using UnityEngine;
using System.Collections;

public class ActorMoveReverse1 : MonoBehaviour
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
	/// Index written back to "102_Position" after each move: 0, 1 or 2 for movePosition1, 2 or 3.
	/// </summary>
	private int nextPosition;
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

	/// <summary>
	/// Arms only when bSuccessAction is true, yet always restarts TimeCheck, so a second call
	/// during a wait starts delayTime over.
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
		// movePosition1 is read here on every run, so it must be assigned even when the actor
		// starts elsewhere.
		Debug.Log("movePosition : " + movePosition1.transform.position);

		if (PlayerPrefs.GetInt ("102_Position") == 0){
			actor.MoveTo(movePosition2.transform.position, movespeed, null);
			Debug.Log("P1");
			nextPosition = 1;
		}else if(PlayerPrefs.GetInt ("102_Position")==1){
			// Random.Range with int bounds excludes the upper one, so rand is 0 or 1, giving an
			// even chance of each end.
			rand = Random.Range (0, 2);

			if(rand == 0){
				actor.MoveTo(movePosition1.transform.position, movespeed, null);
				nextPosition = 0;
			}else{
				actor.MoveTo(movePosition3.transform.position, movespeed, null);
				nextPosition = 2;
			}
			Debug.Log("P2");
		}else if(PlayerPrefs.GetInt ("102_Position")==2){
			actor.MoveTo(movePosition2.transform.position, movespeed, null);
			Debug.Log("P3");
			nextPosition = 1;
		}

		// Saved so the next step starts from where the actor now stands; an unknown value leaves
		// nextPosition as it was.
		PlayerPrefs.SetInt("102_Position",nextPosition);
		PlayerPrefs.Save();
		Debug.Log("positionStart : " + PlayerPrefs.GetInt ("Position"));
	}
}
