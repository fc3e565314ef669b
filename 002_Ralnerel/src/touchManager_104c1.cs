/*
 * Runs a net game over two turns, chosen by bTurn. In the first turn, pressing on a touchItems
 * entry records it and tweens the net and marker toward it, after which GuideStart shows that
 * step's guide. In the second turn, each release over landing_net02 moves the net 0.5 toward the
 * marker, and reaching it starts NetSuccessAction and then RotateNet. nextCnt, which TurnEnd
 * raises up to 2, chooses the guide, hand, dialog and pull direction for each step.
 */
using UnityEngine;
using System.Collections;

public class touchManager_104c1 : MonoBehaviour {

	public Camera cam;
	private Ray ray;
	private RaycastHit hit;
	public bool bStart;
	public bool bTime;
	public bool bTime2;
	public bool bTime3;
	private float limitTime;
	private float limitTime2;
	private float limitTime3;
	public			bool			bTurn = true;
	private 		int 			nextCnt;
	public 			GameObject[]	touchItems;
	public			GameObject[]	gimmicks;
	public			GameObject		touchEff;
	public			GameObject		touchEff2;
	public			GameObject[]	touchHands;
	public 			GameObject 		moveTouchEff;
	public 			GameObject 		moveNetObj;
	public			GameObject[]	camMoveScene;
	public			GameObject[]	guideDialog;
	public			GameObject[]	waitGuide;
	public 			GameObject 		waitDialog;
	public			GameObject		shortDialog;
	public			GameObject		longDialog;
	public 			GameObject 		secondTurnDialog;
	public 			GameObject 		waitEff;
	public 			GameObject[] 	waitEffs;
	public			GameObject 		waitEffParent;
	public			GameObject 		netDownEff;
	public			GameObject 		netDragEff;
	public			GameObject 		netDragPos;
	public			GameObject 		netDragPos2;
	public			GameObject 		OriginNetScene;
	public			AudioSource 	touchSE;
	public			AudioSource 	netTouchSE;
	public 			AudioSource 	netDownSE;
	private			int				touchObjNum;
	public			float 			waitTime;
	public			float 			waitTime2;
	private 		GameObject 		clone;
	private 		GameObject 		clone2;
	private 		GameObject 		clone3;
	private 		GameObject		hitObj;
	private Vector3 pos;
	private Vector3	pos2;
	private Vector3 hitPos;
	
	/// <summary>
	/// Each touch item gets a wait effect clone just left of it, parented under the waitEffs entry
	/// with the same index, so waitEffs must be at least as long as touchItems.
	/// </summary>
	void OnEnable () {
		pos2 = touchEff.transform.position;
		limitTime = waitTime;
		limitTime2 = waitTime2;
		
		// 짐들 데이터 
		for(int i=0; i<touchItems.Length; i++) {
			pos = waitEff.transform.position;
			clone = Instantiate(waitEff, pos, Quaternion.identity) as GameObject;
			clone.transform.position = touchItems[i].transform.position;
			clone.transform.position += new Vector3(-0.1f, 0, 0);
			clone.transform.parent = waitEffs[i].transform;

			if(clone != null) {
				clone.SetActive(true);
			}
		}
	}
	
	void Update () {
		if(bStart) {
			ClickCheck();
		}
		
		if(bTime && bTurn) {
			TimeCheck();
		}
		
		if(bTime2 && !bTurn) {
			TimeCheck2();
		}
		
		if(bTime3 && !bTurn) {
			TimeCheck3();
		}
	}
	
