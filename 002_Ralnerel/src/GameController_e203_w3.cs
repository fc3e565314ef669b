/*
 * Runs a shape-matching round. Shapes pulse while an item is held over their target zone, each
 * correct match swaps a shape for its solved counterpart and shows a success line, and three
 * matches lead to the clear effect and the end dialog. Other objects drive it through IsTargetZon,
 * ActionStart and DeActiveEffHand, while Update animates the selected shape's scale from the flags
 * IsTargetZon sets. Every dialog goes through ActiveDialog, which restarts a 10-second idle timer
 * counted in FixedUpdate; when that timer runs out, the wait dialog is shown again, until the
 * scene reaches TheEnd.
 */
using UnityEngine;
using System.Collections;

public class GameController_e203_w3 : MonoBehaviour {

	/// <summary>
	/// The order matters: values index DialogData, and Random.Range draws 0–2 as successes and 3–5
	/// as failures.
	/// </summary>
	public enum SCENE_TYPE
	{
		Success01,		//성공01
		Success02,		//성공02
		Success03,		//성공03
		Fail01,			//실패01
		Fail02,			//실패02
		Fail03,			//실패03
		Wait01,			//대기01
		GameEnd,		//게임 끝
		TheEnd,			//다음 씬 시작
		Non				//없음
	};
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;

	public GameObject targetPoint;
	public GameObject EffHand;
	public GameObject guideWindow;

	/// <summary>
	/// Unsolved shapes sit at 0..CLEAR_MAX-1 and their solved counterparts at index + CLEAR_MAX, so
	/// six entries are needed.
	/// </summary>
	public GameObject[] targetShapes;
	public GameObject[] targetEffects;
	public GameObject effectClear;
	public GameObject[] DialogData;
	public bool isActiveItem = false;			//아이템 눌림

	private readonly float NEXT_WAITTIME = 10f;	//무시하면 넘어가는 제한 시간
	private Vector3 handStartPosition = Vector3.zero;
	private Vector3 guideWindowStartPos = Vector3.zero;
	private bool isStart_WaitTime = false;		//대기시간 시작
	private float waitTime = 0f;				//대기시간
	private bool isTargetZon = false;			//영역에 들어오면..

	private int selectShapeIndex = 0;			//터치중인 아이템 인덱스

	private readonly int CLEAR_MAX = 3;			//맞춰야할 도형 갯수
	private int ClearIndex = 0;					//현재 맞춘 도형 번호

	//애니메이션 스케일
	private readonly float scaleSize = 0.3f;
	private readonly float scaleSize_Square = 1.2f;
	public bool isLarger = true;

	public AudioSource sndFail;
	public AudioSource sndSuccess;
	public AudioSource sndClear;

	void Awake()
	{
		guideWindowStartPos = guideWindow.transform.position;
		// MoveUpGuideWindow slides the window to its scene height plus 2 units.
		guideWindowStartPos.y += 2f;

		handStartPosition = EffHand.transform.position;
	}

	void Start () {
		isStart_WaitTime = false;
		ClearIndex = 0;			//맞춘수
		isTargetZon = false;
		isLarger = true;

		MoveUpGuideWindow();
	}

	void Update () {

		//타겟 영역 처리
		AtiveTargetZon();
	}

	void FixedUpdate(){

		if(sceneType == SCENE_TYPE.TheEnd)
		{
			isStart_WaitTime = false;
			return;
		}

		// The countdown starts only after the first dialog, since ActiveDialog is what sets this
		// flag.
		if(isStart_WaitTime)
		{
			waitTime += Time.fixedDeltaTime;
			if(waitTime >= NEXT_WAITTIME)
			{
				//무시 멘트 뿌린다.
				ActiveDialog(SCENE_TYPE.Wait01);

				waitTime = 0f;
			}
		}
	}

	//---------------
	//영역에 들어 왔나?
	public void IsTargetZon(bool isTarget, int shapeIndex)
	{
		//영역 밖이면... 크기 원복한다...
		if(!isTarget)
		{
			// Leaving the zone resets all three unsolved shapes, so none stays part-grown.
			for(int i=0; i<CLEAR_MAX; i++)
			{
				if(targetShapes[i].transform.localScale.x != 1f)
				{
					targetShapes[i].transform.localScale = Vector3.one;
				}
			}
		}

		isTargetZon = isTarget;

		// If the pointer moves to another shape mid-pulse, the old one is reset before the index
		// changes.
		if(selectShapeIndex != shapeIndex)
		{
			//크기 바꾼 후 땡기기 전에 선택도형이 바뀌면...
			if(targetShapes[selectShapeIndex].transform.localScale.x != 1f)
			{
				targetShapes[selectShapeIndex].transform.localScale = Vector3.one;
			}
		}

		selectShapeIndex = shapeIndex;
	}

