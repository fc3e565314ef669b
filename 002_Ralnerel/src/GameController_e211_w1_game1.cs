/*
 * Runs a drag-and-drop matching game where the player drags one of the uiToys onto the targetToys
 * entry with the same index. A match tweens the toy into place, zooms the camera in and shows a
 * success dialog, and after SUCCESS_MAX matches the game ends. sceneType is the shared state:
 * ActiveDialog sets it and shows DialogData[(int)type], and Update waits for that dialog to
 * deactivate before it re-enables input. FixedUpdate counts idle time in Start01 and shows a
 * random Wait dialog. On success, iTween oncomplete callbacks chain IsSuccessTarget to EndSuccess,
 * then EndZoomin, then the success dialog.
 */
using UnityEngine;
using System.Collections;

public class GameController_e211_w1_game1 : MonoBehaviour 
{
	/// <summary>
	/// Update increments SuccessCount before comparing, so the fourth match goes to GameEnd instead
	/// of Start01.
	/// </summary>
	private const int SUCCESS_MAX = 4;

	/// <summary>
	/// Indexed by (int)SCENE_TYPE, so element order must follow the enum values; ActiveDialog reads
	/// indices 0 to 10.
	/// </summary>
	public GameObject[] DialogData;

	public Camera GameCamera;
	public GameObject EffHandTouch;

	/// <summary>
	/// Success01..Success04, Fail01..Fail03 and Wait01..Wait02 are consecutive, so EndZoomin can
	/// use Success01 + selectIndex and the Random.Range picks can use the first and last values of
	/// each group.
	/// </summary>
	public enum SCENE_TYPE { Start01 = 0, Success01 = 1, Success02 = 2, Success03 = 3, Success04 = 4, Fail01 = 5, Fail02 = 6, Fail03 = 7, Wait01 = 8, Wait02 = 9, GameEnd = 10, TheEnd = 11, Fail04 = 12, Non = 13 };
	/// <summary>
	/// Stays Non until the delayed ActiveDialog call from Start sets Start01.
	/// </summary>
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;

	public AudioSource sndFail;
	public AudioSource sndSelectFail;
	public AudioSource sndClick;

	public GameObject zoominCamera;
	public Transform[] zoominPoint_Cameras;
	public Vector3 posOrg_ZoominCamera;
	public Vector3 rotOrg_ZoominCamera;
	public float zoominTime = 1.0f;
	/// <summary>
	/// completeToys, endToys, uiToys, uiTouchWaits, targetToys and zoominPoint_Cameras are parallel
	/// arrays: entry i of each belongs to the same toy, and uiToys[i] matches only targetToys[i].
	/// </summary>
	public GameObject[] completeToys;
	public GameObject[] endToys;
	public GameObject[] uiToys;
	public GameObject uiPanel;
	public GameObject[] uiTouchWaits;
	public GameObject[] targetToys;
	public GameObject effSuccess;
	
	public float NEXT_WAITTIME = 10.0f;
	public float HINT2_WAITTIME = 5.0f;
	public float SCALE_RATE = 1.2f;
	public float scaleMovingTime = 0.5f;
	public float successTime = 1f;
	
	/// <summary>
	/// Captured once in Start; ActiveScale restores target scales from these values and
	/// IsSuccessTarget restores toy positions from them.
	/// </summary>
	private Vector3[] scaleOrg_TargetToys;
	private Vector3[] posOrg_UiToys;
	/// <summary>
	/// Index of the toy being dragged, set on press; it stays set after release, because the
	/// success tween callbacks read it later.
	/// </summary>
	private int selectIndex = -1;
	/// <summary>
	/// Previous and current pointer screen positions; the drag step moves the toy by the
	/// world-space difference between them.
	/// </summary>
	private Vector3 lastMousePosition = Vector3.zero;
	private Vector3 currentMousePosition = Vector3.zero;
	/// <summary>
	/// Idle seconds, accumulated only in Start01 and cleared by ActiveDialog and ResetWaitTime.
	/// </summary>
	private float waitTime;
	private bool isStart_WaitTime;
	/// <summary>
	/// Gate for CheckTouchInput: Update turns it on when a Start or Fail state is handled, and
	/// IsSuccessTarget turns it off as soon as a drop is resolved.
	/// </summary>
	private bool isInputUser;
	private int SuccessCount;
	/// <summary>
	/// False while a newly shown dialog is pending; Update sets it true when handling the state, so
	/// each branch runs once per dialog.
	/// </summary>
	private bool isActiveStart;
	/// <summary>
	/// hit is the press raycast; hit2 is the release or drag raycast, which ActiveScale also reads.
	/// </summary>
	private RaycastHit hit, hit2;
	/// <summary>
	/// True from a successful press until release, which selects the drag and release branches.
	/// </summary>
	private bool isMove;

