/*
 * Runs a two-actor quiz round by round: each round the two actors play opposite motions, a
 * question dialog names one motion, and the player must click the actor doing it. Every step goes
 * through ActiveDialog, which shows DialogData[type] and records sceneType. Update then waits
 * until that dialog object is no longer active and moves to the next step, using isActiveStart as
 * a one-shot latch so each step fires once. FixedUpdate re-shows the current question as a hint
 * after ten seconds with no new dialog, and the game ends once SuccessCount reaches SUCCESS_MAX.
 */
using UnityEngine;
using System.Collections;

public class GameController_e108_w3_game : MonoBehaviour {

	private const float NEXT_WAITTIME = 10.0f;		// 10초가 경과하면 다음 힌트로 statusMSG변경
	private const float SCALE_RATE = 1.1f;

	/// <summary>
	/// Indexed by (int)SCENE_TYPE, so it needs an entry at every index up to GameEnd (11); the
	/// Wait01 slot is overwritten with the current question's dialog each time a question is shown.
	/// </summary>
	public GameObject[]			 DialogData;
	public Camera				 GameCamera;
	public GameObject			 EffHandTouch;
	public GameObject 			 UIPanel;
	public Vector3 				 posPanelOrg;
	/// <summary>
	/// A hit on TragetObjects[i] counts as choosing actor i, and rightActorIndex also picks
	/// MotionActor[i], so both arrays must list the actors in the same order.
	/// </summary>
	public GameObject[]			 TragetObjects;
	public GameObject[]			 effWaitTouch;
	public GameObject[]			 effRightTouch;
	public GameObject[]			 MotionActor;
	
	public float				 panelMoveY = 0.7f;
	
	public AudioSource			 sndFail;
	public AudioSource			 sndClick;
	
	private float				 waitTime;
	private bool 				 isStart_WaitTime;
	/// <summary>
	/// Clicks are read only while this is true: it is set once a question dialog has closed and
	/// cleared by the first click on a TargetPoint.
	/// </summary>
	private bool 				 isInputUser;
	/// <summary>
	/// One-shot latch for Update: ActiveDialog clears it when a step starts, and Update sets it as
	/// soon as it reacts to that step's dialog closing.
	/// </summary>
	private bool 				 isActiveStart;
	public SCENE_TYPE			 sceneType = SCENE_TYPE.Non;
	public int					 SuccessCount;
	public int					 SUCCESS_MAX = 6;

	private RaycastHit hit;
	private RaycastHit hit2;
	private bool isMove = false;
	
	public int					 rightActorIndex;
	public int					 rightMotionIndex;
	public int					 wrongMotionIndex;
	
	/// <summary>
	/// Values double as DialogData indices, Start01 0 through TheEnd 12 with Non 13; Question01+n
	/// and Success01+n are computed from ints, so the members must stay in this order.
	/// </summary>
	public enum SCENE_TYPE {
		Start01	   = 0,
		Start02,
	
		Question01,
		Question02,
		Question03,
		Question04,
		
		Success01,
		Success02,
		Fail01,
		Fail02,
		
		Wait01,
		GameEnd,
		TheEnd,
		Non = 13
	};

	void Start() {
		isInputUser = false;
		isActiveStart = true;
		isStart_WaitTime = true;
		SuccessCount = 0;
		
		posPanelOrg = UIPanel.transform.position;
	
		ActiveDialog(SCENE_TYPE.Start01, 0.1f);
	}