	//-----------
	//타겟 영역 처리...
	private void AtiveTargetZon()
	{
		//크기 변경만 시킨다.
		if(isTargetZon)
		{
			if(isLarger)
			{
				//네모는 더 크게
				if(selectShapeIndex == 2)
				{
					// The scale grows by scaleSize per second until it passes 1 + scaleSize, then
					// shrinks back to 1. At 0.3 that takes about 1 s each way, and the square's
					// 1.2 swing at 1.2 per second takes the same time.
					targetShapes[selectShapeIndex].transform.localScale += (Vector3.one * Time.deltaTime * scaleSize_Square);
					if(targetShapes[selectShapeIndex].transform.localScale.x >= 1f+scaleSize_Square)
					{
						isLarger = false;
					}
				}
				else
				{	
					targetShapes[selectShapeIndex].transform.localScale += (Vector3.one * Time.deltaTime * scaleSize);
					if(targetShapes[selectShapeIndex].transform.localScale.x >= 1f+scaleSize)
					{
						isLarger = false;
					}
				}
			}
			else
			{
				//네모는 더 크게
				if(selectShapeIndex == 2)
				{
					targetShapes[selectShapeIndex].transform.localScale -= (Vector3.one * Time.deltaTime * scaleSize_Square);
					if(targetShapes[selectShapeIndex].transform.localScale.x <= 1f)
					{
						isLarger = true;
					}
				}
				else
				{
					targetShapes[selectShapeIndex].transform.localScale -= (Vector3.one * Time.deltaTime * scaleSize);
					if(targetShapes[selectShapeIndex].transform.localScale.x <= 1f)
					{
						isLarger = true;
					}
				}
			}
		}
		else
		{
			if(targetShapes[selectShapeIndex].transform.localScale.x != 1f)
			{
				targetShapes[selectShapeIndex].transform.localScale = Vector3.one;
			}
		}
	}

	//---------
	//맞았는지...
	public void ActionStart(GameObject targetShape, int shapeIndex, bool IsSameTarget)
	{
		targetPoint = targetShape;

		Debug.Log("GameController targetShape="+targetShape.name+" IsSameTarget="+IsSameTarget);
		//도형이 같으면 = 맞춘거임
		//도형이 틀리면 = 틀린거임

		if(IsSameTarget)
		{
			ClearIndex++;
			sndSuccess.Play();
			targetEffects[shapeIndex].SetActive(true);
			targetShapes[shapeIndex].SetActive(false);
			// The solved counterpart replaces the matched shape in place.
			targetShapes[shapeIndex+(CLEAR_MAX)].SetActive(true);

			//정답 대디로그 뿌린다.
			ActiveDialog( (SCENE_TYPE)Random.Range(0,3));

			//모두 다 맞추면..
			if(ClearIndex == CLEAR_MAX)
			{
				// The 1 s delay lets the success line show before the end dialog.
				StartCoroutine(ActiveClear(1f));
			}
		}
		else
		{
			sndFail.Play();

			//오답 대디로그 뿌린다.
			ActiveDialog( (SCENE_TYPE)Random.Range(3,6));
		}
	}

	//손가락 다시 나오게 한다.
	IEnumerator ActiveEffHand(float delay)
	{
		yield return new WaitForSeconds(delay);
		Debug.Log("EffHand Enable");

		ActiveDialog(SCENE_TYPE.Wait01);		//대기 멘트 뿌린다.
		EffHand.SetActive(true);
	}

	public void DeActiveEffHand()
	{
		if(EffHand.activeSelf)
		{
			Debug.Log("EffHand Disable");
			// The hand goes back to the position saved in Awake, so it starts there when
			// ActiveEffHand shows it again.
			EffHand.transform.position = handStartPosition;
			EffHand.SetActive(false);
		}
	}

	//----------
	//가이드 윈도우...
	private void MoveUpGuideWindow()
	{
		iTween.MoveTo(guideWindow, iTween.Hash("y",guideWindowStartPos.y, "time",1.5f, "delay",0.5f, "looptype",iTween.LoopType.none, "easetype", iTween.EaseType.easeOutSine));
		StartCoroutine(ActiveEffHand(2f));
	}

	IEnumerator ActiveClear(float delay)
	{
		yield return new WaitForSeconds(delay);
		Debug.Log("Scene Clear");

		ActiveDialog(SCENE_TYPE.GameEnd);		//게임 종료 멘트 뿌린다.
		effectClear.SetActive(true);
		sndClear.Play();
	}

	//-- 공용 게임이니..
	IEnumerator ActiveEnd()	//2초후 끝
	{
		yield return new WaitForSeconds (2f);
		//다음 씬으로 넘어간다.
		DialogData[(int)SCENE_TYPE.GameEnd].SetActive(true);			//end씬
		Debug.Log("TheEnd - NextScene Loading....");
	}

	//----------
	//대사표시..
	private void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type="+type);

		// The timer is paused and zeroed, then re-armed at the end, so each dialog starts a fresh
		// 10 s wait. For GameEnd the flag is set again, but FixedUpdate clears it because
		// sceneType is already TheEnd.
		isStart_WaitTime = false;
		waitTime = 0f;

		switch(type)
		{
		case SCENE_TYPE.Success01:
		case SCENE_TYPE.Success02:
		case SCENE_TYPE.Success03:
			DialogData[(int)type].SetActive(true);
			break;

		case SCENE_TYPE.Fail01:
		case SCENE_TYPE.Fail02:
		case SCENE_TYPE.Fail03:
			DialogData[(int)type].SetActive(true);
			break;

		case SCENE_TYPE.Wait01:
			DialogData[(int)type].SetActive(true);
			break;

		case SCENE_TYPE.GameEnd:
			StartCoroutine(ActiveEnd());
			sceneType = SCENE_TYPE.TheEnd;
			break;

		case SCENE_TYPE.TheEnd:
			break;

		case SCENE_TYPE.Non:
			break;
		}

		isStart_WaitTime = true;
	}
}
