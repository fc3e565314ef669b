/*
 * Steps a touch mini game through states 0 to 5. Init sends ActionStart to startActionItem, and
 * ActionStart (received by message) shows the current state's choices and turns touch on. Update
 * raycasts every touch as it begins; a hit on a "MiniGameItem" object goes to ObjectTouch, which
 * turns touch off, hides the choices, shows the scene for the pick and advances GameState. While
 * touch is on, one countdown shows a wait item every waitDelayTime and another forces an action
 * after forcedDelayTime. Touch stays off until ActionStart arrives again.
 */
using UnityEngine;
 
public class TouchGame_005_c1 : MonoBehaviour {

	// 카메라
	public Camera cam;	
	
	// 광선
	private Ray ray;
	
	// 충돌 체크
	private RaycastHit hit;
	

	//	*****************************************
	//	액션 아이템 (액션을 시작하는 부분 호출 )
	// *****************************************
	
	// 액션이 시작되는 처음 호출 부분 
	public GameObject startActionItem;
	
	// 마무리 부분 호출 (게임 종료 부분 )
	public GameObject endActionItem;	
	
	// 기다리는 액션 부분 호출 (
	public GameObject[] waitActionItem;
	public GameObject bennyWait;
	public GameObject ticoWait;
	public float waitDelayTime;
	/// <summary>
	/// Counts down from waitDelayTime; below zero it shows waitActionItem[GameState] and restarts.
	/// </summary>
	private float limitTime;

	//강제 터치	
	public GameObject forcedActionItem;
	public GameObject forcedActionBootsItem;	
	public float forcedDelayTime;
	/// <summary>
	/// Counts down from forcedDelayTime; below zero it turns touch off and shows a forced-action
	/// item.
	/// </summary>
	private float forcedLimitTime;	

	// 길이 치시오.
	public GameObject guide;

	// *****************************************
	// 제어 변수 
	// *****************************************
	private bool bActionStart;
	
	// 터치 사운드 
	public GameObject[] clickSound;	
	
	// *****************************************
	// 게임 스테이트 
	// *****************************************
	// 0 : boots
	// 1 : isa
	// 2 : benny or tico
	// 3 : benny or tico
	// 4 : swipe
	// 5 : swipe	
	private int GameState;

	// 특별 스와이프 
	public GameObject touchGameSwipe_0;	
	public GameObject rightSceneSwipe_0;	
	public GameObject touchGameSwipe_1;	
	public GameObject rightSceneSwipe_1;	
	
	private bool isFindAChar;
	private GameObject touchObj;
	private GameObject disTouchObj;
	private GameObject disTouchScene;
	private bool isPlayingDisTouchScene;
	private bool isPlayingTouchScene;
	
	/// <summary>
	/// Each pair holds the two choices of one state, and the matching rightScene entry at the same
	/// index is the scene for that choice.
	/// </summary>
	public GameObject[] touchGame_0 = new GameObject[2];
	public GameObject[] rightScene_0 = new GameObject[2];
	
	public GameObject[] touchGame_1 = new GameObject[2];
	public GameObject[] rightScene_1 = new GameObject[2];
	
	public GameObject[] touchGame_2 = new GameObject[2];
	public GameObject[] rightScene_2 = new GameObject[2];
	
	public GameObject[] nextScene_2 = new GameObject[2];


	void Start () 
	{
		Init();
	}
	
