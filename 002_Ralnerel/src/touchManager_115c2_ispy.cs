/*
 * Drives a find-the-object tap game. While bStart is set, a tap on a Player-tagged object counts
 * as correct and one on a CollisionBox-tagged object as wrong. Either one plays its actions and
 * clears both bStart and bTime until ClickEnable and TimeEnable set them again. While bTime is
 * set, limitTime counts down from waitTime, and each time it runs out the waiting action restarts
 * with its twinkle. On the fifth correct tap, if loadNextScene is set, this manager is switched
 * off and loadNextScene is switched on after lastWaitTime seconds.
 */
using UnityEngine;
using System.Collections;

public class touchManager_115c2_ispy : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	private Vector3   hitOriginScale;
	private float limitTime;	// 액션 끝난 뒤 정답 누르는 시간 리미트

	public Camera cam;
	public bool bStart;		// 클릭 가능여부		
	public bool bTime;		// 정답 선택 타임 설정
	public float waitTime;
	public int cnt;
	public ActorChar pritevio;
	public GameObject touchMgr;
	public GameObject startAction;		// 시작 액션
	public GameObject successAction;	// 정답 액션
	public GameObject failAction;		// 실패 액션
	public GameObject waitAction;		// 정답 선택시 대기 액션
	public GameObject guideHand;
	public GameObject loadNextScene;	// 다음 신 로드
	public AudioSource clickSE;
	public float lastWaitTime = 2.9f;

	void Start(){
		limitTime = waitTime;
		startAction.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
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
		// The ray only reaches colliders within 100 units.
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit,100.0f)){	// 터치한 좌표에 Collider가 존재하면
			if(hit.transform.gameObject.tag == "Player"){		// 정답에 해당하는 터치

				pritevio.audio.Stop();
				
				bStart = false;
				bTime = false;
				guideHand.SetActive(false);
				limitTime = waitTime;
				clickSE.Play();
				
				hitObj = hit.transform.gameObject;	
				hitOriginScale = hitObj.transform.localScale;
				
				waitAction.SendMessage("TwinkleStop",SendMessageOptions.DontRequireReceiver);
				hitObj.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				successAction.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				hitObj.transform.localScale += new Vector3(0.1f,0.1f,0.1f);
				// Only the exact count of 5 starts the scene change, so it fires once.
				cnt++;
				if(cnt == 5 && loadNextScene != null){
					bStart = false;
					bTime = false;
					StartCoroutine ("WaitTime");
				}
			}
			if(hit.transform.gameObject.tag == "CollisionBox"){	// 정답이 아닌 다른 물체를 클릭했을시
				bStart = false;
				bTime = false;
				guideHand.SetActive(false);
				limitTime = waitTime;
				clickSE.Play();
				
				waitAction.SendMessage("TwinkleStop",SendMessageOptions.DontRequireReceiver);
				hit.transform.gameObject.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				failAction.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
			}	
		}		
	}
	
	/// <summary>
	/// With the default 2.9 s, the next scene appears 2.9 s after the fifth correct tap.
	/// </summary>
	IEnumerator WaitTime(){
		yield return new WaitForSeconds(lastWaitTime);
		

		touchMgr.SetActive(false);
		loadNextScene.SetActive(true);
	}
	
	void TimeCheck(){
		// Example: with waitTime 5, the waiting action restarts after every 5 s of enabled time,
		// and the countdown is refilled each time.
		limitTime = limitTime-Time.deltaTime;
		if((bTime==true) && (limitTime<0)){		
			limitTime = waitTime;
			waitAction.SendMessage("TwinkleStart",SendMessageOptions.DontRequireReceiver);
			waitAction.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		}	
	}
	
	void ClickEnable(){
		bStart = true;
	}
	
	void TimeEnable(){
		bTime = true;
	}
}
