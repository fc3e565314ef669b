/*
 * Runs a pick-the-right-one game. After an intro the player taps one of three NPCs: the one whose
 * name matches moveNpcObject wins, and any other plays a failure and then reopens input. A single
 * TimeCheck coroutine serves the intro, failure and success steps, chosen by the startDelay,
 * failDelay and successDelay flags that Start, FailAction and SuccessAction set before restarting
 * it. Update gates taps with isTouchEnable, and shows handEff and a wait sound through WaitCheck
 * when the player is idle for waitActionDelay seconds.
 */
using UnityEngine;
using System.Collections;

public class ep132_C3_game1Controller01 : MonoBehaviour 
{
	public GameObject moveNpcObject;
	public GameObject[] selectNpc;
	public GameObject guideSound;
	public GameObject changeSound;
	public GameObject[] failSound;
	public GameObject waitSound;
	public GameObject endPritevioSound;
	
	public GameObject effAppearFx;
	
	public GameObject uiItemBack;
	public GameObject cameraInAction;
	public GameObject cameraQusetAction;
	public GameObject cameraCorrectAction;
	public GameObject endCameraAction;
	
	public GameObject effStarStamp;
	
	public Transform itemBackPos;
	public Transform bookPos;
	public Transform endPos;
	
	public GameObject changeItem;
	public GameObject changedItem;
	
	public GameObject handEff;
	public GameObject buttonStart1;
	
	public GameObject miniGameShellFind;
	public GameObject uiFailTouch001;
	public GameObject uiIconPosition;
	
	public GameObject charSwiper_move_001;
	
	Ray ray;
	RaycastHit hit;
	GameObject hitObj;
	
	public Camera cam;

	public bool isTouchEnable;
	
	private bool[] isCheckBool = new bool[3];
	private Vector3[] originalNpcScale = new Vector3[3];
	private int selectNumber;
	private bool startDelay;
	private bool failDelay;
	private bool successDelay;
	
	private float checkTime = float.MaxValue;
	