	void Update() {
	
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {
			isStart_WaitTime = false;
			return;
		}
	
		switch(sceneType) {
		case SCENE_TYPE.Start01:
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf) {
				isActiveStart = true;
				ActiveDialog(SCENE_TYPE.Start02, 0.1f);
			}
			break;
		case SCENE_TYPE.Start02:
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf) {
				isActiveStart = true;
				
				SetRandomMotion();
				// The question follows the right motion: rightMotionIndex 2 gives Question01+2,
				// which is Question03.
				ActiveDialog((SCENE_TYPE)((int)SCENE_TYPE.Question01+rightMotionIndex), 0.5f);
			}
			break;
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
		case SCENE_TYPE.Question03:
		case SCENE_TYPE.Question04:
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf) {
				isActiveStart = true;
				ActiveWaitTouch(true);
				isInputUser = true;
			}
			break;
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf) {
				isActiveStart = true;
				
				// Counted here, so the count rises only after the success dialog has closed.
				SuccessCount++;
				for(int i=0;i<MotionActor.Length;i++) {
					MotionActor[i].GetComponent<MotionController_e103_w3>().ResetEffect();
				}
				
				// With SUCCESS_MAX 6, successes one to five start a new round and the sixth
				// schedules GameEnd after one second.
				if(SuccessCount < SUCCESS_MAX) {
					SetRandomMotion();
					ActiveDialog((SCENE_TYPE)((int)SCENE_TYPE.Question01+rightMotionIndex), 0.01f);
				}
				else {
					ActiveDialog(SCENE_TYPE.GameEnd, 1f);
				}
			}
			break;
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
			if(!isActiveStart && !DialogData[(int)sceneType].activeSelf) {
				isActiveStart = true;
				// A wrong click repeats the same question, and the actors keep their motions
				// because SetRandomMotion isn't called here.
				ActiveDialog((SCENE_TYPE)((int)SCENE_TYPE.Question01+rightMotionIndex), 0.01f);
			}
			break;
		}
	
		CheckTouchInput();	
	}
	
	void FixedUpdate() {
		if(sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {
			isStart_WaitTime = false;
			return;
		}
	
		// Ten seconds of fixed time with no new dialog show the hint; ActiveDialog resets waitTime
		// and turns counting back on, so the hint repeats every ten seconds while the question
		// stays unanswered.
		if(isStart_WaitTime) {
			waitTime += Time.fixedDeltaTime;
			if(waitTime >= NEXT_WAITTIME) {
				switch(sceneType) {
				case SCENE_TYPE.Question01:
				case SCENE_TYPE.Question02:
				case SCENE_TYPE.Question03:
				case SCENE_TYPE.Question04:
					ActiveDialog(SCENE_TYPE.Wait01);
					break;
				}
				waitTime = 0;
			}
		}
	}
	
	// 타겟위치 터치 체크
	void CheckTouchInput() {
		if(!isInputUser) return;

		if(Input.GetMouseButtonDown( 0 )) {
			Ray ray = GameCamera.ScreenPointToRay ( Input.mousePosition );
			if(Physics.Raycast( ray, out hit )) {
				
				// While paused, the click is dropped but isInputUser stays true, so the player can
				// still answer after resuming.
				if(Time.timeScale == 0) return;
				
				
				Debug.Log("CheckTouchInput :: Ray hit object="+hit.transform.gameObject);
				
				if(hit.transform.gameObject.CompareTag("TargetPoint")) {
					isInputUser = false;
					
					ActiveWaitTouch(false);
					for(int i=0;i<TragetObjects.Length;i++) {
						if(hit.transform.gameObject == TragetObjects[i]) {

							if( i ==  rightActorIndex) {
								ActiveRightTouch(rightActorIndex);
								ActiveDialog((SCENE_TYPE)((int)SCENE_TYPE.Success01+rightActorIndex));
							}
							else {
								sndFail.Play();
								
								// 틀렸을 경우 Fail 문구 호출
								switch(rightActorIndex) {
								case 0:
									ActiveDialog(SCENE_TYPE.Fail02);
									break;
								case 1:
									ActiveDialog(SCENE_TYPE.Fail01);
									break;
								}
							}
						}
					}
				}
				else {
				}
			}
		}
	}

	
	private void ResetWaitTime() {
		waitTime = 0;
	}
	
	IEnumerator ActiveEffHand_Touch(float delay) {
		yield return new WaitForSeconds(delay);
		
		Debug.Log("EffHandTouch Enable");
		if(EffHandTouch != null) {
			EffHandTouch.SetActive(true);
		}
	}
	
	public void DeActiveEffHand_Touch() {
	    if(EffHandTouch != null && EffHandTouch.activeSelf) {
			Debug.Log("EffHandTouch Disable");
			EffHandTouch.SetActive(false);
		}
	}    
	
	private void ActiveWaitTouch(bool isActive) {
		for(int i=0;i<effWaitTouch.Length;i++) {
			effWaitTouch[i].SetActive(isActive);
		}
	}
	
	private void ActiveRightTouch(int index) {
		GameObject eff = (Instantiate(effRightTouch[index]) as GameObject);
		eff.SetActive(true);
	}
	
	private void ActiveDialog(SCENE_TYPE type, float delayTime) {
		StartCoroutine(ActiveWaitingDialog(type, delayTime));
	}
	
	IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime) {
		yield return new WaitForSeconds(delayTime);
		ActiveDialog(type);
	}
		
	public void ActiveDialog(SCENE_TYPE type) {
		Debug.Log("ActiveDialog type="+type);
	
		isStart_WaitTime = false;
		waitTime = 0;
	
		switch(type) {
		// 시작 대사
		case SCENE_TYPE.Start01:
		case SCENE_TYPE.Start02:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
		// 문제
		case SCENE_TYPE.Question01:
		case SCENE_TYPE.Question02:
		case SCENE_TYPE.Question03:
		case SCENE_TYPE.Question04:
			// Copies the question's dialog into the Wait01 slot, so the timed hint in FixedUpdate
			// re-shows this same question without changing sceneType.
			DialogData[(int)SCENE_TYPE.Wait01] = DialogData[(int)type];
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		
			ActiveMotion(false);
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
			DialogData[(int)type].SetActive(true);
			isActiveStart = false;
			sceneType = type;
			break;
			
		// 대기 문구인 경우 SCENE_TYPE을 변경하지 않는다.
		case SCENE_TYPE.Wait01:
			DialogData[(int)type].SetActive(true);
			break;
			
		case SCENE_TYPE.GameEnd:
			// sceneType jumps straight to TheEnd, which makes Update and FixedUpdate return early
			// from then on.
			sceneType = SCENE_TYPE.TheEnd;
			DialogData[(int)type].SetActive(true);
			break;
			
		case SCENE_TYPE.TheEnd:
			Debug.Log("Game End~~~~~~~~~~~~~~~");
			break;
		case SCENE_TYPE.Non:
			break;
		}
		
		isStart_WaitTime = true;
	}
	
	void SetRandomMotion() {
		rightActorIndex  = Random.Range(0,2);
		
		// The first four rounds walk through motions 0, 1, 2 and 3 in order; later rounds pick one
		// at random, and the integer Random.Range excludes the upper bound.
		if(SuccessCount < 4) {
			rightMotionIndex 	 = SuccessCount;
		}
		else {
			rightMotionIndex = Random.Range(0,4);
		}
		// Pairs each motion with its opposite for the other actor: 0 with 1 and 2 with 3, which
		// are Up/Down and TrunUp/TrunDown in MOTION_TYPE.
		switch(rightMotionIndex) {
		case 0:
			wrongMotionIndex = 1;
			break;
		case 1:
			wrongMotionIndex = 0;
			break;
		case 2:
			wrongMotionIndex = 3;
			break;
		case 3:
			wrongMotionIndex = 2;
			break;
		}
		
	
		ActiveMotion(true);		
	}
	
	void ActiveMotion(bool isActive) {
		for(int i=0;i<MotionActor.Length;i++) {
			if(i == rightActorIndex) {
				MotionActor[i].GetComponent<MotionController_e103_w3>().IsActiveMotion(isActive,rightMotionIndex);
			}
			else {
				MotionActor[i].GetComponent<MotionController_e103_w3>().IsActiveMotion(isActive,wrongMotionIndex);
			}
		}
	}
	
	void IsActiveUI(bool isActive) {
		// Showing starts a new round and slides the panel to panelMoveY below posPanelOrg over one
		// second, while hiding slides it to panelMoveY above; either way iTween then calls
		// OnCompleteMoveUI on this object with isActive.
		if(isActive) {
			SetRandomMotion();
		
			iTween.MoveTo( UIPanel, iTween.Hash(
	         	"y", posPanelOrg.y-panelMoveY, "time", 1.0f,
		        "looptype", iTween.LoopType.none, 
		        "easetype",iTween.EaseType.linear,
				"oncomplete", "OnCompleteMoveUI",
		       	"oncompleteparams" , isActive,
		        "oncompletetarget", gameObject
			));	
		}
		else {
			iTween.MoveTo( UIPanel, iTween.Hash(
	         	"y", posPanelOrg.y+panelMoveY, "time", 1.0f,
		        "looptype", iTween.LoopType.none, 
		        "easetype",iTween.EaseType.linear,
				"oncomplete", "OnCompleteMoveUI",
		       	"oncompleteparams" , isActive,
		        "oncompletetarget", gameObject
			));	
		}
	}
	
	void OnCompleteMoveUI(bool isActive) {
		if(isActive) {
			ActiveDialog((SCENE_TYPE)((int)SCENE_TYPE.Question01+rightMotionIndex), 0.5f);
		}
		else {
		
		}
	}
}
