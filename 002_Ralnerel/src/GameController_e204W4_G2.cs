/*
 * Runs a four-round bottle game. Start shuffles bottles 0 to 3 into actionIndex, and gameCount
 * picks each round's bottle through it. A bottle rides the conveyor to the start point and a
 * dialog appears; the player must then touch the object whose name maps to that bottle. Chained
 * iTween callbacks carry the bottle onward, advance gameCount and start the next round. While
 * touch is enabled, an idle timer shows hint dialogs.
 */
using UnityEngine;
using System.Collections;

public class GameController_e204W4_G2 : myTouchController 
{
	public GameObject[] GameBottles;
	
	public GameObject[] Dialogs_GameBottleStart_First;
	public GameObject[] Dialogs_GameBottleStart_Second;
	public GameObject Dialog_ArmActionCatch;
	public GameObject[] Dialogs_ArmActionIn;
	public GameObject[] Dialogs_ArmActionOut;
	public GameObject[] Dialogs_EndAction;
	public GameObject[] Dialogs_Success;
	public GameObject Dialogs_End;
	
	public JellyBeanDroper[] droper;
	
	public Transform[] Pos_ReadyPos;
	public Transform Pos_EndPos;
	public Transform Pos_LastEndPos;
	
	public Transform AttetchArmPoint;
	public Transform BottleBase;
	
	public GameObject[] Obj_Bottle_cover;
	public GameObject[] Obj_Label;
	public GameObject Obj_TouchEff;
	
	public AudioSource Snd_ConveyorBelt;
	public AudioSource Snd_fail;
	public AudioSource Snd_Success;
	
	public GameObject[] Camera_controll;
	public GameObject Camera_Return;
	
	/// <summary>
	/// Play order of the four bottle indices; every per-bottle array is read through
	/// actionIndex[gameCount].
	/// </summary>
	private int[] actionIndex;
	private int gameCount;
	
	public Animation Conveyorbelt;
	public Animation RobotArms;
	
	public Transform Pos_StartBottlePos;
	
	
	private GameObject ActionTarget;

	private bool isStop = true;
	private float stime = 0f;
	public float waitTime;
	public GameObject[] Dialogs_Wait;
	public GameObject Guide_hand;
	/// <summary>
	/// Starts from zero only when touch is already enabled, so callers must set touchEnable first,
	/// as touchEnalber does.
	/// </summary>
	private void timerStart()
	{
		if (touchEnable == true)
		{
			stime = 0f;
			isStop = false;
		}
	}
	
	private void timerStop()
	{
		isStop = true;
		stime = 0f;
	}
	
	public override void update() 
	{
		if ( isStop == false )
		{
			stime += Time.deltaTime;
			if ( stime >= waitTime )
			{
				// Integer Range excludes its top, so r is 0 or 1 and only the first two wait
				// dialogs are ever shown.
				int r= Random.Range(0, 2);
				
				Dialogs_Wait[r].SetActive(true);
				stime = 0f;
			}
		}
		
		positionCheck();
	}
	
	private void positionCheck()
	{
	}
	
	void Start () 
	{
		actionIndex = new int[] {2,1,0,3};
		
		RandomSorting(actionIndex);
		
		for (int i = 0; i < actionIndex.Length; i++)
		{
			Debug.Log("i  ===> " + actionIndex[i]) ;
		}
	}

	public override void touchBegan( GameObject touchTarget )
	{
		if (touchTarget != null)
		{
			
		// Takes the third underscore-separated part of the name, so a name like a_b_n yields n,
		// which maps to 1 and is compared with the current round's bottle.
		if (convertToIndex( touchTarget.name.Split('_')[2]) == actionIndex[gameCount])
			{
				if (Guide_hand.activeSelf)
				{
					Guide_hand.SetActive(false);
				}
				int i = Random.Range(0, Dialogs_Success.Length);
				
				Obj_TouchEff.SetActive(false);
				
				Dialog_ArmActionCatch.SetActive(true);
				
				Dialogs_Success[i].SetActive(true);
				Snd_Success.Play();
				
				// Blocks further taps and hints until touch is enabled again.
				touchEnable = false;
				timerStop();
			}
			else
			{
				Snd_fail.Play();
			}
		}
	} 
	
	
	
	/// <summary>
	/// Maps m, n, o, p to 0 to 3; any other text also gives 0.
	/// </summary>
	private int convertToIndex(string name)
	{
		switch(name)
		{
		case "m" :
			return 0;
			
		case "n" :
			return 1;
			
		case "o" :
			return 2;
			
		case "p" :
			return 3;
		}
		return 0;
	}
	
	private void touchEnalber()
	{
		touchEnable = true;
		
		Obj_TouchEff.SetActive(true);
		
		timerStart();
		
		if (gameCount == 0)
		{
			Guide_hand.SetActive(true);
		}
	}
	
	
	
	
	
	
	
	private void First_Bottle()
	{
		// Four rounds match the four shuffled indices; after the last, the belt and its sound stop
		// and the end dialog shows instead of a new bottle.
		if (gameCount >= 4)
		{
			Conveyorbelt.Stop();
			Snd_ConveyorBelt.Stop();
			
			Dialogs_End.SetActive(true);
			
			
			touchEnable = false;
			timerStop();
			Obj_TouchEff.SetActive(false);
			
			return;
		}
		
		// LoopEndAction has already advanced gameCount, so gameCount - 1 is the bottle just
		// finished; at gameCount 2 this hides bottle actionIndex[1].
		if (gameCount != 0) GameBottles[actionIndex[gameCount - 1]].SetActive(false);
		
		Conveyorbelt.Play();
		Snd_ConveyorBelt.Play();
		GameBottles[actionIndex[gameCount]].SetActive(true);
		
		iTween.MoveTo(GameBottles[actionIndex[gameCount]], iTween.Hash(
		"position", Pos_StartBottlePos.position,
		"speed", 0.7f,
		"delay", 0.0f, 
		"looptype", iTween.LoopType.none,
		"easeType", iTween.EaseType.linear,
		"oncomplete", "DialogActive",
		"oncompletetarget", gameObject));
	}
	
