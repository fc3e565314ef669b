/*
 * Runs a tracing game over a series of sub-stages, where the player drags across numbered guide
 * stars in order while a cut-out paper piece shifts and tilts a little with each star. Start
 * counts the stars under each sub-stage and shows the first one. Update then raycasts from the
 * pointer every frame while the button is pressed or held. A hit only counts when the star's index
 * is the next in sequence; the last star turns on that sub-stage's finish object. A waiting
 * message repeats every 10 seconds while the player is idle, and touching cancels it.
 */
using UnityEngine;

public class Stage2Controller_242C1 : MonoBehaviour {

	//대기 메세지 관리하는 매니저
	public GameObject[] waitingManager;
	
	//카메라
	public Camera targetCamera;
	
	//스테이지 관리
	public GameObject[] subStage;
	
	//다음 스테이지
	public GameObject nextStage;
	
	//서브 스테이지 클리어 연출
	public GameObject[] subStageFinish;
	
	//가이드 별 변수
	public Transform[] guideStarParent;
	/// <summary>
	/// Filled in Start from each guideStarParent's child count, so it needs at least as many
	/// entries as subStage.
	/// </summary>
	public int[] guideStarCount;
	
	//오려낸 종이
	public GameObject[] pieceOfPaper;
	
	//종이에 붙이는 애니메이션
	public GameObject[] paperAnimationClip;
	
	//오려지는 사운드
	public GameObject soundRip;
	
	//오려진 종이 이동 사운드
	public GameObject soundRipMove;
	
	
	private GameObject hitObject;
	/// <summary>
	/// Counts from one once NextSubStage runs, so every per-stage array is indexed with
	/// successStageCount-1.
	/// </summary>
	private int successStageCount;				//클리어 한 스테이지 개수
	/// <summary>
	/// Stars already reached in the current sub-stage; the only star that counts next has index
	/// successSubStageCount+1.
	/// </summary>
	private int successSubStageCount;			//클리어 한 서브 스테이지 개수
	
	private RaycastHit hit;
	private Ray ray;
	
	private bool isTouchEnable;
	/// <summary>
	/// Stays true from press to release, so raycasting goes on each frame during a drag and not
	/// just on the press frame.
	/// </summary>
	private bool onMouseDrag;
	
	
	/// <summary>
	/// DragSuccess scales both steps by 0.1, so each star moves the paper -0.005 in x and rotates
	/// it -0.5 degrees in z.
	/// </summary>
	float _MoveXaxis = -0.05f;
	float _RotZaxis = -5f;
	
	void Start(){		
		int i = 0;
		
		for(i=0; i<subStage.Length; i++)
			guideStarCount[i] = guideStarParent[i].childCount;
		// Shows the first sub-stage and sets successStageCount to 1 before any touch is handled.
		NextSubStage();
	}
	
	void Update () {
		if(isTouchEnable)
			TouchListener();
	}
	
	
	public void TouchListener(){
	
		if(Input.GetMouseButtonDown(0) || onMouseDrag){
			
			onMouseDrag = true;
			
			// CancelInvoke with no argument stops every pending Invoke on this component,
			// including a queued SetFirstStarZoomEffect.
			if(IsInvoking("PlayWaitingMessage"))
				CancelInvoke();
			
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100f)){
				
				hitObject = hit.transform.gameObject;
				
				switch (hitObject.name){
				case "guide_star" :
					// Enforces order: after 2 stars only the star with index 3 is accepted, so
					// dragging over an earlier or later star does nothing.
					if(successSubStageCount+1 == hitObject.gameObject.GetComponent<GuideStarItem_242C1>().GetIndex()){
						
						// Marks the last star, for example index 5 in a sub-stage with 5 stars,
						// which also shows the finish object.
						if(hitObject.gameObject.GetComponent<GuideStarItem_242C1>().GetIndex() >= (guideStarCount[successStageCount-1])){
							
							DragSuccess();
							subStageFinish[successStageCount-1].SetActive(true);
							
						}else{
							DragSuccess();
						}
					}
					break;
				}
				
			}
		}
		
		if(Input.GetMouseButtonUp(0)){
			onMouseDrag = false;
			hitObject = null;
			// Every release restarts the 10-second idle countdown.
			Invoke("PlayWaitingMessage", 10f);
		}
		
	}
	
	
	/// <summary>
	/// Bumps the count first, then hides the star whose index equals the new count, nudges the
	/// paper, and pulses the star after it as the next target.
	/// </summary>
	public void DragSuccess(){
		
		successSubStageCount += 1;
		soundRipMove.SetActive(true);
		
		foreach (Transform dataObject in guideStarParent[successStageCount-1])
		{
			if(dataObject.GetComponent<GuideStarItem_242C1>().GetIndex() == successSubStageCount) {
				dataObject.gameObject.SetActive(false);
				
				//종이 자르기 애니매이션
				iTween.MoveAdd(pieceOfPaper[successStageCount-1].gameObject, iTween.Hash("x", _MoveXaxis * 0.1f, "time", 0.1f, "easeType", iTween.EaseType.linear)	);
				iTween.RotateAdd(pieceOfPaper[successStageCount-1].gameObject, iTween.Hash("z", _RotZaxis * 0.1f, "time", 0.1f, "easeType", iTween.EaseType.linear)	);
				
			}
			
			if(dataObject.GetComponent<GuideStarItem_242C1>().GetIndex() == successSubStageCount+1){
				dataObject.GetComponent<GuideStarItem_242C1>().StartZoomInOutEffect();
			}
			
		}
		
	}
	
	
	public void NextSubStage(){
		
		soundRip.SetActive(true);
		onMouseDrag = false;
		
		if(successStageCount > 0)
			subStage[successStageCount-1].SetActive(false);
		
		// Uses the current count as the index and then increments it, so it shows subStage[0] on
		// the first call.
		subStage[successStageCount++].SetActive(true);
		
		successSubStageCount = 0;
		
		// The first star's pulse starts after a one-second delay.
		Invoke("SetFirstStarZoomEffect", 1f);
	}
	
	
	public void SetFirstStarZoomEffect(){
		foreach (Transform dataObject in guideStarParent[successStageCount-1])
		{
			if(dataObject.GetComponent<GuideStarItem_242C1>().GetIndex() == 1) {
				dataObject.GetComponent<GuideStarItem_242C1>().StartZoomInOutEffect();
			}
		}
	}
	
	
	
	//오려진 종이 확인하면 일정시간(10sec)마다 메시지 출력
	public void PlayWaitingMessage (){
		// Re-schedules itself, so the message repeats every 10 seconds until a touch or
		// DisableTouch cancels it.
		Invoke("PlayWaitingMessage", 10f);
		// Passes the current progress so the manager for this sub-stage can point at the next
		// star.
		waitingManager[successStageCount-1].SendMessage("PlayWaitingMessage", successSubStageCount);
	}
	
	
	public void NextStage(){
		nextStage.SetActive(true);
	}
	
	
	public void EnableTouch(){
		Invoke("PlayWaitingMessage", 10f);
		isTouchEnable = true;
	}
	
	public void DisableTouch(){
		if(IsInvoking("PlayWaitingMessage"))
			CancelInvoke();
		isTouchEnable = false;
	}
}
