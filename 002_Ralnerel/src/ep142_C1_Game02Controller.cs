using UnityEngine;
using System.Collections;

/// <summary>
/// Drag-and-drop matching game over two rounds (gameCount 0 and 1). Arrays indexed by gameCount or
/// selectNum must hold at least two entries.
/// </summary>
public class ep142_C1_Game02Controller : MonoBehaviour {  
	public GameObject guideSound;

	public GameObject[] questionSound;
	public GameObject[] successSound;

	public GameObject appearWall;

	public GameObject[] failSound01;
	public GameObject[] failSound02;
	public GameObject[] waitSound;

	public GameObject endSound;

	public GameObject magician01;
	public GameObject magician02;


	public GameObject touchHandEff;

	public GameObject cameraMoveUI;
	public GameObject cameraMoveMain;

	public GameObject blackWall;
	public GameObject whiteWall;

	public GameObject[] fxAppear;

	public GameObject[] moveObject;
	public GameObject[] UIObject;

	public GameObject rightObject01;
	public GameObject rightObject02;
	public GameObject bezierCurve;
	public GameObject bezierPoint01;
	public GameObject bezierPoint02;
	public GameObject redBall;
	public Transform bezierPosGame2_01;
	public Transform bezierPosGame2_02;
	public Transform bezierCurve02;
	public GameObject blueBall;
	
	private Vector3[] originalScale = new Vector3[2];
	private Vector3[] originalPos = new Vector3[2];
	private Vector3[] originalScaleMoveObj = new Vector3[2];

	private Plane objPlane;
	private Plane objPlane3D;
	private GameObject target;
	private GameObject target3D;
	private float distance;
	private float distance3D;
	private Ray ray;
	private Ray ray3D;
	private RaycastHit hit;
	private RaycastHit hit3D;
	private GameObject tempEff;
	private GameObject tempEff3D;
	private GameObject hitObj;
	private GameObject hitObj3D;

	public Camera cam;
	public Camera cam3D;

	public bool isTouchEnable;
	public bool isTouchMove;

	public Transform UIfront2D;
	public Transform UIback2D;

	private bool startDelayBool;
	private bool scaleBool01;
	private bool scaleBool02;
	private bool targetBool;
	private bool touchDelayBool;
	private bool failBool01;
	private bool failBool02;
	private bool successActionBool;

	private int selectNum;
	private int gameCount;

	public GameObject ui_GameFeedBack01;
	public GameObject ui_GameFeedBack03;
	public GameObject minigame_shell_find;
	public GameObject ui_touch_001;
	public GameObject minigame_sandcastle_select;
	public GameObject minigame_eyespy_yes;
	public GameObject buble_Down;

	/// <summary>
	/// float.MaxValue keeps the idle check false until the first SetCheckTimeNow; checkTime +
	/// waitActionDelay then stays at MaxValue instead of overflowing.
	/// </summary>
	float checkTime = float.MaxValue;
	public float waitActionDelay = 0.0f;

	bool bWaitAction = false;
	bool bWaiting = false;
	
	
	void SetCheckTimeNow(){
		checkTime = Time.time;
	}
	void SetCheckTimeMax(){
		checkTime = float.MaxValue;
	}
	
	//게임2 - 질문음성 플레이
	void QuestionSound (bool trueAndFalse){
		// Indexed by gameCount, so this must not run after gameCount passes 1.
		questionSound[gameCount].SetActive(trueAndFalse);
	}
	
