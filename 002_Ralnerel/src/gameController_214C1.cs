/*
 * Runs a drag quiz of up to three steps. On enable it either draws stepNum random answers into
 * randNumArray or, if bSet is true, reuses the existing ones, and shows one question object per
 * step. Pressing a hitCol entry drags its dragObj copy. Releasing it while the basket trigger
 * reports contact checks the item against the steps still open. A correct drop closes that step,
 * shows the item and a face chosen by answer time. When bSuccessCnt reaches stepNum,
 * CompleteAction resets the steps, opens the next scene and disables this object. A wrong drop
 * tweens the copy back, and DeactiveObj re-enables clicks.
 */
using UnityEngine;

public class gameController_214C1 : MonoBehaviour {
	
	Ray ray;
	RaycastHit hit;
	
	bool bTime, bCollision, bSuccess, bDragState;
	public bool bStart, bSet;
	
	float limitTime, limitTime2, saveTime;
	public int stepNum;
	int hitNum, arrayNum;	
	int bSuccessCnt, iNum, sceneNum;
	
	public Camera cam;
	
	public int[] randNumArray;
	public Transform[] objPos;
	
	public GameObject[] questionObj, questionObj2, questionObj3, dragObj, showObj, showObj2, showObj3;
	public GameObject[] hitCol;
	
	public GameObject basket;
	public GameObject imaginationCloud, alphaMgr;
	public GameObject[] basketPos;
	
	Vector3 curPos, targetScreenPos, targetOffset, hitOriginPos;
	Vector3 curScreenPos, touchPos, basketScale;
	
	GameObject hitObj;
	
	// Effect
	public GameObject waitHandEff;
	public GameObject[] faceEff, successDialog, failDialog;
	public GameObject waitDialog;
	public GameObject[] nextScene;
	
	public AudioSource clickSE, dropSE, scaleSE;
	
	bool bclick = true;
	/// <summary>
	/// One flag per step, cleared when that step is answered and reset in CompleteAction. The
	/// release check reads bEnable at every index of randNumArray.
	/// </summary>
	bool[] bEnable = new bool[]{ true, true, true };

	public float waitTime = 5f;

	void OnEnable() {
		limitTime = waitTime;
		limitTime2 = 0;
		// The count starts over on each enable, so every session needs stepNum correct drops.
		bSuccessCnt = 0;
		
		if( !bSet ) {
			SetRandomNum();
		} else {	// 이미 셋팅값이 있다면 
			RandomQuestion();		
		}
		basketScale = basket.transform.localScale;
	}
	
	void Update() {
		if( bStart ) {
			InputListener();
		}
		
		if( bTime ) {
			TimeCheck();
		}
	}
	
	void SetRandomNum() {
		for( int i = 0; i < stepNum; i++ ) {
			// Draws can repeat, so two steps may ask for the same item.
			randNumArray[i] = Random.Range( 0, questionObj.Length );
		}
		RandomQuestion();
	}
	
	void RandomQuestion() {
		// stepNum picks how many question rows are shown. For example, stepNum 2 shows
		// questionObj[randNumArray[0]] and questionObj2[randNumArray[1]].
		if( stepNum == 1 || stepNum == 2 || stepNum == 3 ) {
			questionObj[randNumArray[0]].SetActive( true );
		}
		
		if( stepNum == 2 || stepNum == 3 ) {
			questionObj2[randNumArray[1]].SetActive( true );
		}
		
		if( stepNum == 3 ) {
			questionObj3[randNumArray[2]].SetActive( true );
		}
	}
	
