/*
 * Moves one piece of rubbish and reacts to what it hits. FixedUpdate shuttles it along x between
 * the start and end markers at posIndex, which RubbishAction sets together with a random starting
 * end. A collision with checkWall[1] counts as a catch: the rubbish stops, slides into
 * inSidePos[1], is parented there by CrashCheck, and SuccesssRubbishAction (handled by
 * ep236_DustPanMove) is sent to dustPanMove. Collisions with the other four walls knock it one
 * unit diagonally.
 */
using UnityEngine;
using System;
using System.Collections;

public class rubbishMoveScript : MonoBehaviour {
	
	public GameObject[] moveStartPos;
	public GameObject[] moveEndPos;
	public GameObject[] checkWall;
	public GameObject[] inSidePos;
	
	
	/// <summary>
	/// Seconds per leg for MoveCheck. Each tween lasts 0.1 s less, so it ends before the next leg
	/// starts; for example, 15 gives 14.9 s tweens every 15 s.
	/// </summary>
	public float rubbishMoveTime=15;
	
	bool rubbishMoveBool;
	
	bool crashCheckDelay;
	
	public GameObject dustPanMove;
	public GameObject mainController;
	
	public GameObject dustpan;
	
	int posIndex;
	int leftRightIndex;
	
	Quaternion rotation;
	
	bool catchCheckBool;
	
	bool stopLeftRightBool;
	bool updateLeftRightBool;
	bool crashBool;
	bool againSuccessBool;
	bool successBool;
	bool rubbishSuccessBool;
	
	bool guideRubbishBool;
	
	bool bRubbishDestory;
	
	Vector3 tempPos;
	Vector3 tempPos2;
	