	/// <summary>
	/// Records original scales, positions and camera pose, then opens Start01. The loop reads
	/// uiToys with targetToys' indices, so uiToys needs at least as many entries.
	/// </summary>
	void Start()
	{
		isInputUser = false;
		isActiveStart = true;
		isStart_WaitTime = true;
		SuccessCount = 0;
		isMove = false;
		selectIndex = -1;

		scaleOrg_TargetToys = new Vector3[targetToys.Length];
		posOrg_UiToys = new Vector3[uiToys.Length];
		for ( int i=0; i<targetToys.Length; i++ )
		{
			scaleOrg_TargetToys[i] = targetToys[i].transform.localScale;
			posOrg_UiToys[i] = uiToys[i].transform.position;
		}
		posOrg_ZoominCamera = zoominCamera.transform.position;
		rotOrg_ZoominCamera = zoominCamera.transform.eulerAngles;
		
		ActiveDialog( SCENE_TYPE.Start01, 0.1f );
	}
	
	/// <summary>
	/// Each frame, advances the state once its dialog has closed, then polls input; after GameEnd
	/// only the idle timer flag is cleared.
	/// </summary>
	void Update()
	{
		if ( sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd )
		{
			isStart_WaitTime = false;
		}
		else
		{
			switch( sceneType )
			{
			case SCENE_TYPE.Start01:
				// The Start01 dialog has closed, so input is enabled and the hand hint appears.
				if ( !isActiveStart && !DialogData[(int)sceneType].activeSelf )
				{
					isActiveStart = true;
					isInputUser = true;
					StartCoroutine( ActiveEffHand_Touch( 0.01f ) );
				}
				break;
			case SCENE_TYPE.Fail01:
			case SCENE_TYPE.Fail02:
			case SCENE_TYPE.Fail03:
				// After a wrong-target dialog closes, play returns to Start01 without showing the
				// Start01 dialog again.
				if ( !isActiveStart && !DialogData[(int)sceneType].activeSelf )
				{
					isActiveStart = true;
					sceneType = SCENE_TYPE.Start01;
					isInputUser = true;
					StartCoroutine( ActiveEffHand_Touch( 0.01f ) );
				}
				break;
			case SCENE_TYPE.Fail04:
				// Fail04 has no dialog object, so play resumes on the next frame.
				if ( !isActiveStart )
				{
					isActiveStart = true;
					sceneType = SCENE_TYPE.Start01;
					isInputUser = true;
					StartCoroutine( ActiveEffHand_Touch( 0.01f ) );
				}
				break;
			case SCENE_TYPE.Success01:
			case SCENE_TYPE.Success02:
			case SCENE_TYPE.Success03:
			case SCENE_TYPE.Success04:
				// When a success dialog closes, the end toy goes back to action 0, the camera
				// tweens back to its original pose and the match is counted.
				if ( !isActiveStart && !DialogData[(int)sceneType].activeSelf )
				{
					isActiveStart = true;

					ActorChar actChar = endToys[selectIndex].transform.FindChild( endToys[selectIndex].name ).GetComponent<ActorChar>();
					actChar.LoopAction( 0, false );

					iTween.RotateTo( zoominCamera, iTween.Hash( "rotation", rotOrg_ZoominCamera, "time", zoominTime ) );
					iTween.MoveTo( zoominCamera, iTween.Hash( "position", posOrg_ZoominCamera, "time", zoominTime, "easetype", iTween.EaseType.easeInOutSine ) );

					SuccessCount ++;
					if ( SuccessCount < SUCCESS_MAX )
					{
						// Raises the panel by 3 again after IsSuccessTarget lowered it, then opens
						// Start01 for the next round.
						ActivePanel( true );
						ActiveDialog( SCENE_TYPE.Start01 );
					}
					else
					{
						ActiveDialog( SCENE_TYPE.GameEnd, 0.01f );
					}
				}
				break;
			}

			// Polled every frame, but CheckTouchInput returns at once unless isInputUser is set.
			CheckTouchInput();
		}
	}

