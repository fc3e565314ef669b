using UnityEngine;

/// <summary>
/// Puzzle touch manager: a choice is judged on mouse up, and all scales are reset before the result
/// plays.
/// </summary>
public class touchManager_115c3 : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	private Vector3   hitOriginScale;
	private float limitTime;	// 액션 끝난 뒤 정답 누르는 시간 리미트
	private Vector3[] itemsOriginScaleArray;
	
	public Camera cam;
	public bool bStart;		// 클릭 가능여부		
	public bool bTime;		// 정답 선택 타임 설정
	public float waitTime;
	public GameObject[] allObj;
	public GameObject rightObj; // 정답인 오브젝트	
	public GameObject startAction;		// 시작 액션
	public GameObject successAction;	// 정답 액션
	public GameObject failAction;		// 실패 액션
	public GameObject waitAction;		// 정답 선택시 대기 액션
	public GameObject guideHand;
	public AudioSource clickSE;
	
	void Start(){
		limitTime = waitTime;
		startAction.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		
		// 기본 크기 보정을 위해 저장
		itemsOriginScaleArray = new Vector3[allObj.Length];
		for(int i=0; i<allObj.Length; i++){
			itemsOriginScaleArray[i] = allObj[i].transform.localScale;
		}
	}
	
	void Update(){
		if(bStart==true){	// 클릭가능상태
			ClickCheck();
		}
		if(bTime==true){	// 시간이 흐르는 상태
			TimeCheck();
		}	
	}
	
	void ClickCheck(){	
		ray = cam.ScreenPointToRay (Input.mousePosition);
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit,100.0f)){	// 터치한 좌표에 Collider가 존재하면
			if(hit.transform.gameObject.tag == "Player"){					
				hitObj = hit.transform.gameObject;	
				hitOriginScale = hitObj.transform.localScale;
				guideHand.SetActive(false);
				// The collider stays off after the choice, so each object can be chosen only once.
				hit.transform.gameObject.collider.enabled = false;	// 중복 터치를 막기 위해
				limitTime = waitTime;
				clickSE.Play();
				
				waitAction.SendMessage("TwinkleStop",SendMessageOptions.DontRequireReceiver);
				
				// Stops every item's pulse first so the scale reset on mouse up starts from rest.
				for(int i=0; i<allObj.Length; i++){	// 원본 스케일로 돌아오기 (Mouse Up에서 꺾이는 경우의 수를 고려)
					allObj[i].SendMessage("TwinkleStop",SendMessageOptions.DontRequireReceiver);
				}
				
				// Grows by 20% of the object's own scale, e.g. 1 becomes 1.2.
				hitObj.transform.localScale += hitOriginScale * 0.2f;
			}		
		}
		// hitObj is set only by a Player tap, so a release after a miss or an empty tap does
		// nothing.
		if(Input.GetMouseButtonUp(0) && hitObj != null){ // Mouse Up 이어야 함
			bStart = false;
			hitObj.SendMessage("PlayDisable",SendMessageOptions.DontRequireReceiver);
			
			// 스케일 원래로 돌림(매우 중요)
			for(int i=0; i<allObj.Length; i++){
				if(allObj[i].activeSelf == true){
					allObj[i].transform.localScale = itemsOriginScaleArray[i];
				}
			}
			
			// On a right choice the idle timer stops; a wrong one leaves timing on and plays the
			// object's own action plus failAction.
			if(hitObj == rightObj){
				bTime = false;
				successAction.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				hitObj = null;
			}
			else{
				hitObj.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				failAction.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				hitObj = null;
			}
		}		
	}
	
	/// <summary>
	/// Only resets the countdown; no hint is sent here.
	/// </summary>
	void TimeCheck(){
		limitTime = limitTime-Time.deltaTime;
		if((bTime==true) && (limitTime<0)){		
			limitTime = waitTime;
		}	
	}
	
	void ClickEnable(){
		bStart = true;
	}
	
	void TimeEnable(){
		bTime = true;
	}
}
