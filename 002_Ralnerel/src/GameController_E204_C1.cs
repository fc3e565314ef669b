/*
 * Runs an item-placement mini-game in four lines, placing hair, eye, nose and lip items onto
 * target points, with each line ending once every point in it is filled. ActionStart puts AddItem
 * on targetPoint, and CheckTargetPoint counts first fills per line. NextGuideLine then retires the
 * finished line and opens the next, or shows the end dialog after the fourth. Every dialog goes
 * through ActiveDialog, which restarts a 10-second idle count that FixedUpdate turns into a wait
 * dialog. sceneType holds the next guide or step dialog, and isActiveItem, set by the first guide,
 * lets ScaleAction_E204_C1 items pulse.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 204- 5 C1 < 고깔이냐 빨래통이냐 너구리>
/// 
/// GameController.cs
/// 고깔이냐 빨래통이냐 너구리> 컨트롤
/// 
/// </summary>
public class GameController_E204_C1 : MonoBehaviour {
	/// <summary>
	/// AddItem and targetPoint must both be set before ActionStart does anything. Its name is read
	/// as Kind_N: Kind picks the branch and N is a 1-based prefab index.
	/// </summary>
	public GameObject AddItem; //선택된 아이템 변경용 전역변수
	/// <summary>
	/// The name needs at least four '_'-separated parts, and the fourth is a 1-based point number.
	/// For example, a fourth part of 3 gives index 2, which for hair selects eulerHair[2].
	/// </summary>
	public GameObject targetPoint; //버튼으로 선택된 타켓 포인트
	public GameObject[] npc_snowmans;
	/// <summary>
	/// Item rows, one per line index 0..3. NextGuideLine shows and slides in the current row and
	/// hides the finished one.
	/// </summary>
	public GameObject[] minigameItems;
	public GameObject EffHand;
	/// <summary>
	/// Target-point groups, one per line. Their MeshRenderer and child BoxColliders are switched
	/// off when the line is finished.
	/// </summary>
	public GameObject[] dishPoint;
	
	public GameObject[] prefabHair; // Prefab array
	public GameObject[] prefabEye;
	public GameObject[] prefabNose;
	public GameObject[] prefabLips;
	public Transform[] posHair;

	public GameObject ItemParent;	//임시 지정
	public GameObject[] DialogData;

	/// <summary>
	/// Set by the Guide01 dialog. ScaleAction_E204_C1 pulses item scale only while this is true.
	/// </summary>
	public bool isActiveItem; //Scale Active
	bool isStart_WaitTime; //시작 대기상태 체크
	[HideInInspector]public bool isSelected_FirstItem; //첫번째 선택 체크
	/// <summary>
	/// True from the moment a line's last point is filled until NextGuideLine opens the next line,
	/// about one second later.
	/// </summary>
	public bool isNotAddItem;  //다음단계로 넘어갈때 아이템추가 안되도록
	bool isDragged_FirstItem;  //첫번째 드래그 체그

	int pageIndex;
	int currentPhase = 0;
	int clothIndex;

	public AudioSource soundItemSet;
	public AudioSource SoundItemDrag;
	public AudioSource SoundItemFail;
	public GameObject[] EffGroupMother;
	public GameObject[] EffGroupDaddy;
	public GameObject finishDialog;
	public float clothDelay;

	string[] snowmansClohtArr;
	float waitTime;

	private Vector3 handStartPosition = Vector3.zero;
	private Vector3 handEndPosition = Vector3.zero;

	public enum SCENE_TYPE{Guide01,Guide02,Select01,Select02,Select03,Select04,Select05,Select06,Select07,Step01,Step02,Step03,Step04,Wait01,Wait02,GameEnd, Non};
	/// <summary>
	/// Guide01 and the Step01..Step03 dialogs advance this value, and ActiveGuide02 and
	/// ActiveGuide03 replay it. Once it is GameEnd, FixedUpdate stops the idle count.
	/// </summary>
	public SCENE_TYPE sceneType = SCENE_TYPE.Non;

	[SerializeField]private int pointIndex = -1;
	protected Dictionary<int, object> dicItemes = new Dictionary<int, object>();

	private readonly int[] TARGET_POINT_COUNT = new int[]{4,2,1,1};
	/// <summary>
	/// Distinct points filled so far in each line, compared against TARGET_POINT_COUNT.
	/// </summary>
	private int[] targetPointIndex = new int[4];

	//Hairs
	private Vector3[] eulerHair = new Vector3[4]{new Vector3(0,180,315),new Vector3(0,180,345),new Vector3(0,180,15),new Vector3(0,180,45)};
	public GameObject MainCamera;


	//Debug
	float fitScreenWidth = 1280f;
	float fitScreenHeight = 800f;
	Vector3 guiscale = (Vector3)Vector2.zero;

	/// <summary>
	/// Seconds without a new dialog before FixedUpdate shows a wait dialog.
	/// </summary>
	private readonly float NEXT_WAITTIME = 10f;
	
	void Awake()
	{
		//현재 Screen의 해상도에 따른 Rate 계산 및 카메라 보정
		int heightRate = Screen.height / (Screen.width/16);
		Vector3 cameraPos = Vector3.zero;

		// heightRate uses integer division. 1920x1080 gives 1080/120 = 9, 1024x768 gives 768/64 =
		// 12, and 1280x800 gives 800/80 = 10, which matches no case and leaves the camera
		// unchanged.
		switch(heightRate)
		{
		case 9:	//16:9 - 보정 없음.
			{
			}
			break;
		case 12:
			{
				MainCamera.transform.position -= Vector3.forward*4;
			}
			break;
		}

		Debug.Log("Awake Screen Size W="+Screen.width + " H=" + Screen.height + " heightRate=" + heightRate + " cameraPos=" + MainCamera.transform.position);
	}

	// Use this for initialization
	void Start () {
		currentPhase = 0;
		pageIndex = 0;
		clothIndex = 0;
		StartCoroutine(NextGuideLine(0.1f, 0));
		snowmansClohtArr = new string[8];
		
		sceneType = SCENE_TYPE.Non;

		// The hint hand loops from its scene position to x = -2. The start is kept so
		// DeActiveEffHand can put it back.
		handStartPosition = handEndPosition = EffHand.transform.position;
		handEndPosition.x = -2f;
		// First guide dialog after 1.5 s, which also starts the hand hint and the item pulse.
		StartCoroutine(StartDialog(1.5f, SCENE_TYPE.Guide01));
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate()
	{
		if(sceneType == SCENE_TYPE.GameEnd)
		{
			isStart_WaitTime = false;
			return;
		}
		
		if(isStart_WaitTime)
		{
			// This only counts while isStart_WaitTime is set, which ActiveDialog does after every
			// dialog. So 10 s after the last dialog a wait dialog appears, and that dialog
			// restarts the count.
			waitTime += Time.fixedDeltaTime;

			if(waitTime >= NEXT_WAITTIME ){
				ActiveDialog(SCENE_TYPE.Wait01);
				waitTime = 0f;
			}
		}
	}

	/// <summary>
	/// Every placement first shows a random Select dialog. In each branch any item already on the
	/// point is destroyed, so a point holds one item, and refilling it swaps the item without
	/// counting again.
	/// </summary>
	void ActionStart()
	{
		if(EffHand != null)
		{
			DeActiveEffHand();
		}

		if(AddItem != null && targetPoint != null)
		{
			ActiveSelect();
			Debug.Log("AddItem=" + AddItem.name + " targetPoint=" + targetPoint.name);

			// For example, an AddItem named Eye_3 gives idx 2, and its rotation is copied from
			// prefabEye[2].
			int idx = int.Parse(AddItem.name.Split('_')[1]) - 1;
			int ptIdx = int.Parse(targetPoint.name.Split('_')[3]) - 1;

			switch(AddItem.name.Split('_')[0])
			{
			case "Hair":
				{
					//머리는 이전 머리 제거 및 할당
					if(targetPoint.transform.childCount > 0)
					{
						DestroyObject(targetPoint.transform.GetChild(0).gameObject);
					}

					// The position is set while the item is still under its old parent. Assigning
					// parent afterwards keeps the world pose, so the rotation set here survives
					// the reparent.
					AddItem.transform.localPosition = targetPoint.transform.position;
					// Hair rotation depends on the point, not the prefab. eulerHair has four
					// entries, so ptIdx must be 0..3.
					AddItem.transform.rotation = Quaternion.Euler(eulerHair[ptIdx]);
					AddItem.transform.parent = targetPoint.transform;

					CheckTargetPoint(AddItem.transform.parent);

					// Runs only once, because ActiveGuide03 sets isDragged_FirstItem.
					if(!isDragged_FirstItem) ActiveGuide03();

				}break;
			case "Eye":
				{
					//눈역시 이전 제거 및 할당
					if(targetPoint.transform.childCount > 0)
					{
						DestroyObject(targetPoint.transform.GetChild(0).gameObject);
					}

					AddItem.transform.localPosition = targetPoint.transform.position;
					AddItem.transform.rotation = prefabEye[idx].transform.rotation;
					AddItem.transform.parent = targetPoint.transform;

					CheckTargetPoint(AddItem.transform.parent);
				}break;
			case "Nose":
				{
					if(targetPoint.transform.childCount > 0)
					{
						DestroyObject(targetPoint.transform.GetChild(0).gameObject);
					}

					AddItem.transform.localPosition = targetPoint.transform.position;
					if(AddItem.name.Contains("Mushroom"))
					{
						// Items whose name contains Mushroom are pushed 1.2 units further along
						// +Z.
						AddItem.transform.localPosition += Vector3.forward* 1.2f;
					}
					AddItem.transform.rotation = prefabNose[idx].transform.rotation;
					AddItem.transform.parent = targetPoint.transform;

					CheckTargetPoint(AddItem.transform.parent);
				}break;
			case "Lips":
				{
					if(targetPoint.transform.childCount > 0)
					{
						DestroyObject(targetPoint.transform.GetChild(0).gameObject);
					}

					AddItem.transform.localPosition = targetPoint.transform.position;
					AddItem.transform.rotation = prefabLips[idx].transform.rotation;
					AddItem.transform.parent = targetPoint.transform;

					CheckTargetPoint(AddItem.transform.parent);
				}break;
			}
		}
	}

	/// <summary>
	/// A point's visible MeshRenderer marks it as unfilled. The first fill hides it and counts
	/// once, so a second item on the same point adds nothing. When the count reaches
	/// TARGET_POINT_COUNT for the current line, adding is blocked and the next line opens after 1
	/// s.
	/// </summary>
	void CheckTargetPoint(Transform target)
	{
		if(target.GetComponent<MeshRenderer>().enabled)
		{
			target.GetComponent<MeshRenderer>().enabled = false;
			targetPointIndex[pointIndex]++;

			if(targetPointIndex[pointIndex] == TARGET_POINT_COUNT[pointIndex])
			{
				isNotAddItem = true;
				StartCoroutine(NextGuideLine(1, pointIndex + 1));
			}
		}
	}

	/// <summary>
	/// After delay, retires the current line by hiding its dish renderer, turning off its child
	/// colliders and hiding its items. It then opens line activeIndex, or shows the end dialog when
	/// activeIndex is 4.
	/// </summary>
	IEnumerator NextGuideLine(float delay,int activeIndex)
	{
		//기존 포인트 제거
		yield return new WaitForSeconds(delay);

		if(pointIndex >= 0)
		{
			dishPoint[pointIndex].GetComponent<MeshRenderer>().enabled = false;
			BoxCollider[] boxes = dishPoint[pointIndex].GetComponentsInChildren<BoxCollider>();
			for(int i=0;i<boxes.Length;i++)
			{
				boxes[i].enabled = false;
			}
			minigameItems[pointIndex].SetActive(false);
		}	
		//다음 라인 활성화
		if(activeIndex < 4){
			minigameItems[activeIndex].SetActive(true);

			// Slides the new item row to x = 8 over 1 s after a 0.5 s delay.
			iTween.MoveTo(minigameItems[activeIndex], iTween.Hash("x",8f,
			                                                      "time",1f,
			                                                      "delay",0.5f,
			                                                      "looptype",iTween.LoopType.none,
			                                                      "easetype",iTween.EaseType.easeOutExpo ));

			dishPoint[activeIndex].SetActive(true);
			pointIndex = activeIndex;

			if(activeIndex > 0){
				StartCoroutine(StartDialog(0.1f, SCENE_TYPE.Step01 + activeIndex));
			}
			// Re-allows the placement that CheckTargetPoint blocked when the previous line
			// finished.
			isNotAddItem = false;
		}
		else
		{
			StartCoroutine(StartDialog(0.1f, SCENE_TYPE.GameEnd));
		}
	}

	void ResetItem()
	{

	}

	//Effect=================
	IEnumerator ActiveEffHand(float delay)
	{
		//effhand guide animation
		yield return new WaitForSeconds(delay);

		Debug.Log("EffHand Enable");
		// Moves from the current position to x = -2 over 1.5 s, restarting from the start on each
		// cycle.
		iTween.MoveTo(EffHand, iTween.Hash("x",handEndPosition.x,
		                                   "time",1.5f,
		                                   "delay",0.5f,
		                                   "looptype",iTween.LoopType.loop,
		                                   "easetype",iTween.EaseType.easeOutSine ));

		EffHand.SetActive(true);
	}

	/// <summary>
	/// Does nothing if the hand is already hidden. Otherwise it stops the loop and returns the hand
	/// to handStartPosition, so the next ActiveEffHand starts from the same place.
	/// </summary>
	void DeActiveEffHand()
	{
		if(EffHand.activeSelf)
		{
			iTween.Stop(EffHand);
			EffHand.transform.position = handStartPosition;
			EffHand.SetActive(false);
		}
	}

	/// <summary>
	/// Resets target to 0.17 and loops it up to 1.4 times that (0.238) each second with an elastic
	/// ease.
	/// </summary>
	void AddAction(GameObject target)
	{
		//gameobject scale animation
		target.transform.localScale = new Vector3(0.17f,0.17f,0.17f);

		iTween.ScaleTo(target, iTween.Hash("x",target.transform.localScale.x*1.4f,
		                                   "y",target.transform.localScale.y*1.4f,
		                                   "z",target.transform.localScale.z*1.4f,
		                                   "time",1f,
		                                   "looptype",iTween.LoopType.loop,
		                                   "easetype",iTween.EaseType.easeOutElastic ));
	}

	//Dialogstart
	IEnumerator StartDialog(float delay,SCENE_TYPE type)
	{
		yield return new WaitForSeconds(delay);
		Debug.Log("StartDialog Enable");

		ActiveDialog(type);

	}

	/// <summary>
	/// Only the first call shows a dialog: the one sceneType names at that moment, which is Guide02
	/// right after Guide01.
	/// </summary>
	public void ActiveGuide02()
	{
		//최초로 아이템 선택시
		if(!isSelected_FirstItem)
		{
			isSelected_FirstItem = true;
			ActiveDialog(sceneType);
		}
	}

	/// <summary>
	/// Marks the first placement as done and replays the dialog for the current sceneType.
	/// </summary>
	void ActiveGuide03()
	{
		isDragged_FirstItem = true;

		ActiveDialog(sceneType);

	}

	void ActiveSelect()
	{
		// Range excludes its max, so this is Select01 to Select07.
		int randInt = UnityEngine.Random.Range((int)SCENE_TYPE.Select01,(int)SCENE_TYPE.Select07+1);
		
		ActiveDialog((SCENE_TYPE)(randInt));
	}

	/// <summary>
	/// DialogData is indexed by the SCENE_TYPE number, so it needs at least 16 entries in this
	/// order: Guide01 0, Select01..07 2..8, Step01..04 9..12, Wait01/02 13/14, GameEnd 15. The idle
	/// count is stopped first and restarted at the end, so every call restarts the 10 s wait.
	/// </summary>
	void ActiveDialog(SCENE_TYPE type)
	{
		Debug.Log("ActiveDialog type="+type);
		isStart_WaitTime = false;
		waitTime = 0f;

		switch(type)
		{
		case SCENE_TYPE.Guide01:
			DialogData[(int)type].SetActive(true);
			StartCoroutine(ActiveEffHand(1f));
			// ActiveGuide02 will show Guide02 next, and items start pulsing.
			sceneType = SCENE_TYPE.Guide01 + 1;
			isActiveItem = true;
			break;
		case SCENE_TYPE.Guide02:
			DialogData[(int)type].SetActive(true);
			DeActiveEffHand();
			break;
		case SCENE_TYPE.Step01:
		case SCENE_TYPE.Step02:
		case SCENE_TYPE.Step03:
			DialogData[(int)type].SetActive(true);
			// Step01..Step03 advance sceneType by one. Step04 falls to the default case and leaves
			// it unchanged.
			sceneType = (SCENE_TYPE)(type + 1);
			break;
		case SCENE_TYPE.Wait01:
		case SCENE_TYPE.Wait02:
			// Either wait request picks Wait01 or Wait02 at random, because Range excludes its
			// maximum, GameEnd.
			type = (SCENE_TYPE)(UnityEngine.Random.Range((int)SCENE_TYPE.Wait01, (int)SCENE_TYPE.GameEnd));
			DialogData[(int)type].SetActive(true);
			break;
		case SCENE_TYPE.GameEnd:
			DialogData[(int)type].SetActive(true);
			sceneType = SCENE_TYPE.GameEnd;
			break;
		// Non shows nothing, but the idle count still restarts below.
		case SCENE_TYPE.Non:
			break;
		case SCENE_TYPE.Select01:
		case SCENE_TYPE.Select02:
		case SCENE_TYPE.Select03:
		case SCENE_TYPE.Select04:
		case SCENE_TYPE.Select05:
		case SCENE_TYPE.Select06:
		case SCENE_TYPE.Select07:
		default:
			DialogData[(int)type].SetActive(true);
			break;
		}

		isStart_WaitTime = true;
	}

}
