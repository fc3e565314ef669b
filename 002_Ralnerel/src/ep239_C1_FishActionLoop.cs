/*
 * Moves one pooled fish left along a lane every physics step and reports what happens to it to
 * mainController through SendMessage. OnEnable puts the fish at the start of a random lane from
 * the first three and resets its flags. The controller may then move it with MainPos or
 * GuideAction, or speed it up with BoosterAction or SpeedUpFish. Touching the beaver or a check
 * cube reports a crash or a pass, at most once per activation. Passing the lane's end x frees the
 * lane, and EndCheck then deactivates the object, which also frees its pool slot.
 */
using UnityEngine;
using System.Collections;

public class ep239_C1_FishActionLoop : MonoBehaviour 
{
	public GameObject fishCrashAction;
	public GameObject fishMoveAction;
	public GameObject fishLoopActionZero;
	
	public GameObject beaverObj;
	
	public Transform[] fishStartPos;
	public Transform[] fishEndPos;
	
	public GameObject upCheckCube;
	public GameObject downCheckCube;
	
	public GameObject[] successDialog;
	
	public GameObject successSE;
	
	
	bool stopLeftRightBool;
	/// <summary>
	/// Set by the first trigger that counts, so each activation reports at most one crash or pass.
	/// OnEnable clears it.
	/// </summary>
	bool checkActionBool;
	bool boosterActionBool;
	bool guideActionBool;
	bool endBool;
	
	Vector3 tempPos;
	
	float fishSpeed = 1.3f;
	
	/// <summary>
	/// Drift added on every step, chosen in OnEnable. At fishSpeed 1.3 the step per tick runs from
	/// -0.0475 (drift -0.002) to -0.0435 (drift 0.002).
	/// </summary>
	float randomSpeed;
	
	public GameObject mainController;
	
	/// <summary>
	/// This fish's slot in the controller's pool arrays. It is sent with every crash, pass and
	/// release message.
	/// </summary>
	public int TagIndex;
	
	/// <summary>
	/// Lane index into fishStartPos and fishEndPos, and the lane reported to the controller.
	/// </summary>
	public int randomPosNum;