	/// <summary>
	/// Idle timer on the physics step. For example, with NEXT_WAITTIME 10 and a 0.02 s step, 500
	/// steps in Start01 trigger a Wait dialog.
	/// </summary>
	void FixedUpdate()
	{
		if ( sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd )
		{
			isStart_WaitTime = false;
			return;
		}

		if ( isStart_WaitTime )
		{
			switch( sceneType )
			{
			case SCENE_TYPE.Start01:
				// Only Start01 accumulates time; other states keep the current value.
				waitTime += Time.fixedDeltaTime;
				break;
			}

			if ( waitTime >= NEXT_WAITTIME )
			{
				switch( sceneType )
				{
				case SCENE_TYPE.Start01:
					// The integer Random.Range excludes its maximum, so the +1 lets Wait02 be
					// picked. ActiveDialog also zeroes waitTime.
					ActiveDialog( (SCENE_TYPE) Random.Range( (int) SCENE_TYPE.Wait01, (int) SCENE_TYPE.Wait02 + 1 ) );
					break;
				}

				waitTime = 0;
			}
		}
	}

	/// <summary>
	/// Handles press, release and drag in that order; isMove decides whether a press or a release
	/// is looked for.
	/// </summary>
	void CheckTouchInput()
	{
		if ( !isInputUser )
		{
			return;
		}

		Ray ray;
		if ( !isMove && SHGameBase.GetTouch( GameCamera, out ray ) )
		{
			if ( Physics.Raycast( ray, out hit ) )
			{
				// Touches are ignored while the game is paused.
				if ( Time.timeScale == 0.0f )
				{
					return;
				}

				Debug.Log( "CheckTouchDown :: Ray hit object=" + hit.transform.gameObject );
				// A press on a CollisionBox is matched against each uiToy's first child. That
				// child's collider is disabled so later raycasts pass through the dragged toy to
				// the target behind it.
				if ( hit.transform.gameObject.CompareTag("CollisionBox") )
				{
					ActiveTouchWait( false );
					
					for ( int i=0; i<uiToys.Length; i++ )
					{
						if ( uiToys[i].transform.GetChild(0).gameObject == hit.transform.gameObject )
						{
							sndClick.Play();

							selectIndex = i;
							uiToys[i].transform.GetChild(0).GetComponent<BoxCollider>().enabled = false;
							
							// Both start equal, so the first drag step moves the toy by zero.
							lastMousePosition = Input.mousePosition;
							currentMousePosition = Input.mousePosition;
							isMove = true;
						}
					}
				}
				else
				{
				}
			}
		}
		else if ( isMove && SHGameBase.GetTouchRelease( Camera.main, out ray ) )
		{
			// A release over an active TargetPoint counts as a match only when its index equals
			// selectIndex; a release over anything else, or nothing, counts as a non-target drop.
			if ( Physics.Raycast( ray, out hit2 ) )
			{
				if ( Time.timeScale == 0.0f )
				{
					return;
				}

				Debug.Log( "CheckTouchUp :: Ray hit object=" + hit.transform.gameObject );
				if ( hit2.transform.gameObject.CompareTag("TargetPoint") )
				{
					for ( int i=0; i<targetToys.Length; i++ )
					{
						if ( targetToys[i] == hit2.transform.gameObject && targetToys[i].activeSelf )
						{
							Debug.Log( "CheckTouchUp :: Ray hit2 object=" + hit2.transform.gameObject + " hit Object=" + hit.transform.gameObject );
							if ( i == selectIndex )
							{
								IsSuccessTarget( true, true );
							}
							else
							{
								IsSuccessTarget( false, true );
							}
						}
					}
				}
				else
				{
					IsSuccessTarget( false, false );
				}
			}
			else
			{
				IsSuccessTarget( false, false );
			}

			// Stops any target pulsing after every release.
			ActiveScale( false );
			
			isMove = false;
		}

		// Moves the toy by the world-space delta between the last and current pointer positions,
		// both projected at the toy's own screen depth, so it follows the pointer without changing
		// distance from the camera.
		if ( isMove && SHGameBase.GetDrag( Camera.main, out ray ) )
		{
			//캐릭터 위치 옮기는 좌표계.
			uiToys[selectIndex].transform.position += GameCamera.ScreenToWorldPoint( new Vector3( currentMousePosition.x, currentMousePosition.y, GameCamera.WorldToScreenPoint(uiToys[selectIndex].transform.position).z ) ) - GameCamera.ScreenToWorldPoint( new Vector3( lastMousePosition.x, lastMousePosition.y, GameCamera.WorldToScreenPoint(uiToys[selectIndex].transform.position).z ) );
			
			// Shifts the pointer history, so the movement just sampled is applied on the next drag
			// frame.
			lastMousePosition = currentMousePosition;
			currentMousePosition = Input.mousePosition;

			// Pulses the active target under the pointer and restores all targets when none is
			// under it.
			if ( Physics.Raycast( ray, out hit2 ) )
			{
				if ( Time.timeScale == 0.0f )
				{
					return;
				}
				if ( hit2.transform.gameObject.CompareTag("TargetPoint") )
				{
					for ( int i=0; i<targetToys.Length; i++ )
					{
						if ( targetToys[i] == hit2.transform.gameObject && targetToys[i].activeSelf )
						{
							ActiveScale( true );
						}
					}
				}
				else
				{
					ActiveScale( false );
				}
			}
			else
			{
				ActiveScale( false );
			}
		}
	}

