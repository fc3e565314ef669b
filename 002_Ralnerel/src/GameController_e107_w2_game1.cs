/*
 * Runs a three-round drag-and-drop game in which the player drags bolt pieces onto matching holes.
 * Rounds use 4, 5 and 6 bolts and are picked in random order. Progress is a chain of dialogs:
 * start, message, count, question, one success dialog per placed bolt, then result. Each dialog is
 * shown by ActiveDialog, which sets sceneType. Update advances the chain only after the current
 * dialog object has been deactivated elsewhere. While a question is open, CheckInput and
 * MoveObject handle the drag, and FixedUpdate shows a waiting dialog after ten idle seconds.
 */
using UnityEngine;
using System.Collections;

public class GameController_e107_w2_game1 : MonoBehaviour
{
	/// <summary>
	/// Each value is also an index into DialogData, and the code adds BoltIndex or a hole index to
	/// values such as Count01 or Success02_01. The order of the values must therefore stay as it
	/// is.
	/// </summary>
	public enum SCENE_TYPE
	{
		Start01 = 0,
		Start02,
		Start03,
		StartMsg,
		Count01,
		Count02,
		Count03,
		Question01,
		Question02,
		Question03,
		UI01,
		UI02,
		UI03,
		Success01_01,
		Success01_02,
		Success01_03,
		Success01_04,
		Success02_01,
		Success02_02,
		Success02_03,
		Success02_04,
		Success02_05,
		Success03_01,
		Success03_02,
		Success03_03,
		Success03_04,
		Success03_05,
		Success03_06,
		SuccessCnt01,
		SuccessCnt02,
		SuccessCnt03,
		SuccessCnt04,
		SuccessCnt05,
		SuccessCnt06,
		SuccessMsg01,
		SuccessMsg02,
		Result01,
		Result02,
		Result03,
		Wait01,
		GameEnd,
		TheEnd,
		Non,
	}


	/// <summary>
	/// MAX_BOLT must be at least the largest entry of boltCounts, because it sizes the second
	/// dimension of the per-round arrays.
	/// </summary>
	public const int MAX_COUNT = 3;
	private const int MAX_BOLT = 6;
	
	/// <summary>
	/// Seconds without a new dialog before Wait01 is shown during a question.
	/// </summary>
	private const float NEXT_WAITTIME = 10.0f;
	private const int SUCCESS_MAX = 3;
	private const float SCALE_RATE = 1.1f;
	
	public SCENE_TYPE 	sceneType = SCENE_TYPE.Non;
	public GameObject[] DialogData;
	public Camera		GameCarema;
	public GameObject[] UiBolts01;
	public GameObject[] UiBolts02;
	public GameObject[] UiBolts03;

	public GameObject[] Bolts01;
	public GameObject[] Bolts02;
	public GameObject[] Bolts03;

	public AudioSource sndFail;
	public AudioSource sndClick;

	/// <summary>
	/// Filled in Start from the three per-round inspector arrays, indexed [round, bolt]; only the
	/// first boltCounts[round] entries are set.
	/// </summary>
	public GameObject[,] UiBolts = new GameObject[MAX_COUNT, MAX_BOLT];
	public GameObject[,] Bolts = new GameObject[MAX_COUNT, MAX_BOLT];
	
	private int selectIndex = -1;
	/// <summary>
	/// Bolts per round, so round 0 needs 4 placements, round 1 needs 5 and round 2 needs 6.
	/// </summary>
	private int[] boltCounts = new int[MAX_COUNT] { 4, 5, 6 };		//: 나사 갯수.
	/// <summary>
	/// Screen positions from the previous and current frame; MoveObject turns their difference into
	/// a world-space drag offset.
	/// </summary>
	private Vector3 lastMousePosition = Vector3.zero;
	private Vector3 currentMousePosition = Vector3.zero;
	
	private float waitTime = 0.0f;
	private bool isStart_WaitTime = false;
	
	private bool isInputUser = false;
	
	private int SuccessCount;
	
