/*
 * Walks a rabbit around the fixed points in rabbitPath. AutoMoveStart sets the walk animation and
 * restarts the TimeCheck coroutine. While startDelayBool is set, TimeCheck moves the rabbit to
 * points 0 to 4 one second apart and then back to 0. AutoStop clears actionBool, which turns
 * RabbitMoveTo and AutoMoveStart into no-ops.
 */
using UnityEngine;
using System;
using System.Collections;

public class ep142_C3_RabbitReSetting : MonoBehaviour 
{
	public GameObject[] rabbitPath;
	
	public GameObject[] burrowUnderPos;
	public GameObject[] burrowViewPos;
	
	Animator target;
	Vector3 originPos;
	[SerializeField] bool startDelayBool;
	[SerializeField] bool jumpDelayBool;
	[SerializeField] bool actionBool;
	
	// Use this for initialization
	void Start () 
	{
		target = GetComponent<Animator>();
		actionBool = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void RabbitMoveTo(int PahtIndex)
	{
		if(actionBool)
		{
			gameObject.transform.LookAt(rabbitPath[PahtIndex].transform.position);
			// Each leg takes 0.98 seconds, just under the 1-second wait between legs, so one leg
			// ends before the next begins.
			iTween.MoveTo(gameObject, iTween.Hash("position", rabbitPath[PahtIndex].transform.position, "time", 0.98f, "easetype", iTween.EaseType.linear));
		}
	}
	
	// 잡기 전의 애니메이션.
	void LoopJumpAction()
	{
	}
	
	void AutoStop()
	{
		actionBool = false;
		startDelayBool = false;
		jumpDelayBool = false;
		SetSpeed(0);
		LoopActionStop();
	}
	
	void LoopActionStop()
	{
		iTween.Stop(gameObject);
		
		target.SetBool("LoopAction", false);
		target.SetBool("Action", true);
		target.SetFloat("ActionType", 0);
	}
	
	void SetSpeed(float speed)
	{
		target.SetBool("Action", false);
		target.SetBool("LoopAction", true);
		target.SetFloat("LoopActionType", 2);
		target.SetFloat("Speed", speed);
	}
	
	// 시작.
	void AutoMoveStart()
	{
		if(actionBool == false)
			return;
		
		SetSpeed(2f);
		startDelayBool = true;
		
		// Stopping by name first keeps only one TimeCheck running when AutoMoveStart is called
		// again.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	/// <summary>
	/// rabbitPath needs at least five entries. Once AutoStop clears startDelayBool, the loop only
	/// yields each frame.
	/// </summary>
	IEnumerator TimeCheck(){
		while(true)
		{
			if(startDelayBool == true)
			{
				RabbitMoveTo(0);
				yield return new WaitForSeconds(1);
				RabbitMoveTo(1);
				yield return new WaitForSeconds(1);
				RabbitMoveTo(2);
				yield return new WaitForSeconds(1);
				RabbitMoveTo(3);
				yield return new WaitForSeconds(1);
				RabbitMoveTo(4);
				yield return new WaitForSeconds(1);
				RabbitMoveTo(0);
			}
			yield return null;
		}
	}

	IEnumerator JumpCheck(){
		while(true)
		{
			if(jumpDelayBool == true)
			{
			}
			yield return null;
		}
		
	}
	
}