	void Init()
	{	
		limitTime = waitDelayTime;
			
		if(startActionItem != null)
		{
			// DontRequireReceiver keeps the message from logging an error when startActionItem has
			// no ActionStart method.
			startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
		
		GameState = 0;
	}
	
	void ActionStart()
	{
		// Game Satae 
		switch(GameState)
		{
		case 0:
			Debug.Log("Game 0 : boots");
			touchGame_0[0].SetActive(true);
			touchGame_0[1].SetActive(true);
			break;
			
		case 1:
			Debug.Log("Game 1 : isa");
			touchGame_1[0].SetActive(true);
			touchGame_1[1].SetActive(true);
			break;
			
		case 2:
			Debug.Log("Game 2 : benny&tico");
			touchGame_2[0].SetActive(true);
			touchGame_2[1].SetActive(true);
			break;
			
		case 3:
			Debug.Log("Game 3 : benny or tico");
			// disTouchObj is set only in ObjectTouch's state 2 branch, so state 3 needs state 2 to
			// run first.
			disTouchObj.SetActive(true);
			break;
			
			// 특별 스와이프 
		case 4:
			Debug.Log("Game 4 : swipe0");
			touchGameSwipe_0.SetActive(true);
			break;
			
		case 5:
			Debug.Log("Game 4 : swipe1");
			touchGameSwipe_1.SetActive(true);
			break;
					
		default:
			Debug.Log("What's your Game State??");
			break;
		}
		
			
		EnableTouch();
	}
	

	// Update is called once per frame
	void Update () {
		
		if(!bActionStart)
			return;
		
		if (Input.touchCount > 0) 
		{
			// Every touch that begins this frame is checked.
			for (int i = 0; i < Input.touchCount; ++i) 
			{			
				Touch touch = Input.GetTouch(i);
				
				// 터치 On
				if(touch.phase == TouchPhase.Began) 
				{
					// 광선 생성
					ray = cam.ScreenPointToRay(touch.position);		
					
					if(Physics.Raycast (ray, out hit))	
					{
						// 터치 시간 
						if(Time.timeScale == 0)
						{
							// While paused, the rest of Update, including both countdowns, is
							// skipped for this frame.
							return;
						}
							
						// 터치 사운드 
						if(clickSound != null)
						{
							// The index runs from 0 to clickSound.Length-1.
							int randTouchSound = Random.Range(0, clickSound.Length);						
							clickSound[randTouchSound].SendMessage("ActionStart");
						}
						
						// 아이템 선택시 
						if(hit.transform.gameObject.tag == "MiniGameItem")
						{
							// Only a tagged item restarts both countdowns; other hits just play a
							// click sound.
							limitTime = waitDelayTime;
							forcedLimitTime = forcedDelayTime;
							ObjectTouch(hit.transform.gameObject);
						}
					} 
				}
			}
		}
		
		limitTime -= Time.deltaTime;
		
		// With waitDelayTime 5, five seconds without a tagged touch activates the current state's
		// wait item, and the countdown starts over.
		if(limitTime < 0)
		{
			limitTime = waitDelayTime;
			
			// waitActionItem is indexed by GameState, so it needs a slot for each state used; slot
			// 3 is reassigned in state 2.
			if(waitActionItem[GameState] != null)
			{
				waitActionItem[GameState].SetActive(true);
			}
		}
		
		forcedLimitTime -= Time.deltaTime;
		
		if(forcedLimitTime < 0)
		{			
			guide.SetActive(false);
			forcedLimitTime = forcedDelayTime;
			limitTime = waitDelayTime;			
			DisableTouch();
			
			// States 0 to 3 use forcedActionItem; the swipe states 4 and 5 use
			// forcedActionBootsItem.
			if(GameState <= 3)
			{
				forcedActionItem.SetActive(true);				
			}
			else
			{
				forcedActionBootsItem.SetActive(true);				
			}			
		}
	}
	
	/// <summary>
	/// Acts as if the player had touched a choice: in states 0 to 2 it picks one of the two at
	/// random (Random.Range(0, 2) gives 0 or 1), otherwise the single target.
	/// </summary>
	void RandObjectTouch()
	{
		// Game Satae 
		switch(GameState)
		{
		case 0:
			ObjectTouch(touchGame_0[Random.Range(0, 2)]);
			break;
		case 1:
			ObjectTouch(touchGame_1[Random.Range(0, 2)]);
			break;
		case 2:
			ObjectTouch(touchGame_2[Random.Range(0, 2)]);
			break;			
		case 3:
			ObjectTouch(disTouchObj);
			break;
			
			// 특별 스와이프 
		case 4:
			ObjectTouch(touchGameSwipe_0);
			break;
			
		case 5:
			ObjectTouch(touchGameSwipe_1);
			break;
					
		default:
			Debug.Log("What's your Game State??");
			break;
		}
	}
	
	// 터치 영역 
	void ObjectTouch(GameObject obj)
	{
		
		// Turning off bActionStart stops touches and countdowns until ActionStart is received
		// again.
		bActionStart = false;
		guide.SetActive(false);
		
		// Game Satae 
		switch(GameState)
		{
		case 0:
			GameState++; // 1;
			
			// 처음 메뉴 취소
			touchGame_0[0].SetActive(false);	
			touchGame_0[1].SetActive(false);
			
			// Compared by reference, so any obj that is not touchGame_0[0] selects the second
			// scene.
			if(touchGame_0[0] == obj)
			{
				rightScene_0[0].SetActive(true);
			}
			else
			{
				rightScene_0[1].SetActive(true);
			}
			
			break;
		case 1:
			GameState++; // 2;
			// 처음 메뉴 취소
			touchGame_1[0].SetActive(false);	
			touchGame_1[1].SetActive(false);

			if(touchGame_1[0] == obj)
			{
				rightScene_1[0].SetActive(true);
			}
			else
			{
				rightScene_1[1].SetActive(true);
			}		
			
			break;
		case 2:
			touchObj = obj;
			// 처음 메뉴 취소
			touchGame_2[0].SetActive(false);	
			touchGame_2[1].SetActive(false);
			
			// The character not chosen becomes the touch target for state 3, along with its next
			// scene and its wait item.
			if(touchGame_2[0] == obj)
			{
				rightScene_2[0].SetActive(true);		
				disTouchObj = touchGame_2[1];
				disTouchScene = nextScene_2[1];
				waitActionItem[3] = ticoWait;
			}
			else
			{
				rightScene_2[1].SetActive(true);
				disTouchObj = touchGame_2[0];
				disTouchScene = nextScene_2[0];
				waitActionItem[3] = bennyWait;
			}

			isPlayingTouchScene = true;
			
			GameState++;
			
			break;
		
		case 3:
			GameState++; // 4;
			// 처음 메뉴 취소
			disTouchObj.SetActive(false);	
			disTouchScene.SetActive(true);			
			break;
			
			// 특별 스와이프 
		case 4:
			GameState++;  // 5;
			// 처음 메뉴 취소
			touchGameSwipe_0.SetActive(false);	
			rightSceneSwipe_0.SetActive(true);										
			break;
			
		// State 5 is the last one, so GameState is not advanced here.
		case 5:
			// 처음 메뉴 취소
			touchGameSwipe_1.SetActive(false);	
			rightSceneSwipe_1.SetActive(true);			
			break;
					
		default:
			Debug.Log("What's your Game State??");
			break;
		}
	}
	
	/// <summary>
	/// Turns touch off and hands over to endActionItem; as with Init, a missing receiver is
	/// tolerated.
	/// </summary>
	void GameEnd()
	{
		DisableTouch();
		endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void EnableTouch()
	{
		bActionStart = true;
		// Both countdowns restart whenever touch is switched on or off, so no time carries over
		// between states.
		forcedLimitTime = forcedDelayTime;
		limitTime = waitDelayTime;
		guide.SetActive(true);
	}
	
	void DisableTouch()
	{
		forcedLimitTime = forcedDelayTime;
		limitTime = waitDelayTime;
		bActionStart = false;		
	}	
	
}