	void ClickCheck() {
		if(bTurn) {
			if(Input.GetMouseButtonDown(0)) {
				ray = cam.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray, out hit, 100)) {
					
					for(int i=0; i<touchItems.Length; i++) {
						if(hit.transform.gameObject == touchItems[i]) {
							bStart = false;
							bTime = false;
							
							waitEffParent.SetActive(false);
							
							// limitTime 초기화
							limitTime = waitTime;
							// 터치한 짐 번호 
							touchObjNum = i;
							hitObj = hit.transform.gameObject;
							
							// 터치한 효과 
							waitEffs[i].SetActive(false);
							touchSE.Play();
							touchEff.transform.position = new Vector3 (touchEff.transform.position.x, touchEff.transform.position.y, hit.transform.position.z - 0.5f);
							touchEff.SetActive(true);
							
							// 네트 움직임 
							iTween.MoveTo(moveNetObj, iTween.Hash("z", touchEff.transform.position.z, "time", 0.5f, "easetype", iTween.EaseType.easeInSine));
							// The marker tween takes 1.0 seconds, twice as long as the net's, and
							// its oncomplete calls GuideStart on this object, so the guide appears
							// only after the marker arrives.
							iTween.MoveTo(moveTouchEff, iTween.Hash("x", hit.transform.position.x-0.2f, "y", touchEff.transform.position.y, "z", touchEff.transform.position.z,"time", 1.0f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "GuideStart", "oncompletetarget", gameObject));
						}
					}
					
					// The two NPCs are matched by name and only pause clicking, and bTime is left
					// set, so the first-turn countdown keeps running.
					if(hit.transform.gameObject.name == "npc_frog" || hit.transform.gameObject.name == "npc_turtle01") {
						bStart = false;
						limitTime = waitTime;
						touchSE.Play();
						hit.transform.gameObject.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);	
					}
				}
			}
		}
		
		else {
			// The second turn reacts to button release, not press, so a drag that ends over the
			// net counts as one pull.
			if(Input.GetMouseButtonUp(0)) {
				ray = cam.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray, out hit, 100)) {
					if(hit.transform.gameObject.name == "landing_net02") {
						hitPos = hit.transform.position;
						netTouchSE.Play();
						
						// 손 끌어서 생기는 효과 
						EffDrag();
						
						// 끌어서 놓으면 세번째 가이드가 나오기 전까지 대기 
						limitTime2 = waitTime2;
						
						// The current step's hand hint is hidden on each pull, and TimeCheck2
						// shows it again after another idle period.
						touchHands[nextCnt].SetActive(false);
						
						// Steps 0 and 2 pull right and step 1 pulls left. With the net at x 0 and
						// the marker at x 1.2, pulls move it to 0.5, 1.0 and then 1.5, and only
						// the third reaches the 1.05 threshold and succeeds.
						if(nextCnt == 0 || nextCnt == 2) { 
							if(moveNetObj.transform.position.x < moveTouchEff.transform.position.x - 0.15f) {
								moveNetObj.transform.position += new Vector3(0.5f, 0, 0);
								if(moveNetObj.transform.position.x >= moveTouchEff.transform.position.x - 0.15f) {
									bStart = false;
									bTime2 = false;
									NetSuccessAction();
								}	
							}
						}
						
						if(nextCnt == 1) { 
							if(moveNetObj.transform.position.x > moveTouchEff.transform.position.x + 0.15f) {
								moveNetObj.transform.position -= new Vector3(0.5f, 0, 0);
								if(moveNetObj.transform.position.x <= moveTouchEff.transform.position.x + 0.15f) {
									bStart = false;
									bTime2 = false;
									NetSuccessAction();
								}	
							}
						}
					}
				}
			}
		}
	}
	
	IEnumerator RotateNet() {
		// The flip, then a move and turn to 270 degrees together, then the final drop to y 0.94
		// are chained by waits that match each 0.7 second tween.
		iTween.RotateTo(moveNetObj, iTween.Hash("x", 180, "time", 0.7f, "easetype", iTween.EaseType.easeInSine));
		yield return new WaitForSeconds(0.7f);
		StartCoroutine("EffDisappear");
		// 포물선 이용해서 다시 바닥에 떨어지는 동작 
		iTween.MoveBy(moveNetObj, iTween.Hash("z", 0.7f, "time", 0.7f, "delay", 0f, "easetype", iTween.EaseType.easeInSine));
		iTween.RotateTo(moveNetObj, iTween.Hash("x", 270, "time", 0.7f, "delay", 0f, "easetype", iTween.EaseType.easeInSine));
		
		netDownSE.Play();
		
		yield return new WaitForSeconds(0.7f);
		iTween.MoveTo(moveNetObj, iTween.Hash("y", 0.94f, "time", 0.7f, "delay", 0f, "easetype", iTween.EaseType.easeInSine));
	}
	
	IEnumerator EffDisappear() {
		yield return new WaitForSeconds(0.2f);
		
		netDownEff.SetActive(false);
	}
	
	void EffDrag() {
		// On steps 0 and 2 the drag effect starts at the touched net and slides toward netDragPos.
		// On step 1 it starts 0.4 left of netDragPos and slides to netDragPos2, and each clone is
		// destroyed 1.1 seconds after being made.
		if(nextCnt == 0 || nextCnt == 2) {
			// 땡기는 효과 
			clone2 = Instantiate(netDragEff, pos2, Quaternion.identity) as GameObject;
			clone2.transform.position = hitPos;
			clone2.SetActive(true);
			iTween.MoveTo(clone2, iTween.Hash("x", netDragPos.transform.position.x + 0.4f, "time", 0.7f, "easetype", iTween.EaseType.easeInSine));	
			if(clone2 != null) {
				Destroy(clone2, 1.1f);
			}
		}
		
		if(nextCnt == 1) {
			// 땡기는 효과 
			clone3 = Instantiate(netDragEff, pos2, Quaternion.identity) as GameObject;
			clone3.transform.position = netDragPos.transform.position;
			clone3.transform.position -= new Vector3(0.4f, 0, 0);
			clone3.SetActive(true);
			iTween.MoveTo(clone3, iTween.Hash("x", netDragPos2.transform.position.x , "time", 0.7f, "easetype", iTween.EaseType.easeInSine));
			if(clone3 != null) {
				Destroy(clone3, 1.1f);
			}	
		}
	}
	
	void NetSuccessAction() {
		// 동작이 끝나면 쏙 나오는 터치 넷이랑 포물선 돌리기 
		touchEff.SetActive(false);
		
		moveTouchEff.transform.position = touchEff2.transform.position;
		
		moveNetObj.transform.position += new Vector3(0.1f, 0, 0);
		iTween.MoveTo(moveNetObj, iTween.Hash("y", 0.42f, "time", 0.7f, "easetype", iTween.EaseType.easeInSine, "oncomplete", "RotateNet", "oncompletetarget", gameObject));
		netDownSE.Play();
		
		netDownEff.transform.position = moveNetObj.transform.position;
		
		netDownEff.SetActive(true);
	}
	
	void EffAppear() {
		
	}
	
	/// <summary>
	/// Steps 0 and 1 open the next camera scene. Step 2 deactivates this whole object if the boots
	/// package was the chosen item, and otherwise reopens the net scene and the second-turn dialog.
	/// </summary>
	void TurnEnd() {
		// 다 끝날때마다 마지막 가이드는 true인 상태로 만들기 
		if(nextCnt == 0 || nextCnt == 1) {
			camMoveScene[nextCnt].SetActive(true);
		}
		
		if(nextCnt == 2) {
			if(hitObj.name == "03_104_boots_package") {
				gameObject.SetActive(false);	
			}
			else {
				OriginNetScene.SetActive(true);
				secondTurnDialog.SetActive(true);
			}
		}
		// nextCnt stops at 2, so any later TurnEnd call runs step 2's branch again.
		if(nextCnt < 2) {
			nextCnt++;
		}
	}
	
	
	void GuideStart() {
		limitTime2 = waitTime2;
		guideDialog[nextCnt].SetActive(true);
	}
	
	void TimeCheck() {
		limitTime -= Time.deltaTime;
		
		if(limitTime < 0 && bTime) {
			limitTime = waitTime;
			waitDialog.SetActive(true);
		}
	}
	
	void TimeCheck2() {
		limitTime2 -= Time.deltaTime;
		
		if(limitTime2 < 0 && bTime2) {
			limitTime2 = waitTime2;
			// When time runs out, the current step's wait guide and hand hint are shown and the
			// timer restarts, so they come back every waitTime2 seconds while the player is idle.
			waitGuide[nextCnt].SetActive(true);
			touchHands[nextCnt].SetActive(true);
		}
	}
	
	void TimeCheck3() {
		limitTime3 -= Time.deltaTime;
		
		// This countdown fires only once because it clears bTime3, and only TimeEnable2 arms it
		// again.
		if(limitTime3 < 0 && bTime3) {
			bTime3 = false;
			if(nextCnt == 0 || nextCnt == 2) {	
				longDialog.SetActive(true);
			}
			else {
				shortDialog.SetActive(true);
			}
		}
	}
	
	void TurnChangeFirst() {
		bTurn = true;
	}

	void TurnChangeSecond() {
		bTurn = false;
	}
	
	void ClickEnable() {
		bStart = true;
	}
	
	void TimeEnable() {
		bTime = true;
	}
	
	/// <summary>
	/// Arms both second-turn timers. The drag dialog appears after 0.5 seconds on step 0 and 1.2
	/// seconds on later steps; the long dialog is used on steps 0 and 2, the short one on step 1.
	/// </summary>
	void TimeEnable2() {
		bTime2 = true;
		bTime3 = true;
		
		if(nextCnt == 0) {
			limitTime3 = 0.5f;
		}
		else {
			limitTime3 = 1.2f;
		}
	}
}
