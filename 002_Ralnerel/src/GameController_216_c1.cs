/*
 * Runs a number-hopping game in which two characters jump across six lines of clams, and each line
 * hides exactly one clam carrying that line's number. Guide dialogs and a three-step hand demo
 * play first. SetClam then deals the numbers, and a click on a lit target point starts a chain of
 * iTween callbacks (StartJumpUp, CompleteJumpUp, CompleteJumpDown) that ends in IsRightAnswer. A
 * right pick shows a success dialog; a wrong one bounces the characters back to where the hop
 * began. Update moves sceneType forward once the current dialog object has been deactivated, and
 * FixedUpdate shows an idle dialog after ten seconds without a new one.
 */
using UnityEngine;
using System.Collections;

public class GameController_216_c1 : MonoBehaviour 
{
	/// <summary>
	/// Values double as indices into DialogData, for example Success01 is 3, Fail01 is 9, Wait is
	/// 12 and TheEnd is 15, so DialogData needs an entry for every value passed to ActiveDialog
	/// that shows a dialog.
	/// </summary>
	public enum SCENE_TYPE
	{
		Guide01,
		Guide02,

		Start01,
		
		Success01,
		Success02,
		Success03,
		Success04,
		Success05,
		Success06,

		Fail01,
		Fail02,
		Fail03,

		Wait,
		Wait2,

		GameEnd,
		TheEnd,

		Non,
	}

	/// <summary>
	/// Values index SoundData, so Success uses slot 0 and Complete uses slot 4.
	/// </summary>
	public enum SOUND_TYPE
	{
		Success,
		Fail,
		ClamFall,
		Jump,
		Complete,

		Non,
	}

	/// <summary>
	/// Marks that no clam is selected in nowClamIndex, and means every slot when passed to
	/// CheckTouchWait.
	/// </summary>
	private const int ALL_INDEX 	= -1;
	private const float NEXT_WAITTIME = 10f;

	/// <summary>
	/// Each clam has children named clam_number_01 to clam_number_08, so clam numbers range from 1
	/// to NUMBER_MAX.
	/// </summary>
	private const int NUMBER_MAX = 8;

	public GameObject MainCamera;
	public GameObject Pritevio;
	public GameObject Boots;

	public GameObject[] Clams;
	/// <summary>
	/// Indexed as [clam index, number - 1] and filled once by SetClamChildren during Start.
	/// </summary>
	public GameObject[,] clamChildren;

	public GameObject EffHandTouch;
	public GameObject effectClear;
	public GameObject effectTouchWait;

	public GameObject[] DialogData;
	public GameObject[] SoundData;

	public SCENE_TYPE sceneType		= SCENE_TYPE.Non;

	public Transform EndPoint;

	// 클립이 위치한 도로별 클립 갯수
	private int[] clamNumbers;

	/// <summary>
	/// DisalbeCollider sets this to the number child of a wrongly picked clam.
	/// </summary>
	public GameObject ShakeObject;

	public float JumpHeight 		= 0.7f;

	public SOUND_TYPE soundType 	= SOUND_TYPE.Non;

	/// <summary>
	/// Holds one waiting effect per clam of the current line; three slots cover the longest line in
	/// clamMaxLine.
	/// </summary>
	private GameObject[] touchWaits = new GameObject[3];

	// 한줄에 있는 클립 갯수
	private int[] clamMaxLine		= new int[]{ 2, 3, 2, 3, 2, 3 };

	// 도라의 이전 위치
	private Vector3 posPritevioPrev = Vector3.zero;
	/// <summary>
	/// Both are captured at each forward takeoff and raised by a backward jump, so a failed hop
	/// returns to where the last hop began.
	/// </summary>
	private Vector3 posBootsPrev = Vector3.zero;

	private Vector3 angleOrg	= new Vector3(0f, 90f, 0f);
	private Vector3 angleBack	= new Vector3(0, 270f, 0f);

