/*
 * Moves an actor between waypoints after a delay, then hands over to the next step object.
 * StartSuccessAction, StartFailAction or ActionStart set bActionStart and restart TimeCheck.
 * TimeCheck waits delayTime, calls ActionPlay_Sound once, then after TrunOnTime activates nextStep
 * and deactivates currentStep. The target waypoint depends on the integer under the "102_Position"
 * PlayerPrefs key, which ActionPlay_Sound reads and overwrites, so every run continues from the
 * last stored value.
 */
using UnityEngine;
using System.Collections;

public class ActorMoveReverse : MonoBehaviour
{
	public  ActorBase	actor;

	public	GameObject	movePosition1;
	public	GameObject	movePosition2;
	public	GameObject movePosition3;
	public	bool		bJumpMode;
	public	float		movespeed = 4f;

	public	float		delayTime;

	public	bool		bSuccessAction = true;

	private	bool		bActionStart;
	public float TrunOnTime = 2f;

	public GameObject currentStep;
	public GameObject nextStep;
	public int temp;


	void Start()
	{
		actor.Rotate(actor.transform.rotation.eulerAngles);
	}

	void ResetData()
	{
		actor.Rotate(actor.transform.rotation.eulerAngles);
	}

	IEnumerator TimeCheck()
	{
		while (true)
		{
			// Clearing the flag after the move means one arming runs the sequence once. A restart
			// during the TrunOnTime wait drops the step switch, because the flag is already false
			// by then.
			if (bActionStart == true)
			{
				yield return new WaitForSeconds(delayTime);
				Debug.Log("=====================0====================================================");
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
	/// The flag is set only when bSuccessAction is true, but the coroutine restarts either way,
	/// which also cancels any wait in progress.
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
		Debug.Log("^^^^^^^^^^^^^^^^^^^^^^^^^^right!!");

		Debug.Log("position : " + PlayerPrefs.GetInt ("Position"));

		// A stored 0 or 2 goes to movePosition2 and stores 1, and a stored 1 goes to movePosition3
		// and stores 2. After the first run the actor therefore alternates between waypoints 2 and
		// 3. Any other value moves nothing and writes temp back unchanged.
		if (PlayerPrefs.GetInt ("102_Position") == 0){
			actor.MoveTo(movePosition2.transform.position, movespeed, null);
			Debug.Log("MoveToposition2 : " + movePosition2.transform.position);
			temp = 1;
		}else if(PlayerPrefs.GetInt ("102_Position")==1){
			actor.MoveTo(movePosition3.transform.position, movespeed, null);
			Debug.Log("MoveToposition3 : " + movePosition3.transform.position);
			temp = 2;
		}else if(PlayerPrefs.GetInt ("102_Position")==2){
			actor.MoveTo(movePosition2.transform.position, movespeed, null);
			Debug.Log("MoveToposition2 : " + movePosition2.transform.position);
			temp = 1;
		}
		PlayerPrefs.SetInt("102_Position",temp);
		PlayerPrefs.Save();
		Debug.Log("positionStart : " + PlayerPrefs.GetInt ("Position"));
	}
}