	/// <summary>
	/// Resolves a drop: input is turned off and the toy's collider is restored, then the drop
	/// succeeds, hits the wrong target or misses every target.
	/// </summary>
	void IsSuccessTarget( bool isSuccess, bool isTarget )
	{
		isInputUser = false;
		uiToys[selectIndex].transform.GetChild(0).GetComponent<BoxCollider>().enabled = true;

		if ( isTarget )
		{
			if ( isSuccess )
			{
				// Lowers the remaining toys and the panel by 3 while the match animation plays.
				ActivePanel( false );

				targetToys[selectIndex].SetActive( false );
				uiToys[selectIndex].SetActive( false );
				completeToys[selectIndex].SetActive( true );
	
				GameObject clone = Instantiate( effSuccess, targetToys[selectIndex].transform.position, effSuccess.transform.rotation ) as GameObject;
				clone.SetActive( true );
				
				iTween.ScaleTo( completeToys[selectIndex], iTween.Hash( "scale", endToys[selectIndex].transform.localScale, "time", successTime ) );
				iTween.RotateTo( completeToys[selectIndex], iTween.Hash( "rotation", endToys[selectIndex].transform.eulerAngles, "time", successTime ) );
				// Tweens the complete toy to the end toy's scale, rotation and position over
				// successTime; when the move finishes it calls EndSuccess.
				iTween.MoveTo( completeToys[selectIndex], iTween.Hash( "position", endToys[selectIndex].transform.position, "time", successTime, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "EndSuccess", "oncompletetarget", gameObject ) );
			}
			else
			{
				// On a wrong target the toy snaps back to its start and one of Fail01 to Fail03 is
				// picked at random.
				sndSelectFail.Play();

				//실패
				uiToys[selectIndex].transform.position = posOrg_UiToys[selectIndex];
				
				Debug.Log( "IsSuccessTarget :: Wrong Position uiToy_Pos=" + uiToys[selectIndex].transform.position + " orgPos=" + posOrg_UiToys[selectIndex] );
				
				ActiveDialog( (SCENE_TYPE) Random.Range( (int) SCENE_TYPE.Fail01, (int) SCENE_TYPE.Fail03 + 1 ) );
			}
		}
		else
		{
			// A drop off every target snaps the toy back and enters Fail04, which has no dialog.
			uiToys[selectIndex].transform.position = posOrg_UiToys[selectIndex];
			sndFail.Play();

			Debug.Log( "IsSuccessTarget :: NonTarget Position uiToy_Pos=" + uiToys[selectIndex].transform.position + " orgPos=" + posOrg_UiToys[selectIndex] );

			ActiveDialog( SCENE_TYPE.Fail04 );
		}
	}