	/// <summary>
	/// Forward-jump targets, copied from the clicked number child's position and then raised in
	/// StartJumpUp.
	/// </summary>
	private Vector3 posMovePritevio = Vector3.zero;
	private Vector3 posMoveBoot = Vector3.zero;

	// 유저가 클릭해서 도라가 뛰어넘은 클립의 인덱스 값
	private int nowClamIndex		= ALL_INDEX;

	/// <summary>
	/// One hand position per demo step; the array length sets how many steps NextHandStep runs.
	/// </summary>
	private Vector3[] posHands		= new Vector3[]
	{ new Vector3(-2.5f, 1.5f, -1f), new Vector3(-0.9f, 2f, -0.9f), new Vector3(0.6f, 2.2f, -0.5f) };

	/// <summary>
	/// Gates CheckInput; it is cleared while a jump or dialog is in progress.
	/// </summary>
	private bool isInputUser;
	private float waitTime 			= 0;
	private bool isStart_WaitTime;

	/// <summary>
	/// Kept as a field because CompleteJumpDown reads hit.transform.parent after the tweens end, so
	/// it must still hold the clicked target.
	/// </summary>
	private RaycastHit hit;

	/// <summary>
	/// ActiveDialog sets this to false when it shows a guide, start or success dialog; Update sets
	/// it back to true when it reacts, so each closed dialog is handled only once.
	/// </summary>
	private bool isActiveStart 		= false;

	private bool isAutoGuide		= false;
	/// <summary>
	/// Number of lines cleared, which is also the index of the line in play; reaching 6 selects the
	/// final long jump.
	/// </summary>
	private int SuccessCount		= 0;

	private int handStep				= 0;
	private bool isNowActiveHand	= false;

	private float jumpTime;

	// Use this for initialization
	void Start () 
	{
		// ActiveDialog sets isActiveStart back to false when it shows Guide01. SetClamChildren
		// must run before SetClam can use clamChildren.
		isInputUser 			= false;

		isActiveStart 			= true;
		isStart_WaitTime		= true;

		SuccessCount			= 0;

		nowClamIndex			= ALL_INDEX;
		isAutoGuide				= false;
		SetClamChildren ();

		ActiveDialog (SCENE_TYPE.Guide01);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Both end states stop the idle timer and skip all scene handling and input.
		if( sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd )
		{
			isStart_WaitTime = false;
			return;
		}

		// Called every frame, but StartAutoGuide only acts while isNowActiveHand is set.
		if( isAutoGuide == true)
			StartAutoGuide();

		switch( sceneType )
		{
			// 가이드 다이얼로그
			case SCENE_TYPE.Guide01:
				// Reacts only after the dialog object has been deactivated; code in this class
				// only ever activates dialogs.
				if( !isActiveStart && !DialogData[(int)sceneType].activeSelf)
				{
					isActiveStart = true;
					ActiveDialog( SCENE_TYPE.Guide02 );
				}
				break;
			case SCENE_TYPE.Guide02:
				if( !isActiveStart && !DialogData[(int)sceneType].activeSelf)
				{
					isActiveStart = true;
					// Closing Guide02 starts the hand demo, and Wait keeps this switch idle in the
					// meantime.
					sceneType = SCENE_TYPE.Wait;
					isAutoGuide = isNowActiveHand = true;
				}
				break;
			case SCENE_TYPE.Start01:
				if( !isActiveStart && !DialogData[(int)sceneType].activeSelf)
				{
					// 시작
					isInputUser = true;
					isActiveStart = true;

					sceneType = SCENE_TYPE.Wait;

					// Re-shows the touch-wait effects that SetClam's call to CheckTargetPoint
					// created.
					CheckTouchWait(true, ALL_INDEX);
				}
				break;
			case SCENE_TYPE.Success01:
			case SCENE_TYPE.Success02:
			case SCENE_TYPE.Success03:
			case SCENE_TYPE.Success04:
			case SCENE_TYPE.Success05:
			case SCENE_TYPE.Success06:
				// During the demo the success dialogs are only illustrations, so switching to Wait
				// and returning skips the success counting below.
				if( isAutoGuide == true )
				{
					sceneType = SCENE_TYPE.Wait;
					return;
				}

				if( !isActiveStart && !DialogData[(int)sceneType].activeSelf)
				{
					isActiveStart = true;

					// When Success06 closes, SuccessCount reaches 6 before GameEnd starts the
					// final jump, which selects StartJumpUp's long-jump branch.
					if(sceneType == SCENE_TYPE.Success06)
					{
						// 게임 종료
						SuccessCount++;
						ActiveDialog(SCENE_TYPE.GameEnd);
					} 
					else
					{
						SuccessCount++;
						CheckTargetPoint(true);
						CheckTouchWait(true, ALL_INDEX);

						isInputUser = true;
						sceneType = SCENE_TYPE.Wait;
					}
				}
				break;
		}

		if( isInputUser == true )
			CheckInput();
	}