	public float waitActionDelay;
	private bool bWaitAction;
	private bool bWaiting;
	private int waitCount;
	
	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	
	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}
	
	// Use this for initialization
	void Start () 
	{
		for( int i = 0; i < 3; i++ )
		{
			isCheckBool[i] = false;
			originalNpcScale[i] = selectNpc[i].transform.localScale;
		}
	
		// isTouchEnable starts false, so Update keeps restarting the idle clock until the intro
		// opens input.
		SetCheckTimeNow();
		startDelay = true;
		StopCoroutine( "TimeCheck" );
		StartCoroutine( "TimeCheck" );
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( isTouchEnable )
		{
			// Each reopening of input restarts this clock, because the else branch holds it at the
			// current time while input is closed; with waitActionDelay 6, the hand appears 6 s
			// later.
			if( Time.time > checkTime + waitActionDelay )
			{
				bWaitAction = true;
				Debug.Log( "bWaitAction bWaitAction" );
				handEff.SetActive( true );
				SetCheckTimeNow();
				StopCoroutine( "WaitCheck" );
				StartCoroutine( "WaitCheck" );
			}
		}
		else
		{
			SetCheckTimeNow();
		}
		
		if( Input.GetMouseButtonDown( 0 ) && isTouchEnable == true )
		{
			ray = cam.ScreenPointToRay( Input.mousePosition );

			if( Physics.Raycast( ray, out hit, 100f ) ){
				
				// Only a press that hits a collider stops the pulsing and hides the hand; a miss
				// leaves input open.
				PingPongStop();
				hitObj = hit.transform.gameObject;
				Debug.Log( "hitObj.name hitObj.name ::" + hitObj.name );
				
				handEff.SetActive( false );
				
				for( int i = 0; i < 3; i++ )
				{
					// Matching is by name: the NPC named like moveNpcObject is the answer, and any
					// other listed NPC is a wrong pick.
					if( selectNpc[i].name == hitObj.name )
					{
						if( selectNpc[i].name == moveNpcObject.name )
						{
							SuccessAction();
							isTouchEnable = false;
							
							effStarStamp.SetActive( true );
						}
						else
						{
							selectNumber = i;
							FailAction();
							isTouchEnable = false;
						}
					}
				}
			}
		}
		
	}
	
	void PingPongScaleBy()
	{
		uiIconPosition.SetActive( true );
		
		for( int i = 0; i < 3; i++ )
		{
			iTween.ScaleBy( selectNpc[i], iTween.Hash( "x", 1.1f, "y", 1.1f, "z", 1.1f, "Time", 0.4f, "LoopType", "PingPong" ) );
		}
	}
	
	void PingPongStop()
	{
		uiIconPosition.SetActive( false );
		
		for( int i = 0; i < 3; i++ )
		{
			iTween.Stop( selectNpc[i] );
			selectNpc[i].transform.localScale = originalNpcScale[i];
		}
	}
	
	void SuccessAction()
	{
		Debug.Log( "SuccessAction SuccessAction" );

		successDelay = true;
		StopCoroutine( "TimeCheck" );
		StartCoroutine( "TimeCheck" );	
	}
	
	void FailAction()
	{
		Debug.Log( "FailAction FailAction" );
		
		// SendMessage calls OnEnable on each component of the wrongly picked NPC that defines it.
		selectNpc[selectNumber].SendMessage( "OnEnable" );
		
		// Random.Range with ints gives 0 to 2, so failSound needs three entries.
		int random = Random.Range( 0, 3 );
		failSound[random].SetActive( true );
		
		failDelay = true;
		StopCoroutine( "TimeCheck" );
		StartCoroutine( "TimeCheck" );
	}
	
	void ItemBackAction()
	{
		iTween.MoveTo( uiItemBack, iTween.Hash( "position", itemBackPos.position, "time", 1f ) );
	}
	
	IEnumerator TimeCheck()
	{
		while( true )
		{
			// The branches are exclusive and checked in the order start, fail, success; restarting
			// the coroutine by name cancels any step still waiting.
			if( startDelay == true )
			{
				startDelay = false;
				yield return new WaitForSeconds( 1 );
				
				guideSound.SetActive( true );
				yield return new WaitForSeconds( 8 );
				
				uiItemBack.SetActive( true );
				cameraQusetAction.SetActive( true );
				buttonStart1.SetActive( true );
				
				PingPongScaleBy();
				isTouchEnable = true;
				handEff.SetActive( true );
			}				
			else if( failDelay == true )
			{
				failDelay = false;
				// The fail hint stays up for 2 seconds before the NPCs pulse again and input
				// reopens.
				uiFailTouch001.SetActive( true);
				yield return new WaitForSeconds( 2f );
				uiFailTouch001.SetActive( false);
				
				PingPongScaleBy();
				isTouchEnable = true;
			}
			else if( successDelay == true )
			{
				// This branch does not reopen input. The answer moves to bookPos, then changeItem
				// is hidden, the effect shown and changedItem shown 0.1 s apart. Finally the NPC
				// heads toward endPos over 10 s while the end camera starts after 4 s.
				successDelay = false;
				
				buttonStart1.SetActive( false );
				
				miniGameShellFind.SetActive( true );
				
				yield return new WaitForSeconds( 1 );
				
				iTween.MoveTo( moveNpcObject, iTween.Hash( "position", bookPos.position, "time", 1f ) );
				
				ItemBackAction();

				miniGameShellFind.SetActive( false );
				
				cameraInAction.SetActive( true );
				
				yield return new WaitForSeconds( 1 );
				
				changeSound.SetActive( true );
				
				yield return new WaitForSeconds( 0.1f );
				
				changeItem.SetActive( false );
				effAppearFx.SetActive( true );
				
				yield return new WaitForSeconds( 0.1f );
				
				changedItem.SetActive( true );
				
				yield return new WaitForSeconds( 3 );
				
				cameraCorrectAction.SetActive( true );
				
				charSwiper_move_001.SetActive( true );
				
				iTween.MoveTo( moveNpcObject, iTween.Hash( "position", endPos.position, "time", 10f ) );
				
				yield return new WaitForSeconds( 4f );
				
				charSwiper_move_001.SetActive( false );
				
				endCameraAction.SetActive( true );
				
				// 성공
			}
			
			yield return 0;
		}
	}
	
	IEnumerator WaitCheck()
	{
		while( true )
		{
			if( bWaitAction == true )
			{
				bWaitAction = false;

				// One second after the hand appears, the wait sound is activated and the idle
				// clock restarts.
				yield return new WaitForSeconds( 1 );
				waitSound.SetActive( true );
				SetCheckTimeNow();
			}

			
			yield return 0;
		}
	}
}