	/// <summary>
	/// Tweens the camera to this toy's zoom point, then calls EndZoomin.
	/// </summary>
	void EndSuccess()
	{
		iTween.RotateTo( zoominCamera, iTween.Hash( "rotation", zoominPoint_Cameras[selectIndex].eulerAngles, "time", zoominTime ) );
		iTween.MoveTo( zoominCamera, iTween.Hash( "position", zoominPoint_Cameras[selectIndex].position, "time", zoominTime, "easetype", iTween.EaseType.easeInOutSine, "oncomplete", "EndZoomin", "oncompletetarget", gameObject ) );
	}

	/// <summary>
	/// Swaps the complete toy for the end toy, plays action 1 and shows that toy's success dialog;
	/// for example, selectIndex 2 gives Success03.
	/// </summary>
	void EndZoomin()
	{
		completeToys[selectIndex].SetActive( false );
		endToys[selectIndex].SetActive( true );

		ActorChar actChar = endToys[selectIndex].transform.FindChild( endToys[selectIndex].name ).GetComponent<ActorChar>();
		actChar.LoopAction( 1, false );

		ActiveDialog( SCENE_TYPE.Success01 + selectIndex );//Success
	}

	/// <summary>
	/// Moves each toy and the panel by +3 or -3 on y over one second, relative to where they are
	/// now, so calls must alternate to return to the start.
	/// </summary>
	void ActivePanel( bool isActive )
	{
		float movePosOffset = 3.0f;
		if ( !isActive )
		{
			movePosOffset = -3.0f;
		}

		for ( int i=0; i<uiToys.Length; i++ )
		{
			iTween.MoveTo( uiToys[i], iTween.Hash( "y", uiToys[i].transform.position.y + movePosOffset, "time", 1.0, "easetype", iTween.EaseType.easeInOutSine ) );
		}
		iTween.MoveTo( uiPanel, iTween.Hash( "y", uiPanel.transform.position.y + movePosOffset, "time", 1.0, "easetype", iTween.EaseType.easeInOutSine ) );
	}

	/// <summary>
	/// Pulses the hovered target between its original scale and SCALE_RATE times that scale (1
	/// becomes 1.2 with the default); every other target snaps back within 0.01 s.
	/// </summary>
	void ActiveScale( bool isActive )
	{
		if ( isActive )
		{
			for ( int i=0; i<targetToys.Length; i++ )
			{
				if ( targetToys[i] == hit2.transform.gameObject )
				{
					iTween.ScaleTo( targetToys[i], iTween.Hash( "scale", new Vector3(scaleOrg_TargetToys[i].x * SCALE_RATE, scaleOrg_TargetToys[i].y * SCALE_RATE, scaleOrg_TargetToys[i].z * SCALE_RATE), "time", scaleMovingTime, "looptype", iTween.LoopType.pingPong ) );
				}
				else
				{
					iTween.ScaleTo( targetToys[i], iTween.Hash( "scale", scaleOrg_TargetToys[i], "time", 0.01f, "looptype", iTween.LoopType.none ) );
				}
			}
		}
		else
		{
			for ( int i=0; i<targetToys.Length; i++ )
			{
				iTween.ScaleTo( targetToys[i], iTween.Hash( "scale", scaleOrg_TargetToys[i], "time", 0.01f, "looptype", iTween.LoopType.none ) );
			}
		}
	}