	void FixedUpdate()
	{
		if( sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd )
		{
			isStart_WaitTime = false;
			return;
		}

		if( isStart_WaitTime == true )
		{
			waitTime += Time.fixedDeltaTime;

			if(waitTime >= NEXT_WAITTIME)
			{
				// Random.Range with ints excludes the upper bound, so this picks enum value 12 or
				// 13, which is Wait or Wait2; sceneType itself is left as it is.
				SCENE_TYPE idleType = (SCENE_TYPE) Random.Range(12, 14);
				// ActiveDialog also resets waitTime and restarts the timer.
				ActiveDialog( idleType  );
				waitTime = 0f;
			}
		}
	}

	void StartAutoGuide()
	{
		if (isNowActiveHand == true) {
			isNowActiveHand = false;

			// handStep 0 to 2 selects both the hand position and the dialog, Success01 to
			// Success03.
			EffHandTouch.transform.position = posHands[handStep];
			StartCoroutine (ActiveEffHand_Touch (0.01f));

			ActiveDialog( SCENE_TYPE.Success01 + handStep);
			StartCoroutine(NextHandStep(1f));
		}
	}

	IEnumerator NextHandStep ( float delay )
	{
		yield return new WaitForSeconds (delay);

		DeActiveEffHand_Touch ();
		yield return new WaitForSeconds (0.5f);

		// With three hand positions, steps 0, 1 and 2 run; after step 2 the demo ends.
		if ( handStep < (posHands.Length - 1) )
		{
			handStep ++;
			isNowActiveHand = true;
		} 
		else 
		{
			isAutoGuide = isNowActiveHand = false;
			// Resets the play state and deals the clams before Start01 is shown through the
			// delayed overload.
			SuccessCount = 0;
			nowClamIndex = ALL_INDEX;

			SetClam();
			ActiveDialog(SCENE_TYPE.Start01, 0f);
		}

	}

	void FinishedMoveHand()
	{
		ActiveDialog( SCENE_TYPE.Success01 + handStep);
		handStep ++;
	}

