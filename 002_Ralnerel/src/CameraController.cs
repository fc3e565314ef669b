/*
 * Moves gameCamera between a rest pose copied from OriginCamPos and a zoomed view that follows
 * targetObj, using iTween. Each Update compares targetObj's z with zoomPos. Past that line the
 * camera zooms in, and behind it the camera zooms out. The flag pair isEnableTweenAction and
 * isDisableTweenAction lets each transition fire once per crossing. Past the line, an idle
 * animation schedules autoZoomOut after one second, and leaving idle cancels it and zooms straight
 * back in. modeLockKey makes each of these fire once per state change. While zoomed, the camera
 * tracks the target every frame.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour {
	
	public GameObject targetObj;
	public float distance = 0;
	
	public GameObject gameCamera;
	public GameObject OriginCamPos;
	
	public Transform zoomPos;
	public Transform[] CameraLockRange;
		
	//줌 액션이 활성화 되어있는지 체크
	public bool isZoomCamera = false;
	
	private bool isZoomingMode = false;
	private bool isCameraTrigger = false;
	
	private bool isEnableTweenAction = false;
	private bool isDisableTweenAction = false;
	private bool isZoomAction = false;
	
	private bool modeLockKey = false;
	
	private int tempIdleCount = 0;
	private Vector3 tempCameraPosition;
	
	public float zoomZ = 0; // 캐릭터와 카메라 사이 Z거리
	public float zoomY = 0; // 캐릭터와 카메라 사이 Y거리
	public float angle = 0;
	
	private float posX = 0;
	
	void Start () {
		isEnableTweenAction = true;
		isDisableTweenAction = false;
		modeLockKey = true;
		isZoomCamera = true;
	}
	
	void Update () {
		
		//줌 액션이 비활성화 되어있다면 처리하지 않는다.
		if(isZoomCamera == false)	return;
		
		Vector3 targetPos = targetObj.transform.position;
		
		
		//캐릭터가 자동줌 거리 아래로 매우 차이날 경우
		if (zoomPos.position.z < targetPos.z){
			//플레이어가 아이들 상태인지 확인
			int idleAnim = Animator.StringToHash("Base Layer.Idle"); 
			// Reads layer 0 of the target's Animator, so targetObj must carry an Animator.
			// nameHash is compared against the hash of the full path "Base Layer.Idle".
			AnimatorStateInfo currentState = targetObj.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0);	
			
			//플레이어가 아이들 액션이고 줌 액션이 실행중이지 않을 경우
			if(currentState.nameHash == idleAnim && isZoomAction == false){
				// Start sets modeLockKey to true, so the first idle frame does nothing until a
				// non-idle frame has cleared the flag.
				if(modeLockKey == false){
					modeLockKey = true;
					Debug.Log("idle");
					// Stopping the coroutine by name before starting it keeps at most one
					// autoZoomOut pending. StopCoroutine(string) only cancels coroutines that were
					// started by name.
					StopCoroutine("autoZoomOut");
					StartCoroutine("autoZoomOut");
				}
			}else{
				//모드락시
				if(modeLockKey == true){
					modeLockKey = false;
					Debug.Log("No idle");
					
					//줌 아웃 트리거 정지
					StopCoroutine("autoZoomOut");
					
					//줌인 엑션 바로 실행
					isEnableTweenAction = false;
					// This flag swap matches the crossing check below, so that block does not
					// issue a second zoomIn in the same frame.
					isDisableTweenAction = true;
					
					
					zoomIn(targetPos);
				}
			}
			
		}
		
		
		// Edge-triggered. If the target's z passes zoomPos's z while isEnableTweenAction is true,
		// zoomIn runs once and the flags flip. The camera then zooms out only when z falls back to
		// or below zoomPos's z.
		if(zoomPos.position.z < targetPos.z && isEnableTweenAction == true){
			isEnableTweenAction = false;
			isDisableTweenAction = true;
			zoomIn(targetPos);
		}else if(zoomPos.position.z >= targetPos.z && isDisableTweenAction == true){
			isEnableTweenAction = true;
			isDisableTweenAction = false;
			zoomOut();
		}
		
		
		// Follows only while isCameraTrigger is true (set true by zoomIn and false by zoomOut) and
		// no zoom action is marked as running.
		if(!isZoomAction && isCameraTrigger){			
			// Clamps x. For example, with lock x from -5 to 5 and target x at 7, posX becomes 5.
			// Inside the range, posX is the target's own x.
			if(targetPos.x < CameraLockRange[0].position.x) posX = CameraLockRange[0].position.x;
			else if(targetPos.x > CameraLockRange[1].position.x) posX = CameraLockRange[1].position.x;
			else posX = targetObj.transform.position.x;
			
			//캐릭터가 맵 오른쪽 X축 넘어갈때
			if(targetPos.x > CameraLockRange[0].position.x && targetPos.x < CameraLockRange[1].position.x && targetPos.z < CameraLockRange[2].position.z){			
				// Inside the x range and below CameraLockRange[2]'s z, the camera follows the
				// target's x directly; otherwise it uses the clamped posX. Both branches keep
				// height zoomY and stay zoomZ behind the target.
				gameCamera.transform.rotation = Quaternion.Euler(OriginCamPos.transform.localEulerAngles.x + angle , OriginCamPos.transform.localEulerAngles.y, OriginCamPos.transform.localEulerAngles.z);
				iTween.MoveUpdate(gameCamera, iTween.Hash("x", targetObj.transform.position.x, "y", zoomY, "z", targetObj.transform.position.z - zoomZ));
			}
			//캐릭터가 맵 왼쪽 X축 넘어갈때
			else{
				gameCamera.transform.rotation = Quaternion.Euler(OriginCamPos.transform.localEulerAngles.x + angle , OriginCamPos.transform.localEulerAngles.y, OriginCamPos.transform.localEulerAngles.z);
				iTween.MoveUpdate(gameCamera, iTween.Hash("x", posX, "y", zoomY, "z", targetObj.transform.position.z - zoomZ));
			}	
		}
		
	}
	
	public void SetMove(bool isMove) {
		this.isZoomCamera = isMove;	
	}

	/// <summary>
	/// Sets isCameraTrigger after waiting delay seconds; zoomIn and zoomOut both pass 0.
	/// </summary>
	IEnumerator cameraMoveTrigger(bool triggler, float delay){
		yield return new WaitForSeconds(delay);
		isCameraTrigger = triggler;
	}
	
	//켐머라 줌아웃 액션을 시작할 타이밍( 조건이 추가될 경우 유용함 )
	IEnumerator autoZoomOut(){
		yield return new WaitForSeconds(1.0f);
		zoomOut();	
	}
	
	//줌 엑션이 시작될 때
	void startZoomAction(){
		isZoomAction = true;
		Debug.Log("startZoomAction");
	}
	
	//줌 엑션이 종료될 때
	void endZoomAction(){
		isZoomAction = false;
		Debug.Log("endZoomAction");
	}
	
	void zoomIn(Vector3 targetPos){
		// Stops any running camera tween first, so the zoom-in rotation and move do not compete
		// with a zoom-out that is still easing.
		iTween.Stop(gameCamera);
		StartCoroutine(cameraMoveTrigger(true, 0.0f));
		iTween.RotateTo(gameCamera, iTween.Hash("x", OriginCamPos.transform.localEulerAngles.x + angle , "y", OriginCamPos.transform.localEulerAngles.y, "z", OriginCamPos.transform.localEulerAngles.z, "time", 0.50f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
			
		
		Debug.Log("Zoom in Rangein");
			
			// Moves toward the current posX, which is the value from the most recent follow
			// update, or 0 if none has run yet.
			iTween.MoveUpdate(gameCamera, iTween.Hash("x", posX, "y", zoomY, "z", targetObj.transform.position.z - zoomZ, "time", 2.5f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutExpo));	
	}
	
	void zoomOut(){
		Debug.Log("Zoom Out");
		StartCoroutine(cameraMoveTrigger(false, 0.0f));
		iTween.MoveTo(gameCamera, iTween.Hash("position", OriginCamPos.transform, "time", 1.50f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutExpo));	//오른쪽에서 카메라 트리거를 호출했을 때 한번에 풀리지 않도록 카메라트리거를 끔
		// The rotation returns in 1 s, while the move above takes 1.5 s.
		iTween.RotateTo(gameCamera, iTween.Hash("rotation", OriginCamPos.transform, "time", 1.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// Cancels the pending autoZoomOut and trigger coroutines and any camera tween. The zoom flags
	/// are left unchanged.
	/// </summary>
	public void initState(){
		StopAllCoroutines();
		iTween.Stop(gameCamera);			
	}
}
