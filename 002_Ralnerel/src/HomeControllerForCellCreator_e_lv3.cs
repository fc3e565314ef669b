using UnityEngine;
using System.Collections;

public class HomeControllerForCellCreator_e_lv3 : MonoBehaviour {
	public GameObject camParent;
	public Camera cam;
	Ray ray;
	RaycastHit hit;
	public GameObject[] mapCell;					// Cell Objects
	public GameObject mapCellParent;
	public GameObject pathParent;
	float moveCamParentHeight;						// drag moving distance control
	public GameObject character;
	bool bActing;									// action flag
	public GameObject jumpSound;					// 점프 사운드
	public GameObject arrivedSound;					// 도착 사운드
	/*------------------------------------------------*/
	public float jumpTime;							// jump attack time
	public float jumpDelay;							// jump attack time

	public int curState;							// 주사위 굴림
	public int chrState;							// 이동 중 위치

	public GameObject dice;							// 주사위
	Vector3 hitPoint;
	bool isTouchEnable = false;						// 터치 제어
	bool isFirstRound;								// 첫번째 돌이면 true 두번째 돌이면 false

	public int diceCount;
	public UILabel label_diceCount;
	public GameObject[] ContentsCell;
	public GameObject[] MiniGameCell;
	public GameObject[] NullCell;
	public GameObject startCell;

	void Start () {
	}

	/// <summary>
	/// Called by message from the cell creator once the cells exist, so the child names here must
	/// match the names the creator gives, cellName followed by the index.
	/// </summary>
	void Init (string cellName) {
		curState = 0;								// 실제 이동 수
		chrState = 0;								// 이동 중 위치
		
		mapCell = new GameObject[mapCellParent.transform.childCount];
		for(int i=0 ; i<mapCell.Length ; i++)
		{
			string sCID = cellName + i;
			mapCell[i] = mapCellParent.transform.FindChild(sCID).gameObject;
			mapCell[i].SendMessage("SetNumber", i);
		}
		
		isTouchEnable = true;						// 터치 가능 설정
		isFirstRound = true;						// 첫번째 돌이냐
		label_diceCount.GetComponent<UILabel>().text = diceCount.ToString();
	}

	// Update is called once per frame
	void Update () {
		// Touch stays off from a roll until the character has arrived, so a new roll cannot start
		// while moving.
		if(isTouchEnable && SHGameBase.GetTouch(cam, out ray))
		{
			if(Physics.Raycast(ray, out hit))
			{
				hitPoint = hit.point;
				isTouchEnable = false;
				CheckArrivedCell();
			}
		}
	}

	void EnableTouch() {
		isTouchEnable = true;
	}

	/// <summary>
	/// Random.Range with ints excludes the upper bound, giving 1 to 6. curState becomes the target
	/// index, which may run past the last cell until CharMove wraps it.
	/// </summary>
	void CheckArrivedCell() {
		int diceNum = Random.Range(1, 7);
		dice.SendMessage("SetDiceNumber", diceNum);
		curState += diceNum;
		dice.SendMessage("DiceEvent");
		diceCount--;
	}
	
	/// <summary>
	/// Runs once per hop: each jump coroutine calls it again after jumpTime + jumpDelay until
	/// chrState reaches curState.
	/// </summary>
	void CharMove() {														// 움직임 지시 : 재귀 함수
		if(chrState < curState) {											// 1. 이동이 더 남았나?
			if(mapCell[chrState].GetComponent<cellClass_e_lv3>().nextCell != mapCell[0])							// 2. 다음 셀이 첫 셀인가?
			{
				JumpAction(mapCell[chrState].GetComponent<cellClass_e_lv3>().nextCell.GetComponent<cellClass_e_lv3>().cellTrans.localPosition);		// 아니면 그냥 점프
				chrState++;													// 그리고 증가
			}
			else {
				// Wrapping brings the target back into range: with 12 cells, standing on 10 with
				// target 14, the jump to cell 0 makes the target 2.
				curState -= mapCell.Length;									// 다음 셀이 첫 셀이면 주사위 카운트에서 맵 길이를 뺀다
				JumpAction(mapCell[chrState].GetComponent<cellClass_e_lv3>().nextCell.GetComponent<cellClass_e_lv3>().cellTrans.localPosition);		// 그리고 이동 시작
				chrState = 0;												// 위치 변경
				isFirstRound = false;										// 그리고 첫 바퀴는 끝났다.
			}
		}
		else {
			MapCellArrived();												// 마지막 칸에 도착하면 이벤트 실행
		}
	}

	/// <summary>
	/// curState indexes mapCell here, so it must already be back below mapCell.Length after the
	/// wrap.
	/// </summary>
	void MapCellArrived (){													// 마지막 셀 도착
		mapCell[curState].SendMessage("SetArrived");						// 마지막 셀에 색 변경 이벤트 발생
		arrivedSound.SendMessage("ActionStart");							// 도착 사운드 이벤트 발생
		label_diceCount.GetComponent<UILabel>().text = diceCount.ToString();
		// When diceCount reaches zero touch stays off and no further rolls happen.
		if( diceCount > 0 )
		{
			EnableTouch();													// 다시 터치 이벤트 수행하도록 변경
		}
	}

	void JumpAction (Vector3 arrivedPos)									// 점프 이벤트
	{
		StartCoroutine("JumpActionStart", arrivedPos);
	}
	
	IEnumerator JumpActionStart (Vector3 arrivedPos) {						// 점프 실제 이벤트
		character.GetComponent<ActorChar>().JumpTo(arrivedPos, jumpTime);	// 이동
		jumpSound.SendMessage("ActionStart");								// 점프 사운드 이벤트 발생
		yield return new WaitForSeconds(jumpTime + jumpDelay);				// 점프 시간 + x 초 후
		CharMove();															// 재귀 함수 : 위치 계산
	}

	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos,
		float v_time, float v_delay, string v_fName, GameObject v_fTarget){
		iTween.MoveTo(v_obj, iTween.Hash("position", v_pos,
			"time", v_time, "delay", v_delay, "easeType", iTween.EaseType.linear,
			"oncomplete", v_fName, "oncompletetarget", v_fTarget));
	}
}