	void CheckInput ()
	{
		if( Input.GetMouseButtonDown(0) )
		{
			// Uses Camera.main rather than the MainCamera field.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				DeActiveEffHand_Touch();

				// While the game is paused, a click hides the hand and does nothing else.
				if( Time.timeScale == 0 )
					return;

				// A tagged target point's parent is a clam_number child, and its grandparent is
				// one of the entries in Clams.
				if( hit.transform.gameObject.CompareTag("TargetPoint"))
				{
					// Input stays off until the jump chain ends.
					isInputUser = false;

					Debug.Log ("CheckInput :: Ray hit object=" + hit.transform.parent.name +
								" pos=" + hit.transform.parent.position + 
								" localPos=" + hit.transform.parent.localPosition);

					// Both characters aim at the same point; StartJumpUp offsets the boots.
					posMovePritevio = hit.transform.parent.position;
					posMoveBoot = hit.transform.parent.position;

					int i = 0;
					// The search sets nowClamIndex, which DisalbeCollider uses for the shake and
					// IsRightAnswer uses for the fall.
					for(i=0; i< Clams.Length; i++)
					{
						if( Clams[i] == hit.transform.parent.parent.gameObject )
						{
							Debug.Log ("CheckInput :: nowClamIndex = " + nowClamIndex);
							nowClamIndex = i;
							StartJumpUp(true);
							break;
						}
					}

					if( i == Clams.Length )
					{
						nowClamIndex = ALL_INDEX;
					}
				}
			}
		}
	}

	void StartJumpUp(bool isFront)
	{
		if (isFront == true) 
		{
			// A normal hop: with JumpHeight 0.7 and a target at y 1.0, the peak is at y 1.7, and
			// the boots are also shifted 0.4 along x.
			if (SuccessCount < 6)
			{
				// 뛰어넘는 높이 
				posMovePritevio.y += JumpHeight;
				posMoveBoot.y += JumpHeight;
				posMoveBoot.x += 0.4f;

				posPritevioPrev = Pritevio.transform.position;
				posBootsPrev = Boots.transform.position;

				jumpTime = 0.5f;
			}
			else
			{
				// The final jump goes past the last line toward EndPoint's z, with a lower arc and
				// a duration of one second.
				posMovePritevio.y += JumpHeight - 0.06f;
				posMovePritevio.x += 3f;
				posMovePritevio.z = EndPoint.transform.position.z;

				posMoveBoot.y += JumpHeight - 0.06f;
				posMoveBoot.x += 3.4f;
				posMoveBoot.z = EndPoint.transform.position.z;

				posPritevioPrev = Pritevio.transform.position;
				posBootsPrev = Boots.transform.position;

				jumpTime = 1f;
			}

			Debug.Log ("StartJumpUp :: SuccessCount = " + SuccessCount + " posMovePritevio=" + posMovePritevio);

			// Only Pritevio's tween carries the oncomplete callback, so the chain follows Pritevio
			// while Boots moves in parallel for the same time.
			iTween.MoveTo (Pritevio, 
							iTween.Hash ( "position", posMovePritevio,
							             "time", jumpTime,
							             "looptype", iTween.LoopType.none,
							             "easetype", iTween.EaseType.linear,

							             "oncomplete", "CompleteJumpUp",
							             "oncompleteparams", isFront,
							             "oncompletetarget", gameObject));

			iTween.MoveTo (Boots, 
							iTween.Hash ( "position", posMoveBoot,
							             "time", jumpTime,
							             "looptype", iTween.LoopType.none,
							             "easetype", iTween.EaseType.linear));

			// DontRequireReceiver means no error is raised if neither object has an ActionStart
			// method.
			Pritevio.SendMessage ("ActionStart", 0f, SendMessageOptions.DontRequireReceiver);
			Boots.SendMessage ("ActionStart", 0f, SendMessageOptions.DontRequireReceiver);

			ActiveSound (SOUND_TYPE.Jump);
		} 
		else 
		{
			// 정답을 못 뛰어 넘었을 경우 도라가 원래 보고 있던 방향으로 돌아가서 착지하도록 한다
			iTween.RotateTo(Pritevio, angleBack, 0.2f);
			iTween.RotateTo(Boots, angleBack, 0.2f);

			// CompleteJumpUp later subtracts the same amount, so the landing is at the original
			// height: with JumpHeight 0.7 that is up 0.6, then down 0.6.
			posPritevioPrev.y 	+= (JumpHeight - 0.1f);
			posBootsPrev.y 	+= (JumpHeight - 0.1f);

			// The 0.2 second delay lets the 0.2 second turn finish first; the sound and
			// ActionStart are delayed by the same amount.
			iTween.MoveTo (Pritevio, 
			               iTween.Hash ( "position", posPritevioPrev,
			            				"time", 0.5f,
			            	 			"delay", 0.2f,
			            	  			"looptype", iTween.LoopType.none,
			            	   			"easetype", iTween.EaseType.linear,
			                            
			                             "oncomplete", "CompleteJumpUp",
			                             "oncompleteparams", isFront,
			                             "oncompletetarget", gameObject));

			iTween.MoveTo (Boots, 
								iTween.Hash ( "position", posBootsPrev,
								             "time", 0.5f,
								             "delay", 0.2f,
								             "looptype", iTween.LoopType.none,
								             "easetype", iTween.EaseType.linear));

			Pritevio.SendMessage ("ActionStart", 0.2f, SendMessageOptions.DontRequireReceiver);
			Boots.SendMessage ("ActionStart", 0.2f, SendMessageOptions.DontRequireReceiver);

			ActiveSound (SOUND_TYPE.Jump, 0.2f);
		}

	}

	void CompleteJumpUp(bool isFront)
	{
		if (isFront == true) 
		{
			// Uses the same duration as StartJumpUp so both halves of the jump take equal time.
			if (SuccessCount < 6)
			{
				jumpTime = 0.5f;
			}
			else
			{
				jumpTime = 1f;
			}

			// Lands 0.1 above the target. On the final jump the peak was raised by only JumpHeight
			// - 0.06, so the landing is 0.04 above the starting y.
			iTween.MoveTo (Pritevio, iTween.Hash ( "y", posMovePritevio.y - JumpHeight + 0.1f,
			                                  "time", jumpTime,
			                                  "looptype", iTween.LoopType.none,
			                                  "easetype", iTween.EaseType.linear,

			                                  "oncomplete", "CompleteJumpDown",
			                                  "oncompleteparams", isFront,
			                                  "oncompletetarget", gameObject));

			iTween.MoveTo (Boots, 
			                            iTween.Hash ( "y", posMoveBoot.y - JumpHeight + 0.1f, 
			                             "time", jumpTime,
			                             "looptype", iTween.LoopType.none,
			                             "easetype", iTween.EaseType.linear));
		} 
		else 
		{
			// Returns to the y the character had before the failed hop.
			iTween.MoveTo (Pritevio, iTween.Hash ( "y", posPritevioPrev.y - (JumpHeight - 0.1f),
			                                  "time", 0.5f,
			                                  "looptype", iTween.LoopType.none,
			                                  "easetype", iTween.EaseType.linear,
			                                  
			                                  "oncomplete", "CompleteJumpDown",
			                                  "oncompleteparams", isFront,
			                                  "oncompletetarget", gameObject));

			iTween.MoveTo (Boots, 
			                            iTween.Hash ( "y", posBootsPrev.y - (JumpHeight - 0.1f), 
												"time", 0.5f,
			                             "looptype", iTween.LoopType.none,
			                             "easetype", iTween.EaseType.linear));
		}

	}

	void CompleteJumpDown(bool isFront)
	{
		if (isFront == true) 
		{
			if (SuccessCount < 6)
			{
				// After the final jump (SuccessCount 6) nothing more happens here; the ending runs
				// through the dialogs.
				IsRightAnswer (hit.transform.parent.gameObject);
			}
		}
		else
		{
			iTween.RotateTo(Pritevio, angleOrg, 0.2f);
			iTween.RotateTo(Boots, angleOrg, 0.2f);
			// Input returns only after the characters have landed back following a wrong answer.
			isInputUser = true;
		}
	}

	void IsRightAnswer(GameObject clam)
	{
		// A name such as clam_number_03 splits into clam, number and 03, which parses to 3; the
		// names come from SetClamChildren's format.
		string[] clamName = clam.name.Split('_');
		int value = -1;

		if (clamName[2] != null && clamName[2] != string.Empty) 
		{
			value = int.Parse ( clamName[2] );

			if (value - 1 == SuccessCount) 
			{
				// 정답이면 카메라가 이동하고 성공 다이얼로그가 나오고 성공 효과음이 간다
				Debug.Log ("Right Answer!!~~~~");
				ActiveSound (SOUND_TYPE.Success);
				DisalbeCollider (true);

				// ActiveDialog sets sceneType; Update counts the success when this dialog closes.
				ActiveDialog( SCENE_TYPE.Success01 + SuccessCount );

				// 카메라 이동
				if (SuccessCount < 4) 
				{
					// The camera pans 1 unit for each of the first four lines and 1.5 units for
					// the last two.
					iTween.MoveTo (MainCamera, 
					               iTween.Hash ( "x", MainCamera.transform.position.x + 1f,
					             "time", 0.5f,
					             "looptype", iTween.LoopType.none,
					             "easetype", iTween.EaseType.linear));
				} 
				else 
				{
					iTween.MoveTo (MainCamera, 
					               iTween.Hash ( "x", MainCamera.transform.position.x + 1.5f,
					             "time", 0.5f,
					             "looptype", iTween.LoopType.none,
					             "easetype", iTween.EaseType.linear));
				}
			}
			else 
			{
				// 틀렸다면 실패 유형의 다이얼로그가 나오고 정답을 뛰어넘기 전의 자리로 다시 돌아간다
				ActiveSound (SOUND_TYPE.Fail);
				DisalbeCollider (false);

				// Random.Range(9, 12) returns 9 to 11, which is Fail01 to Fail03; fail dialogs
				// leave sceneType unchanged.
				ActiveDialog ((SCENE_TYPE)Random.Range(9, 12));

				StartJumpUp (false);

				// After a 1.5 second delay the picked clam sinks 2 units over one second;
				// FallDownClam only logs.
				iTween.MoveTo (Clams[nowClamIndex], 
					               iTween.Hash ( "y", Clams[nowClamIndex].transform.position.y - 2f,
								"time", 1f,
								"delay", 1.5f,

								"looptype", iTween.LoopType.none,
								"easetype", iTween.EaseType.linear,
								"oncomplete", "FallDownClam",
								"oncompletetarget", gameObject));
			}
		}
	}

	// 클립이 떨어지는 모션을 표현하기 위한 함수
	void FallDownClam()
	{
		Debug.Log ("FallDownClam : index = " + nowClamIndex);
	}

	void SetClamChildren()
	{
		// Every clam needs all eight numbered children, because a failed FindChild makes
		// .gameObject throw.
		clamChildren = new GameObject[Clams.Length, NUMBER_MAX];
		for (int i=0; i<Clams.Length; i++) 
		{
			for (int j=0; j<NUMBER_MAX; j++) 
			{
				clamChildren [i, j] = Clams [i].transform.FindChild (string.Format ("clam_number_{0:D2}", j + 1)).gameObject;
				Debug.Log ("clamChildren[" + i + "][" + j + "]=" + clamChildren[i, j]);
			}
		}
	}

	void SetClam()
	{
		// clamMaxLine sums to 15, so Clams must hold at least 15 entries, ordered line by line.
		clamNumbers = new int[ Clams.Length ];

		int index = 0;
		int number = 0;
		int i = 0;
		int j = 0;

		for (i=0; i<clamMaxLine.Length; i++) 
		{
			// 한 줄 안에서 정답 클립의 위치를 정함
			number = Random.Range (index, index + clamMaxLine[i]);
		
			for (j=index; j<index + clamMaxLine[i]; j++) 
			{
				// 정답 클립에는 줄 순서의 숫자를 지정함
				if( j == number )
					clamNumbers[j] = i + 1;
				else
				{
					bool isValid = false;
					int value;

					// The loop always ends, because six values remain allowed in every line and at
					// most two distractors are needed.
					do
					{
						// 무조건 1 ~ 8 사이의 값만 나옴
						value = Random.Range(1, NUMBER_MAX + 1);
						
						// 현재 정답과 다음 정답 숫자는 제외하고, 같은 줄에 이미 나온 숫자인지 체크함
						if( value != i + 1 && value != i + 2 )
						{
							int k = index;
							for(; k<j; k++)
							{
								if( value == clamNumbers[k] )
									break;
							}
							
							if( k == j )
								isValid = true;
						}
					} while( isValid == false );
					
					clamNumbers[j] = value;
				}
				
				Debug.Log ("SetClam : clamNumbers[" + j + "]=" + clamNumbers[j]);
			}		
			index += clamMaxLine[i];
		}

		// 클립의 숫자에 따라 클립을 활성화함
		for (i=0; i<Clams.Length; i++) 
		{
			// Turns on only the child that matches the clam's number, together with its target
			// point (child 1); every other child is turned off.
			for (int j2=0; j2<NUMBER_MAX; j2++) 
			{
				if( clamNumbers[i] == j2 + 1 )
				{
					clamChildren[i, j2].SetActive(true);
					clamChildren[i, j2].transform.GetChild(1).gameObject.SetActive(true);
				}
				else
				{
					clamChildren[i, j2].SetActive(false);
					clamChildren[i, j2].transform.GetChild(1).gameObject.SetActive(false);
				}
			}
		}
		// Lights the targets of line SuccessCount, which is 0 after the demo reset.
		CheckTargetPoint (true);
	}

	// 클립의 클릭 점을 활성화함
	void CheckTargetPoint(bool isActive)
	{
		int index = 0;

		// Destroys the previous line's wait effects before new ones are created.
		CheckTouchWait(false, ALL_INDEX);

		for (int i=0; i<clamMaxLine.Length; i++) 
		{
			int max = index + clamMaxLine[i];
			for(int j=index; j<max; j++)
			{
				// Only the line at index SuccessCount gets its target points switched on.
				if( SuccessCount == i )
				{
					clamChildren[j, clamNumbers[j] - 1].transform.GetChild(1).gameObject.SetActive(isActive);
					if( isActive == true )
					{
						// Slot j - index is the clam's position within its line, 0 to 2, which
						// matches the j computed in DisalbeCollider.
						touchWaits[j - index] = Instantiate( effectTouchWait, clamChildren[j, clamNumbers[j] - 1].transform.position,
				                                   	Quaternion.identity) as GameObject;	
				 	}
				}
				else
					clamChildren[j, clamNumbers[j] - 1].transform.GetChild(1).gameObject.SetActive(false);
			}
			index += clamMaxLine[i];
		}
	}

	void CheckTouchWait(bool isActive, int index)
	{
		if (isActive == true) 
		{
			if( index == ALL_INDEX )
			{
				// Slots that were never filled are skipped.
				for(int i=0;i < touchWaits.Length; i++)
				{
					if( touchWaits[i] != null )
						touchWaits[i].SetActive(true);
				}
			}
			else
				touchWaits[index].SetActive(true);
		}
		else
		{
			if( index == ALL_INDEX )
			{
				for(int i=0;i < touchWaits.Length; i++)
				{
					if( touchWaits[i] != null )
						DestroyObject(touchWaits[i]);
				}
			}
			else
				touchWaits[index].SetActive(false);
		}
	}

	void DisalbeCollider(bool isAlldisable)
	{
		// True hides every target point after a right answer; false shakes the wrongly picked
		// clam.
		if (isAlldisable == true) 
		{
			CheckTargetPoint(false);
		}
		// 정답이 아니라면
		else 
		{
			// 한줄의 첫번째 클립 인덱스 값을 구함
			int index = 0;

			for (int i=0; i<clamMaxLine.Length; i++) 
			{
				if( i == SuccessCount )
					break;

				index += clamMaxLine[i];
			}

			// 선택한 클립이 흔들리도록 함
			int j = 0;
			// j counts the clams ahead of the picked one in the line, so it is the touchWaits slot
			// that CheckTargetPoint used for that clam.
			for (int i=index; i<index + clamMaxLine[SuccessCount]; i++) 
			{
				if( i == nowClamIndex )
				{
					ShakeObject = clamChildren[i, clamNumbers[i] - 1];
					ActiveSound( SOUND_TYPE.ClamFall, 0 );
					clamChildren[i, clamNumbers[i] - 1].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
					// Child 1 is the target point, so the wrong clam can no longer be clicked.
					clamChildren[i, clamNumbers[i] - 1].transform.GetChild(1).gameObject.SetActive(false);
					break;
				}
				else
				{
					j++;
				}
			}

			CheckTouchWait(false, j);
		}

	}

	/// <summary>
	/// Runs the final jump after the delay, when SuccessCount is already 6.
	/// </summary>
	IEnumerator StartEndJumpup (float delay)
	{
		yield return new WaitForSeconds(delay);

		StartJumpUp (true);
		ActiveSound (SOUND_TYPE.Complete);
	}

	/// <summary>
	/// Lets other objects restart the ten-second idle countdown.
	/// </summary>
	public void ResetWaitTime()
	{
		waitTime = 0f;
	}

	IEnumerator ActiveEffHand_Touch(float delay)
	{
		yield return new WaitForSeconds (delay);

		Debug.Log ("EffHandTouch Enable");
		EffHandTouch.SetActive (true);
	}

	public void DeActiveEffHand_Touch()
	{
		if (EffHandTouch.activeSelf == true) 
		{
			Debug.Log ("EffHandTouch Disable");
			EffHandTouch.SetActive(false);
		}
	}

	IEnumerator ActiveClear(float delay)
	{
		yield return new WaitForSeconds (delay);
		ActiveSound (SOUND_TYPE.Complete);
		ActiveDialog (SCENE_TYPE.TheEnd, 1f);
	}


	/// <summary>
	/// The delayed overload shows the dialog through a coroutine after delayTime seconds.
	/// </summary>
	void ActiveDialog(SCENE_TYPE type, float delayTime)
	{
		StartCoroutine (ActiveWaitingDialog (type, delayTime));
	}

	IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds (delayTime);

		ActiveDialog (type);
	}

	// 일러스트 출력 메소드
	public void ActiveDialog (SCENE_TYPE type)
	{
		Debug.Log ("ActiveDialog type=" + type);

		// The timer is paused here and restarted at the end, so every dialog restarts the
		// ten-second count.
		isStart_WaitTime 	= false;
		waitTime			= 0;

		switch( type )
		{
		case SCENE_TYPE.Guide01:
		case SCENE_TYPE.Guide02:
		case SCENE_TYPE.Start01:
			// Only guide, start and success dialogs set sceneType, and these are the values Update
			// reacts to.
			DialogData[(int)type].SetActive(true);
			isActiveStart		= false;
			sceneType			= type;
			break;
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
		case SCENE_TYPE.Success04:
		case SCENE_TYPE.Success05:
		case SCENE_TYPE.Success06:
			DialogData[(int)type].SetActive(true);
			isActiveStart		= false;
			sceneType			= type;
			break;
		// Fail and Wait dialogs are shown without changing sceneType.
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.Wait:
		case SCENE_TYPE.Wait2:
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.GameEnd:
			
			// sceneType becomes TheEnd immediately, which stops Update and FixedUpdate; the final
			// jump follows after 0.5 seconds and the TheEnd dialog after 3 seconds.
			StartCoroutine (StartEndJumpup (0.5f));
			sceneType = SCENE_TYPE.TheEnd;
			ActiveDialog (SCENE_TYPE.TheEnd, 3f);

			Debug.Log("Game End~~~~~~~~~~~~~~~");
			break;
		case SCENE_TYPE.TheEnd:
			// Hides both characters and the camera, then shows the GameEnd and TheEnd dialogs
			// together.
			Pritevio.SetActive(false);
			Boots.SetActive(false);
			MainCamera.SetActive(false);

			DialogData [(int)SCENE_TYPE.GameEnd].SetActive (true);
			DialogData[(int)type].SetActive(true);
			break;
		}

		// For GameEnd and TheEnd this flag is set, but Update and FixedUpdate clear it again.
		isStart_WaitTime 	= true;
	}


	void ActiveSound(SOUND_TYPE type, float delayTime)
	{
		StartCoroutine (ActiveWaitingSound (type, delayTime));
		
	}

	IEnumerator ActiveWaitingSound(SOUND_TYPE type, float delayTime)
	{
		yield return new WaitForSeconds (delayTime);
		
		ActiveSound (type);
	}

	public void ActiveSound(SOUND_TYPE type)
	{
		// Each call activates the SoundData slot for the given type.
		SoundData [(int)type].SetActive (true);
	}

}
