/*
 * Runs a four-round touch drag quiz in which the player picks up one of two 2D cap selectors with
 * a finger and drops it where a ray from the 3D camera meets the current round's trigger zone.
 * Update turns each touch into pick, drag and drop, and the drop goes to SuccessAction or
 * FailAction depending on the round and the selector chosen. Those actions, like Start, set a
 * one-shot flag and restart the TimeCheck coroutine, which waits, advances gameCount and
 * re-enables touch. A separate idle timer in Update starts WaitCheck, which pulses the selectors
 * after waitActionDelay seconds of enabled touch without a drop.
 */
using UnityEngine;
using System.Collections;

public class ep238_C1_Game01Controller : MonoBehaviour {
	
	public GameObject[] capOneObj;			//0:3d cap one
	public GameObject[] capTwoObj;			//1:3d cap two
	public GameObject[] cap2DSelect;		//캡모자선택 2개
	/// <summary>
	/// Indexed by gameCount, so it needs one entry per round; a drop counts as on target when the
	/// name of the object hit by the 3D ray equals this entry's name.
	/// </summary>
	public GameObject[] dragRageObj;		//쿼즈에 따른 드래그 트리거 영역
	public GameObject itemBack;				//캐릭터 UI 패널
	public Transform[] itemBackPos;			//캐릭터 UI 위치 뷰/백
	
	public Transform[] uiRoundPos;
	
	public GameObject[] guideDialog;
	public GameObject[] questionDialog;
	public GameObject[] suceessDialog;
	public GameObject[] failDialog;
	public GameObject[] waitDialog;
	public GameObject completeDialog;

	private Ray ray3D;
	private RaycastHit hit3D;
	private GameObject hitObj3D;
	
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	
	public Camera cam;
	public Camera cam3D;
	
	public bool isTouchEnable;
	public bool isTouchMove;
	
	private Plane objPlane;
	private GameObject target;
	private float distance;
	public GameObject uiRoundFadeInOut;
	private bool itemBackDelayBool;
	private bool selectScaleDelayBool;
	private bool failActionDelayBool;
	private bool check3DRayBool;
	private bool guideDelayBool;
	private bool pingPongBool;
	/// <summary>
	/// Current round, 0 to 3; TimeCheck raises it after each success, and a value above 3 ends the
	/// game.
	/// </summary>
	private int gameCount;
	/// <summary>
	/// Index of the selector last picked up; FailAction still uses it after target has been
	/// cleared, to send that selector home.
	/// </summary>
	private int selectNum;
	
	public GameObject[] guideHand;
	public GameObject failSound;
	public GameObject successSound;
	public GameObject touchSound;
	public GameObject uiObjectMove;
	public GameObject waitSound;
	public GameObject pingPongSound;
	
	/// <summary>
	/// Home position and scale of each selector, recorded in TimeCheck's itemBack branch; the
	/// success, fail and idle animations all return the selectors to these values.
	/// </summary>
	private Vector3[] originalPos2DSelect = new Vector3[2];
	private Vector3[] originalScale2DSelect = new Vector3[2];

	/// <summary>
	/// Start of the idle interval; float.MaxValue keeps the idle check in Update from firing.
	/// Update resets it to the current time on every frame while touch is disabled. Example: with
	/// waitActionDelay 5 and touch enabled at 10 s, the prompt fires just after 15 s, WaitCheck
	/// restarts the count at 15.8 s, and the next prompt comes after 20.8 s.
	/// </summary>
	private float checkTime = float.MaxValue;
	public float waitActionDelay;
	private bool bWaitAction;		//waitAction bool
	private bool bWaiting;		//waitAction bool

	private Touch touch;
	private Vector3 roundScale;