	/// <summary>
	/// False while the current dialog is showing and Update is waiting for it to close. It is set
	/// true once Update reacts, so each dialog triggers only one transition.
	/// </summary>
	private bool isActiveStart;
	
	/// <summary>
	/// Set on mouse down and kept for the whole drag, so MoveObject moves the object picked at the
	/// start. hit2 holds the latest hover or drop target.
	/// </summary>
	private RaycastHit hit;
	private RaycastHit hit2;
	
	private bool isMove = false;
	/// <summary>
	/// Zero-based hole index parsed from the last collision box name; -1 when none is known.
	/// </summary>
	private int selectBoltholeIndex = -1;
	
	/// <summary>
	/// Rest positions and original scales for every bolt and hole, used to snap back after a failed
	/// drop and to undo scale tweens.
	/// </summary>
	private Vector3[,] posUiBolts;
	private Vector3[,] scaleUiBolts;
	private Vector3[,] scaleBolts;
	
	/// <summary>
	/// One flag per round, set when that round has been chosen, so no round is played twice.
	/// </summary>
	private bool[] isActiveBolts;
	private int BoltIndex;
	
	
	/// <summary>
	/// Copies the inspector arrays into the 2D arrays, records each object's starting position and
	/// scale, and schedules the first round.
	/// </summary>
	void Start()
	{
		isInputUser = false;
		isActiveStart = true;
		isStart_WaitTime = true;
		
		isMove = false;
		
		selectIndex = -1;
		
		SuccessCount = 0;
		
		posUiBolts = new Vector3[MAX_COUNT, MAX_BOLT];
		scaleUiBolts = new Vector3[MAX_COUNT, MAX_BOLT];
		scaleBolts = new Vector3[MAX_COUNT, MAX_BOLT];
		
		isActiveBolts = new bool[MAX_COUNT];
		
		for(int i = 0; i < MAX_COUNT; i++)
		{
			for(int j = 0; j < boltCounts[i]; j++)
			{
				Debug.Log("Start i=" + i + " j=" + j);
				
				switch(i)
				{
				case 0:		UiBolts[i, j]  = UiBolts01[j];		Bolts[i, j]  = Bolts01[j];	break;
				case 1:		UiBolts[i, j]  = UiBolts02[j];		Bolts[i, j]  = Bolts02[j];	break;
				case 2:		UiBolts[i, j]  = UiBolts03[j];		Bolts[i, j]  = Bolts03[j];	break;
				}
				
				posUiBolts[i, j]   = UiBolts[i, j].transform.localPosition;
				scaleUiBolts[i, j] = UiBolts[i, j].transform.localScale;
				scaleBolts[i, j]   = Bolts[i, j].transform.localScale;
			}
			
			isActiveBolts[i] = false;
		}
		
		// All rounds are unused here, so SetBoltCount can always find one.
		SetBoltCount(0.1f);
	}
	
	/// <summary>
	/// Moves the dialog chain forward once the current dialog is closed, then handles the drag
	/// input for this frame.
	/// </summary>
	void Update()
	{
		// After the end dialog nothing else runs, and the idle timer is stopped.
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) { isStart_WaitTime = false; return; }
		
		switch(sceneType)
		{
		case SCENE_TYPE.Start01:
		case SCENE_TYPE.Start02:
		case SCENE_TYPE.Start03:
			// The Start dialogs share indices 0 to 2 with BoltIndex, so any of them leads to the
			// common StartMsg.
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				ActiveDialog(SCENE_TYPE.StartMsg, 0.1f);
			}
			break;
			
