/*
 * Runs a two-round touch minigame: in each round the player taps a seesaw, which sends two rabbits
 * jumping onto it and rocks it, then drags each rabbit in turn onto its matching burrow plane.
 * Update reads mouse input, picks a rabbit by raycast, drags it along a plane facing the camera
 * and, on release, judges success or failure by the object the pointer ray last hit. The timed
 * sequences run in four coroutines started by name (TimeCheck, RabbitActionCheck,
 * SuccessAndFailCheck, WaitCheck), each driven by one-shot bool flags that a method sets just
 * before restarting the coroutine. gameCount (round) and caseCount (drag within the round) are
 * shared by most methods and choose which paired arrays are used; four-slot arrays keep round two
 * at index plus 2. isTouchEnable gates all input, and an idle timer replays prompts after
 * waitActionDelay seconds without activity.
 */
using UnityEngine;
using System.Collections;

public class ep142_C3_Game02Controller : MonoBehaviour {

	/// <summary>
	/// Round one's two rabbits, indexed 0 and 1; each index must match the burrow plane and
	/// rabbitCorrect slot it belongs to.
	/// </summary>
	public GameObject[] npcRabbitGame01;
	public GameObject[] npcRabbitGame02;

	/// <summary>
	/// One seesaw per round, indexed by gameCount; a tap is matched against it by object name.
	/// </summary>
	public GameObject[] seeSaw_001;
	public GameObject seeSawWaitTouchEff;

	/// <summary>
	/// Four slots, 0-1 for round one and 2-3 for round two; after a successful drop the rabbit is
	/// hidden and the object at its slot is shown at the burrow.
	/// </summary>
	public GameObject[] rabbitCorrect;
	/// <summary>
	/// Round one's drop targets: plane 0 accepts rabbit 0 and plane 1 accepts rabbit 1, compared by
	/// object name.
	/// </summary>
	public GameObject[] npcRabbitPlane01;
	public GameObject[] npcRabbitPlane02;

	public GameObject blackWall;
	public GameObject[] blackOutViewWall;

	public GameObject effStarStampMap;

	/// <summary>
	/// Same slot order as rabbitCorrect: round one's animators at 0-1, round two's at 2-3.
	/// </summary>
	public Animator[] babyRabbitAni;

	public GameObject[] seeSawArrow;
	public GameObject[] rabbitArrow;
	
	public GameObject[] gameView01pos;
	public GameObject[] gameViwe02Pos;


	public GameObject[] itemView;
	public GameObject[] UiItemBack;

	public GameObject[] burrowArrow01;
	public GameObject[] burrowArrow02;

	public GameObject[] cameraRoomViewAction;
	public GameObject[] cameraRoomBack;


	public GameObject cameraAllView;



	public GameObject eventAppear005;

	public GameObject[] guideSound;
	public GameObject[] startSound;
	public GameObject[] questionSound;
	public GameObject[] questionSound2;

	public GameObject[] failSound;
	public GameObject[] waitSound;
	public GameObject[] successSound;

	public GameObject endSound;

	public GameObject loadScene;

	public GameObject[] movingCamera;


	public GameObject mainCamera;
	public GameObject endViewCamera;

	/// <summary>
	/// Seesaw seats the rabbits jump to, again 0-1 for round one and 2-3 for round two.
	/// </summary>
	public Transform[] rabbitPos;

	private bool targetBool;
	private bool startDelayBool;
	private bool reSartDelayBool;
	private bool rabbitBool;
	private bool seeSawRotationBool;

	private bool uiAcitonBool;

	private bool success01DelayBool;
	private bool success02DelayBool;
	private bool failDelayBool;

	private int PingPongIndex;

	/// <summary>
	/// Index (0 or 1) of the rabbit being dragged within its round's pair; copied from
	/// selectDragNum when a drag starts and used by the success, fail and scale-reset code
	/// afterwards.
	/// </summary>
	private int selectIndex;

	private bool scaleBool01;
	private bool scaleBool02;

	private Plane objPlane;

	private float distance;

	private GameObject target;
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	public Camera cam;
	/// <summary>
	/// Time of the last player activity for the idle prompt; starting at float.MaxValue keeps
	/// checkTime + waitActionDelay out of reach until Update first stamps it.
	/// </summary>
	private float checkTime = float.MaxValue;


	public bool isTouchEnable;
	public bool isTouchMove;


	/// <summary>
	/// Current round, 0 or 1; advanced only in SuccessAndFailCheck once both rabbits of round one
	/// are placed.
	/// </summary>
	private int gameCount;
	/// <summary>
	/// Which of the round's two drags is in progress (0 then 1); also indexes questionSound and
	/// questionSound2.
	/// </summary>
	private int caseCount;
	/// <summary>
	/// The only rabbit index a drag may start from. Trace: 1 at Start, 0 after round one's first
	/// success, still 0 entering round two, then 1 after round two's first success.
	/// </summary>
	private int selectDragNum;

	/// <summary>
	/// False until the round's seesaw is tapped; while false, taps only test the seesaw, while true
	/// they only test the draggable rabbit.
	/// </summary>
	private bool DragGameBool;

	public GameObject minigame_Shell_find;
	public GameObject map_star_new;