	void InputListener() {
		if( Input.GetMouseButtonDown(0) && bclick ) {
			ray = cam.ScreenPointToRay( Input.mousePosition );
			if( Physics.Raycast( ray, out hit ) ) {
				for( int i = 0; i < hitCol.Length; i++ ) {
					if( hit.transform.gameObject == hitCol[i] && !bDragState ) {
						for( int j = 0; j < hitCol.Length; j++ ) {
							// Every slot collider is turned off during the drag so the raycasts do
							// not hit slots. The release branch turns them back on.
							hitCol[j].collider.enabled = false;
						}
						
						clickSE.Play();
						
						// limitTime2 keeps growing in TimeCheck from enable or from the last
						// success, because both reset it. This snapshot is the thinking time that
						// SuccessAction uses to pick a face.
						saveTime = limitTime2;	// 클릭 누르고있는 시간을 측정.
					
						limitTime = waitTime;
						bDragState = true;
						waitHandEff.SetActive( false );
						
						hitObj = hit.transform.gameObject;
						hitNum = i;
						
						dragObj[hitNum].transform.position = hitObj.transform.position;	// 드래그할 때 쓰이는 오브젝트에 위치를 드래그하려는 오브젝트의 위치로 초기화.
						dragObj[hitNum].SetActive( true );	// 드래그할 때 쓰이는 오브젝트 활성화.
						
						hitOriginPos = hitObj.transform.position;
						targetScreenPos = cam.WorldToScreenPoint( hitOriginPos );
						targetOffset = hitOriginPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
						// New presses stay blocked until ClickEnable, reached through DeactiveObj,
						// sets bclick again.
						bclick = false;
					}
				}
			}
		}
		
		if( Input.GetMouseButtonUp(0) && bDragState ) {
			bDragState = false;
						for( int j = 0; j < hitCol.Length; j++ ) {
							hitCol[j].collider.enabled = true;
						}
							
			// Scanning downward leaves arrayNum at the lowest open step whose answer equals
			// hitNum. With randNumArray {2,2,0}, bEnable {false,true,true} and hitNum 2, arrayNum
			// becomes 1. If nothing matches, arrayNum keeps its previous value.
			for( int i = randNumArray.Length - 1; i >= 0; i-- ) {
				if( bCollision && hitNum == randNumArray[i] && bEnable[i] )
					arrayNum = i;
			}
			
			if( bCollision && bEnable[arrayNum] && hitNum == randNumArray[arrayNum] ) {	// 드롭한 후 충돌체크가 되었다면 
				bEnable[arrayNum] = false;
				SuccessAction();	// 성공 액션보여줌.
			} else { // 드롭했는데 충돌이 됐는데 성공하지 못했을때 또는 충돌되지 않았을 때 동일하게 실패.
				
				bCollision = false;
				
				for( int i = 0; i < faceEff.Length; i++ ) {
					faceEff[i].SetActive( false );
				}
				
				// Index 2 is the fail face. Indices 0, 1 and 3 are used elsewhere, so faceEff
				// needs at least four entries.
				faceEff[2].SetActive( true );	// 실패했다면 실패 표정 이펙트 활성화.
				faceEff[2].SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
				
				failDialog[Random.Range(0, failDialog.Length)].SetActive( true );
				// The copy slides back to its slot, then DeactiveObj hides it and re-enables
				// clicks.
				iTween.MoveTo( dragObj[hitNum], iTween.Hash( "position", hitCol[hitNum].transform.position, "time", 0.1f, "easeType", iTween.EaseType.linear, "oncomplete", "DeactiveObj", "oncompletetarget", gameObject ) );
			}
		}
		
		if( hitObj != null )
			DragMove();
	}
	
	void DragMove() {
		if( bDragState ) {
			limitTime = waitTime;
			ray = cam.ScreenPointToRay( Input.mousePosition );
			if( Physics.Raycast( ray, out hit, 100f ) ) {
				
				// The copy follows the ray hit point but keeps the depth of the original object.
				curScreenPos = new Vector3( hit.point.x, hit.point.y, hitOriginPos.z );
				dragObj[hitNum].transform.position = curScreenPos;
			}
		}
	}
	
	void DragMove2() {
		if( bDragState ) {
			limitTime = waitTime;
			ray = cam.ScreenPointToRay( Input.mousePosition );
			if( Physics.Raycast( ray, out hit, 100f ) ) {
				curScreenPos = new Vector3( hit.point.x, hit.point.y, hitOriginPos.z );
			}
			
			dragObj[hitNum].transform.position = curScreenPos;
		}
	}
	
	void DeactiveObj() {
		// Snaps the basket back to its stored scale, undoing the 1.1x growth from OnTriggerEnter.
		iTween.ScaleTo( basket, iTween.Hash( "scale", basketScale, "time", 0.01f, "easeType", iTween.EaseType.linear ));
		dragObj[hitNum].SetActive( false );
		ClickEnable();
	}
	
	/// <summary>
	/// Sets the contact flag that the release check needs, and grows the basket 1.1x while
	/// something is inside it.
	/// </summary>
	void OnTriggerEnter() {
		bCollision = true;
		
		scaleSE.Play();
		iTween.ScaleTo( basket, iTween.Hash( "scale", basketScale * 1.1f, "time", 0.1f, "easeType", iTween.EaseType.linear ));
	}
	
	void OnTriggerExit() {
		bCollision = false;
		
		scaleSE.Stop();
		iTween.ScaleTo( basket, iTween.Hash( "scale", basketScale, "time", 0.1f, "easeType", iTween.EaseType.linear ));
	}