	/// <summary>
	/// Colliders are matched by name, not by reference, so objects that share a name count as the
	/// same target.
	/// </summary>
	void OnTriggerEnter(Collider obj)
	{
		if(checkActionBool == true)
		{
			return;
		}
		
		Debug.Log("OnTriggerEnter FishActionLoop ::"+ obj.name);
		
		if(beaverObj.name == obj.name)
		{
			checkActionBool = true;
			
			fishLoopActionZero.SetActive(true);
			fishCrashAction.SetActive(true);
			
			
			mainController.SendMessage("FishCrashAndBeaver", TagIndex, SendMessageOptions.DontRequireReceiver);
		}
		else if(upCheckCube.name == obj.name)
		{
			checkActionBool = true;
			
			if(boosterActionBool == false && guideActionBool == false)
			{
				// Random.Range with ints excludes the upper bound and gives 0 to 2, so
				// successDialog needs at least three entries.
				int Index = Random.Range(0, 3);
				
				successDialog[Index].SetActive(true);
				successSE.SetActive(true);
			}
			
			
			mainController.SendMessage("FishCheckCount", TagIndex, SendMessageOptions.DontRequireReceiver);
		}
		else if(downCheckCube.name == obj.name)
		{
			checkActionBool = true;
			
			if(boosterActionBool == false && guideActionBool == false)
			{
				int Index = Random.Range(0, 3);
				
				successDialog[Index].SetActive(true);
				successSE.SetActive(true);
			}
			
			
			mainController.SendMessage("FishCheckCount", TagIndex, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// The guide fish goes to the controller's current lane at a slower speed. guideActionBool
	/// hides the success dialog and sound when it passes.
	/// </summary>
	void GuideAction(int Index)
	{
		guideActionBool = true;
		
		fishSpeed = 1.0f;
		randomPosNum = Index;
		
		gameObject.transform.position = fishStartPos[randomPosNum].position;
		
		mainController.SendMessage("FishStartBool", randomPosNum, SendMessageOptions.DontRequireReceiver);		
	}
	
	
	void FixedUpdate() 
	{	
		Vector3 pos = gameObject.transform.position;
		
		if(stopLeftRightBool == false)
		{
			// Moves left by 0.035 * fishSpeed plus the drift. For example, 1.3 speed with 0.001
			// drift gives x - 0.0445 per tick.
			float xPos = pos.x - 0.035f * fishSpeed + randomSpeed;
			
			tempPos = new Vector3(xPos, pos.y, pos.z);
			
			// endBool makes FishEndBool go out only once per activation, even though x stays past
			// the end on later ticks.
			if(pos.x < fishEndPos[randomPosNum].position.x && endBool == false)
			{
				mainController.SendMessage("FishEndBool", randomPosNum, SendMessageOptions.DontRequireReceiver);
				
				endBool = true;
				
				StopCoroutine("EndCheck");
				StartCoroutine("EndCheck");
			}
		}
		
		
		gameObject.transform.position = tempPos;
	}
	
	
	void Start ()
	{
		fishMoveAction.SetActive(true);
		
		// OnEnable, and MainPos or GuideAction after it, have already placed the fish and reported
		// its lane.
	}
	
	/// <summary>
	/// Speed rises 0.5 per index; lane 2 gives 2.3. Indexes 0 to 4 also move the fish to that lane.
	/// </summary>
	void MainPos(int Index)
	{
		fishSpeed = 1.3f + 0.5f * Index;
		
		boosterActionBool = false;
		
		// An index of 5 or more changes only the speed and leaves the position and lane alone. That
		// keeps fishStartPos and fishEndPos from going out of range.
		if(Index < 5)
		{
			randomPosNum = Index;
			
			gameObject.transform.position = fishStartPos[randomPosNum].position;
			
			mainController.SendMessage("FishStartBool", randomPosNum, SendMessageOptions.DontRequireReceiver);	
		}
	}
	
	/// <summary>
	/// Uses the same speed formula as MainPos but leaves the position alone; the controller sends
	/// 5, which gives 3.8. Clearing boosterActionBool lets the next BoosterAction apply.
	/// </summary>
	void SpeedUpFish(int Index)
	{
		Debug.Log("SpeedUpFish SpeedUpFish");
		
		fishSpeed = 1.3f + 0.5f * Index;
		
		boosterActionBool = false;
		
		if(Index < 5)
		{
		}
	}
	
	/// <summary>
	/// Only the first call after a reset applies. Speed becomes (1 + 0.5 * Index) * 2.5, so lane 2
	/// gives 5.0. A fish already in lane Index is tweened up 1.0 (TagIndex above 1) or down 1.5
	/// over 0.5 s.
	/// </summary>
	void BoosterAction(int Index)
	{
		Debug.Log("Fish BoosterAction ");
		
		if(boosterActionBool == false)
		{
			boosterActionBool = true;
		
			fishSpeed = (1.0f + 0.5f * Index) * 2.5f;
			
			if(randomPosNum == Index)
			{
				if(TagIndex > 1)
				{
					iTween.MoveAdd(gameObject, iTween.Hash(
						"y", 1.0f, 
						"time", 0.5f,
						"easetype", iTween.EaseType.linear
					));
				}
				else
				{
					iTween.MoveAdd(gameObject, iTween.Hash(
						"y", -1.5f, 
						"time", 0.5f,
						"easetype", iTween.EaseType.linear
					));
				}
			}
		}
	}
	
	void OnDisable()
	{
		Debug.Log("OnDisable OnDisable OnDisable");
		
		
		// On the EndCheck path this is the second UseFishBool for the slot; the controller only
		// sets its flag to false.
		mainController.SendMessage("UseFishBool", TagIndex, SendMessageOptions.DontRequireReceiver);	
	}
	
	void OnEnable()
	{
		// Runs before Start on the first activation and again on every reactivation from the pool.
		fishMoveAction.SetActive(true);
		
		
		randomPosNum = Random.Range(0, 3);
		
		gameObject.transform.position = fishStartPos[randomPosNum].position;
		
		mainController.SendMessage("FishStartBool", randomPosNum, SendMessageOptions.DontRequireReceiver);	
		
		
		checkActionBool = false;
		boosterActionBool = false;
		guideActionBool = false;
		endBool = false;
		
		fishSpeed = 1.3f;
		
		int MoveSet = Random.Range(0, 5);
		
		switch(MoveSet)
		{
		case 0:
			randomSpeed = 0.002f;
			break;
			
		case 1:
			randomSpeed = 0.001f;
			break;
			
		case 2:
			randomSpeed = 0;
			break;
			
		case 3:
			randomSpeed = -0.001f;
			break;
			
		case 4:
			randomSpeed = -0.002f;
			break;
		}
	}
	
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Waits 0.2 s, frees the pool slot, waits 0.1 s, then resets tempPos to the lane start before
	/// deactivating. Deactivation also stops this coroutine.
	/// </summary>
	IEnumerator EndCheck()
	{
		while(true)
		{
			if(endBool == true)
			{
				yield return new WaitForSeconds(0.2f);
				
				mainController.SendMessage("UseFishBool", TagIndex, SendMessageOptions.DontRequireReceiver);
				
				yield return new WaitForSeconds(0.1f);
				
				tempPos = fishStartPos[randomPosNum].position;
				
				gameObject.SetActive(false);
			}
			
			yield return null;
		}
	}
}
