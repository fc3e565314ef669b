using UnityEngine;

/// <summary>
/// Runs playNum rounds of cookie decorating; each round needs touchNums[round] completed drags on
/// the current cookie.
/// </summary>
public class CookieDecoratingCon_S108_C2 : MonoBehaviour 
{
	public GameObject preGameConObj;										// 목업플레이를 위한 전 스테이지의 락해제
	
	public GameObject[] decoCookieCandidates;                   			// 데코쿠키 후보 4종류(선물 개수에 비례 - 4명)                 			
	
	public GameObject decoCookie;                                			// 데코쿠키
	public GameObject[] decorations;                             			// 데코 초콜릿콘 리스트

	public GameObject[] startActionItems;                        			// 이펙트 발생시기
	public GameObject actionItem;                                			// 반짝이 이펙트 발생기기
	public GameObject endActionItem;                             			// 마지막 이펙트 발생기기

	public GameObject[] reactionCutScenes;                       			// 초콜릿 데코시 발생하는 반응 셋
	public GameObject decoCompleteCutScene;                      			// 데코 완료 컷씬

	public GameObject[] decoGuides;                             			//데코 가이드?

	public Camera cam;                                           			// 카메라

	public int playCnt;                                          			// 플레이한 판 수
	
	public int playNum = 4;                                      			// 플레이 횟수(목표 상수(데코할 선물 개수)
	
	public int touchCnt;                                         			// 터치 횟수															
	public int[] touchNums;                 								// 판마다 데코 완료에 필요한 터치 횟수
	
	protected Ray ray;
	protected RaycastHit hit;
	protected GameObject hitObj;

	protected float checkTime01;
	protected float checkTime02;
	
	public bool isTouchEnable = false;										// 터치함수 가능상태
	
	
	
	//***************************************************************************************************
	// 초기화 관리 함수                                                                                  *
	//***************************************************************************************************
	
	public void Start() 
	{
		GameSetting();   // 스테이지 설정
	}
	
	/// <summary>
	/// Each call advances to the next round, and once playCnt reaches playNum it triggers the
	/// finish instead.
	/// </summary>
	public void GameSetting()
	{
		if (playCnt != playNum)              // playCnt(0) != playNum(4) 이어야 함
		{		
			decoCookie = decoCookieCandidates[playCnt]; 										// 스테이지 입장마다 판이 바뀌며 데코가능한 쿠키도 다름
			startActionItems[playCnt].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver); // 스타트 액션 발생, 시작 파티클 이펙트 발생
			// After this playCnt is one past the current round, so round-indexed arrays are read
			// with playCnt-1 elsewhere.
			playCnt ++;                        					// 다음 판, 다음 가이드, 다음 액션 생성 상수
		}
		else
			GameFinish();
	}
	
	//***************************************************************************************************
	// 메인 및 터치함수                                                                                  *
	//***************************************************************************************************

	public void Update() //터치 감지 함수
	{
		if (isTouchEnable)        // TouchEnable == True
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);	// ray에 카메라 위치를 마우스의 현재 위치값으로 변환해서 넣음 
			
			// ******* Touch1 *************
			if (Input.GetMouseButtonDown(0)  && Physics.Raycast(ray, out hit, 100f)) // 직진 RayTracing (터치한 손가락(0)이 접촉한 물체(Raincast)가 있다면 카메라(ray)를 기점으로 화면 쪽으로 hit 
			{
				hitObj = hit.transform.gameObject;										// hitObj = hit(충돌체) 
				
				if(hitObj == decoCookie)												// 충돌체가 쿠키일 경우
				{
					checkTime01 = Time.time;											// checkTime01에 진행되는 시간을 넣음
					checkTime02 = Time.time;
					
					
					// The loop stops at the first active cutscene, so a random one is only started
					// when none is playing.
					for(int i=0;i < reactionCutScenes.Length;i++)						// 컷신 4개(인원수)
					{
						if(reactionCutScenes[i].active)
						{
							break;     													// 이미 재생 중인 컷신이 있으면 중단
						}
						
						// This runs only on the last pass, after every cutscene has been checked
						// and found inactive.
						if(i == reactionCutScenes.Length - 1) reactionCutScenes[Random.Range(0, reactionCutScenes.Length)].active = true; // 4개의 컷신을 로드하여 확인하고 랜덤 재생
					}
				}
			}

			// ******* Touch2 *************

			if (Input.GetMouseButton(0) && Physics.Raycast(ray,out hit,100f) && !(checkTime02 + 0.1f >= Time.time))	// 쿠키를 터치하고 물체가 충돌했을 경우이면서 checkTime(체크타임)이 0.1f 이상일 경우
			{																		// 3초가 지나면 충돌하여도 데코가 생성되지 않음
				// Decorations appear only within 3 seconds of the press that started on the
				// cookie, and at most once every 0.1 seconds, because checkTime02 is reset after
				// each spawn.
				if (hit.transform.gameObject == decoCookie && !(checkTime01 + 3f <= Time.time))	// 다시 터치하면 데코를 바를 수 있다.
				{
					// The 0.01 lift along y keeps the decoration just above the hit surface.
					Instantiate(decorations[Random.Range(0, decorations.Length)],new Vector3(hit.point.x,hit.point.y+0.01f,hit.point.z),Quaternion.identity); 
					// 초콜릿 데코바르기
				}
				checkTime02 = Time.time;											// getMouseButton 때문에 계속 Check를 해주는 역할을 하여 위에 f값이 증가하는 것을 방지함+ 체크타임을 진행한 시간으로 넣어줌
			}
			
			// ******* 터치광역화 *************
			if(Input.GetMouseButtonUp(0) && hitObj == decoCookie)
			{
				touchCnt ++;
				hitObj = null;
			}
		}
		
		// This runs even while touch is disabled; it needs GameSetting to have run first, since
		// playCnt 0 would index touchNums at -1.
		TouchCntCheck();

	}
	
	
	//***************************************************************************************************
	// 작동가능 상태 함수                                                                                *
	//***************************************************************************************************

	public void SetIsTouchEnable() { isTouchEnable = true; }			// 터치 작동함수 사용가능
	public void SetIsTouchDisable() { isTouchEnable = false; }			// 터치 작동함수 하지 불가능

	
	//***************************************************************************************************
	// Touch count 함수                                                                                  *
	//***************************************************************************************************
	
	public void TouchCntCheck()
	{
		// An exact equality check means touchCnt must be reset to 0 each round so the next target
		// can be reached.
		if (touchCnt == touchNums[playCnt-1])     // touchCnt(터치횟수) == 현재 판의 목표 터치 횟수 만족시
		{						
			SetIsTouchDisable();												// 터치 작동함수 하지 불가능
			decoGuides[playCnt-1].active = false;								// 현재 판의 가이드 비활성
			actionItem.SendMessage("SetIndex", playCnt - 1, SendMessageOptions.DontRequireReceiver);
			actionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			
			touchCnt = 0;														// 다시 touch 상수 0으로 초기화
		}
		
	}
	
	public void GameFinish()                                			
	{
		endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);		// (endActionItem) 별 이펙트 발생
		return;
	}
}
