using UnityEngine;
using System.Collections;

public class homeController_e_lv3 : MonoBehaviour {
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

	// Use this for initialization
	void Start () {
		curState = 0;								// 실제 이동 수
		chrState = 0;								// 이동 중 위치

		// These counters index into the inspector arrays, so each array must be at least as long
		// as the number of cells of its kind.
		int contentsCellCount = 0;					// 컨텐츠 이벤트 수 : 카운트
		int mgCellCount = 0;						// 미니 게임 이벤트 수 : 카운트
		int nullCellCount = 0;						// 이벤트 없음 : 카운트

		mapCell = new GameObject[mapCellParent.transform.childCount];
		for(int i=0 ; i<mapCell.Length ; i++)
		{
			// Cells must be named cell_0 up to cell_N-1 under mapCellParent; a missing name fails
			// in FindChild.
			string sCID = "cell_" + i;
			mapCell[i] = mapCellParent.transform.FindChild(sCID).gameObject;
			mapCell[i].SendMessage("SetNumber", i);
			if (mapCell[i].GetComponent<cellClass_e_lv3>().isContents) {
				ContentsCell[contentsCellCount] = mapCell[i];
				contentsCellCount++;
			} else if(mapCell[i].GetComponent<cellClass_e_lv3>().isMiniGame) {
				MiniGameCell[mgCellCount] = mapCell[i];
				mgCellCount++;
			} else if(mapCell[i].GetComponent<cellClass_e_lv3>().isNull) {
				NullCell[nullCellCount] = mapCell[i];
				nullCellCount++;
			}
		}

		isTouchEnable = true;						// 터치 가능 설정
		isFirstRound = true;						// 첫번째 돌이냐
		label_diceCount.GetComponent<UILabel>().text = diceCount.ToString();
	}
	
	// Update is called once per frame
	void Update () {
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
	/// Random.Range with ints excludes 7, so the roll is 1 to 6; curState may pass the last index
	/// until the lap wraps it.
	/// </summary>
	void CheckArrivedCell() {
		int diceNum = Random.Range(1, 7);
		dice.SendMessage("SetDiceNumber", diceNum);
		curState += diceNum;
		dice.SendMessage("DiceEvent");
		diceCount--;
	}
	
	/// <summary>
	/// Recursive through JumpActionStart: one hop per call, waiting jumpTime + jumpDelay between
	/// hops, until chrState equals curState.
	/// </summary>
	void CharMove() {														// 움직임 지시 : 재귀 함수
		if(chrState < curState) {											// 1. 이동이 더 남았나?
			if(mapCell[chrState].GetComponent<cellClass_e_lv3>().nextCell != mapCell[0])							// 2. 다음 셀이 첫 셀인가?
			{
				JumpAction(mapCell[chrState].GetComponent<cellClass_e_lv3>().nextCell.GetComponent<cellClass_e_lv3>().cellTrans.localPosition);		// 아니면 그냥 점프
				chrState++;													// 그리고 증가
			}
			else {
				// Subtracting the map length when stepping onto cell 0 keeps the target relative
				// to the new lap: with 20 cells, target 23 becomes 3.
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

	void MapCellArrived (){													// 마지막 셀 도착
		// Depends on curState having been wrapped below mapCell.Length by CharMove.
		mapCell[curState].SendMessage("SetArrived");						// 마지막 셀에 색 변경 이벤트 발생
		arrivedSound.SendMessage("ActionStart");							// 도착 사운드 이벤트 발생
		label_diceCount.GetComponent<UILabel>().text = diceCount.ToString();
		// No touch is re-enabled once diceCount is used up, which ends the rolling.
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
