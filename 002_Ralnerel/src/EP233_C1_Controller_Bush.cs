/*
 * Runs a bush mini-game. Holding a drag on the bush for DragTime seconds shakes it and, outside
 * guide mode, releases a flock of birds and a set of feathers that drift from start to end
 * positions. Selecting a feather whose name contains SuccessCondition counts a success, spawns a
 * copy for CountManager and sends the clear dialog once ClearCount is reached. FeatherList tracks
 * the feathers still on screen. A hint timer in Update shows a guide hand and a hint line after
 * fHintWaitTime seconds without activity; most actions reset that timer through ShowGuideHand and
 * HideGuideHand.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;			// List

public class EP233_C1_Controller_Bush : MonoBehaviour
{

	#region Variable
	
	public GameObject	BushObj;				// 숲(객체)

	public GameObject[]	BirdObjs;				// 새(프리팹)
	private List<GameObject>	BirdList = new List<GameObject>();		// Bird Object List
	public GameObject	BirdStartPos;			// 새 시작 위치
	public float 		BushActionType	= 1;	// BUSH 동작 타입
	public float 		FlyActionType	= 6;	// Fly 동작 타입
	public float 		FlyTime			= 1;	// Fly Time
	public float 		FlyActionTimeGap= 0.3f;	// Fly시 새객체가 생성될 시간 GAP
	public float 		WaitFeatherActionTime	= 2;	// Fly완료후 깃털 나오기 까지의 시간

	public GameObject	Feather;				// 해당 객체
	public GameObject[]	FeatherObjs;			// Feather Object Prefabs
	public GameObject[]	StartPositions;			// Feather Start Position
	public GameObject[]	EndPositions;			// Feather End Position
	public GameObject[]	GuidePositions;			// 가이드 이동 Position

	public string 		SuccessCondition = "blue";	// 성공하는 색상
	public float 		ShowFeatherTimeGap = 1.0f;	// Object가 나오는 TimeGap		
	public float 		ActionTimeGap = 0.5f;		// 동작 TimeGap
	public float 		MoveTime	= 10.0f;		// 무빙 시간
	public string 		MoveEaseType= "linear";		// 무빙타입
	public float 		DragTime	= 1.0f;			// Drag 시간
	
	public GameObject	GuideHandOrigin;		// 해당 객체
	public GameObject	GuideHand;				// 방해 Hand
	public GameObject	TouchHand;				// TouchHand
	public GameObject	SE_Drag;				// Drag Effect
	public bool 		isGuide;				// 가이드
	public bool 		isPlay;					// Object 선택되었는지			
	public bool 		isShow;					// 콤보 소리 / 투명 Object 나오게 하기 위함
	public bool			isTimeOver;				// 가이드 여부
	public float		fHintWaitTime = 10.0f;	// 힌트가 나오기 까지 대기 시간
	/// <summary>
	/// Idle timer for the hint. It restarts at 0.1 from the guide-hand methods and the time-check
	/// methods, and at 0 from ShowFeathers.
	/// </summary>
	private float 		fWait_Time = 0.1f;		// 대기 시간
	/// <summary>
	/// Set while MoveFeatherObj is spawning, and for ShowFeatherTimeGap seconds after it. This
	/// blocks a second spawn and the success line during that time.
	/// </summary>
	public bool			isCreate;				// 생성되는지 체크
	public float  		CheckFeatherTime;		// Wait Time Check
	public float  		CheckDragTime;			// DrageTime Check

	public GameObject	CountManager;			// Count 매니저
	public GameObject 	UIManager;				// Dialog 매니저 변경을 위한 UIManager
	public GameObject	DialogManager;			// Dialog 매니저
	public bool 		isTimeCheck;			// 시간을 체크하여 다른 객체 액션이 없을시
	/// <summary>
	/// Only feathers whose names match SuccessCondition increase this count. It is never reset in
	/// this class.
	/// </summary>
	private int 		CheckCount	= 0;		// 성공 횟수 체크
	public int 			ClearCount	= 9;		// Clear 수
	public GameObject	Eff_Laugh;				// 새 잡기 종료 Effect

	#endregion


	#region 시작

	void Start ()
	{
	
	}

	#endregion

	#region Dialog Manager change

	public void ChangeDialogManager () {
		UIManager.SendMessage("ChangeDialogManager", DialogManager, SendMessageOptions.DontRequireReceiver);
	}

	#endregion


	#region 새로운 객체 출현

	public void GameStart () {
		CheckDragTime = 0f;
		CheckFeatherTime = 0f;
		isShow = false;

		ShowGuideHand ();
	}

	public void GameStop () {
		HideGuideHand ();
	}

	#endregion



	#region 가이드 여부

	public void PlayGuide () {
		isGuide = true;
	}

	public void StopGuide () {
		isGuide = false;
		isPlay = false;
		BushObj.collider.enabled = true;
	}
	
	
	public void SelectGuide () {
		isPlay = true;
	}
	
	#endregion

	#region Wait Time Check

	public void StartTimeCheck () {
		isTimeCheck = true;
		fWait_Time = 0.1f;
	}

	public void StopTimeCheck () {
		isTimeCheck = false;
		fWait_Time = 0.1f;
	}

	#endregion

	#region Update

	void Update () {
		if (isTimeCheck) {
			// With fHintWaitTime of 10, the hint fires about 9.9 seconds after the last reset to
			// 0.1. isTimeOver then makes the next spawned feathers show their touch effect.
			if (fWait_Time >= fHintWaitTime) {
				fWait_Time = 0.1f;
				isTimeOver = true;
				
				DialogManager.SendMessage ("Play_CS_Hints", SendMessageOptions.DontRequireReceiver);
				ShowGuideHand ();
			}
			fWait_Time += Time.deltaTime;
		}
	}

	#endregion
	
	#region 선택된 Object 검사

	public void CheckSelect (GameObject obj) {
		HideGuideHand ();
		
		// A match by substring, so any feather whose name contains "blue" counts.
		if (obj.name.Contains(SuccessCondition)) {
			CheckCount ++;
			// Because the test is >=, the clear dialog is sent again on each success after the
			// ClearCount-th one.
			if (CheckCount >= ClearCount) {
				DialogManager.SendMessage ("Play_CS_Clear", SendMessageOptions.DontRequireReceiver);
			}
						
			GameObject CountFeather = Instantiate (Feather, obj.transform.position, Feather.transform.rotation) as GameObject;
			CountFeather.SetActive (true);
			
			CountManager.SendMessage ("ShowObject", CountFeather, SendMessageOptions.DontRequireReceiver);
			isTimeOver = false;
		}

		// Matched or not, a selected feather leaves FeatherList and is told it was selected.
		FeatherList.Remove (obj);
		obj.SendMessage ("CheckSelectNut", SendMessageOptions.DontRequireReceiver);
	}


	#endregion
	
	
	#region 숲 Touch & 무빙
	
	/// <summary>
	/// Meant to be called on every frame of a drag, because it adds Time.deltaTime. With DragTime
	/// 1.0, isShow turns on after about one second of drag frames.
	/// </summary>
	public void CheckDrag () {
		if (SE_Drag != null) {
			SE_Drag.SetActive (true);
		}
		HideGuideHand ();

		CheckDragTime += Time.deltaTime;
		if (CheckDragTime >= DragTime && !isShow) {
			isShow = true;
		}

		// Once isShow is set, every later drag frame repeats the animation until CheckEnd resets
		// it. The success dialog is sent only when no spawn is running.
		if (isShow) {	
			BushObj.GetComponent<Animator>().SetFloat("ActionType", BushActionType);
			BushObj.GetComponent<Animator>().Play ("Action");

			if (isGuide) {
				DialogManager.SendMessage ("Play_CS_Guides", "1", SendMessageOptions.DontRequireReceiver);
				// Disables the bush collider so the guide shake cannot be started again. StopGuide
				// turns it back on.
				BushObj.collider.enabled = false;
			} else {
				if (!isCreate) {
					DialogManager.SendMessage ("Play_CS_Success", SendMessageOptions.DontRequireReceiver);
				}
				ShowFeathers();
			}
		}
	}

	/// <summary>
	/// Ends a drag. The next drag must again last DragTime before the bush reacts.
	/// </summary>
	public void CheckEnd () {
		isShow = false;
		CheckDragTime = 0f;
		CheckFeatherTime = 0f;
		HideGuideHand ();

		if (SE_Drag != null) {
			SE_Drag.SetActive(false);
		}
	}

	#endregion

	#region Feather 출현

	/// <summary>
	/// In guide mode there is no isCreate check, so each call starts another set of birds and guide
	/// feathers.
	/// </summary>
	public void ShowFeathers () {
		fWait_Time = 0;			// Wait Time을 0으로 설정
		if (isGuide) {
			StartCoroutine ("ShowBirdCoroutine");
			StartCoroutine ("ShowGuideCoroutine");
		} else {
			if (!isCreate) {	// Object가 생성되고 있지 않을때만 출력 (생성 객체 피격시 대사가 출력되지 않게 하기 위해)
				isCreate = true;

				// Bird Object 출현
				StartCoroutine ("ShowBirdCoroutine");
				StartCoroutine ("MoveFeatherObj");
			}
		}
	}

	#endregion

	#region Bird 보여주기

	/// <summary>
	/// Each bird prefab is used once, in random order, and flies from BirdStartPos to a different
	/// random entry of StartPositions. StartPositions needs at least as many entries as BirdObjs,
	/// otherwise the list runs out and indexing fails.
	/// </summary>
	IEnumerator ShowBirdCoroutine () {
		List<GameObject> BirdTempList = new List<GameObject> ();
		BirdTempList.AddRange(BirdObjs);
		
		List<GameObject> EndPositionTempList = new List<GameObject> ();
		EndPositionTempList.AddRange(StartPositions);

		for (int i=0; i<BirdObjs.Length; i++) {
			int RandNum = Random.Range (0, BirdTempList.Count);	// Bird Random 추출
			GameObject NewBird = Instantiate (BirdTempList [RandNum], BirdTempList [RandNum].transform.position, BirdTempList [RandNum].transform.rotation) as GameObject;
			NewBird.transform.position = BirdStartPos.transform.position;
			NewBird.SetActive (true);

			NewBird.GetComponent<Animator>().SetFloat("ActionType", FlyActionType);
			NewBird.GetComponent<Animator>().Play ("Action");

			int RandPosNum = Random.Range (0, EndPositionTempList.Count);	// Bird Position Random 추출
			// When the flight ends, iTween calls ShowBirdComplete on this object and passes the
			// bird along with it.
			iTween.MoveTo (NewBird, iTween.Hash ("position", EndPositionTempList[RandPosNum].transform, "time", FlyTime, "easetype", MoveEaseType, "oncomplete", "ShowBirdComplete", "oncompletetarget", gameObject, "oncompleteparams", NewBird));

			// 생성된 Bird를 Bird List에 넣어줌
			BirdList.Add (NewBird);

			// 추출된 객체는 다음 추출떄 출력하지 않도록 삭제
			BirdTempList.Remove (BirdTempList [RandNum]);
			EndPositionTempList.Remove (EndPositionTempList [RandPosNum]);

			yield return new WaitForSeconds (FlyActionTimeGap);
		}
	}

	/// <summary>
	/// Removes and destroys a bird when its flight ends, so birds do not pile up.
	/// </summary>
	private void ShowBirdComplete (GameObject obj) {
		BirdList.Remove (obj);
		Destroy (obj);
	}

	#endregion

	#region Feather Guide 보여주기

	/// <summary>
	/// Guide feather i starts at StartPositions[i] and moves to GuidePositions[i] over half of
	/// MoveTime, so 5 seconds when MoveTime is 10. There is no completion callback, so these
	/// feathers stay in FeatherList until they are selected or HideFeather runs.
	/// </summary>
	IEnumerator ShowGuideCoroutine () { 
		for (int i=0; i<FeatherObjs.Length; i++) {
			GameObject GuideFeather = Instantiate (FeatherObjs [i]) as GameObject;
			GuideFeather.transform.position = StartPositions [i].transform.position;
			GuideFeather.SetActive (true);
			
			iTween.MoveTo (GuideFeather, iTween.Hash("position", GuidePositions[i].transform, "time", (MoveTime * 0.5), "easetype", MoveEaseType));
			GuideFeather.SendMessage ("ShowEffTouch", SendMessageOptions.DontRequireReceiver);
			GuideFeather.SendMessage ("DropAction", SendMessageOptions.DontRequireReceiver);
			FeatherList.Add (GuideFeather);
			
			yield return new WaitForSeconds (ActionTimeGap);
		}
	}

	#endregion

	#region Object 출현

	/// <summary>
	/// Each feather prefab is used once, in random order. The same random index is removed from
	/// both the start list and the end list, so their remaining entries stay paired. For example,
	/// StartPositions[2] always goes with EndPositions[2].
	/// </summary>
	IEnumerator MoveFeatherObj () {
		// Feather Object 리스트에 Feather Object를 넣어줌.
		List<GameObject> FeatherTempList = new List<GameObject> ();
		FeatherTempList.AddRange(FeatherObjs);
		
		List<GameObject> StartPositionTempList = new List<GameObject> ();
		StartPositionTempList.AddRange(StartPositions);

		List<GameObject> EndPositionTempList = new List<GameObject> ();
		EndPositionTempList.AddRange(EndPositions);

		for (int i=0; i<FeatherObjs.Length; i++) {
			int RandNum = Random.Range (0, FeatherTempList.Count);	// Feather Random 추출
			GameObject NewFeather = Instantiate (FeatherTempList [RandNum]) as GameObject;

			FeatherList.Add (NewFeather);

			int RandPosNum = Random.Range (0, StartPositionTempList.Count);	// Feather Position Random 추출
			NewFeather.transform.position = StartPositionTempList [RandPosNum].transform.position;
			NewFeather.SetActive (true);

			if (isTimeOver) {
				NewFeather.SendMessage ("ShowEffTouch", SendMessageOptions.DontRequireReceiver);
			}
			NewFeather.SendMessage ("DropAction", SendMessageOptions.DontRequireReceiver);
			iTween.MoveTo (NewFeather, iTween.Hash ("position", EndPositionTempList[RandPosNum].transform, "time", MoveTime, "easetype", MoveEaseType, "oncomplete", "MoveFeatherComplete", "oncompletetarget", gameObject, "oncompleteparams", NewFeather));

			// 추출된 객체는 다음 추출떄 출력하지 않도록 삭제
			FeatherTempList.Remove (FeatherTempList [RandNum]);
			StartPositionTempList.Remove (StartPositionTempList [RandPosNum]);
			// Removing the same index from both lists is what keeps start and end entries paired
			// on the next pass.
			EndPositionTempList.Remove (EndPositionTempList [RandPosNum]);

			yield return new WaitForSeconds (ActionTimeGap);
		}

		// isCreate only clears ShowFeatherTimeGap seconds after the last feather spawns, which
		// keeps the bush from spawning again too soon.
		yield return new WaitForSeconds (ShowFeatherTimeGap);
		isCreate = false;
	}

	/// <summary>
	/// A feather that reaches its end position unselected leaves FeatherList and is told to move
	/// on.
	/// </summary>
	private void MoveFeatherComplete (GameObject obj) {
		FeatherList.Remove (obj);
		obj.SendMessage ("NextObj", SendMessageOptions.DontRequireReceiver);
	}

	#endregion

	#region Feather 감추기

	private List<GameObject> FeatherList = new List<GameObject> ();		// Feather Object List
	public void HideFeather () {
		// Iterates over a copy, because entries are removed from FeatherList inside the loop.
		List<GameObject> TempList = new List<GameObject> ();
		TempList.AddRange(FeatherList);

		for (int i=0; i<TempList.Count; i++) {
			TempList [i].SendMessage ("ClearObj", SendMessageOptions.DontRequireReceiver);
			FeatherList.Remove (TempList [i]);
		}
	}

	#endregion

	public void FlyBirds () {
		StartCoroutine ("ShowBirdCoroutine");
	}

	public void ShowGuideHand () {
		fWait_Time = 0.1f;

		// Outside guide play, any earlier guide-hand clone is destroyed and a fresh copy is made
		// from GuideHandOrigin. During guide play the fixed TouchHand is shown instead.
		if (GuideHandOrigin != null && !isPlay) {
			if (GuideHand != null) {
				GuideHand.SetActive(false);

				Destroy (GuideHand);
			}
			GuideHand = Instantiate (GuideHandOrigin, GuideHandOrigin.transform.position, GuideHandOrigin.transform.rotation) as GameObject;
			GuideHand.SetActive(true);
		} else if (isGuide && isPlay) {
			if (TouchHand != null) {
				TouchHand.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Uses the same branches as ShowGuideHand, so it hides whichever hand that method would have
	/// shown.
	/// </summary>
	public void HideGuideHand () {
		fWait_Time = 0.1f;

		if (GuideHandOrigin != null && !isPlay) {
			if (GuideHand != null) {
				GuideHand.SetActive(false);
				
				Destroy (GuideHand);
			}
		} else if (isGuide && isPlay) {
			if (TouchHand != null) {
				TouchHand.SetActive (false);
			}
		}
	}

	#region Show Laugh Effect

	public void ShowEffTree () {
		if (Eff_Laugh != null) {
			GameObject LaughEff = Instantiate (Eff_Laugh, Eff_Laugh.transform.position, Eff_Laugh.transform.rotation) as GameObject;
			LaughEff.SetActive(true);
		}
	}

	#endregion
}
