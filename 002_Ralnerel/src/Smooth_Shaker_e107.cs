using UnityEngine;

public class Smooth_Shaker_e107 : MonoBehaviour {
	public GameObject shaker;
	public float rotateValue;				// 흔들림 각도
	public float cycleTime;					// 한번 진동에 걸리는 시간 (좌우를 모두 포함한 시간, 즉 흔들리는 전체시간을 의미함)
	public int shakeCount			= 3;	// 몇번 흔들리는지 (좌우 모두 포함된 값으로 1을 입력하면 좌우로 한번씩 흔드는 셈임)
	public string Axis;						// 흔들릴 축

	Vector3 originRotate;					// 처음 각도를 저장한다.
	bool bActionStart		= false;		// 자신을 흔들라는 명령이 주어질때까지 대기상태인데 ActionStartShaker메쏘드에 의해 true가 된다.
	bool bRightActionPlay	= false;
	bool bLeftActionPlay	= false;

	int count;								// 현재 남은 진동 횟수 (count가 1개 진행될때마다 강체는 한번의 진동을 마친것임)
	float shakeAngle;						// 진동에 기준이 되는 각도값 (현재 각도가 전달됨)

	string ITWEEN_NAME		= "shakeAnimation";	// iTween에 등록시키는 이름값. 별로 신경안써도 된다.

	void Start () {
		originRotate	= shaker.transform.eulerAngles;	// 오일러 각도로 돌리기 때문에 회전을 기억하고 있는다. 처음 회전을 기억하지 않으면 자칫 회전이 초기화되는 경우가 생김
		count			= 0;
		shakeAngle		= 0f;
	}

	void Update () {
		if(!bActionStart) {	// 자신이 흔들려야 할 상황이 아니면 업데이트를 돌지 않는다.
			return;
		}

		if(bRightActionPlay) {	// 오른쪽으로 회전하는 중이며, 회전이 완료되면 왼쪽으로 회전시킨다.
			bRightActionPlay	= false;
			// Each swing after the first travels the full arc, from +rotateValue to -rotateValue
			// (2 × rotateValue), so it gets the full cycleTime, while the first and last
			// half-swings get cycleTime/2.
			iTween.RotateTo  (shaker, iTween.Hash(Axis      , shakeAngle + rotateValue , "name", ITWEEN_NAME, "time", cycleTime, "oncomplete", "OnCompleteRight", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.linear) );
		}
		if(bLeftActionPlay) {	// 왼쪽으로 회전하는 중이며, 회전이 완료되면 오른쪽으로 회전시킨다. 단, count값이 존재할때만 회전시한다.
			bLeftActionPlay		= false;
			iTween.RotateTo  (shaker, iTween.Hash(Axis      , shakeAngle - rotateValue , "name", ITWEEN_NAME, "time", cycleTime, "oncomplete", "OnCompleteLeft" , "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.linear) );
		}
	}

	/// <summary>
	/// Called by name, for example through SendMessage. A call while a shake is running is ignored.
	/// </summary>
	void ActionStartShaker() {	// 강체를 흔들겠다는 명령이 주어지면 우선 오른쪽으로 돌리기 시작한다.
		if(bActionStart) {		// 이미 흔들리는 중이라면 명령을 차단한다.
			return;
		}
		bActionStart		= true;
		count				= shakeCount;

		// If Axis is not "x", "y" or "z", shakeAngle keeps its last value and the Axis key passed
		// to iTween will not be a rotation axis.
		switch(Axis) {	// 흔들림의 기준이 되는 각도값을 저장
			case "x" :	shakeAngle = shaker.transform.eulerAngles.x;	break;
			case "y" :	shakeAngle = shaker.transform.eulerAngles.y;	break;
			case "z" :	shakeAngle = shaker.transform.eulerAngles.z;	break;
		}
		// The first swing starts from rest at shakeAngle, so it only goes +rotateValue in half the
		// time. Example: rotateValue 10 and cycleTime 1 give 10° in 0.5 s, then 20° swings of 1 s
		// each.
		iTween.RotateTo  (shaker, iTween.Hash(Axis      , shakeAngle + rotateValue , "name", ITWEEN_NAME, "time", cycleTime/2, "oncomplete", "OnCompleteRight", "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.linear) );
	}

	void OnCompleteRight() {	// 오른쪽으로 도는 회전이 끝났으면 왼쪽으로 흔들도록 도와준다.
		bLeftActionPlay = true;
	}

	void OnCompleteLeft() { 	// 한 번의 진동 주기가 끝날때마다 count값을 제거한다.
		// shakeCount of 0 or less never reaches 0 after the decrement, so the swinging never
		// stops.
		if(--count == 0) {		// count가 0이면 animation을 종료시킨다.
			// After the last left swing, this returns to shakeAngle in half a cycle and then calls
			// ActionStop.
			iTween.RotateTo  (shaker, iTween.Hash(Axis      , shakeAngle , "name", ITWEEN_NAME, "time", cycleTime/2, "oncomplete", "ActionStop"       , "oncompletetarget", this.gameObject, "easetype", iTween.EaseType.linear) );
		} else {				// count가 1개 이상 남아있다면 오른쪽으로 흔들리는 명령을 내려준다.
			bRightActionPlay = true;
		}
	}

	void ActionStop() {
		bActionStart					= false;
		// The swing tween on shaker is stopped first, so it cannot override the snap-back below.
		iTween.StopByName(shaker, ITWEEN_NAME);
		// Restores the angle saved in Start, not shakeAngle, so any rotation added after Start is
		// discarded.
		shaker.transform.eulerAngles	= originRotate;
	}
}
