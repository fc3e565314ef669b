/*
 * Runs a six-round version of the touch drag quiz in which one of two 2D cap selectors is dragged
 * and dropped, and a ray from the 3D camera must land on the current round's trigger zone with the
 * right selector. Update handles pick, drag and drop; SuccessAction or FailAction then sets a
 * one-shot flag and restarts TimeCheck, which times the round advance and re-enables touch. Before
 * each new round, QuestionAction leaves only the current zone's collider enabled. An idle timer in
 * Update starts WaitCheck to pulse the selectors after waitActionDelay seconds of enabled touch
 * without a drop.
 */
using UnityEngine;
using System.Collections;

public class ep238_C1_Game02Controller : MonoBehaviour {
	
	public GameObject[] capRedObj;
	public GameObject[] capBlueObj;
	public GameObject[] cap2DSelect;		//캡모자선택 2개
	/// <summary>
	/// Needs six entries, one per round; DragObjEnable switches their colliders, and drops are
	/// matched by name against dragRageObj[gameCount].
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
	/// Current round, 0 to 5; TimeCheck raises it after each success, and a value above 5 ends the
	/// game.
	/// </summary>
	private int gameCount;
	private int selectNum;

	public GameObject[] guideHand;
	public GameObject failSound;
	public GameObject successSound;
	public GameObject touchSound;
	public GameObject uiObjectMove;
	public GameObject waitSound;
	public GameObject pingPongSound;
	
	/// <summary>
	/// Home position and scale of each selector, recorded by TimeCheck; the respawn, fail and idle
	/// animations return the selectors to these values.
	/// </summary>
	private Vector3[] originalPos2DSelect = new Vector3[2];
	private Vector3[] originalScale2DSelect = new Vector3[2];