	void SwiperHintStart()
	{
	}

	/// <summary>
	/// 모든 터치 FX 활성화 및 비활성화 체크 함수.
	/// </summary>
	public void IsActiveTouchWait( bool isAcitve )
	{
		ResetWaitTime();

		if ( isAcitve )
		{
			StartCoroutine( ActiveEffHand_Touch( 0.01f ) );
		}
		else
		{
			DeActiveEffHand_Touch();
		}
	}

	/// <summary>
	/// idle Timer 초기화 함수.
	/// </summary>
	void ResetWaitTime()
	{
		waitTime = 0;
	}

	/// <summary>
	/// 다음 단계 또는 idle 진입 시 idle TouchFX 활성화.
	/// </summary>
	IEnumerator ActiveEffHand_Touch( float delay )
	{
		yield return new WaitForSeconds( delay );
		
		Debug.Log( "EffHandTouch Enable" );
		if ( EffHandTouch != null )
		{
			EffHandTouch.SetActive( true );
			
			ActiveTouchWait( true );
		}
	}

	/// <summary>
	/// 클릭 TouchFX 비활성화.
	/// </summary>
	public void DeActiveEffHand_Touch()
	{
		if ( EffHandTouch != null && EffHandTouch.activeSelf)
		{
			Debug.Log( "EffHandTouch Disable" );
			EffHandTouch.SetActive( false );
		}
	}
	
	/// <summary>
	/// Markers show only for toys still active, so matched toys get none; uiTouchWaits' length
	/// indexes uiToys.
	/// </summary>
	void ActiveTouchWait( bool isActive )
	{
		if ( isActive )
		{
			for ( int i=0; i<uiTouchWaits.Length; i++ )
			{
				if ( uiToys[i].activeSelf )
				{
					uiTouchWaits[i].SetActive( true );
				}
			}
		}
		else
		{
			for ( int i=0; i<uiTouchWaits.Length; i++ )
			{
				uiTouchWaits[i].SetActive( false );
			}
		}
	}

	/// <summary>
	/// Delayed overload that calls the immediate ActiveDialog from a coroutine.
	/// </summary>
	void ActiveDialog( SCENE_TYPE type, float delayTime )
	{
		StartCoroutine( ActiveWaitingDialog( type, delayTime ) );
	}

	IEnumerator ActiveWaitingDialog( SCENE_TYPE type, float delayTime )
	{
		yield return new WaitForSeconds( delayTime );

		ActiveDialog( type );
	}

	/// <summary>
	/// Central state switch. The idle timer pauses and resets; Wait dialogs leave sceneType
	/// unchanged, so play stays in Start01; GameEnd shows its dialog but stores TheEnd.
	/// </summary>
	public void ActiveDialog( SCENE_TYPE type )
	{
		Debug.Log( "ActiveDialog type=" + type );

		isStart_WaitTime = false;
		waitTime = 0;

		switch( type )
		{
		case SCENE_TYPE.Start01:
			DialogData[(int)type].SetActive( true );
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
		case SCENE_TYPE.Success04:
			DialogData[(int)type].SetActive( true );
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
			DialogData[(int)type].SetActive( true );
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Fail04:
			isActiveStart = false;
			sceneType = type;
			break;
		case SCENE_TYPE.Wait01:
		case SCENE_TYPE.Wait02:
			DialogData[(int)type].SetActive( true );
			break;
		case SCENE_TYPE.GameEnd:
			sceneType = SCENE_TYPE.TheEnd;
			DialogData[(int)type].SetActive( true );
			break;
		case SCENE_TYPE.TheEnd:
			Debug.Log( "Game End~~~~~~~~~~~~~~~" );
			break;
		case SCENE_TYPE.Non:
			break;
		}
		
		// Resumes idle counting; FixedUpdate still adds time only in Start01.
		isStart_WaitTime = true;
	}
}