	public GameObject char_pritevio_jump_002;
	public GameObject ui_touchinduce_002;
	public GameObject ui_gameFeedBack01;

	public GameObject ui_failtouch_001;
	public GameObject minigame_eyespy_yes;

	public GameObject minigame_sandcastle_select;
	public GameObject ui_touch_001;

	/// <summary>
	/// Idle seconds before a prompt replays. Example: with 8 and last activity at 20 s, the first
	/// frame past 28 s queues WaitCheck.
	/// </summary>
	public float waitActionDelay;

	private bool[] isCheck = new bool[4];

	private bool bWaitAction = false;
	private bool bWaiting = false;


	void isToucheEnableTrue()
	{
		isTouchEnable = true;
	}

	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}

	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}

	/// <summary>
	/// Scales captured in Start, round one in slots 0-1 and round two in slots 2-3.
	/// </summary>
	private Vector3[] originalScale= new Vector3[4];
	/// <summary>
	/// Scale and position of each rabbit captured by npcScaleSave just before dragging opens;
	/// objectMoveStop, PingPongRaActionStop2 and FailAction restore from these.
	/// </summary>
	private Vector3[] npcGame01Scale = new Vector3[2];
	private Vector3[] npcGame02Scale = new Vector3[2];

	private Vector3[] npcGame01OriginalPos = new Vector3[2];
	private Vector3[] npcGame02OriginalPos = new Vector3[2];


	// Use this for initialization
	void Start()
	{
		// Record all four rabbits' starting scales before anything tweens them.
		for(int i = 0; i < 2; i++)
		{
			originalScale[i] = npcRabbitGame01[i].transform.localScale;
			originalScale[i+2] = npcRabbitGame02[i].transform.localScale;
		}



		// The first drag of round one must use rabbit 1.
		selectDragNum = 1;
		// TimeCheck consumes this flag and plays the opening sound after 1 s; stopping by name
		// first leaves a single TimeCheck loop running.
		startDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");


	}

	void ReStart()
	{
		// Same opening-sound path as Start, taken when round two begins.
		reSartDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	//이동하기 전에 해당 토끼 스케일 저장하기 
	void npcScaleSave()
	{
		// Only the current round's pair is stored. TimeCheck calls this 1 s after GameViewSetPos,
		// so the saved scale is normally the 1.5 or 2.0 that GameViewSetPos applied.
		switch(gameCount)
		{
		case 0:
			for(int i = 0; i< 2; i++)
			{
				npcGame01OriginalPos[i] = npcRabbitGame01[i].transform.position;
				npcGame01Scale[i] = npcRabbitGame01[i].transform.localScale;
			}
			break; 
		case 1:
			for(int i = 0; i< 2; i++)
			{
				npcGame02OriginalPos[i] = npcRabbitGame02[i].transform.position;
				npcGame02Scale[i] = npcRabbitGame02[i].transform.localScale;
			}
			break;
		}
	}
	// Update is called once per frame
	void Update()
	{
		
		
		// While input is open, once waitActionDelay seconds pass since checkTime a prompt is
		// queued and the stamp renewed, so the next one needs another full delay; while input is
		// closed the stamp follows the clock, so no idle time builds up during animations.
		if(isTouchEnable)
		{
			if(Time.time > checkTime + waitActionDelay)
			{
				// check
				bWaitAction = true;
				SetCheckTimeNow();
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}
		else
		{
			SetCheckTimeNow();
		}

		// Touch Start
		if(Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			
			// Raycast reaches at most 100 units; a miss ignores the tap.
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100))
			{
				// 포커스시 대기액션 제거
				SetCheckTimeNow();

				hitObj = hit.transform.gameObject;

				if(!DragGameBool)
				{
					// Seesaw phase. Names are compared, so any object named like this round's
					// seesaw starts the sequence; input stays closed until something re-enables it
					// after the rocking.
					if(seeSaw_001[gameCount].name == hitObj.name)
					{
						isTouchEnable = false;
						SeeSawRabbitMoveAction();
						seeSawWaitTouchEff.SetActive(false);
						DragGameBool = true;

						// Turning the effect off first makes the activation happen again even if
						// it is still active from an earlier tap.
						minigame_sandcastle_select.SetActive(false);
						minigame_sandcastle_select.SetActive(true);
					}
					else
					{
					
					}

				}
				else
				{
					switch(gameCount)
					{
					case 0:
						// Only the rabbit at selectDragNum can be picked. Its collider is switched
						// off so the drag raycasts in MoveTouch pass through it to the burrow
						// planes underneath.
						if(npcRabbitGame01[selectDragNum].name == hitObj.name)
						{
							selectIndex = selectDragNum;
							target = npcRabbitGame01[selectIndex];
							target.collider.enabled = false;
							
							isTouchMove = true;
							
							LoopActionCatch(selectDragNum);
							
							ui_touch_001.SetActive(false);
							ui_touch_001.SetActive(true);
							
						}
						break;
					case 1:
						if(npcRabbitGame02[selectDragNum].name == hitObj.name)
						{
							selectIndex = selectDragNum;
							target = npcRabbitGame02[selectIndex];
							target.collider.enabled = false;

							isTouchMove = true;
							
							// Round two's animators sit at index plus 2.
							LoopActionCatch(selectDragNum + 2);
							
							ui_touch_001.SetActive(false);
							ui_touch_001.SetActive(true);
							
						}
						break;
					}
				}
			}	
			
		}
		// Touch End

		// 드래그 문제일시 move
		if (Input.GetMouseButton(0) && isTouchMove && target != null)
		{
			// Each held frame moves the rabbit under the pointer, triggers the one-time enlarge
			// tween, and counts as activity for the idle timer.
			MoveTouch();

			objectMoveAction();

			//move wait action check
			SetCheckTimeNow();
		}

		// On release, input closes until the success or fail coroutine reopens it. hitObj still
		// holds the last object the drag raycast hit, and that decides the result.
		if(Input.GetMouseButtonUp(0) && isTouchMove)
		{

			isTouchEnable = false;
			isTouchMove = false;
			//success Check
			SetCheckTimeNow();
			
			// Stops every tween on the rabbit, including the hover pulse, and restores its saved
			// scale before it is judged.
			objectMoveStop();

			PingPongRaActionStop2(selectIndex);

			if(target != null)
			{
				// Dropping rabbit i on plane i wins; the other plane plays a fail sound; anywhere
				// else only shows the fail-touch effect. Every non-winning path sends the rabbit
				// back through FailAction, and the repeated PingPongRaActionStop2 does nothing
				// because the first call cleared the pulse flag.
				switch(gameCount)
				{
				case 0:
					LoopActionStop(selectDragNum);

					burrowArrow01[0].SetActive(false);
					                
					burrowArrow01[1].SetActive(false);



					PingPongRaActionStop2(selectIndex);


					//success Check
					if(npcRabbitPlane01[0].name == hitObj.name)
					{
						if(selectIndex == 0)
						{
							SuccessSoundFx();

							
							SuccessGame01Action();
						}
						else
						{
							FailSoundAction();
							
							FailAction();
						}
					}
					else if(npcRabbitPlane01[1].name == hitObj.name)
					{
						if(selectIndex == 1)
						{
							SuccessSoundFx();

							SuccessGame01Action();
						}
						else
						{
							FailSoundAction();
							
							FailAction();
						}
					}
					else
					{
						ui_failtouch_001.SetActive(false);
						ui_failtouch_001.SetActive(true);
						FailAction();
					}
					break;
				case 1:
					LoopActionStop(selectDragNum + 2);
					
					burrowArrow02[0].SetActive(false);
					
					burrowArrow02[1].SetActive(false);
					
					PingPongRaActionStop2(selectIndex);

					//success Check
					if(npcRabbitPlane02[0].name == hitObj.name)
					{
						if(selectIndex == 0)
						{
							SuccessSoundFx();
							
							SuccessGame02Action();
						}
						else
						{
							FailSoundAction();
							
							FailAction();
						}
					}
					else if(npcRabbitPlane02[1].name == hitObj.name)
					{
						if(selectIndex == 1)
						{	
							SuccessSoundFx();
							
							SuccessGame02Action();
						}
						else
						{
							FailSoundAction();
							
							FailAction();
						}
					}
					else
					{
						ui_failtouch_001.SetActive(false);
						ui_failtouch_001.SetActive(true);
						FailAction();
					}
					break;
				}
				// Collider back on so the rabbit can be picked again after a failed drop.
				target.collider.enabled = true;
				
				SetCheckTimeNow();
			}
		}
	
		
	}

	/// <summary>
	/// Springs the rabbit onto its correct spot over 0.8 s; SuccessAndFailCheck waits 0.9 s before
	/// swapping it for the rabbitCorrect object, so the tween has finished.
	/// </summary>
	void SuccessGame01Action()
	{
		iTween.Stop(npcRabbitGame01[selectIndex]);
		iTween.MoveTo(npcRabbitGame01[selectIndex], iTween.Hash("position", rabbitCorrect[selectIndex].transform.position, "time", 0.8f, "easetype", iTween.EaseType.spring));
		
		success01DelayBool = true;
		StopCoroutine("SuccessAndFailCheck");
		StartCoroutine("SuccessAndFailCheck");
	}

	void SuccessGame02Action()
	{
		iTween.Stop(npcRabbitGame02[selectIndex]);
		
		// Plus 2 selects round two's slot in rabbitCorrect.
		iTween.MoveTo(npcRabbitGame02[selectIndex], iTween.Hash("position", rabbitCorrect[selectIndex+2].transform.position, "time", 0.8f, "easetype", iTween.EaseType.spring));

		success02DelayBool = true;
		StopCoroutine("SuccessAndFailCheck");
		StartCoroutine("SuccessAndFailCheck");
	}

	void SuccessSoundFx()
	{
		// Integer Random.Range excludes the upper bound, so this is 0, 1 or 2; successSound needs
		// three entries.
		int randomequ = Random.Range(0,3);
		
		successSound[randomequ].SetActive(true);
		
		minigame_Shell_find.SetActive(true);

	}

	void FailSoundAction()
	{
		// Round one picks the fail sound by the dragged rabbit; round two uses the opposite of
		// selectDragNum, so rabbit 0 gets failSound[1] and rabbit 1 gets failSound[0].
		switch(gameCount)
		{
		case 0:
			failSound[selectIndex].SetActive(true);
			break;
		case 1:
			if(selectDragNum == 0)
			{
				failSound[1].SetActive(true);
			}
			else
			{
				failSound[0].SetActive(true);
			}
			break;
		}
		ui_failtouch_001.SetActive(false);
		ui_failtouch_001.SetActive(true);
	}

	void FailAction()
	{
		// Springs the rabbit back over 0.5 s to the position npcScaleSave recorded; the coroutine
		// reopens input after 1.5 s.
		switch(gameCount)
		{
		case 0:
			iTween.MoveTo(npcRabbitGame01[selectIndex], iTween.Hash("position", npcGame01OriginalPos[selectIndex], "time", 0.5f, "easetype", iTween.EaseType.spring));
			break;
		case 1:
			iTween.MoveTo(npcRabbitGame02[selectIndex], iTween.Hash("position", npcGame02OriginalPos[selectIndex], "time", 0.5f, "easetype", iTween.EaseType.spring));
			break;
		}
		
		failDelayBool = true;

		// Restarting the coroutine by name drops whatever wait an earlier run was in before the
		// new flag is read.
		StopCoroutine("SuccessAndFailCheck");
		StartCoroutine("SuccessAndFailCheck");
	}
	void MoveTouch()
	{
		ray = cam.ScreenPointToRay(Input.mousePosition);
		
		
		if(target != null)
		{
			// A plane with normal Vector3.back through the rabbit keeps it at its own depth: a
			// rabbit at z 5 stays at z 5 while x and y follow the point where the pointer ray
			// crosses that plane.
			objPlane = new Plane(Vector3.back, target.transform.position);
			ray = cam.ScreenPointToRay(Input.mousePosition);
			objPlane.Raycast(ray, out distance);
			
			Vector3 v = ray.GetPoint(distance);
			
			Vector3 v2 = new Vector3(v.x, v.y, v.z);
			
			target.transform.position = v2;
		}
		
		if(target != null)
		{
			
			// The ray is the same one used to place the rabbit; with the rabbit's collider off, it
			// finds what lies under the pointer.
			if(Physics.Raycast(ray, out hit, 100))
			{
				hitObj = hit.transform.gameObject;
				
				// Any hit silences the current question prompts.
				questionSound2[caseCount].SetActive(false);
				questionSound[caseCount].SetActive(false);
				
				
				// Hovering over a burrow plane shows the arrow at the other index and starts the
				// pulse on the dragged rabbit; being off both planes clears the arrows and stops
				// the pulse.
				switch(gameCount)
				{
				case 0:
					rabbitArrow[selectIndex].SetActive(false);
					
					
					if(npcRabbitPlane01[0].name == hitObj.name)
					{
						// The index goes through a string because PingPongRaAction01 takes text
						// and parses it back.
						string anIndex = string.Empty + selectIndex;
						
						burrowArrow01[0].SetActive(false);
						
						burrowArrow01[1].SetActive(true);
						
						// Scale 활성
						PingPongRaAction01(anIndex);
					}
					else if(npcRabbitPlane01[1].name == hitObj.name)
					{
						string anIndex = string.Empty + selectIndex;
						
						burrowArrow01[1].SetActive(false);
						
						burrowArrow01[0].SetActive(true);
						
						// Scale 활성
						PingPongRaAction01(anIndex);
					}
					else
					{
						burrowArrow01[0].SetActive(false);
						
						burrowArrow01[1].SetActive(false);
						
						PingPongRaActionStop2(selectIndex);
					}
					break;
				case 1:
					rabbitArrow[selectIndex+2].SetActive(false);
					
					
					if(npcRabbitPlane02[0].name == hitObj.name)
					{
						string anIndex = string.Empty + selectIndex;
						
						PingPongRaAction01(anIndex);
						
						burrowArrow02[0].SetActive(false);
						
						burrowArrow02[1].SetActive(true);
					}
					else if(npcRabbitPlane02[1].name == hitObj.name)
					{
						string anIndex = string.Empty + selectIndex;
						
						PingPongRaAction01(anIndex);
						
						burrowArrow02[0].SetActive(true);
						
						burrowArrow02[1].SetActive(false);
					}
					else
					{
						burrowArrow02[0].SetActive(false);
						
						burrowArrow02[1].SetActive(false);
						
						PingPongRaActionStop2(selectIndex);
					}
					break;
				}
			}
		}
	}
	
	
	void objectMoveAction()
	{
		// Runs once per drag: targetBool blocks repeats until objectMoveStop clears it, so the 1.1
		// scale-up does not compound each frame. Example: a saved scale of 1.5 tweens to 1.65.
		if(!targetBool)
		{
			
			iTween.ScaleTo(target, iTween.Hash("scale", target.transform.localScale* 1.1f, "time", 0.1f, "easeType", iTween.EaseType.spring));
			
			targetBool = true;
		}

	}

	void objectMoveStop()
	{
		iTween.Stop(target);
		
		targetBool = false;
		
		// Returns to the scale npcScaleSave recorded, undoing the 1.1 enlarge.
		switch(gameCount)
		{
		case 0:
			npcRabbitGame01[selectIndex].transform.localScale = npcGame01Scale[selectIndex];
			break;
		case 1:
			npcRabbitGame02[selectIndex].transform.localScale = npcGame02Scale[selectIndex];
			break;
		}
	}

	/// <summary>
	/// Held rabbits loop with LoopActionType 8; LoopJumpAction plays ActionType 1 and
	/// LoopActionStop returns to ActionType 0.
	/// </summary>
	void LoopActionCatch(int Index)
	{
		babyRabbitAni[Index].SetBool("Action", false);
		
		babyRabbitAni[Index].SetBool("LoopAction", true);
		
		babyRabbitAni[Index].SetFloat("LoopActionType", 8);
	}
	
	
	void LoopJumpAction(int Index)
	{
		babyRabbitAni[Index].SetBool("Action", true);
		
		babyRabbitAni[Index].SetBool("LoopAction", false);
		
		babyRabbitAni[Index].SetFloat("ActionType", 1);
	}
	
	void LoopActionStop(int Index)
	{
		babyRabbitAni[Index].SetBool("LoopAction", false);
		
		babyRabbitAni[Index].SetBool("Action", true);
		
		babyRabbitAni[Index].SetFloat("ActionType", 0);
	}

	void JumpStop()
	{
		switch(gameCount)
		{
		case 0:
			// Parenting both rabbits to the seesaw makes them tilt with it during the rocking in
			// RabbitActionCheck.
			npcRabbitGame01[0].transform.parent = seeSaw_001[0].transform;
			
			npcRabbitGame01[1].transform.parent = seeSaw_001[0].transform;
			
			LoopActionStop(0);
			
			LoopActionStop(1);
			break;
		case 1:
			npcRabbitGame02[0].transform.parent = seeSaw_001[1].transform;
			
			npcRabbitGame02[1].transform.parent = seeSaw_001[1].transform;
			
			LoopActionStop(2);
			
			LoopActionStop(3);
			break;
		}
	}
	//코루틴 , Case에 따른 뷰, 아이템, 기타 액션
	void GameViewSetPos()
	{
		// Places the round's item view inside its backing panel using marker objects (0 for the
		// item, 1 for the panel start), enlarges the rabbits to 1.5 or 2.0, then flags TimeCheck
		// to slide the panel to marker 2, save scales and open input.
		switch(gameCount)
		{
		case 0:
			UiItemBack[0].SetActive(true);
			
			UiItemBack[0].transform.position = gameView01pos[1].transform.position;
			
			
			itemView[0].transform.position = gameView01pos[0].transform.position;
			
			itemView[0].transform.localRotation = gameView01pos[0].transform.rotation;
			
			
			UiItemBack[0].transform.localScale = gameView01pos[1].transform.localScale;
			
			// Parented after its world position and rotation are set, so it moves with the panel
			// when TimeCheck tweens it.
			itemView[0].transform.parent = UiItemBack[0].transform;
			
			itemView[0].transform.localScale = gameView01pos[0].transform.localScale;
			
			npcRabbitGame01[0].transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			
			npcRabbitGame01[1].transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			break;
		case 1:
			UiItemBack[1].SetActive(true);
			
			UiItemBack[1].transform.position = gameViwe02Pos[1].transform.position;
			
			
			itemView[1].transform.position = gameViwe02Pos[0].transform.position;
			
			itemView[1].transform.localRotation = gameViwe02Pos[0].transform.rotation;
			
			
			UiItemBack[1].transform.localScale = gameViwe02Pos[1].transform.localScale;
			
			itemView[1].transform.parent = UiItemBack[1].transform;
			
			itemView[1].transform.localScale = gameViwe02Pos[0].transform.localScale;
			
			npcRabbitGame02[0].transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
			
			npcRabbitGame02[1].transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
			break;
		}
		uiAcitonBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void seeSawRotation()
	{
		// Called from inside RabbitActionCheck: restarting it ends the current run, and the new
		// run takes the seeSawRotationBool branch.
		seeSawRotationBool = true;
		StopCoroutine("RabbitActionCheck");
		StartCoroutine("RabbitActionCheck");
	}
	
	// seeSaw Action , 05 mp3 sound check
	void SeeSawRabbitMoveAction()
	{
		// Both rabbits spring to their seats over 1.5 s; RabbitActionCheck waits the same 1.5 s
		// before the next step.
		char_pritevio_jump_002.SetActive(true);
		
		switch(gameCount)
		{
		case 0:
			seeSawArrow[0].SetActive(false);
			
			iTween.MoveTo(npcRabbitGame01[0], iTween.Hash("position",rabbitPos[0] , "time", 1.5f, "easetype", iTween.EaseType.spring));
			LoopJumpAction(0);
			
			iTween.MoveTo(npcRabbitGame01[1], iTween.Hash("position",rabbitPos[1] , "time", 1.5f, "easetype", iTween.EaseType.spring));
			LoopJumpAction(1);
			break;
		case 1:
			iTween.MoveTo(npcRabbitGame02[0], iTween.Hash("position",rabbitPos[2] , "time", 1.5f, "easetype", iTween.EaseType.spring));
			LoopJumpAction(2);
			
			iTween.MoveTo(npcRabbitGame02[1], iTween.Hash("position",rabbitPos[3] , "time", 1.5f, "easetype", iTween.EaseType.spring));
			LoopJumpAction(3);
			break;
		}
		rabbitBool = true;
		StopCoroutine("RabbitActionCheck");
		StartCoroutine("RabbitActionCheck");
		
		
	}
	
	void SeeSawRabbitRotateAction()
	{
		switch(gameCount)
		{
		case 0:
			iTween.Stop(npcRabbitGame01[0]);
			// Turns the pair to face opposite ways, +125 and -125 degrees around y, over 1 s.
			iTween.RotateTo(npcRabbitGame01[0], iTween.Hash("y", 125, "time", 1f, "easetype", iTween.EaseType.spring));
			
			iTween.Stop(npcRabbitGame01[1]);
			iTween.RotateTo(npcRabbitGame01[1], iTween.Hash("y", -125, "time", 1f, "easetype", iTween.EaseType.spring));
			break;
		case 1:
			iTween.Stop(npcRabbitGame02[0]);
			iTween.RotateTo(npcRabbitGame02[0], iTween.Hash("y", 125, "time", 1f, "easetype", iTween.EaseType.spring));
			
			iTween.Stop(npcRabbitGame02[1]);
			iTween.RotateTo(npcRabbitGame02[1], iTween.Hash("y", -125, "time", 1f, "easetype", iTween.EaseType.spring));
			break;
		}
	}
	
	void CameraMoving()
	{
		switch(gameCount)
		{
		case 0:
			movingCamera[0].SetActive(true);
			break;
		case 1:
			movingCamera[1].SetActive(true);
			break;
		}
	}
	
	void PingPongRaAction01(string Index)
	{
		
		// int.Parse throws if Index is not an integer string; the callers pass the text of
		// selectIndex.
		int rabbitIndex = int.Parse(Index);
		
		
		switch(gameCount)
		{
		// scaleBool01 stops the pulse from being restarted on every hover frame until
		// PingPongRaActionStop2 clears it; ScaleBy multiplies by 1.09 and ping-pongs every 0.48 s
		// until iTween.Stop.
		case 0:
			if(!scaleBool01)
			{
				iTween.ScaleBy(npcRabbitGame01[rabbitIndex], iTween.Hash("x", 1.09f, "y", 1.09f, "z", 1.09f, "Time", 0.48f, "LoopType", "PingPong"));
				
				scaleBool01 = true;		
				minigame_eyespy_yes.SetActive(true);
			}
			
			break;
		case 1:
			if(!scaleBool02)
			{
				
				// In round two the index given is swapped, 0 becomes 1 and 1 becomes 0, before the
				// rabbit is scaled. PingPongRaActionStop2 applies the same swap, so it stops and
				// resets this same rabbit.
				if(rabbitIndex == 0)
				{
					rabbitIndex = 1;
				}
				else
				{
					rabbitIndex = 0;
				}
				
				iTween.ScaleBy(npcRabbitGame02[rabbitIndex], iTween.Hash("x", 1.09f, "y", 1.09f, "z", 1.09f, "Time", 0.48f, "LoopType", "PingPong"));
				
				scaleBool02 = true;		
				minigame_eyespy_yes.SetActive(true);
			}
			
			break;
		}
		
	}
	
	
	/// <summary>
	/// Takes the index as an int and restores the scale saved just before dragging.
	/// </summary>
	void PingPongRaActionStop2(int Index)
	{
		switch(gameCount)
		{
		case 0:
			if(scaleBool01)
			{
				scaleBool01 = false;
				
				iTween.Stop(npcRabbitGame01[Index]);
				
				npcRabbitGame01[Index].transform.localScale = npcGame01Scale[Index];
				
				minigame_eyespy_yes.SetActive(false);
			}
			break;
		case 1:
			if(scaleBool02)
			{
				scaleBool02 = false;
				
				int swappedIndex = (Index == 0) ? 1 : 0;
				
				iTween.Stop(npcRabbitGame02[swappedIndex]);
				
				npcRabbitGame02[swappedIndex].transform.localScale = npcGame02Scale[swappedIndex];
				
				minigame_eyespy_yes.SetActive(false);
			}
			break;
		}
	}
	
	/// <summary>
	/// String-index variant that restores the scales captured in Start rather than those saved by
	/// npcScaleSave.
	/// </summary>
	void PingPongRaActionStop01(string Index)
	{
		int rabbitIndex = int.Parse(Index); 
		
		switch(gameCount)
		{
		case 0:
			if(scaleBool01)
			{
				scaleBool01 = false;
				
				iTween.Stop(npcRabbitGame01[rabbitIndex]);
				
				npcRabbitGame01[rabbitIndex].transform.localScale = originalScale[rabbitIndex];
				
				minigame_eyespy_yes.SetActive(false);
			}
			break;
		case 1:
			if(scaleBool02)
			{	
				if(rabbitIndex == 0)
				{
					rabbitIndex = 1;
				}
				else
				{
					rabbitIndex = 0;
				}
				
				scaleBool02 = false;
				
				iTween.Stop(npcRabbitGame02[rabbitIndex]);
				
				npcRabbitGame02[rabbitIndex].transform.localScale = originalScale[rabbitIndex];
				
				minigame_eyespy_yes.SetActive(false);
			}
			break;
		}
	}
	
	
	
	/// <summary>
	/// Loops every frame and handles at most one flag per pass, in the order start, view set-up,
	/// restart; each flag is cleared before its waits so it runs once.
	/// </summary>
	IEnumerator TimeCheck() {
		while(true)
		{
			if(startDelayBool)
			{
				startDelayBool = false;
				
				// The sound plays 1 s after Start or ReStart; the next second of waiting keeps the
				// loop from taking another flag in that time.
				yield return new WaitForSeconds(1f);
				//初始化 
				startSound[0].SetActive(true);
				
				yield return new WaitForSeconds(1f);
				
				
			}
			
			else if(uiAcitonBool)
			{
				uiAcitonBool = false;
				
				// After 1 s the panel springs to marker 2 over 0.5 s while the feedback title
				// shows for 1 s.
				yield return new WaitForSeconds(1f);
				
				switch(gameCount)
				{
				case 0:
					iTween.Stop(UiItemBack[0]);
					iTween.MoveTo(UiItemBack[0], iTween.Hash("position",gameView01pos[2].transform.position , "time", 0.5f, "easetype", iTween.EaseType.spring));
					break;
				case 1:
					iTween.Stop(UiItemBack[1]);
					iTween.MoveTo(UiItemBack[1], iTween.Hash("position",gameViwe02Pos[2].transform.position , "time", 0.5f, "easetype", iTween.EaseType.spring));
					break;
				}
				
				
				// Title start
				ui_gameFeedBack01.SetActive(true);
				
				
				yield return new WaitForSeconds(1f);
				
				// Scales and positions are saved just before touch opens, so drag and fail resets
				// return to this state.
				ui_gameFeedBack01.SetActive(false);
				
				//예외사항 체크
				npcScaleSave();
				
				// Game Touch Enable
				isTouchEnable = true;
				
			}
			
			else if(reSartDelayBool)
			{
				reSartDelayBool = false;
				
				yield return new WaitForSeconds(1f);
				//초기화 
				startSound[0].SetActive(true);
				
				yield return new WaitForSeconds(1f);
				
				
			}
			
			
			
			// Yielding 0 waits one frame.
			yield return 0;
		}
	}
	
	/// <summary>
	/// Timeline after the seesaw tap: 1.5 s of jumping, then the jump effect restarts and the
	/// rabbits turn; 1.5 s later the effect hides and the rabbits are seated; after 1 s more the
	/// seesaw rocks.
	/// </summary>
	IEnumerator RabbitActionCheck() {
		while(true)
		{
			if(rabbitBool)
			{
				rabbitBool = false;
				
				yield return new WaitForSeconds(1.5f);
				//집도착 액션
				
				char_pritevio_jump_002.SetActive(false);
				// Switching off and on replays the jump effect.
				char_pritevio_jump_002.SetActive(true);
				
				SeeSawRabbitRotateAction();
				
				//기둥 흔들기
				yield return new WaitForSeconds(1.5f);
				
				//돌고래 점프제거 
				char_pritevio_jump_002.SetActive(false);
				
				//촙 원상태로 바꿔주기 
				
				JumpStop();
				yield return new WaitForSeconds(1f);
				
				seeSawRotation();
			}
			else if(seeSawRotationBool)
			{
				// Round one rocks to -4, 4, -4 and settles at 12 degrees on z; round two mirrors
				// the signs and settles at -12, each step taking 0.5 s.
				seeSawRotationBool = false;
				//seesaw rotaion 고르기 
				if(gameCount == 0)
				{
					// 로테이션
					iTween.RotateTo(seeSaw_001[gameCount], iTween.Hash("z", -4, "time", 0.5f,  "easetype", iTween.EaseType.spring));
					
					yield return new WaitForSeconds(0.5f);
					
					iTween.RotateTo(seeSaw_001[gameCount], iTween.Hash("z", 4, "time", 0.5f, "easetype", iTween.EaseType.spring));
					yield return new WaitForSeconds(0.5f);
					
					iTween.RotateTo(seeSaw_001[gameCount], iTween.Hash("z", -4, "time", 0.5f, "easetype", iTween.EaseType.spring));
					
					yield return new WaitForSeconds(0.5f);
					
					iTween.RotateTo(seeSaw_001[gameCount], iTween.Hash("z", 12, "time", 0.5f, "easetype", iTween.EaseType.spring));
					
					eventAppear005.SetActive(true);
					
					yield return new WaitForSeconds(1.5f);				
				}
				else
				{
					iTween.RotateTo(seeSaw_001[gameCount], iTween.Hash("z", 4, "time", 0.5f,  "easetype", iTween.EaseType.spring));
					
					yield return new WaitForSeconds(0.5f);
					
					iTween.RotateTo(seeSaw_001[gameCount], iTween.Hash("z", -4, "time", 0.5f, "easetype", iTween.EaseType.spring));
					yield return new WaitForSeconds(0.5f);
					
					iTween.RotateTo(seeSaw_001[gameCount], iTween.Hash("z", 4, "time", 0.5f, "easetype", iTween.EaseType.spring));
					
					yield return new WaitForSeconds(0.5f);
					
					iTween.RotateTo(seeSaw_001[gameCount], iTween.Hash("z", -12, "time", 0.5f, "easetype", iTween.EaseType.spring));
					
					eventAppear005.SetActive(false);
					eventAppear005.SetActive(true);
					yield return new WaitForSeconds(1.5f);
				}
				// Guide sound after the rocking; this branch does not reopen input itself.
				guideSound[0].SetActive(true);
			}
			
			
			yield return 0;
		}
	}
	
	//Success Check
	IEnumerator SuccessAndFailCheck() {
		// Handles one outcome per pass: round-one success, fail, round-two success. A success
		// hides the dragged rabbit, shows its rabbitCorrect object and room camera, then either
		// moves to the round's second drag or ends the round.
		while(true)
		{
			if(success01DelayBool)
			{
				success01DelayBool = false; 
				
				yield return new WaitForSeconds(0.9f);
				
				minigame_Shell_find.SetActive(false);
				
				npcRabbitGame01[selectIndex].SetActive(false);
				
				rabbitCorrect[selectIndex].SetActive(true);
				
				cameraRoomViewAction[selectIndex].SetActive(true);
				
				yield return new WaitForSeconds(0.4f);
				
				// DontRequireReceiver means no error is raised if no script on that object has
				// AutoMoveStart.
				rabbitCorrect[selectIndex].SendMessage("AutoMoveStart", SendMessageOptions.DontRequireReceiver);
				
				
				yield return new WaitForSeconds(1f);
				
				cameraRoomBack[gameCount].SetActive(true);
				
				yield return new WaitForSeconds(1f);
				
				// caseCount 0 means the round's first drag is done: move to rabbit 0 and replay
				// the question. Otherwise the round is over: reset caseCount, replay the opening
				// sound, return to the seesaw phase and show round two's view.
				if(caseCount < 1)
				{
					caseCount++;
					
					selectDragNum = 0;
					
					questionSound[caseCount].SetActive(true);
					
					yield return new WaitForSeconds(1f);
					
					isTouchEnable = true;
					
				}
				else
				{
					// 뷰 비활성화 
					itemView[gameCount].SetActive(false);
					
					// 기본 카메라
					mainCamera.SetActive(true);
					
					caseCount = 0;
					
					yield return new WaitForSeconds(1f);
					
					ReStart();
					
					DragGameBool = false;
					
					// gameCount becomes 1 here, so itemView needs a second entry.
					gameCount++;
					
					itemView[gameCount].SetActive(true);
				}
			}
			
			else if(failDelayBool)
			{	
				failDelayBool = false;
				
				// The 1.5 s wait covers the 0.5 s spring back before input reopens.
				yield return new WaitForSeconds(1.5f);
				
				isTouchEnable = true;
				
			}
			
			else if(success02DelayBool)
			{
				success02DelayBool = false; 
				
				yield return new WaitForSeconds(0.9f);
				
				minigame_Shell_find.SetActive(false);
				
				npcRabbitGame02[selectIndex].SetActive(false);
				
				rabbitCorrect[selectIndex+2].SetActive(true);
				
				cameraRoomViewAction[selectIndex+2].SetActive(true);
				
				yield return new WaitForSeconds(0.4f);
				
				rabbitCorrect[selectIndex+2].SendMessage("AutoMoveStart", SendMessageOptions.DontRequireReceiver);
				
				// Round two's first placement returns through cameraRoomBack; the second shows
				// cameraAllView and holds it for 11 s.
				yield return new WaitForSeconds(1f);
				
				//마지막 뷰
				
				if(caseCount == 0)
				{
					cameraRoomBack[gameCount].SetActive(true);
					
					yield return new WaitForSeconds(1f);
					
				}
				else
				{
					cameraAllView.SetActive(true);
					
					yield return new WaitForSeconds(11f);
				}
				
				// After round two's first drag the next rabbit is index 1; after its second the
				// game ends with endSound and input stays closed.
				if(caseCount < 1)
				{
					caseCount++;
					
					selectDragNum = 1;
					
					questionSound2[caseCount].SetActive(true);
					
					yield return new WaitForSeconds(1f);
					
					isTouchEnable = true;
				}
				else
				{
					itemView[gameCount].SetActive(false);
					
					blackWall.SetActive(false);
					
					caseCount = 0;
					
					yield return new WaitForSeconds(1f);
					
					endSound.SetActive(true);
				}
			}

			
			yield return 0;
		}
	}


	/// <summary>
	/// Idle prompt: waitSound[0] before the seesaw is tapped, otherwise the current case's question
	/// for the round. After 1 s it deactivates the waitSound entry at randomequ (0 or 1) and
	/// restamps the idle timer.
	/// </summary>
	IEnumerator WaitCheck() {
		while(true)
		{
			if(bWaitAction)
			{
				bWaitAction = false;

				int randomequ = Random.Range(0, 2);
								
				if(!DragGameBool)
				{
					waitSound[0].SetActive(true);
				}
				else
				{
					switch(gameCount)
					{
					case 0:
							questionSound[caseCount].SetActive(true); 
						break;
					case 1:
							questionSound2[caseCount].SetActive(true);
						break;
					}
				}

				yield return new WaitForSeconds (1.0f);

				waitSound[randomequ].SetActive(false);
				
				SetCheckTimeNow();
			}
			
			yield return 0;
		}
	}
}