	/// <summary>
	/// float.MaxValue keeps the idle check from firing; Update resets it to the current time on
	/// every frame while touch is disabled. Example: with waitActionDelay 4 and touch enabled at 20
	/// s, the prompt fires just after 24 s and the next one after 28.8 s.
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
		// bWaiting keeps repeated calls from stacking extra looping 1.08 scale tweens on the
		// selectors.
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
			// Puts back the home scale that the interrupted pulse may have changed.
			cap2DSelect[ i ].transform.localScale = originalScale2DSelect[ i ];
		}
	}

	// Use this for initialization
	void Start () {	
		// Records the marker's base scale and queues the guide dialog, shown 1 s later by
		// TimeCheck, which is started by name so that StopCoroutine with the same string can stop
		// it.
		roundScale = uiRoundFadeInOut.transform.localScale;
		guideDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	private void DragObjEnable()
	{
		// Leaves exactly one zone collider enabled, the one at index gameCount; the raycasts skip
		// the other five, so in round 2 the 3D ray can only hit dragRageObj[2] among the zones.
		for(int i=0; i < 6; i++)
		{
			if( gameCount == i )
			{
				dragRageObj[i].transform.collider.enabled = true;
			}
			else
			{
				dragRageObj[i].transform.collider.enabled = false;
			}
		}
	}

	private void PingPongActionStart()
	{
		// Called on every Moved touch over the zone; only the first call starts the sound and the
		// looping 1.1 marker pulse.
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
		uiRoundFadeInOut.transform.localScale = roundScale;
	}
	
	// Update is called once per frame
	void Update () {
		if ( Time.timeScale == 0.0f )
			return;
		if(isTouchEnable)
		{
			if( Time.time > checkTime + waitActionDelay )
			{		// 행동체크
				// bWaitAction hands the prompt to a freshly restarted WaitCheck.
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
						// The picked selector is the one whose name equals the name of the object
						// hit by the 2D camera's ray.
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
							// Moves the selector to the point where the finger's ray meets a plane
							// through it with its normal along the z axis, keeping its z position.
							objPlane = new Plane(Vector3.back, target.transform.position);
							ray = cam.ScreenPointToRay(touch.position);
							objPlane.Raycast(ray, out distance );
							Vector3 pos = ray.GetPoint(distance);
							Vector3 changePos = new Vector3(pos.x,pos.y,pos.z);
							target.transform.position = changePos;
						}

						// Hovering over this round's zone, within 100 units of the 3D camera,
						// starts the marker pulse; hovering over another collider stops it.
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
							// While this stays false, the drop runs FailAction below; TimeCheck
							// clears it after the success or fail delay.
							check3DRayBool = true;
							hitObj3D = hit3D.transform.gameObject;
							Debug.Log ("hitObj3D.name hitObj3D.name ::"+hitObj3D.name);
							if(target != null){
								if( dragRageObj[ gameCount ].name == hitObj3D.name )
								{
									// Rounds 0 and 3 accept only selector 0; rounds 1, 2, 4 and 5
									// accept only selector 1.
									switch(gameCount)
									{
									case 0:
									case 3:
										Debug.Log ("gameCount 0, 2");
										if( selectNum == 0 )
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
									case 1:
									case 2:
									case 4:
									case 5:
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


	private void RedMethod()
	{
		// Grows selector 0 from zero to its home scale at its home position over 0.5 s and shows
		// success dialog 0 or 2, chosen by a 0-or-1 draw.
		int randomInt = Random.Range( 0 , 2 );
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
	}

	private void BlueMethod()
	{
		// Same respawn for selector 1, with success dialog 3 or 1.
		int randomInt = Random.Range( 0 , 2 );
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
	}
	
	/// <summary>
	/// Needs target to be set. The round picks the 3D cap to show: round 0 capRedObj[2], round 3
	/// capRedObj[3], rounds 1, 2, 4 and 5 capBlueObj[4] to [7], each followed by the matching
	/// selector respawn.
	/// </summary>
	private void SuccessAction()
	{
		Debug.Log ("SuccessAction SuccessAction");
		isTouchMove = false;
		target.collider.enabled = true;
		uiRoundFadeInOut.SetActive( false );

		target = null;
		successSound.SetActive( false );
		successSound.SetActive( true );
		switch( gameCount )
		{
		case 0:
			capRedObj[ 2 ].SetActive( true );
			RedMethod();
			break;
		case 1:
			capBlueObj[ 4 ].SetActive( true );
			BlueMethod();
			break;
		case 2:
			capBlueObj[ 5 ].SetActive( true );
			BlueMethod();
			break;
		case 3:
			capRedObj[ 3 ].SetActive( true );
			RedMethod();
			break;
		case 4:
			capBlueObj[ 6 ].SetActive( true );
			BlueMethod();
			break;
		case 5:
			capBlueObj[ 7 ].SetActive( true );
			BlueMethod();
			break;
		}
		
		selectScaleDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	/// <summary>
	/// Shows fail dialog 0, 1 or 2 at random, tweens the chosen selector home over 0.3 s, and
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
		// TimeCheck calls this with gameCount of at least 1, so questionDialog[0] appears for
		// every later round; the zone colliders and the marker position then follow gameCount.
		if( gameCount > 5 )
			return;
		if( gameCount != 0)
		{
			questionDialog[ 0 ].SetActive( true );
		}
		DragObjEnable();
		UIRoundPos();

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

	private void ItemBackViweAction()
	{
		// Acts only in round 0. It slides the panel into view and sets the flag that makes
		// TimeCheck record home values and enable touch.
		if( gameCount != 0 )
			return;
		
		// Toggling off and then on re-enables the object even when it is already active.
		uiObjectMove.SetActive( false );
		uiObjectMove.SetActive( true );
		iTween.MoveTo( itemBack , iTween.Hash( "position", itemBackPos[0].position ,  "time", 0.5f , "easetype", iTween.EaseType.spring));
		itemBackDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	} 
	
	/// <summary>
	/// Slides the panel to its back position and disables touch.
	/// </summary>
	private void ItemBackBackAction()
	{
		uiObjectMove.SetActive( false );
		uiObjectMove.SetActive( true );
		iTween.MoveTo( itemBack , iTween.Hash( "position", itemBackPos[1].position ,  "time", 0.5f , "easetype", iTween.EaseType.spring));
		isTouchEnable = false;
	}

	/// <summary>
	/// Polls the one-shot flags each frame in the order panel, success, fail, guide; each flag is
	/// cleared before its waits, so restarting the coroutine mid-wait drops the rest of that
	/// branch.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{
			if(itemBackDelayBool)
			{
				itemBackDelayBool = false;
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
				// Waits 1 s, advances, waits 1 s more, runs EndAction or QuestionAction, then
				// waits 1 s before touch returns, about 3 s in all; after the sixth success
				// gameCount becomes 6 and touch stays off.
				yield return new WaitForSeconds(1.0f);
				gameCount++;
				if( gameCount > 5 )
				{		// end zone
					yield return new WaitForSeconds(1.0f);
					EndAction();
				}
				else
				{		// next zone
					yield return new WaitForSeconds(1.0f);
					QuestionAction();
				}
				yield return new WaitForSeconds(1.0f);
				if( gameCount <= 5 )
					isTouchEnable = true;
				check3DRayBool = false;
			}
			else if(failActionDelayBool)
			{
				failActionDelayBool = false;
				// Gives the 0.3 s return tween time to finish before touch comes back.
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
	/// 0.8 s, and restarts the idle count from then.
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
