/*
 * Plays one scripted step: once an action starts, the actor walks to a neighbouring marker, the
 * acorn is switched on after delayTime, and after TrunOnTime more the scene moves from currentStep
 * to nextStep. The TimeCheck coroutine polls bActionStart every frame, and the start methods set
 * that flag and restart the coroutine. The actor's marker, 0, 1 or 2, is stored in PlayerPrefs
 * under "102_Position", while FixedUpdate keeps lowering the acorn.
 */
using UnityEngine;
using System.Collections;

public class E102w2GamePosition : MonoBehaviour
{
	public ActorBase	actor;

	public GameObject movePosition1;
	public GameObject movePosition2;
	public GameObject movePosition3;

	public bool bJumpMode = false;
	public float delayTime;
	private bool bActionStart = false;

	public float movespeed = 4.0f;

	public bool bSuccessAction = true;


	public float TrunOnTime = 2;

	public GameObject currentStep;
	public GameObject nextStep;

	public int temp;

	public GameObject acorn;
	public float yTrans = 0.01f;

	void Start ()
	{
		actor.Rotate (actor.transform.rotation.eulerAngles);
	}

	void FixedUpdate()
	{
		acorn.transform.position = new Vector3 (acorn.transform.position.x, acorn.transform.position.y - yTrans, acorn.transform.position.z);
	}

	void ResetData()
	{
		actor.Rotate (actor.transform.rotation.eulerAngles);
	}

	IEnumerator TimeCheck ()
	{
		while( true )
		{
			if( bActionStart )
			{
				ActionPlay_Sound();

				Debug.Log ("=====================0====================================================");
				yield return new WaitForSeconds (delayTime);
				acorn.SetActive (true);

				bActionStart = false;

				yield return new WaitForSeconds(TrunOnTime);

				Debug.Log ("ActorMoveReverse bActionStart");
				
				nextStep.SetActive (true);
				currentStep.SetActive (false);
			}

			yield return null;
		}
	}

	public void StartSuccessAction()
	{
		if (bSuccessAction == true) {
			bActionStart = true;
		}


		// Restarting by name drops any sequence still waiting inside TimeCheck, so a second call
		// never runs two at once. The flag is set here only when bSuccessAction is true, and
		// StartFailAction does the same only when it is false; otherwise the restarted coroutine
		// just idles.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	public void StartFailAction()
	{
		if (bSuccessAction == false) {
			bActionStart = true;
		}
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void ActionStart ()
	{
		Debug.Log ("CbActionItem_ActorMove ActionStart");

		bActionStart = true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void ActionPlay_Sound()
	{
		Debug.Log ("^^^^^^^^^^^^^^^^^^^^^^^^^^right!!");
		Debug.Log ("position : " + PlayerPrefs.GetInt("Position"));
		// GetInt gives 0 for a missing key, so the first run goes to the middle marker. Either
		// end, 0 or 2, leads to 1, and 1 leads to 0 or 2 with even odds, since Random.Range(0,2)
		// returns 0 or 1.
		if ( PlayerPrefs.GetInt("102_Position") == 0 ) {
			actor.MoveTo (movePosition2.transform.position, movespeed);
			Debug.Log ("MoveToposition2 : " + movePosition2.transform.position);
			temp = 1;
		}
		else if ( PlayerPrefs.GetInt("102_Position") == 1 ) {
			if( Random.Range(0,2) == 0 )
			{
				actor.MoveTo (movePosition1.transform.position, movespeed);
				temp = 0;
			}
			else
			{
				actor.MoveTo (movePosition3.transform.position, movespeed);
				temp = 2;
			}
			Debug.Log ("P2");
		}else if ( PlayerPrefs.GetInt("102_Position") == 2 ) {
			actor.MoveTo (movePosition2.transform.position, movespeed);
			Debug.Log ("MoveToposition2 : " + movePosition2.transform.position);
			temp = 1;

		}
		PlayerPrefs.SetInt("102_Position", temp);
		PlayerPrefs.Save();


		Debug.Log ("positionStart : " + PlayerPrefs.GetInt("Position"));
	}
}