	private void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	
	private void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}

	private void WaitActionStart()
	{
		// bWaiting keeps repeated calls from stacking extra looping ScaleBy tweens (factor 1.08,
		// ping-pong) on the selectors.
		if( bWaiting )
		{
			return;
		}
		bWaiting = true;

		for( int i = 0; i < 2; i++)
		{
			iTween.ScaleBy( cap2DSelect[ i ] , iTween.Hash( "x", 1.08 , "y", 1.08,  "z",1.08 , "Time", 0.4f , "LoopType" , "PingPong"));
		}
	}
	private void WaitActionStop()
	{
		if( !bWaiting )
		{
			return;
		}
		bWaiting = false;
		for( int i = 0; i < 2; i++)
		{
			iTween.Stop( cap2DSelect[ i ] );
			// Stopping the loop can leave a selector mid-pulse, so its recorded home scale is put
			// back.
			cap2DSelect[ i ].transform.localScale = originalScale2DSelect[ i ];
		}
	}

	private void PingPongActionStart()
	{
		// Called on every Moved touch over the zone; only the first call starts the sound and the
		// looping 1.1 scale pulse on the round marker.
		if( pingPongBool )
		{
			return;
		}
		pingPongSound.SetActive( true );
		pingPongBool = true;
		iTween.ScaleBy( uiRoundFadeInOut , iTween.Hash( "x", 1.1 , "y", 1.1,  "z",1.1 , "Time", 0.4f , "LoopType" , "PingPong"));
	}
	private void PingPongActionStop()
	{
		if( !pingPongBool )
		{
			return;
		}
		pingPongBool = false;
		pingPongSound.SetActive( false );

		iTween.Stop( uiRoundFadeInOut );
		// roundScale, recorded in Start, undoes whatever scale the interrupted pulse left behind.
		uiRoundFadeInOut.transform.localScale = roundScale;
	}

	// Use this for initialization
	void Start () {
		// Records the marker's base scale before any pulse can change it.
		roundScale = uiRoundFadeInOut.transform.localScale;
		guideDelayBool = true;
		// TimeCheck is started by name so that the string form of StopCoroutine can stop it; every
		// restart in this class uses this pair. With guideDelayBool set, its first pass shows the
		// guide after 1 s.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	
	// Update is called once per frame
	void Update () {
		if ( Time.timeScale == 0.0f )
			return;
		if(isTouchEnable)
		{
			if( Time.time > checkTime + waitActionDelay )
			{		// 행동체크
				// bWaitAction hands the prompt to WaitCheck, which is restarted so that only one
				// copy polls the flag.
				bWaitAction = true;
				WaitActionStart();
				SetCheckTimeNow();
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}
		else
		{
			SetCheckTimeNow();
		}
		
		if(Input.touchCount > 0)
		{
			for(int i=0; i < Input.touchCount; i++)
			{					
				touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began)	
				{ //손가락이 닿을 경우의 이벤트
					if(isTouchEnable)
					{
						// A ray from the 2D camera must hit an object whose name equals a
						// selector's name; that selector becomes the drag target.
						ray = cam.ScreenPointToRay(touch.position);
						if(Physics.Raycast(ray, out hit))
						{
							hitObj = hit.transform.gameObject;
							Debug.Log ("hitObj.name hitObj.name ::"+hitObj.name);
							for(int ii = 0; ii < 2; ii++)
							{
								if(cap2DSelect[ii].name == hitObj.name)
								{
									target = cap2DSelect[ii];
									selectNum = ii;
									isTouchMove = true;
									touchSound.SetActive( false );
									// Toggling the sound object off and then on re-enables it even
									// while it is still active from an earlier touch.
									touchSound.SetActive( true );
								}
							}
						}
					}					
				}

				if(touch.phase == TouchPhase.Moved)	
				{			//손가락이 움직일 경우의 이벤트
					if(isTouchMove && target != null){
						// The dragged selector's collider stays off until SuccessAction or
						// FailAction turns it back on.
						target.collider.enabled = false;
						ray = cam.ScreenPointToRay(touch.position);
						if(target != null){
							// Projects the finger onto a plane through the target, with its normal
							// along the z axis, so the selector follows the finger while keeping
							// its z position.
							objPlane = new Plane(Vector3.back, target.transform.position);
							ray = cam.ScreenPointToRay(touch.position);
							objPlane.Raycast(ray, out distance );
							Vector3 pos = ray.GetPoint(distance);
							Vector3 changePos = new Vector3(pos.x,pos.y,pos.z);
							target.transform.position = changePos;
						}

						// A 3D-camera ray of up to 100 units decides whether the finger is over
						// this round's zone; a miss leaves the marker pulse as it was.
						ray3D = cam3D.ScreenPointToRay(touch.position);
						if(Physics.Raycast(ray3D, out hit3D, 100.0f))
						{
							hitObj3D = hit3D.transform.gameObject;
							if( dragRageObj[ gameCount ].name == hitObj3D.name)
							{
								PingPongActionStart();
							}
							else
							{
								PingPongActionStop();
							}
						}
					}
				}	
				
				if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)	
				{			//터치가 취소되거나 손가락이 떨어진 상태일 경우의 이벤트
					if(isTouchMove)
					{
						PingPongActionStop();
						ray3D = cam3D.ScreenPointToRay(touch.position);
						if(Physics.Raycast(ray3D, out hit3D, 100.0f))
						{
							// Records that the drop ray hit something; while this stays false, the
							// drop runs FailAction below. TimeCheck clears it after the success or
							// fail delay.
							check3DRayBool = true;
							hitObj3D = hit3D.transform.gameObject;
							Debug.Log ("hitObj3D.name hitObj3D.name ::"+hitObj3D.name);
							if(target != null){
								if( dragRageObj[ gameCount ].name == hitObj3D.name )
								{
									// Rounds 0 and 2 accept only selector 0, and rounds 1 and 3
									// accept only selector 1; for example, dropping selector 1 on
									// the zone in round 2 leads to FailAction.
									switch(gameCount)
									{
									case 0:
									case 2:
										Debug.Log ("gameCount 0, 2");
										if( selectNum == 0 )
										{
											isTouchEnable = false;
											// Hides the dropped selector; SuccessAction shows it
											// again at its home position, starting from zero
											// scale.
											target.SetActive( false );
											SuccessAction();
										}
										else
										{
											isTouchEnable = false;
											FailAction();
										}
										break;
									case 1:
									case 3:
										Debug.Log ("gameCount 1, 3");
										if( selectNum == 1 )
										{
											isTouchEnable = false;
											target.SetActive( false );
											SuccessAction();
										}
										else
										{
											isTouchEnable = false;
											FailAction();
										}
										break;
									}
								}
								else
								{
									isTouchEnable = false;
									FailAction();
								}						
							}
						}
						if( !check3DRayBool )
						{
							FailAction();
						}
					}

				}	
			}
			
		}				
	}
	
	private void ItemBackViweAction()
	{
		// Acts only in round 0. It slides the character panel to its view position over 0.5 s and
		// sets the flag that makes TimeCheck record the selectors' home values and then enable
		// touch.
		if( gameCount != 0 )
			return;

		uiObjectMove.SetActive( true );
		iTween.MoveTo( itemBack , iTween.Hash( "position", itemBackPos[0].position ,  "time", 0.5f , "easetype", iTween.EaseType.spring));
		itemBackDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	} 
	
	/// <summary>
	/// Slides the panel to its back position and disables touch, which also holds the idle timer at
	/// zero.
	/// </summary>
	private void ItemBackBackAction()
	{
		uiObjectMove.SetActive( false );
		iTween.MoveTo( itemBack , iTween.Hash( "position", itemBackPos[1].position ,  "time", 0.5f , "easetype", iTween.EaseType.spring));
		isTouchEnable = false;
	}
	
	/// <summary>
	/// Needs target to be set, because it re-enables target's collider. Shows the round's 3D cap
	/// (capOneObj[2] or [3], capTwoObj[2] or [3]) and grows the used selector from zero to its home
	/// scale at its home position over 0.5 s. Random.Range(0, 2) returns 0 or 1 and picks one of
	/// two success dialogs.
	/// </summary>
	private void SuccessAction()
	{
		Debug.Log ("SuccessAction SuccessAction");
		isTouchMove = false;
		target.collider.enabled = true;
		successSound.SetActive( false );
		successSound.SetActive( true );
		uiRoundFadeInOut.SetActive( false );

		int randomInt = Random.Range( 0 , 2 );
		target = null;
		switch( gameCount )
		{
		case 0:
			capOneObj[ 2 ].SetActive( true );
			cap2DSelect[ 0 ].transform.localScale = Vector3.zero;
			cap2DSelect[ 0 ].transform.position = originalPos2DSelect[ 0 ];
			cap2DSelect[ 0 ].SetActive( true );
			if( randomInt == 0 )
			{
				suceessDialog[ 0 ].SetActive( true );
			}
			else
			{
				suceessDialog[ 2 ].SetActive( true );
			}
			iTween.ScaleTo( cap2DSelect[ 0 ] , iTween.Hash( "scale", originalScale2DSelect[ 0 ] ,  "time", 0.5f , "easetype", iTween.EaseType.spring));
			break;
		case 1:
			capTwoObj[ 2 ].SetActive( true );
			cap2DSelect[ 1 ].transform.localScale = Vector3.zero;
			cap2DSelect[ 1 ].transform.position = originalPos2DSelect[ 1 ];
			cap2DSelect[ 1 ].SetActive( true );
			if( randomInt == 0 )
			{
				suceessDialog[ 3 ].SetActive( true );
			}
			else
			{
				suceessDialog[ 1 ].SetActive( true );
			}
			iTween.ScaleTo( cap2DSelect[ 1 ] , iTween.Hash( "scale", originalScale2DSelect[ 1 ] ,  "time", 0.5f , "easetype", iTween.EaseType.spring));
			break;
		case 2:
			capOneObj[ 3 ].SetActive( true );
			cap2DSelect[ 0 ].transform.localScale = Vector3.zero;
			cap2DSelect[ 0 ].transform.position = originalPos2DSelect[ 0 ];
			cap2DSelect[ 0 ].SetActive( true );
			if( randomInt == 0 )
			{
				suceessDialog[ 0 ].SetActive( true );
			}
			else
			{
				suceessDialog[ 2 ].SetActive( true );
			}
			iTween.ScaleTo( cap2DSelect[ 0 ] , iTween.Hash( "scale", originalScale2DSelect[ 0 ] ,  "time", 0.5f , "easetype", iTween.EaseType.spring));
			break;
		case 3:
			capTwoObj[ 3 ].SetActive( true );
			cap2DSelect[ 1 ].transform.localScale = Vector3.zero;
			cap2DSelect[ 1 ].transform.position = originalPos2DSelect[ 1 ];
			cap2DSelect[ 1 ].SetActive( true );
			if( randomInt == 0 )
			{
				suceessDialog[ 3 ].SetActive( true );
			}
			else
			{
				suceessDialog[ 1 ].SetActive( true );
			}
			iTween.ScaleTo( cap2DSelect[ 1 ] , iTween.Hash( "scale", originalScale2DSelect[ 1 ] ,  "time", 0.5f , "easetype", iTween.EaseType.spring));
			break;
		}
		
		// Hands the round advance to TimeCheck's selectScale branch.
		selectScaleDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	/// <summary>
	/// Random.Range(0, 3) picks fail dialog 0, 1 or 2; the selector is tweened home over 0.3 s, and
	/// TimeCheck re-enables touch 0.6 s later.
	/// </summary>
	private void FailAction()
	{
		Debug.Log ("FailAction FailAction");
		isTouchEnable = false;
		isTouchMove = false;
		target.collider.enabled = true;
		target = null;
		int randomInt = Random.Range( 0 , 3 );
		failDialog[ randomInt ].SetActive( true );
		failSound.SetActive( false );
		failSound.SetActive( true );

		iTween.MoveTo( cap2DSelect[ selectNum ] , iTween.Hash( "position", originalPos2DSelect[ selectNum ] ,  "time", 0.3f , "easetype", iTween.EaseType.spring));

		failActionDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	private void QuestionAction()
	{
		// TimeCheck calls this after raising gameCount. It moves the marker to
		// uiRoundPos[gameCount] and shows questionDialog[gameCount % 2]; for example, round 3
		// shows questionDialog[1].
		if( gameCount > 3 )
			return;
		UIRoundPos();
		int randomInt = Random.Range( 0 , 2 );
		questionDialog[ gameCount % 2 ].SetActive( true );

		uiRoundFadeInOut.SetActive( true );
	}
	private void UIRoundPos()
	{
		uiRoundFadeInOut.transform.position = uiRoundPos[ gameCount ].position;
	}
	private void EndAction()
	{
		completeDialog.SetActive( true );
	}

	/// <summary>
	/// Polls the one-shot flags each frame in a fixed priority: panel, success, fail, guide. Each
	/// branch clears its flag before waiting, so restarting the coroutine mid-wait drops the rest
	/// of that branch.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{
			if(itemBackDelayBool)
			{
				itemBackDelayBool = false;
				// The 0.6 s wait lets the 0.5 s panel tween finish before the home values are
				// read.
				yield return new WaitForSeconds(0.6f);
				for( int i = 0; i < 2; i++)
				{
					Debug.Log ("settingPos");
					originalPos2DSelect[ i ] = cap2DSelect[ i ].transform.position;
					originalScale2DSelect[ i ] = cap2DSelect[ i ].transform.localScale;
				}
				yield return new WaitForSeconds(0.1f);
				if( gameCount == 0 )
				{
					guideHand[ 0 ].SetActive( true );
					guideHand[ 1 ].SetActive( true );
				}
				isTouchEnable = true;
			}
			else if(selectScaleDelayBool)
			{
				selectScaleDelayBool = false;
				// Waits 1 s, then advances; touch returns after another 1 s unless the game has
				// ended. Example: the fourth success takes gameCount from 3 to 4, so EndAction
				// runs and touch stays off.
				yield return new WaitForSeconds(1.0f);
				gameCount++;
				if( gameCount > 3 )
				{		// end zone
					EndAction();
				}
				else
				{		// next zone
					QuestionAction();
				}
				yield return new WaitForSeconds(1.0f);
				if( gameCount <= 3 )
					isTouchEnable = true;
				check3DRayBool = false;
			}
			else if(failActionDelayBool)
			{
				failActionDelayBool = false;
				yield return new WaitForSeconds(0.6f);
				isTouchEnable = true;
				check3DRayBool = false;
			}
			else if(guideDelayBool)
			{
				guideDelayBool = false;
				yield return new WaitForSeconds(1.0f);
				guideDialog[ 0 ].SetActive( true );
			}
			
			yield return null; 
		}
	}

	/// <summary>
	/// Shows one of three random wait dialogs and the wait sound, stops the selector pulse after
	/// 0.8 s, and restarts the idle count from that moment.
	/// </summary>
	IEnumerator WaitCheck()
	{
		while(true)
		{
			if(bWaitAction)
			{
				bWaitAction = false;
				int ran = Random.Range( 0 , 3 );
				waitDialog[ ran ].SetActive( true );
				waitSound.SetActive( true );
				yield return new WaitForSeconds( 0.8f );

				WaitActionStop();
				SetCheckTimeNow();
			}
			yield return null; 
		}
	}

}
