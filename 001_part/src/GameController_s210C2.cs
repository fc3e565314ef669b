using UnityEngine;

/// <summary>
/// Broom game flow. It handles the timer, the combo count, crow misses and dragging the broom
/// target.
/// </summary>
public class GameController_s210C2 : MonoBehaviour {
	/*과제(Task)에 사용할 변수들...................................*/
	#region Task
	//게임플레이 시간
	public float playTime = 180.0f;
	float startTime; //계산용
	
	//아이템 제어 관제실(소속)
	public ItemController_s210C2 itemController;

	//기다리고 기다리다 메시지
	public WaitingMessage waitingMessageObject;
	#endregion

	/*과제 개인기(Task)에 사용할 변수들...................................*/
	#region Task Property
	//이동시킬 거(사탕 목표지점)
	public GameObject moveTargetObject;
	//빗자루 이동 속력
	public float speed = 30.0f;
	
	//대상 카메라(싱글턴), 빗자루가 플레이 되는 화면
	public Camera targetCamera;
	//쏠 레이, 광선임.
	public Ray ray;
	
	//빗자루 오브젝트
	public GameObject bloomstick;
	//빗자루 Parent 오브젝트
	public GameObject bloomstickParent;
	
	/// <summary>
	/// Counts catches toward a combo and resets when a combo fires or a new StartGame begins. For
	/// example, the eighth catch triggers a combo and the count starts again.
	/// </summary>
	int collCount = 0;	//목표 수(콤보가 생성되기 전에 collider 충돌로 잠시 저장하는 숫자)
	int _ENABLECOMBONUMBER = 8; //콤보가 생성되기 위해 넘어야 조건 숫자(혹시 몰라 private 사용)
	#endregion

	/*대사/이펙트/Sound*/
	#region Effect & Conversation & Sound
	//거리 멀때 콤보 발생 대사(OK)
	public GameObject moveAction;
	//충돌 구역에 들어왔을때 대사(Fail)
	public GameObject failAction;
	public GameObject[] dialogFail;
	public GameObject dialogEnd;
	#endregion

	/*드래그 이벤트를 발생*/
	#region Touch
	bool onMouseDrag	= false;
	Vector3 targetScreenPos;	
	Vector3 targetOffset;
	#endregion

	//터치 가능 여부
	#region Touch Enable
	private bool isTouchEnable = false;
	#endregion
	
	public virtual void Start () {
		startTime = Time.time;
	}
	
	public virtual void Update () {
		if (isTouchEnable) {
			TouchListener();
		}
		
	}

	public virtual void StartGame() {
		// The timer is checked only when StartGame is called, so the game can run past playTime
		// until the next StartGame. startTime is set in Start, so time spent before the game
		// starts is counted too.
		if (Time.time >= startTime + playTime) {
			End ();
		} else {
			collCount = 0;
			itemController.CreateCandy();
			itemController.StartInvokeOrderMoveCandyRepeat();
		}
	}

	//사탕 성공일때 불리는 함수
	public virtual void SuccessCandy(GameObject target) {
		collCount ++;
		if (collCount >= _ENABLECOMBONUMBER) {
			collCount = 0;
			itemController.CreateCombo();
			itemController.StartInvokeComboMode();
		}
	}

	public virtual void FailCrow() {
		failAction.SetActive (true);
		// dialogFail must be non-empty. Lines that are already active are not turned off here.
		dialogFail [Random.Range (0, dialogFail.Length)].SetActive(true);
	}

	public virtual void TouchListener() {
		if(Input.GetMouseButtonDown(0))
		{
			onMouseDrag = true;
			waitingMessageObject.WaitingStop();
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
			
			// The target's screen depth is captured on press so dragging keeps the same distance
			// from the camera.
			targetScreenPos = targetCamera.WorldToScreenPoint(moveTargetObject.gameObject.transform.position);
			// The offset keeps the grab point relative to the object, so it does not jump to the
			// cursor.
			targetOffset = moveTargetObject.gameObject.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z) );
		}
		// Button-up restarts the idle waiting message, which button-down stopped.
		if (Input.GetMouseButtonUp (0)) {
			onMouseDrag = false;
			waitingMessageObject.WaitingStart();
		}
		
		if(onMouseDrag)
		{
			//Z값을 맞추고
			Vector3 curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
			// Only curPosition.y is used below. X and Z are fixed constants, so the broom moves
			// only vertically.
			Vector3 curPosition = targetCamera.ScreenToWorldPoint(curScreenPos) + targetOffset;
			
			
			//X값 고정
			moveTargetObject.gameObject.transform.position = new Vector3(
				69.76859f,
				moveTargetObject.gameObject.transform.position.y,
				moveTargetObject.gameObject.transform.position.z
				);
			
			//Y값 -17.7까지 이동가능
			moveTargetObject.gameObject.transform.position = new Vector3(
				moveTargetObject.gameObject.transform.position.x,
				curPosition.y,
				moveTargetObject.gameObject.transform.position.z
				);
			
			//Z값 -111.8665
			moveTargetObject.gameObject.transform.position = new Vector3(
				moveTargetObject.gameObject.transform.position.x,
				moveTargetObject.gameObject.transform.position.y,
				-111.8665f
				);
			
			//Y축 보정
			if (moveTargetObject.gameObject.transform.position.y > -16.0f) {
				// The broom is clamped to the band from -17.7 to -16.0. A drag to -15 ends at -16,
				// and a drag to -20 ends at -17.7.
				moveTargetObject.gameObject.transform.position = new Vector3(
					moveTargetObject.gameObject.transform.position.x,
					-16.0f,
					moveTargetObject.gameObject.transform.position.z
					);
			}
			if (moveTargetObject.gameObject.transform.position.y < -17.7f) {
				moveTargetObject.gameObject.transform.position = new Vector3(
					moveTargetObject.gameObject.transform.position.x,
					-17.7f,
					moveTargetObject.gameObject.transform.position.z
					);
			}
			
		}
		
	}

	public virtual void End() {
		dialogEnd.SetActive (true);
	}

	//빗자루 Parent를 이동시켜 날라가는 효과를 주자
	public virtual void EndFly() {
		// The move is relative, 10 units in +x over 2 s. Calling it again adds another 10.
		iTween.MoveBy(bloomstickParent.gameObject, iTween.Hash(
				"x", 10f, 
				"easeType", iTween.EaseType.linear,
				"time", 2.0f
			));
	}

	//터치 허가
	public virtual void EnableTouch() {
		isTouchEnable = true;
	}
	
	//터치 비허가
	public virtual void DisableTouch() {
		isTouchEnable = false;
	}
}