	// Use this for initialization
	void  Start () 
	{
		rubbishMoveBool=true;
		
		rotation=this.gameObject.transform.rotation;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	
	void  FixedUpdate()
	{	
		
		Vector3 nowPos=this.gameObject.transform.position;
		
		// Steps 0.07 units per physics step, and crossing an end marker snaps the rubbish onto it
		// and reverses. With bRubbishDestory set, the object is destroyed at the next end it
		// reaches. Before RubbishAction or GuideAction, posIndex is 0 and the stop flag is clear,
		// so it moves between the first pair.
		if(!stopLeftRightBool)
		{
			
			if(!updateLeftRightBool)
			{					
				float tempX=nowPos.x+0.07f;
									
				tempPos=new Vector3(tempX,nowPos.y,nowPos.z);					
				
				if(nowPos.x>moveEndPos[posIndex].transform.position.x)
				{				
					updateLeftRightBool=true;		
					
					tempPos=moveEndPos[posIndex].transform.position;
					
					if(bRubbishDestory)
						{			
							Destroy(this.gameObject);
						}
				}
			}
			else
			{					
				float tempX=nowPos.x-0.07f;
									
				tempPos=new Vector3(tempX,nowPos.y,nowPos.z);					
				
				if(moveStartPos[posIndex].transform.position.x>nowPos.x)
				{
					updateLeftRightBool=false;
					
					tempPos=moveStartPos[posIndex].transform.position;
					
					if(bRubbishDestory)
						{			
							Destroy(this.gameObject);
						}
				}				
			}					
			this.gameObject.transform.position=tempPos;
		}			
	}
		
	void OnTriggerEnter(Collider obj) 
	{		
		if(!rubbishMoveBool)
		{
			return;
		}
		
		Debug.Log("rubbish OnTriggerEnter rubbish::"+obj.name);
	}
	
	void OnCollisionEnter(Collision obj)
	{
		
		
		Debug.Log("rubbish OnCollisionEnter rubbish OnCollisionEnter ::"+obj.gameObject.name);
		
		// Walls are matched by name in the order 1, 0, 2, 3, 4, and every branch is ignored while
		// successBool is set.
		if(checkWall[1].name==obj.gameObject.name)
		{
			if(successBool)
			{
				return;
			
			}
			dustpan.SetActive(true);
			
			crashBool=true;			
			
			Stop();
			stopLeftRightBool=true;
			
			// With the collider off, the caught rubbish raises no further collisions.
			this.gameObject.collider.enabled=false;
			
			iTween.MoveTo(this.gameObject,iTween.Hash("position",inSidePos[1].transform.position, 
											"time", 0.1f,
											"easetype",iTween.EaseType.linear
											 ));
			
			dustPanMove.SendMessage("SuccesssRubbishAction",posIndex,SendMessageOptions.DontRequireReceiver);
			
			rubbishSuccessBool=true;
			
			StopCoroutine("CrashCheck");
			StartCoroutine("CrashCheck");
		}					
		else if(checkWall[0].name==obj.gameObject.name)
		{
			if(successBool)
			{
				return;
			
			}
			// Knocks the rubbish one unit on each axis: wall 0 by +x +y, wall 2 by -x +y, wall 3
			// by +x -y, wall 4 by -x -y.
			crashBool=true;
			Vector3 nowPos=this.gameObject.transform.position;
			float tempX=nowPos.x+1;
			float tempY=nowPos.y+1;
			
			tempPos=new Vector3(tempX,tempY,nowPos.z);
			
			this.gameObject.transform.position=tempPos;
		}
		else if(checkWall[2].name==obj.gameObject.name)
		{
			if(successBool)
			{
				return;
			
			}
			crashBool=true;
			Vector3 nowPos=this.gameObject.transform.position;
			float tempX=nowPos.x-1;
			float tempY=nowPos.y+1;
			
			tempPos=new Vector3(tempX,tempY,nowPos.z);
			
			this.gameObject.transform.position=tempPos;
		}
		else if(checkWall[3].name==obj.gameObject.name)
		{
			if(successBool)
			{
				return;
			
			}
			crashBool=true;
			Vector3 nowPos=this.gameObject.transform.position;
			float tempX=nowPos.x+1;
			float tempY=nowPos.y-1;
			
			tempPos=new Vector3(tempX,tempY,nowPos.z);
			
			this.gameObject.transform.position=tempPos;
		}
		else if(checkWall[4].name==obj.gameObject.name)
		{
			if(successBool)
			{
				return;
			
			}
			crashBool=true;
			Vector3 nowPos=this.gameObject.transform.position;
			float tempX=nowPos.x-1;
			float tempY=nowPos.y-1;
			
			tempPos=new Vector3(tempX,tempY,nowPos.z);
			
			
			this.gameObject.transform.position=tempPos;
		}
	}
	
	/// <summary>
	/// Fixes posIndex and holds the rubbish still.
	/// </summary>
	void GuideAction(int Index)
	{
		Debug.Log("GuideAction ");
		posIndex=Index;
		
		stopLeftRightBool=true;
		rubbishMoveBool=false;
	}
	
	/// <summary>
	/// Index must be valid for both marker arrays. Side 1 starts on the end marker, so with the
	/// direction flag clear it steps 0.07 past the end, snaps back and turns. Side 0 starts on the
	/// start marker and heads toward +x.
	/// </summary>
	void RubbishAction(int Index)
	{
		posIndex=Index;
		
		leftRightIndex=UnityEngine.Random.Range(0,2);
		
		stopLeftRightBool=false;
		
		if(leftRightIndex==1)
		{
			this.gameObject.transform.position=moveEndPos[Index].transform.position;
			
			rubbishMoveBool=true;
		}
		else
		{
			this.gameObject.transform.position=moveStartPos[Index].transform.position;
						
			rubbishMoveBool=true;
		}
	}	
	
	void RubbishDestory()
	{
		bRubbishDestory=true;
	}
	
	/// <summary>
	/// Makes every wall collision ignored until CrashCheck clears successBool 3 s later.
	/// </summary>
	void SuccesssBoolAction()
	{
		successBool=true;
		againSuccessBool=true;
			
		StopCoroutine("CrashCheck");
		StartCoroutine("CrashCheck");
		
	}
	
	
	void Stop()
	{		
		rubbishMoveBool=false;
		
		stopLeftRightBool=true;
	}
	
	/// <summary>
	/// These are the tween legs used by MoveCheck, and each does nothing once Stop or GuideAction
	/// has cleared rubbishMoveBool.
	/// </summary>
	void rubbishStartMove(int  PahtIndex)
	{
		if(!rubbishMoveBool)
		{
			return;
		}
		
		iTween.MoveTo(this.gameObject,iTween.Hash("position",moveStartPos[PahtIndex].transform.position, 
											"time", rubbishMoveTime-0.1f,
											"easetype",iTween.EaseType.linear
											 ));
	}
	
	void rubbishEndMove(int  PahtIndex)
	{
		if(!rubbishMoveBool)
		{
			return;
		}
		iTween.MoveTo(this.gameObject,iTween.Hash("position",moveEndPos[PahtIndex].transform.position, 
											"time", rubbishMoveTime-0.1f,
											"easetype",iTween.EaseType.linear
											 ));
	}
	
	/// <summary>
	/// Alternates the two tweens while rubbishMoveBool is set, heading first toward the marker
	/// opposite the one RubbishAction placed it on.
	/// </summary>
	IEnumerator MoveCheck() {
    while (true) { 
			if(rubbishMoveBool)
			{				
				if(leftRightIndex==1)
				{
					rubbishStartMove(posIndex);
					
					yield return new WaitForSeconds(rubbishMoveTime);
				
					rubbishEndMove(posIndex);
					
					yield return new WaitForSeconds(rubbishMoveTime);
				}
				else
				{
					rubbishEndMove(posIndex);
					
					yield return new WaitForSeconds(rubbishMoveTime);
					
					rubbishStartMove(posIndex);
					
					yield return new WaitForSeconds(rubbishMoveTime);
				}
			}
      yield return null;
    }
  }
	

	/// <summary>
	/// Handles one flag per pass. After a catch it parents the rubbish to inSidePos[1] 0.1 s later,
	/// when the 0.1 s tween has ended, then waits 1.6 s. After SuccesssBoolAction it clears
	/// successBool 3 s later, and restarting the coroutine cancels a pending wait.
	/// </summary>
	IEnumerator CrashCheck() {
    while (true) { 
			if(crashCheckDelay)
			{
				crashCheckDelay=false;
				
				yield return new WaitForSeconds(1);
				
				crashBool=false;
			}
			else if(rubbishSuccessBool)
			{
				rubbishSuccessBool=false;
				
				yield return new WaitForSeconds(0.1f);
				
				this.gameObject.transform.parent=inSidePos[1].transform;
				
				yield return new WaitForSeconds(1.6f);
			}
			else if(againSuccessBool)
			{
				againSuccessBool=false;
				
				yield return new WaitForSeconds(3f);
				
				successBool=false;
			}
			
      yield return null;
    }
  }
}
