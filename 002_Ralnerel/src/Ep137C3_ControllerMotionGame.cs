/*
 * Drives a four-round pick-the-odd-actor game. MotionPlay picks an unused actor index at random
 * and sets every actor's motion, the correct one with an index one higher so it plays the other of
 * its two actions. While ActionStart has enabled input, a countdown triggers the wait item each
 * time waitDelayTime runs out, and a touch on a CollisionBox object is judged by that object's
 * bCorrect flag. Success reports the chosen index and advances curStep; PlayStartScene ends the
 * game once curStep reaches four.
 */
using UnityEngine;

public class Ep137C3_ControllerMotionGame : MonoBehaviour {
	
	public Camera cam;
	
	public GameObject[] motionActors;
	public GameObject[] startScene;
	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject endActionItem;
	public GameObject waitActionItem;
	
	public float waitDelayTime;
	
	private GameObject hitObj;
	private float limitTime;
	
	private int curStep;
	private int curSelectIndex;
	private bool bActionStart;
	
	/// <summary>
	/// One flag per actor index, set once that index has been the answer, so no actor is chosen
	/// twice across the rounds until ResetArrayData clears them.
	/// </summary>
	private bool[] bAnswerActorIndex;
	
	#region Main
	void Start () 
	{
		bAnswerActorIndex = new bool[4];
		ResetArrayData();
	}
	
	void ResetArrayData()
	{
		for(int i = 0 ; i < bAnswerActorIndex.Length ; i ++)
		{
			bAnswerActorIndex[i] = false;
		}
	}
	
	void PlayStartScene()
	{
		if(curStep >= bAnswerActorIndex.Length)
		{
			GameEnd();	
			return;	
		}
		
		// Start scenes alternate: steps 0 and 2 show startScene[0], steps 1 and 3 show
		// startScene[1].
		startScene[curStep %2].SetActive(true);
	}
	
	void Update () 
	{
		if(bActionStart == false)
		{
			return;	
		}
		
		limitTime-= Time.deltaTime;
		if(limitTime < 0.0f)
		{
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			TimerReset();
		}
		
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch (Input.touchCount - 1).phase == TouchPhase.Began)
			{
				CheckProcess();	
			}
		}
	}
	#endregion
	
	#region CheckProcess
	void CheckProcess()
	{
		if(isItemClicked())
		{
			// Every CollisionBox object this camera can hit needs an Ep137C3_MotionActor
			// component, since its bCorrect flag decides the outcome.
			if(hitObj.GetComponent<Ep137C3_MotionActor>().bCorrect == true)
			{
				SetSuccessStep();	
			}
			else
			{
				SetFailStep();	
			}
		}
	}
	
	bool isItemClicked()
	{
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
       	if(Physics.Raycast(ray, out hit, 10000))
		{
			if(hit.transform.tag == "CollisionBox")
			{
				hitObj = hit.transform.gameObject;
				return true;
			}
		}
		
		return false;
	}
	#endregion
	
	#region GameProcess
	void GameStart()
	{
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void SetRandomActor()
	{
		while(true)
		{
			// Draws from 0 to 3 and redraws until it lands on an index whose flag is still false.
			int random = Random.Range(0, bAnswerActorIndex.Length);	
			if(bAnswerActorIndex[random] == false)
			{
				bAnswerActorIndex[random] = true;
				curSelectIndex = random;
				break;
			}
		}
	}
	
	void SetMotionActor()
	{
		for(int i = 0 ; i < motionActors.Length ; i ++)
		{
			if(i == curSelectIndex)
			{	
				motionActors[i].GetComponent<Ep137C3_MotionActor>().bCorrect = true;
				// With curStep 0 the correct actor gets index 1 and the others 0, which each actor
				// maps by parity to actionIndex[1] and actionIndex[0].
				motionActors[i].SendMessage("SetIndex", curStep+1, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				motionActors[i].GetComponent<Ep137C3_MotionActor>().bCorrect = false;
				motionActors[i].SendMessage("SetIndex", curStep, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	void GameEnd()
	{
		endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void SetSuccessStep()
	{
		successActionItem.SendMessage("SetIndex", curSelectIndex, SendMessageOptions.DontRequireReceiver);
		successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		curStep ++ ;
	}
	
	void SetFailStep()
	{
		hitObj.SendMessage("FailAction", SendMessageOptions.DontRequireReceiver);
		failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	#endregion
	
	#region ActionProcess
	void MotionPlay()
	{
		SetRandomActor();
		SetMotionActor();
	}
	
	void ActionStart()
	{
		bActionStart = true;
	}
	
	void ActionStop()
	{
		bActionStart = false;
		TimerReset();
	}
	
	void TimerReset()
	{
		limitTime = waitDelayTime;	
	}
	
	void ChangeMotion()
	{
		motionActors[curSelectIndex].SendMessage("ChangeAction", SendMessageOptions.DontRequireReceiver);
	}
	#endregion
}
