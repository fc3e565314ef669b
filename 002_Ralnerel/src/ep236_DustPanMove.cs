/*
 * Drives the dust pan. While sweeping, one object shuttles along x between leftRightPos[0] and
 * leftRightPos[4]. Once StopLeftRight arrives, the centre object rises past upDownPos[0] and drops
 * back below upDownPos[1], which counts as a miss. FixedUpdate runs both motions from flag pairs,
 * and a catch arrives as SuccesssRubbishAction, which freezes both motions while DustMoveCheck
 * plays the tweened success sequence. Messages to mainController report misses
 * (IsTouchEnableTrue), catches (SuccessCallRubbish) and catches made during a running success
 * (RubbishDestory).
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ep236_DustPanMove : MonoBehaviour {

	
	public GameObject leftRightMoveObj;
	public GameObject rotateObj;
	public Transform[] leftRightPos;
	public Transform[] upDownPos;
	public Transform[] successPos;
	
	public GameObject centerUpDownobj;
	
	public GameObject mainController;
	
	public GameObject[] failDialog;
	
	public GameObject[] successDialog;
	
	bool leftRightMoveBool;	
	bool upDownMoveBool;	
	bool updateLeftRightBool;
	bool upDateUpDownBool;	
	
	bool stopLeftRightBool;
	bool stopUpDownBool;
	
	bool successDelayBool;
	bool successDuringBool;
	bool failDelayBool;
	bool guideActionBool;
	bool endActionBool;
	
	Vector3 tempPos;	
	Vector3 tempPos2;	
	
	int successIndex;
	int failIndex;
	
	public GameObject failSound;
	public GameObject successSound;
	public GameObject eventDragSound;
	
	
	public Transform guidePos;
	
	public Transform centerEndPos;
	
	public Transform[] dustStartPos;

	// Use this for initialization
	void Start () 
	{
		// Records the rest position of the centre object, which is used to reset it after a miss
		// or catch, and starts with both motions stopped.
		startDownPos=centerUpDownobj.transform.position;
		StopDustPan();
	}
	
	Vector3 startDownPos;
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void FixedUpdate()
	{	
				
		Vector3 nowPos=leftRightMoveObj.transform.position;
		Vector3 nowUpdownPos=centerUpDownobj.transform.position;
		
		if(!endActionBool)
		{
			if(!stopLeftRightBool)
			{
				
				// Moves 0.15 units per physics step and turns once past an end marker. While
				// sweeping, the drop is kept stopped.
				if(!updateLeftRightBool)
				{					
					float tempX=nowPos.x+0.15f;
										
					tempPos=new Vector3(tempX,nowPos.y,nowPos.z);					
					
					if(nowPos.x>leftRightPos[4].position.x)
					{						
						updateLeftRightBool=true;						
					}
				}
				else
				{					
					float tempX=nowPos.x-0.15f;
										
					tempPos=new Vector3(tempX,nowPos.y,nowPos.z);					
					
					if(leftRightPos[0].position.x>nowPos.x)
					{
						updateLeftRightBool=false;
					}				
				}
				
				stopUpDownBool=true;				
				
			}		
			
			
			if(!stopUpDownBool)
			{
				stopLeftRightBool=true;
				
				if(!upDateUpDownBool)
				{
					float tempY=nowUpdownPos.y+0.3f;										
					
					tempPos2=new Vector3(nowUpdownPos.x,tempY,nowUpdownPos.z);	
					
					if(nowUpdownPos.y>upDownPos[0].position.y)
					{
						upDateUpDownBool=true;					
					}
				}
				else
				{
					float tempY=nowUpdownPos.y-0.3f;	
					tempPos2=new Vector3(nowUpdownPos.x,tempY,nowUpdownPos.z);	
					
					// Reaching the bottom without a catch is a miss. The centre object snaps back
					// to rest, sweeping resumes, one of three fail dialogs shows, and the
					// controller is told taps may resume.
					if(upDownPos[1].position.y>nowUpdownPos.y)
					{
						upDateUpDownBool=false;
						stopUpDownBool=true;
						
						stopLeftRightBool=false;
						
						tempPos2=startDownPos;
						
						int ranD=UnityEngine.Random.Range(0,3);
						failDialog[ranD].SetActive(true);
						
						failSound.SetActive(true);
						
						
						mainController.SendMessage("IsTouchEnableTrue",SendMessageOptions.DontRequireReceiver);
					}
				}	
			}	
		}
		// Only one object is written per step, with the sweep taking priority. After EndAction the
		// flags stop changing, but the last computed target keeps being written.
		if(!stopLeftRightBool)
		{
			leftRightMoveObj.transform.position=tempPos;
		}
		else if(!stopUpDownBool)
		{
			centerUpDownobj.transform.position=tempPos2;
		}
	}
	
	void LeftRightAction()
	{
		leftRightMoveBool=true;
		
		StopCoroutine("DustMoveCheck");
		StartCoroutine("DustMoveCheck");
	}
	
	void LeftRightMove(int  PahtIndex)
	{
		iTween.MoveTo(leftRightMoveObj,iTween.Hash("position",leftRightPos[PahtIndex].transform.position, 
											"time", 0.9f,
											"easetype",iTween.EaseType.linear
											 ));
	}
	
	void SuccessCenterMove()
	{		
		iTween.MoveTo(centerUpDownobj,iTween.Hash("position",centerEndPos.position, 
											"time", 0.9f,
											"easetype",iTween.EaseType.linear
											 ));
	}

	
	void StopDustPan()
	{
		stopLeftRightBool=true;
		stopUpDownBool=true;
	}	
	
	void EndAction()
	{
		endActionBool=true;
	}
	
	void GuideActionMove()
	{
		guideActionBool=true;
		
		iTween.MoveTo(leftRightMoveObj,iTween.Hash("position",guidePos.position, 
											"time", 0.9f,
											"easetype",iTween.EaseType.linear
											 ));
	}
	
	/// <summary>
	/// Switches from sweeping to the drop, and the drag sound plays each time.
	/// </summary>
	void StopLeftRight()
	{
		eventDragSound.SetActive(true);
		leftRightMoveBool=false;
		stopUpDownBool=false;
		
		stopLeftRightBool=true;
	}
	
	void StartLeftRight()
	{		
		leftRightMoveBool=true;
		stopUpDownBool=true;
		stopLeftRightBool=false;
	}
	
	/// <summary>
	/// A catch arriving while a success sequence is still running is not played. Instead it is
	/// passed to the controller as RubbishDestory with its position index. After GuideActionMove,
	/// only the success dialog is left out; the sound still plays.
	/// </summary>
	void SuccesssRubbishAction(int posIndex)
	{
		
		Debug.Log("SuccesssRubbishAction SuccesssRubbishAction");
		
		if(!successDuringBool)
		{	
			if(!guideActionBool)
			{
				int ran=UnityEngine.Random.Range(0,3);
				successDialog[ran].SetActive(true);
			}
			
			successSound.SetActive(true);
			
			successDuringBool=true;
			
			stopUpDownBool=true;
			stopLeftRightBool=true;
			
			
			successIndex=posIndex;
			
			successDelayBool=true;
			
			StopCoroutine("DustMoveCheck");
			StartCoroutine("DustMoveCheck");
		}
		else
		{
			mainController.SendMessage("RubbishDestory",posIndex,SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void UpDownMove(int  PathIndex)
	{
		if(!upDownMoveBool)
		{
			return;
		}
		
		iTween.MoveTo(centerUpDownobj,iTween.Hash("position",upDownPos[PathIndex].position, 
											"time", 4.9f,
											"easetype",iTween.EaseType.linear
											 ));
	}
	
	
	
	/// <summary>
	/// While leftRightMoveBool is set this loop only waits in 1 s steps, so the success sequence
	/// runs once StopLeftRight has cleared it. The sequence waits 0.5 s, tweens the pan to
	/// leftRightPos[1], waits 1 s, tweens the centre to centerEndPos, waits 1 s, then sends
	/// SuccessCallRubbish. After 1 s more it tweens back to rest over 1 s, and after 1.1 s sweeping
	/// resumes and catches are accepted again, about 4.6 s of waits in all.
	/// </summary>
	IEnumerator DustMoveCheck() {
    while (true) {
			
			
			if(leftRightMoveBool)
			{								
				yield return new WaitForSeconds(1);
			}
			else if(upDownMoveBool)
			{
				
			}
			else if(successDelayBool)
			{
				successDelayBool=false;
				yield return new WaitForSeconds(0.5f);
				LeftRightMove(1);
				
				yield return new WaitForSeconds(1);
				SuccessCenterMove();
				
				yield return new WaitForSeconds(1);
				
				mainController.SendMessage("SuccessCallRubbish",successIndex,SendMessageOptions.DontRequireReceiver);
				
				yield return new WaitForSeconds(1);
				
				iTween.MoveTo(centerUpDownobj,iTween.Hash("position",startDownPos, 
											"time", 1f,
											"easetype",iTween.EaseType.linear
											 ));
				
				
				yield return new WaitForSeconds(1.1f);
				
				StartLeftRight();
				successDuringBool=false;
			}
			else if(failDelayBool)
			{
				failDelayBool=false;
				
				yield return new WaitForSeconds(2.5f);
			}
			
      yield return null;
    }
  }


	
	
}
