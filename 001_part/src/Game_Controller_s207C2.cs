using UnityEngine;

/// <summary>
/// Stage flow for the balloon game. Update drives the state machine below. eStart and eStageEnd
/// park the machine in eNothing, so the move to eReady has to come from outside this class.
/// </summary>
public class Game_Controller_s207C2 : MonoBehaviour {
	
	/// <summary>
	/// eSetup lasts one frame and then moves to eStart.
	/// </summary>
	private GameSTATE_eps207C2 gameSTATE = GameSTATE_eps207C2.eSetup;
	
	// Multi_Touch에 필요한 변수
	private RaycastHit hit;
	private GameObject hitGameObject;
	private Ray ray;
	private bool isTouch;
	
	// 기타
	private int now_good_question = 6;
	public int stage_count;
	public int stageGoodAnswerCount;	// 참가 파랑 풍선 개ㅗ수
	public GameObject[] numberCounter;
	public GameObject balloonParent;

	
	public GameObject[] balloon;
	public GameObject[] balloonEffect;
	public Transform[] balloonPosition;

	public GameObject[] stage;
	public Camera targetCamera;
	public GameObject[] waitingDialog;
	public GameObject endingDialog;
	
	public GameObject[] stageEnding;
	public GameObject success_sound;
	public GameObject fail_sound;
	