	void SuccessAction() {
		limitTime2 = 0;
		bCollision = false;
		bSuccess = false;
		
		iTween.ScaleTo( basket, iTween.Hash( "scale", basketScale, "time", 0.01f, "easeType", iTween.EaseType.linear ));
		
		// saveTime between 0 (exclusive) and 5 shows face 0, above 5 shows face 1, and exactly 0
		// shows neither.
		if( saveTime > 0 && saveTime <= 5 ) {	// 5초 안에 정답을 맞추면 씽긋.
			for( int i = 0; i < faceEff.Length; i++ ) {
				faceEff[i].SetActive( false );
			}
			
			faceEff[0].SetActive( true );
			faceEff[0].SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
		}
		
		if( saveTime > 5 ) { // 5초 이상 걸렸으면 미소.
			for( int i = 0; i < faceEff.Length; i++ ) {
				faceEff[i].SetActive( false );
			}
			
			faceEff[1].SetActive( true );
			faceEff[1].SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
		}
		
		bSuccessCnt++;
		successDialog[Random.Range(0, successDialog.Length)].SetActive( true );
	
		// The success count picks the row and hitNum picks the item in it. So the first correct
		// drop always lands in showObj, whichever step it answered.
		if( bSuccessCnt == 1 ) {
			showObj[hitNum].SetActive( true );
		}
		
		if( bSuccessCnt == 2 ) {
			showObj2[hitNum].SetActive( true );
		}
		
		if( bSuccessCnt == 3 ) {
			showObj3[hitNum].SetActive( true );
		}
		
		// DeactiveObj also calls ClickEnable, so clicks come back here even if CompleteAction then
		// disables them.
		DeactiveObj();
		
		// arrayNum is the question row just answered, and hitNum equals randNumArray[arrayNum],
		// the object shown in that row.
		if( arrayNum == 0 ) {
			questionObj[hitNum].SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
		} else if( arrayNum == 1 ) {
			questionObj2[hitNum].SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
		} else if( arrayNum == 2 ) {
			questionObj3[hitNum].SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
		}
		
		if( bSuccessCnt == stepNum ) {
			CompleteAction();
		}
	}
	
	void CompleteAction() {
		for( int i = 0; i < bEnable.Length; i++ ) {
			bEnable[i] = true;	// 정답을 맞췄으면 다시 원상복귀시킨다.
		}
		
		// The loop bound comes from questionObj, so questionObj2 and questionObj3 need at least as
		// many entries.
		for( int i = 0; i < questionObj.Length; i++ ) { // 쓰인 문제 오브젝트 비활성화시켜줌.
			if( stepNum == 1 || stepNum == 2 || stepNum == 3 ) {
				questionObj[i].SetActive( false );
			}
			
			if( stepNum == 2 || stepNum == 3 ) {
				questionObj2[i].SetActive( false );
			}
			
			if( stepNum == 3 ) {
				questionObj3[i].SetActive( false );
			}
		}
		
		imaginationCloud.SendMessage( "TwinkleStop", SendMessageOptions.DontRequireReceiver );
		imaginationCloud.SetActive( false ); // 문제 화이트보드 비활성화.
		ClickDisable();
		waitHandEff.SetActive( false );	// wait이펙트 비활성화.
		
		alphaMgr.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
		
		// sceneNum keeps rising across enables until SceneNumReset. nextScene needs one entry per
		// completed round.
		nextScene[sceneNum].SetActive( true );	// 다음씬 활성화.
		sceneNum++;
		gameObject.SetActive( false );	// 미니게임 비활성화.
	}
	
	void DeactivateItem() {
		// Uses showObj's length for all three rows, then drops the basket from basketPos[0] to
		// basketPos[1] over 0.5 s.
		for( int i = 0; i < showObj.Length; i++ ) { // 화면에 보여진 아이템 다 비활성화.
			showObj[i].SetActive( false );
			showObj2[i].SetActive( false );
			showObj3[i].SetActive( false );
		}
		
		basket.transform.position = basketPos[0].transform.position;
		
		dropSE.Play();
		iTween.MoveTo( basket, iTween.Hash( "position", basketPos[1].transform.position, "time", 0.5f, "easeType", iTween.EaseType.easeInCubic ));
	}
	
	void SceneNumReset() {
		sceneNum = 0;
	}
	
	void TimeCheck() {
		limitTime -= Time.deltaTime;
		limitTime2 += Time.deltaTime;
		
		// After waitTime seconds without a press or drag, shows wait face 3, the hand hint and the
		// wait dialog, and then restarts the countdown.
		if( bTime && limitTime < 0f ) {
			limitTime = waitTime;
			
			faceEff[3].SetActive( true );	// 기다리면 눈 활성화 펑.
			faceEff[3].SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
			
			waitHandEff.SetActive( true );
			waitDialog.SetActive( true );
		}
		
	}
	
	void ClickEnable() {
		bStart = true;
		bclick = true;
		bTime = true;
	}
	
	void ClickDisable() {
		bStart = false;
		bTime = false;
	}
}