	/// <summary>
	/// The scales are captured once here, so drag and hover effects always restore to the scene's
	/// starting size.
	/// </summary>
	void Start () {
		originalScale[0] = magician01.transform.localScale; //orinalScale에 magician01 localScale 데이터 저장
		originalScale[1] = magician02.transform.localScale; //orinalScale에 magician02 localScale 데이터 저장
		
		originalScaleMoveObj[0] = moveObject[0].transform.localScale; //originalScaleMoveObj[0]에 원본크기 저장
		originalScaleMoveObj[1] = moveObject[1].transform.localScale; //originalScaleMoveObj[1]에 원본크기 저장

		//game 2 start voice
		startDelayBool = true;
				
		// Coroutines are started by name so the string form of StopCoroutine can cancel a running
		// copy before a restart.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void PingPongAction01 (){ //moveObject가 magician01에 진입시
		if(scaleBool01 == false){
			
			minigame_eyespy_yes.SetActive(true);

			iTween.ScaleBy (magician01, iTween.Hash ("x",1.15f,"y",1.15f,"z",1.15f, "Time", 0.48f, "LoopType", "PingPong")); //magician01 오브젝트 커짐

			scaleBool01 = true;
		}
	}
	void PingPongAction02 (){ //moveObject가 magician02에 진입시
		if(scaleBool02 == false){
			
			minigame_eyespy_yes.SetActive(true);

			iTween.ScaleBy (magician02, iTween.Hash ("x",1.15f,"y",1.15f,"z",1.15f, "Time", 0.48f, "LoopType", "PingPong")); //magician02 오브젝트 커짐

			scaleBool02 = true;
		}
	}
	
	
	void PingPongActionStop01 (){ //magician01에서 다시 다른 오브젝트로 나갈 시 magician01 줄어들게
		if(scaleBool01 == true){
			
			minigame_eyespy_yes.SetActive(false);

			scaleBool01 = false;
			iTween.Stop(magician01);
			magician01.transform.localScale = originalScale[0];
		}
	}
	void PingPongActionStop02 (){ //magician02에서 다른 오브젝트 빠져 나갈시 magician02 줄어든다
		if(scaleBool02 == true){
		
			minigame_eyespy_yes.SetActive(false);

			scaleBool02 = false;
			iTween.Stop(magician02);
			magician02.transform.localScale = originalScale[1];
		}
	}
	
	
	/*
	magician01, magician02에 moveObject가 진입했을때 커지고 빠져나갈시 원래 크기로
	functionStart(1~8).js에 있는 터치 방식은 OnMouseOver의 경우
	moveObject 가 MagicCube01 진입시 OnMouseOver 을 실행하여 magician01 커지고
	moveObject 가 계속 magician01에 머물러도 OnMouseOver을 실행하여 magician01 커지는데
	이는 OnMouseOver가 컴포넌트 콜라이드에 입력되었을때 실행되는 것이 아니라 명령 내용이 기본적으로 반복되기 때문이다.
	(콜라이드의 OnMouseOver, 콜라이드 없는 스크립트의 OnMouseOver는 차이점이 있다)
	
	진입시 커지거나 빠져나갈시 처음 크기로 만들기 위해 Physics.Raycast를 사용하였고,
	Physics.Raycast의 경우, 레이저를 오브젝트에 닿게 했을 때, 레이저의 끝이 오브젝트에 닿은 시점에 OnMouseOver가 실행되고
	그 후 레이저가 닿아서 안보이는 오브젝트에 대해서 반응이 없다.
	
	PingPongAction01 커지는 낸시들에 너무 많은듯하여 스크립트로 묶어 주었다
	*/
	
	
	void Update () {
		
		//---------------게임 진행
		if(isTouchEnable){
			// After waitActionDelay seconds with touch enabled and no input, the question replays
			// with a hint. With a delay of 0 it fires on the first frame after the timer is reset.
			if(Time.time > checkTime + waitActionDelay){ //waitActionDelay						
				bWaitAction = true;
				SetCheckTimeNow();
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}else{			
			// While touch is disabled the idle timer keeps resetting, so the hint never fires
			// during animations or sounds.
			SetCheckTimeNow();
		}
		
		//-------------마우스 버튼이 눌러졌을 때(움직일 오브젝트)
		if(Input.GetMouseButtonDown(0) && isTouchEnable == true){
			
			QuestionSound (false); //터치시 메인 음성 off
			
			ray = cam.ScreenPointToRay (Input.mousePosition);
			
			touchHandEff.SetActive(false);
			
			// Only the first hit within 100 units counts, and a match is found by name, so two
			// objects sharing a moveObject name are treated alike.
			if (Physics.Raycast (ray, out hit, 100.0f)) { //ray 레이 캐스팅
				hitObj = hit.transform.gameObject; //layer 레이케스팅 오브젝트에 moveObject가 닿는지 체크
				for(int i=0; i<2; i++){
					
					if(moveObject[i].name == hitObj.name){ //moveObject 선택						
					
						ui_touch_001.SetActive(false);
						ui_touch_001.SetActive(true);
						
						selectNum = i; // i값은 moveObject 인데스값 //터치한 moveObject 넘버링
						isTouchEnable = false; //터치가능여부 false
						isTouchMove = true; //터치후 방향벡터로 이동시킬지 여부 baseRCS.cs하고 같이 시간체크시 터치한 오브젝트 움직이고 있는지 체크(움직이지 않고 있으면 웨이트 발생)	
												
						target = moveObject[selectNum]; //target에 선택 오브젝트 저장
												
						// The dragged object's collider is switched off so the drop raycast passes
						// through it to whatever lies below.
						target.collider.enabled = false; //Physics.Raycast 가 레이저로 체크시 moveObject가 걸리지 않기 위해 터치한 moveObject의 collder 비활성

						SetCheckTimeNow();						
					}
				}
			}
		}
		
		//-------------마우스 버튼이 눌러져 있을 때(움직일 오브젝트)
		if(Input.GetMouseButton(0) && isTouchMove == true && target != null ){
			
			MoveTouch();
			objectMoveAction(); //target 오브젝트 확대
		
			SetCheckTimeNow();
		}
		
		//-------------마우스 버튼이 떨어졌을 때
		if(Input.GetMouseButtonUp(0) && isTouchMove == true){				
			objectMoveStop(); //target 오브젝트 크기축소
			PingPongActionStop01();
			PingPongActionStop02();
			
			// ray3D is the ray last set by MoveTouch. A release with no drag frame reuses the ray
			// from an earlier drag.
			if (Physics.Raycast (ray3D, out hit3D, 100.0f)){ //ray3D 레이 캐스팅
				hitObj3D = hit3D.transform.gameObject; //layer 레이케스팅 오브젝트에 다른 object가 닿는지 체크
				   
				if(hitObj3D != null){	//닿는 오브젝트 체크					
											
					// Round 0 accepts only moveObject 0 on magician01, and round 1 only moveObject
					// 1 on magician02. The wrong picture plays failSound01, and the right picture
					// on the wrong target plays failSound02.
					switch(gameCount){
						case 0 : //object 01선택
						
							if(selectNum == 0){
								if(hitObj3D.name == magician01.name){//게임 성공						
									SuccessAction();						
								}else{ //게임 실패									
									FailSoundFxMove02();
								}
							}else{			
									FailSoundFxMove01();						
							}
						
						break;
						
						case 1 : //object 02 선택
					
							if(selectNum == 0){									
									FailSoundFxMove01();
							}else{
								if(hitObj3D.name == magician02.name){ //게임 성공						
									SuccessAction();						
								}else{ //게임 실패									
									FailSoundFxMove02();
								}						
							}						
						break;						
					}
					
					// Touch stays off until failAndSuccessCheck turns it back on after the
					// feedback delay.
					isTouchMove = false; //레이캐스팅 명령까지 수행 후 이동조건 false	
					isTouchEnable = false;
					SetCheckTimeNow();			
				}
				
				// The collider is restored only when the release ray hits something.
				target.collider.enabled = true; //비활성 된 target의 Collider 활성
			}
		}
		
	}
	
	void SuccessAction (){ //성공시		
		successSound[gameCount].SetActive(true);
		successActionBool = true;
		StopCoroutine("TimeCheck");
				
		// Restarting the coroutine ensures a single loop consumes the result flags set just above.
		StopCoroutine("failAndSuccessCheck");
		StartCoroutine("failAndSuccessCheck");
	}
	void FailSoundFxMove01(){ //실패시 object01,object02 선택,선택한 object가 01일때
		failSound01[selectNum].SetActive(true);
		// originalPos is recorded by UIOriginalPosSave once each round's UI has arrived. A failure
		// before that would send the object back to a stale or zero position.
		iTween.MoveTo (target, iTween.Hash("position",originalPos[selectNum], "time",0.5f, "easetype",iTween.EaseType.easeOutBack));
		failBool01 = true;
		
		StopCoroutine("failAndSuccessCheck");
		StartCoroutine("failAndSuccessCheck");
	}
	
	void FailSoundFxMove02(){ //실패시 object01,object02 선택,선택한 object 가 02 일때
		failSound02[selectNum].SetActive(true);
		iTween.MoveTo (target, iTween.Hash("position",originalPos[selectNum], "time",0.5f, "easetype",iTween.EaseType.easeOutBack));	
		failBool02 = true;
		
		StopCoroutine("failAndSuccessCheck");
		StartCoroutine("failAndSuccessCheck");
	}
	
	void UIMoveFront(){ //object 나타날시		
		buble_Down.SetActive(true);
		
		iTween.MoveTo(UIObject[0],iTween.Hash("position", UIfront2D.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
		
		touchDelayBool = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	void UIMoveBack(){ //object 사라질시		
		buble_Down.SetActive(false);
		
		iTween.MoveTo(UIObject[0],iTween.Hash("position", UIback2D.position,"time",0.5f,"easetype",iTween.EaseType.easeOutBack));
	}
	
	//game 2 ---------게임2 - touch, touchMove 
	void MoveTouch(){
		ray = cam.ScreenPointToRay (Input.mousePosition);
		ray3D = cam3D.ScreenPointToRay (Input.mousePosition);
				
		if (target != null) {			
			// The plane faces the camera at the object's current depth, so dragging changes only x
			// and y.
			objPlane = new Plane(-Vector3.forward,target.transform.position);
			ray = cam.ScreenPointToRay (Input.mousePosition);									
			objPlane.Raycast (ray, out distance);		
			Vector3 v3Pos = ray.GetPoint(distance);			
			// Copying the point keeps the object exactly under the pointer on that plane.
			Vector3 v3Pos2 = new Vector3 (v3Pos.x, v3Pos.y, v3Pos.z);
			target.transform.position = v3Pos2;
		}	
		
		if(target != null){
			//---------------------moveObject 가 pingPongAction01 위치해 있으면 magicion01 크게, pingPongAction02 위치해 있으면 magicion02 크게 만든다
			if (Physics.Raycast (ray3D, out hit3D, 100.0f)){
				   
				hitObj3D = hit3D.transform.gameObject;				
				
				if(hitObj3D != null){
					
					// Only one magician pulses at a time. Hovering anything else stops both.
					if(hitObj3D.name == magician01.name){
						PingPongActionStop02();
						PingPongAction01();
						
					}else if(hitObj3D.name == magician02.name){
						PingPongActionStop01();
						PingPongAction02();										
						
					}else if(hitObj3D.name == whiteWall.name){
						PingPongActionStop01();
						PingPongActionStop02();
						
					}else{
						PingPongActionStop01();
						PingPongActionStop02();					
					}					
				}
			}
		}   
	}
	//game 2 -----게임2 - UI원본 좌표 저장
	void UIOriginalPosSave(){
			originalPos[0] = moveObject[0].transform.position;
			originalPos[1] = moveObject[1].transform.position;
	}
	
	//game 2 ------게임2 - 게임대상 오브젝트 확대
	void objectMoveAction(){
		if(targetBool == false){
			// Scales from the current size. The targetBool guard applies the 1.1x step only once
			// per drag, for example 1.0 to 1.1.
			iTween.ScaleTo(target, iTween.Hash("scale",target.transform.localScale * 1.1f, "time", 0.1f, "easeType", iTween.EaseType.easeOutBack));
			targetBool = true;
		}
	}
	
	//game 2 ------게임2 - 게임대상 오브젝트 축소
	void objectMoveStop(){
		// iTween.Stop also cancels a return MoveTo still running on the target, so it is called
		// after the 1s delay in failAndSuccessCheck.
		iTween.Stop(target);
		
		moveObject[selectNum].transform.localScale = originalScaleMoveObj[selectNum]; //확대시 변경된 localScale 처음 크기로 되돌리기
		
		targetBool = false;
	}
	
	
	
	void EndBezierAtion01(){ //게임2 - 게임 END 베지에 커브 나타나기												
		bezierCurve.SetActive(true);
		
		redBall.SetActive(true);		
	}
	
	void EndBezierAtion02(){
		// The second end pass moves the curve and swaps the two control positions so the blue ball
		// follows a different path.
		bezierCurve.transform.position = bezierCurve02.transform.position;
		bezierPoint01.transform.position = bezierPosGame2_02.transform.position;
		bezierPoint02.transform.position = bezierPosGame2_01.transform.position;

		blueBall.SetActive(true);
	}
	
	//---------------------------------코루틴
	IEnumerator TimeCheck(){ //게임2 Guide 코루틴
		while(true){
									
			if(startDelayBool){
				startDelayBool = false;
				// The 1s pause lets the scene settle before the guide voice plays.
				yield return new WaitForSeconds(1.0f);
				
				guideSound.SetActive(true);
			}
			
			else if(touchDelayBool){ //touchDelayBool
				touchDelayBool = false;						
				yield return new WaitForSeconds(1.0f);
				
				// Waits 1s so the easeOutBack move in UIMoveFront (0.5s) has finished before the
				// positions are saved. Touch is enabled 2s later.
				UIOriginalPosSave();
				
				yield return new WaitForSeconds(2.0f);
				isTouchEnable = true;
			}
			
			yield return null;
		}
	}
	
	IEnumerator failAndSuccessCheck(){ //게임2 실패 후 코루틴
		while(true){			
			
			//failBool01 failBool02 실패 체크
			if(failBool01){ //failBool01
				failBool01 = false;
								
				yield return new WaitForSeconds(1.0f);
				isTouchEnable = true;
				objectMoveStop();
			
			}else if(failBool02){ //failBool02
				failBool02 = false;
					
				yield return new WaitForSeconds(1.0f);
				isTouchEnable = true;
				objectMoveStop();
			
			}else if(successActionBool){ //success
				successActionBool = false;
				
				
				// The matched picture is hidden and returned home so its slot can be reused.
				moveObject[gameCount].SetActive(false);
				moveObject[gameCount].transform.position = originalPos[gameCount];
				
				yield return new WaitForSeconds(0.1f); //0.1f				
				cameraMoveMain.SetActive(true);                          
				
				UIMoveBack();
				yield return new WaitForSeconds(0.3f);
						
				fxAppear[gameCount].SetActive(true);
				
				if(gameCount == 0){
					rightObject01.SetActive(true);
				}else{
					rightObject02.SetActive(true);
				}			
				
				//---------------------------다음 게임단계로 
				
				yield return new WaitForSeconds(3.0f);
				
				// gameCount goes 0 to 1 to start round two. Reaching 2 leads to the ending branch.
				gameCount++;
				
				if(gameCount <= 1){	
					             
					// Index gameCount-1 re-enables the object hidden at the start of this success
					// branch.
					moveObject[gameCount-1].SetActive(true);
					                       
					cameraMoveUI.SetActive(true);                                                              
					
					yield return new WaitForSeconds(1.0f);
					
					UIMoveFront(); 
					
					yield return new WaitForSeconds(0.5f);
					                          
					QuestionSound(true);
					
					isTouchEnable = true;
				}else{
					// Touch stays off for good once both rounds are done.
					isTouchEnable = false;
					
					yield return new WaitForSeconds(1.0f);
					
					blackWall.SetActive(false);
					
					EndBezierAtion01();
					
					yield return new WaitForSeconds(2.0f);
					
					EndBezierAtion02();
					
					yield return new WaitForSeconds(3.0f);
					
					bezierCurve.SetActive(false);
					endSound.SetActive(true);
				}
			}
			yield return null;
		}
	}
	
	IEnumerator WaitCheck(){
		
		while(true){
			if(bWaitAction){
				bWaitAction = false;
				
				// random is computed but not used here.
				int random = Random.Range(0,2);
				
				QuestionSound(true);				 
				
				yield return new WaitForSeconds(1.0f);
				
				touchHandEff.SetActive(true);
				
				SetCheckTimeNow();
			}
			
			yield return null;
		}
		
	}
}