	private void DialogActive()
	{
		Conveyorbelt.Stop();
		Snd_ConveyorBelt.Stop();
		
		if (gameCount == 0)
		{
			Dialogs_GameBottleStart_First[actionIndex[gameCount]].SetActive(true);
		}
		else
		{
			Dialogs_GameBottleStart_Second[actionIndex[gameCount]].SetActive(true);
		}
	}
	
	
	
	private void catchCurrentBottle()
	{
		// Parenting to the arm point makes the bottle follow the arm at a fixed local offset.
		GameBottles[actionIndex[gameCount]].transform.parent = AttetchArmPoint;
		GameBottles[actionIndex[gameCount]].transform.localPosition = new Vector3(0, 0, .32f);
	}
	
	
	
	private void NextBottleAction()
	{
		Dialogs_ArmActionIn[actionIndex[gameCount]].SetActive(true);
	}
	
	private void releaseCurrentBottle()
	{
		GameBottles[actionIndex[gameCount]].transform.parent = BottleBase;
		
		GameBottles[actionIndex[gameCount]].transform.localRotation = new Quaternion(0, 0, 0, 0);
		
		iTween.MoveTo(GameBottles[actionIndex[gameCount]], iTween.Hash(
		"position", Pos_ReadyPos[actionIndex[gameCount]].position,
		"time", 0.5f,
		"delay", 0.0f, 
		"looptype", iTween.LoopType.none,
		"easeType", iTween.EaseType.easeOutExpo
		));
	}
	
	/// <summary>
	/// Same reparenting as releaseCurrentBottle, but the tween ends at Pos_EndPos and continues the
	/// round through LoopEndAction.
	/// </summary>
	private void endBottleAction()
	{
		GameBottles[actionIndex[gameCount]].transform.parent = BottleBase;
		GameBottles[actionIndex[gameCount]].transform.localRotation = new Quaternion(0, 0, 0, 0);
		
		iTween.MoveTo(GameBottles[actionIndex[gameCount]], iTween.Hash(
		"position", Pos_EndPos.position,
		"time", 0.5f,
		"delay", 0.0f, 
		"looptype", iTween.LoopType.none,
		"easeType", iTween.EaseType.easeOutExpo,
		"oncomplete", "LoopEndAction",
		"oncompletetarget", gameObject
		));
	}
	
	private void LoopEndAction()
	{		
		Dialogs_EndAction[actionIndex[gameCount]].SetActive(true);
		Obj_Label[actionIndex[gameCount]].SetActive(true);
		Snd_Success.Play();
		
		// The belt restarts after 2 seconds, the same delay as the tween below, so bottle and belt
		// move together.
		StartCoroutine(delayAfterConveyorbeltPlay(2f));
		
		iTween.MoveTo(GameBottles[actionIndex[gameCount]], iTween.Hash(
		"position", Pos_LastEndPos.position,
		"speed", 0.7f,
		"delay", 2.0f, 
		"looptype", iTween.LoopType.none,
		"easeType", iTween.EaseType.linear,
		"oncomplete", "First_Bottle",
		"oncompletetarget", gameObject));
		
		// Incremented last: the lines above still address the finished bottle, while First_Bottle,
		// called when the tween completes, sees the next round.
		++gameCount;
	}
	
	IEnumerator delayAfterConveyorbeltPlay(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		Conveyorbelt.Play();
		Snd_ConveyorBelt.Play();
	}

	/// <summary>
	/// For each slot swaps with a random slot up to and including itself; Range excludes its upper
	/// bound, hence i + 1.
	/// </summary>
	public void RandomSorting(int[] ary)
	{
	    for(int i = 0; i < ary.Length; i++)
	    {
	        int rand = UnityEngine.Random.Range(0, i+1);
	        int tmp = ary[i];
	        ary[i] = ary[rand];
	        ary[rand] = tmp;
	    }
	}
	
	public void rewindArms(string index)
	{		
		// Starting at the clip's end with speed -1 plays the named arm clip backwards; armsAniInit
		// restores the start time and forward speed.
		RobotArms[index].normalizedTime = 1;
		RobotArms[index].speed = -1;
		RobotArms.Play(index);
	}
	
	
	
	private void StartDropJellys()
	{
		// Triggers the current bottle's dropper and camera; three seconds later FullBottleAction
		// shows the return camera, the bottle cover and the arm-out dialog.
		droper[actionIndex[gameCount]].dropTrigger();
		
		Camera_controll[actionIndex[gameCount]].SetActive(true);
		
		StartCoroutine(FullBottleAction());
	}
	
	IEnumerator FullBottleAction()
	{
		yield return new WaitForSeconds(3f);
		
		Camera_Return.SetActive(true);
		Obj_Bottle_cover[actionIndex[gameCount]].SetActive(true);
		Dialogs_ArmActionOut[actionIndex[gameCount]].SetActive(true);
	}
	
	
	public void armsAniInit(string index)
	{
		RobotArms[index].normalizedTime = 0f;
		RobotArms[index].speed = 1;
	}
}