	public GameObject[] ui_stage;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		GameState();
	}
	
	/******************************** 함수 시작 ********************************/		
	/// <summary> GameState </summary>
	public void GameState()
	{
		switch (this.gameSTATE)
		{
		case GameSTATE_eps207C2.eNothing:
		
			return;
		
		case GameSTATE_eps207C2.eSetup:
			
			Set_eStart();
			
		break;
		
		case GameSTATE_eps207C2.eStart:
		{
			stageGoodAnswerCount = 0;
			Disable_Touch();
			now_good_question++;
			
			stage[stage_count].SetActive(true);			
			
			Set_eNothing();
		}
		break;
		
		case GameSTATE_eps207C2.eReady:
		
			balloonParent.gameObject.BroadcastMessage("Smaller_Balloon", true);
			
			ui_stage[stage_count].SendMessage("RisingUI");
			
			// The first idle prompt appears 2 + 10 = 12 seconds after eReady.
			Invoke("Waiting_Start", 2);
			// These two repeats share a 2-second period, offset by one second. Together they
			// release one balloon every second from second 2 onward.
			InvokeRepeating("ToTheQuestion", 2, 2);
			InvokeRepeating("ToTheQuestion", 3, 2);
			
			// Touch opens one second in, before the first balloon appears at second 2.
			Invoke("Enable_Touch", 1);
			Set_eTouchListner();
			
		break;
		
		case GameSTATE_eps207C2.eTouchListner:
		
			TouchListener();
			
		break;
		
		case GameSTATE_eps207C2.eStageEnd:
		
			CancelInvoke("ToTheQuestion");
			Waiting_Stop();
		
			// Post-increment: the ending for the current stage is shown, then stage_count points
			// at the next stage for the following eStart and eReady.
			stageEnding[stage_count++].SetActive(true);
			Set_eNothing();
		break;
		
		case GameSTATE_eps207C2.eEnd:
		
			
			endingDialog.SetActive(true);						
			
		break;
		} // End of switch
	}
	
	/// <summary>	화면을 터치했을 때 일어나는 이벤트	</summary>
	public void TouchListener()
	{
		if ( Input.GetMouseButtonDown(0) && isTouch)
		{
			ray = targetCamera.ScreenPointToRay(Input.mousePosition); 
			
			if (Physics.Raycast (ray, out hit, 100.0f)) 
			{
				hitGameObject = hit.transform.gameObject;
				switch (hitGameObject.name)
				{
				case "balloon":
				
					// The float tween is stopped first, so the popped balloon stays where it was
					// tapped while the effect plays.
					iTween.Stop(hitGameObject);
					
					// Only the balloon whose index equals now_good_question scores. Any other
					// balloon still pops, but it plays the fail sound.
					if ( hitGameObject.GetComponent<Balloon_s207C2>().Get_Index() == now_good_question)
					{
						stageGoodAnswerCount++;		// 참가 파랑 풍선 갯수
						success_sound.SetActive(true);
						
						ui_stage[stage_count].SendMessage("GetBalloon");
						
						
					}
					else
					{
						fail_sound.SetActive(true);
					}
					
					hitGameObject.SendMessage("PlayEffect");
					balloonEffect[hitGameObject.GetComponent<Balloon_s207C2>().Get_NowPosition_Index()].SetActive(true);
					
					// The number counter is indexed by the balloon's own index, so it lights for
					// both right and wrong pops.
					numberCounter[hitGameObject.GetComponent<Balloon_s207C2>().Get_Index()].SetActive(true);
					
					hitGameObject.SendMessage("CompleteTween");
					
					StageEnding();
					
					
					// Every pop, right or wrong, pushes the idle prompt back to a full 10 seconds.
					Waiting_Restart();
					
					break;
				}
			}
		}
	}
	
	public void StageEnding()
	{
		if (stageGoodAnswerCount > now_good_question)
			Set_eStageEnd();
	}
	
	/// <summary>	랜덤 문제 출제하기	</summary>
	public void ToTheQuestion()
	{
		bool isRandomCheck = false;	// 랜덤 제어문에 필요함
		int randomChoice = 0;
		int randomPosition;
		
		while(!isRandomCheck)
		{
			// 랜덤으로 출제
			randomChoice = Random.Range(0, now_good_question * 2);
			if (randomChoice > now_good_question)
				randomChoice = now_good_question;
				
			if (!balloon[randomChoice].GetComponent<Balloon_s207C2>().Get_PlayMode())
				isRandomCheck = true;
		}
		
		isRandomCheck = false;
		while(!isRandomCheck)
		{
			randomPosition = Random.Range(0, balloonPosition.Length);
			
			// The flag stays true only if no balloon, playing or not, currently reports this
			// position index.
			bool isSamePosition = true;
			foreach(GameObject obj in balloon)
			{
				if (obj.GetComponent<Balloon_s207C2>().Get_NowPosition_Index() == randomPosition)
					isSamePosition = false;
			}
			
			if (isSamePosition)
			{
				isRandomCheck = true;
				
				// The position is sent before PlayQuestion so the balloon starts its run from the
				// chosen spot.
				balloon[randomChoice].SendMessage("Set_Position", balloonPosition[randomPosition].position);
				balloon[randomChoice].SendMessage("Set_NowPosition_Index", randomPosition);
				balloon[randomChoice].SendMessage("PlayQuestion");
			}
		}
	}
	
	/// <summary> Balloon_Parent 3D모델의 위치값 초기화 </summary>
	public void Set_BasePosition()
	{
		balloonParent.BroadcastMessage("Set_BasePosition");
	}
	
	/// <summary> gameSTATE를 eNothing으로 설정 </summary>
	/// <returns>void</returns>
	public void Set_eNothing()
	{
		this.gameSTATE = GameSTATE_eps207C2.eNothing;
	}
	
	/// <summary> gameSTATE를 eReady으로 설정 </summary>
	/// <returns>void</returns>
	public void Set_eReady()
	{
		this.gameSTATE = GameSTATE_eps207C2.eReady;
	}
	
	/// <summary> gameSTATE를 eStart으로 설정 </summary>
	/// <returns>void</returns>
	public void Set_eStart()
	{
		this.gameSTATE = GameSTATE_eps207C2.eStart;
	}
	
	/// <summary> gameSTATE를 eStageEnd으로 설정 </summary>
	/// <returns>void</returns>
	public void Set_eStageEnd()
	{
		this.gameSTATE = GameSTATE_eps207C2.eStageEnd;
	}
	
	/// <summary> gameSTATE를 eTouchListner으로 설정 </summary>
	/// <returns>void</returns>
	public void Set_eTouchListner()
	{
		this.gameSTATE = GameSTATE_eps207C2.eTouchListner;
	}
	
	/// <summary> gameSTATE를 eEnd으로 설정 </summary>
	/// <returns>void</returns>
	public void Set_eEnd()
	{
		this.gameSTATE = GameSTATE_eps207C2.eEnd;
	}
	
	/// <summary>	일정 시간동안 대답하지 않았을 때 나오는 Dialog 호출	</summary>
	public void Waiting_Start()
	{
		Invoke("Waiting_Dialog", 10);
	}
	
	/// <summary>	Dialog가 이미 실행 중이면 초기화 후 다시 호출	</summary>
	public void Waiting_Restart()
	{
		if (IsInvoking("Waiting_Dialog"))
			CancelInvoke("Waiting_Dialog");
			
		Invoke("Waiting_Dialog", 10);
	}
	
	/// <summary>	Dialog 중지	</summary>
	public void Waiting_Stop()
	{
		CancelInvoke("Waiting_Dialog");
	}
	
	/// <summary>	Dialog 중에서 하나를 선택하여 호출	</summary>
	public void Waiting_Dialog()
	{
		waitingDialog[ Random.Range(0, 2) ].SetActive(true);
		
		Invoke("Waiting_Dialog", 13);
	}
	
	/// <summary> 터치활성화 함수 </summary>
	public void Enable_Touch()
	{
		isTouch = true;
	}
	
	/// <summary> 터치비활성화 함수 </summary>
	public void Disable_Touch()
	{
		isTouch = false;
	}
	
	/******************************** 함수 끝 ********************************/
}