		case SCENE_TYPE.StartMsg:
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				// Enum arithmetic picks the round's dialog; with BoltIndex 2, Count01 + 2 gives
				// Count03.
				ActiveDialog(SCENE_TYPE.Count01 + BoltIndex, 0.1f);
			}
			break;
		
		case SCENE_TYPE.Count01:
		case SCENE_TYPE.Count02:
		case SCENE_TYPE.Count03:
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				ActiveDialog(SCENE_TYPE.Question01 + BoltIndex, 0.1f);
			}
			break;
			
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
		case SCENE_TYPE.Question03:
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				
				// Rest positions are captured again each time a question reopens, so a failed drop
				// returns the bolt to where it sat when the question began.
				for(int i = 0; i < boltCounts[BoltIndex]; i++)
				{
					posUiBolts[BoltIndex, i] = UiBolts[BoltIndex, i].transform.localPosition;
				}
				
				isInputUser = true;
			}
			break;
			
		case SCENE_TYPE.Success01_01:
		case SCENE_TYPE.Success01_02:
		case SCENE_TYPE.Success01_03:
		case SCENE_TYPE.Success01_04:
		case SCENE_TYPE.Success02_01:
		case SCENE_TYPE.Success02_02:
		case SCENE_TYPE.Success02_03:
		case SCENE_TYPE.Success02_04:
		case SCENE_TYPE.Success02_05:
		case SCENE_TYPE.Success03_01:
		case SCENE_TYPE.Success03_02:
		case SCENE_TYPE.Success03_03:
		case SCENE_TYPE.Success03_04:
		case SCENE_TYPE.Success03_05:
		case SCENE_TYPE.Success03_06:
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				
				//: 성공횟수가 모두 만족됐는지. 만족되지 않았으며 다시.~~
				if(boltCounts[BoltIndex] == SuccessCount)
				{
					ActiveDialog(SCENE_TYPE.Result01 + BoltIndex, 1.0f);
				}
				else
				{
					// Not all bolts are placed yet, so the state returns to the question without
					// showing a dialog. Input stays enabled because IsSelected disables it only on
					// the last bolt.
					sceneType = SCENE_TYPE.Question01 + BoltIndex;
				}
			}
			break;
			
		case SCENE_TYPE.Result01:
		case SCENE_TYPE.Result02:
		case SCENE_TYPE.Result03:
			if(isActiveStart == false && DialogData[(int)sceneType].activeSelf == false)
			{
				isActiveStart = true;
				
				bool isNotActiveBolt = false;

				// Checks whether any round is still unchosen: if so, the next random round starts
				// after 1.5 seconds; otherwise the end dialog is shown.
				for(int i=0; i<isActiveBolts.Length; i++)
				{
					if(isActiveBolts[i] == false)
					{
						isNotActiveBolt = true;
					}
				}

				if( isNotActiveBolt == true )
				{
					SetBoltCount(1.5f);
				}
				else
				{
					ActiveDialog(SCENE_TYPE.GameEnd, 0.1f);
				}
			}
			break;
		}
		
		// Both calls return at once unless isInputUser is set, which happens only in the question
		// branch above.
		CheckInput();
		MoveObject();
	}
	
	/// <summary>
	/// Counts idle time in fixed steps. ActiveDialog resets the timer, so the count restarts at
	/// every dialog, but only question scenes act when it reaches the limit.
	/// </summary>
	void FixedUpdate()
	{
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) { isStart_WaitTime = false; return; }
		
		if(isStart_WaitTime == true)
		{
			waitTime += Time.fixedDeltaTime;
			
			if(waitTime >= NEXT_WAITTIME)
			{
				// Wait01 leaves sceneType unchanged, so the question stays active beneath it.
				switch(sceneType)
				{
				case SCENE_TYPE.Question01:
				case SCENE_TYPE.Question02:
				case SCENE_TYPE.Question03:
					ActiveDialog(SCENE_TYPE.Wait01);
					break;
				}
				
				waitTime = 0.0f;
			}
		}
	}
	
	/// <summary>
	/// Picks a random round not yet played, marks it used, resets the success count and shows that
	/// round's Start dialog after the delay. The loop only ends once an unused round is found, so
	/// callers use it only while one remains.
	/// </summary>
	private void SetBoltCount(float delay)
	{
		BoltIndex = 0;
		SuccessCount = 0;

		bool isBoltCountOKBreak = false;

		do
		{
			// The integer Random.Range excludes its upper bound, so this yields 0, 1 or 2.
			BoltIndex = Random.Range(0, MAX_COUNT);
			
			if( isActiveBolts[BoltIndex] == false )
			{
				isBoltCountOKBreak = true;
			}
		}
		while(isBoltCountOKBreak == false);

		isActiveBolts[BoltIndex] = true;

		// Start01 to Start03 are 0 to 2, so the round index casts directly to its start scene.
		ActiveDialog((SCENE_TYPE)BoltIndex, delay);
	}
	
	/// <summary>
	/// On press, picks up a bolt of the current round; on release, decides whether it landed on a
	/// hole.
	/// </summary>
	private void CheckInput()
	{
		if(isInputUser == false) return;
		
		if(isMove == false && Input.GetMouseButtonDown(0))
		{
			Ray ray = GameCarema.ScreenPointToRay(Input.mousePosition);
			
			//: 마우스로 오브젝트를 선택.
			if(Physics.Raycast(ray, out hit))
			{
				// Ignores clicks while the game is paused by a zero time scale.
				if(Time.timeScale == 0.0f) return;
				
				if(hit.transform.gameObject.CompareTag("TargetPoint"))
				{
					int i = 0;
					
					// Only bolts belonging to the current round can be picked, even if another
					// round's bolt carries the same tag.
					for(i = 0; i < boltCounts[BoltIndex]; i++)
					{
						if(UiBolts[BoltIndex, i] == hit.transform.gameObject)
						{
							sndClick.Play();

							Debug.Log("CheckInput :: Number = " + i);
							
							//: 충돌체 off
							hit.transform.gameObject.GetComponent<MeshCollider>().enabled = false;
							
							//: 선택한 UI 객체 설정.
							selectIndex = i;
							
							// Both positions start equal, so the first MoveObject step moves the
							// bolt by zero.
							lastMousePosition = Input.mousePosition;
							currentMousePosition = Input.mousePosition;
							
							isMove = true;
							
							break;
						}
					}
				}
			}
		}
		
		// The bolt's mesh collider was disabled on press, so this ray can reach the collision box
		// beneath the dragged bolt.
		if(isMove == true && Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			//: 마우스로 오브젝의 위치를 선택.
			if(Physics.Raycast(ray, out hit2))
			{
				if(hit2.transform.gameObject.CompareTag("CollisionBox"))
				{
					//: 맞았다.
					IsSelected(true);
				}
				else
				{
					//: 못맞췄다. 원상복귀.
					IsSelected(false);
				}
			}
			else
			{
				//: 못맞췄다. 원상복귀.
				IsSelected(false);
			}
			
			isMove = false;
			
			// Clears any hover highlight whatever the drop result.
			ActiveScaleCollisionBox(false);
			ActiveScaleTargetPoint(false);
		}
	}
	
	/// <summary>
	/// Applies a drop: on success the bolt is consumed, the hole is closed and the success dialog
	/// is shown; on failure the bolt is restored to its rest position.
	/// </summary>
	private void IsSelected(bool isCollsionBox)
	{
		if(isCollsionBox == true)
		{
			// Hides the placed bolt, which also makes ActiveScaleTargetPoint and ActiveScale skip
			// it.
			UiBolts[BoltIndex, selectIndex].SetActive(false);		//: 나사 비우금.
			
			// Disables the hole's collider so no other bolt can be dropped into it.
			hit2.transform.GetComponent<BoxCollider>().enabled = false;		//: 충돌체 비활성화.

			Debug.Log("IsSelected :: True :  CollisonBox hit2="+hit2.transform.name);
			
			if(IsSelectedBoltHollIndex(hit2.transform.gameObject) == false) return;
			
			// SuccessCount is raised before ActiveDialog runs, so the first placement shows
			// SuccessCnt01 (SuccessCnt01 + 1 - 1).
			SuccessCount++;
			
			//: 모두 성공했으면. 그만 활성화.
			if(boltCounts[BoltIndex] == SuccessCount)
			{
				isInputUser = false;
			}
			
			Debug.Log("IsSelected :: True");
			
			// The hole index offsets into the round's success block; hole index 2 in round 1 gives
			// Success02_03.
			switch(BoltIndex)
			{
			case 0:		ActiveDialog(SCENE_TYPE.Success01_01 + selectBoltholeIndex);		break;
			case 1:		ActiveDialog(SCENE_TYPE.Success02_01 + selectBoltholeIndex);		break;
			case 2:		ActiveDialog(SCENE_TYPE.Success03_01 + selectBoltholeIndex);		break;
			}
		}
		else
		{
			// The mesh collider is turned back on so the bolt can be picked again.
			sndFail.Play();
			
			//: 나사의 충돌체 다시 활성화.
			UiBolts[BoltIndex, selectIndex].GetComponent<MeshCollider>().enabled = true;
			
			//: 나사의 원상 복귀.
			UiBolts[BoltIndex, selectIndex].transform.localPosition = posUiBolts[BoltIndex, selectIndex];
		}
	}
	
	/// <summary>
	/// Drags the picked object by the world offset between the last two mouse positions at the
	/// bolt's screen depth, then highlights a hole if the pointer is over one.
	/// </summary>
	private void MoveObject()
	{
		if(isInputUser == false) return;
		
		//: 선택된 오브젝트 움직이기.
		if(isMove == true)
		{
			//: 선택한 객체 움직이기.
			hit.transform.position += GameCarema.ScreenToWorldPoint(new Vector3(currentMousePosition.x, 
																				currentMousePosition.y, 
																				GameCarema.WorldToScreenPoint(UiBolts[BoltIndex, selectIndex].transform.position).z)) - 
									  GameCarema.ScreenToWorldPoint(new Vector3(lastMousePosition.x, 
																				lastMousePosition.y, 
																				GameCarema.WorldToScreenPoint(UiBolts[BoltIndex, selectIndex].transform.position).z));
			
			// Positions are shifted after the move, so each frame applies the mouse motion
			// recorded up to the previous frame.
			lastMousePosition = currentMousePosition;
			currentMousePosition = Input.mousePosition;						
			
			//그 아래의 벽이 선택이 되는지 검사.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			//: 마우스로 오브젝의 위치를 선택.
			if(Physics.Raycast(ray, out hit2))
			{
				// A box whose name does not yield a hole index leaves the highlight unchanged.
				if(hit2.transform.gameObject.CompareTag("CollisionBox"))
				{
					//: 맞췄다 - 크기를 키워준다.
					if(IsSelectedBoltHollIndex(hit2.transform.gameObject) == false) return;
					
					ActiveScaleCollisionBox(true);
					ActiveScaleTargetPoint(true);
				}
				else
				{
					//: 못맞췄다. 원상복귀.
					ActiveScaleCollisionBox(false);
					ActiveScaleTargetPoint(false);
				}
			}
			else
			{
				//: 못맞췄다. 원상복귀.
				ActiveScaleCollisionBox(false);
				ActiveScaleTargetPoint(false);
			}
		}
	}
	
	private void ResetWaitTime()
	{
		waitTime = 0.0f;
	}
	
	//: 나사 구멍의 인덱스 계산.
	private bool IsSelectedBoltHollIndex(GameObject obj)
	{
		// Takes the third underscore-separated part of the name as a one-based number; a third
		// part of "3" gives index 2, and "0" gives -1 and returns false.
		string[] splitName = obj.name.Split('_');
		
		selectBoltholeIndex = -1;
		
		if(splitName[2] != null  && splitName[2] != string.Empty)
		{
			selectBoltholeIndex = System.Int32.Parse(splitName[2]) - 1;
		}
		
		if(selectBoltholeIndex == -1)
		{
			Debug.Log("IsSelected BoltHollIndex  :: selectBoltholeIndex is Null......");
			return false;
		}
		
		return true;
	}
	
	//: 타겟팅 포인트 크기 조절 갯수 조절.
	private bool isNowScaleTarget = false;
	/// <summary>
	/// Pulses the picked bolt while it is over a hole and restores its original scale otherwise.
	/// The flag means each change of state starts only one tween.
	/// </summary>
	private void ActiveScaleTargetPoint(bool isScale)
	{
		if(UiBolts[BoltIndex, selectIndex].activeSelf == false) return;
		
		if(isScale == true)
		{
			if(isNowScaleTarget == false)
			{
				isNowScaleTarget = true;
				// Ping-pong looping makes the bolt swell to 1.1 times its size and back repeatedly
				// until the restore tween below replaces it.
				iTween.ScaleTo(UiBolts[BoltIndex, selectIndex], iTween.Hash("scale", scaleUiBolts[BoltIndex, selectIndex] * SCALE_RATE, "time", 0.2f, "looptype", iTween.LoopType.pingPong, "easytype", iTween.EaseType.easeInOutElastic));
			}
		}
		else
		{
			if(isNowScaleTarget == true)
			{
				isNowScaleTarget = false;
				iTween.ScaleTo(UiBolts[BoltIndex, selectIndex], iTween.Hash("scale", scaleUiBolts[BoltIndex, selectIndex], "time", 0.1f, "looptype", iTween.LoopType.none));
			}
		}
	}

	//: 충돌체의 크기 조절 갯수 조절.
	private bool isNowScale = false;
	/// <summary>
	/// Grows the hovered hole to 1.2 times its recorded scale, or restores it. The isNowScale flag
	/// limits this to one tween per change of state.
	/// </summary>
	private void ActiveScaleCollisionBox(bool isScale)
	{
		// Guards against no parsed hole yet or an empty slot beyond the round's bolt count.
		if(selectBoltholeIndex == -1 || Bolts[BoltIndex, selectBoltholeIndex] == null)
		{
			Debug.Log("ActiveScaleCollisionBox :: Index is Null..... index=" + selectBoltholeIndex);
			return;
		}
		
		if(isScale == true)
		{
			if(isNowScale == false)
			{
				isNowScale = true;
				iTween.ScaleTo(Bolts[BoltIndex, selectBoltholeIndex], iTween.Hash("scale", scaleBolts[BoltIndex, selectBoltholeIndex] * 1.2f, "time", 0.5f, "looptype", iTween.LoopType.none, "easytype", iTween.EaseType.easeInOutElastic));
			}
		}
		else
		{
			if(isNowScale == true)
			{
				isNowScale = false;
				iTween.ScaleTo(Bolts[BoltIndex, selectBoltholeIndex], iTween.Hash("scale", scaleBolts[BoltIndex, selectBoltholeIndex], "time", 0.1f, "looptype", iTween.LoopType.none));
			}
		}
	}
	
	//: 충돌체의 크기 조절 갯수 조절.
	private void ActiveScaleCollisionBox(bool isScale, GameObject collBox, Vector3 scale)
	{
		// Same as the overload above, but for any given object and base scale, and it uses
		// SCALE_RATE instead of 1.2. It shares the isNowScale flag with that overload.
		if(isScale == true)
		{
			if(isNowScale == false)
			{
				isNowScale = true;
				iTween.ScaleTo(collBox, iTween.Hash("scale", scale * SCALE_RATE, "time", 0.5f, "looptype", iTween.LoopType.none, "easytype", iTween.EaseType.easeInOutElastic));
			}
		}
		else
		{
			if(isNowScale == true)
			{
				isNowScale = false;
				iTween.ScaleTo(collBox, iTween.Hash("scale", scale, "time", 0.1f, "looptype", iTween.LoopType.none));
			}
		}
	}

	//: 애니메이션 진행 or 정지.
	private void ActiveScale(bool isScale)
	{
		// Starts or stops the pulsing tween on every still-visible bolt of the current round.
		for(int i = 0; i < boltCounts[BoltIndex]; i++)
		{
			if(UiBolts[BoltIndex, i].activeSelf == false) continue;
			
			if(isScale == true)
			{
				iTween.ScaleTo(UiBolts[BoltIndex, i], iTween.Hash("scale", scaleUiBolts[BoltIndex, i] * SCALE_RATE, "time", 0.2f, "looptype", iTween.LoopType.pingPong, "easytype", iTween.EaseType.easeInOutElastic));
			}
			else
			{
				iTween.ScaleTo(UiBolts[BoltIndex, i], iTween.Hash("scale", scaleUiBolts[BoltIndex, i], "time", 0.1f, "looptype", iTween.LoopType.none));
			}
		}
	}
	
	/// <summary>
	/// Defers a dialog through a coroutine; the public one-argument overload shows it immediately.
	/// </summary>
	private void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	
	private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
	}
	
	//: 다이얼로그 활성화.
	public void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type=" + type);
		
		// The idle timer is stopped and cleared while the dialog is set up, then restarted at the
		// end.
		isStart_WaitTime = false;
		waitTime = 0.0f;
		
		switch(type)
		{
		case SCENE_TYPE.Start01:
		case SCENE_TYPE.Start02:
		case SCENE_TYPE.Start03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.StartMsg:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		
		case SCENE_TYPE.Count01:
		case SCENE_TYPE.Count02:
		case SCENE_TYPE.Count03:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
		case SCENE_TYPE.Question03:
			DialogData[(int)type].SetActive(true);
			// Adding 3 maps Question01 to Question03 onto UI01 to UI03, so the round's bolt panel
			// opens with its question.
			DialogData[(int)type + 3].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.Success01_01:
		case SCENE_TYPE.Success01_02:
		case SCENE_TYPE.Success01_03:
		case SCENE_TYPE.Success01_04:
			DialogData[(int)type].SetActive(true);
			// SuccessCount is already at least 1 here, so this selects the SuccessCnt dialog for
			// the placements made so far.
			DialogData[(int)SCENE_TYPE.SuccessCnt01 + SuccessCount - 1].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.Success02_01:
		case SCENE_TYPE.Success02_02:
		case SCENE_TYPE.Success02_03:
		case SCENE_TYPE.Success02_04:
		case SCENE_TYPE.Success02_05:
			DialogData[(int)type].SetActive(true);
			DialogData[(int)SCENE_TYPE.SuccessCnt01 + SuccessCount - 1].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.Success03_01:
		case SCENE_TYPE.Success03_02:
		case SCENE_TYPE.Success03_03:
		case SCENE_TYPE.Success03_04:
		case SCENE_TYPE.Success03_05:
		case SCENE_TYPE.Success03_06:
			DialogData[(int)type].SetActive(true);
			DialogData[(int)SCENE_TYPE.SuccessCnt01 + SuccessCount - 1].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.Result01:
		case SCENE_TYPE.Result02:
		case SCENE_TYPE.Result03:
			DialogData[(int)type].SetActive(true);
			// The upper bound is exclusive, so +1 lets either SuccessMsg01 or SuccessMsg02 be
			// chosen.
			DialogData[Random.Range((int)SCENE_TYPE.SuccessMsg01, (int)SCENE_TYPE.SuccessMsg02 + 1)].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.Wait01:
			// sceneType and isActiveStart are not changed, so the current question continues after
			// this dialog.
			DialogData[(int)type].SetActive(true);
			break;
			
		case SCENE_TYPE.GameEnd:
			// Moving straight to TheEnd makes Update and FixedUpdate return early from the next
			// frame onward.
			sceneType = SCENE_TYPE.TheEnd;
			DialogData[(int)type].SetActive(true);
			break;
		
		case SCENE_TYPE.TheEnd:
			Debug.Log("Game End~~~~~~~~~~~~~~~");
			break;
		
		case SCENE_TYPE.Non:
			break;
		}
		
		// Restarts idle counting. After the end dialog the early return in FixedUpdate turns it
		// off again.
		isStart_WaitTime = true;
	}
}
