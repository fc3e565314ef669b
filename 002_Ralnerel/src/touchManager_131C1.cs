/*
 * Runs a find-the-right-object game. While bStart is set, a press raycasts and compares the hit
 * with rightObj and failObj; a right hit counts, lowers blackPlane and, through tween callbacks,
 * brings the object to centerPos. OutAction sends it to outPos, and ReStart then hides it and
 * shows the completion dialog once successCnt equals rightObj.Length, otherwise it sets the next
 * question. bStart and bTime switch together in ClickEnable and ClickDisable, so the idle prompt
 * only counts down while input is open.
 */
using UnityEngine;

public class touchManager_131C1 : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit hit;
	
	private bool bTime;
	/// <summary>
	/// Set by a right hit until ReStart; while set, SetQuestion and DeactiveObj do nothing.
	/// </summary>
	private bool bSuccess;
	private float limitTime;
	
	private int successCnt;
	/// <summary>
	/// Index of the next question pair in qObj1 and qObj2.
	/// </summary>
	private int turnCnt;
	/// <summary>
	/// Index of the right object just touched; ReStart uses it on rightObj and swapObj.
	/// </summary>
	private int hitNum;
	private int t_snake;
	
	private GameObject hitObj;
	private GameObject clone;
	private GameObject temp;
	private GameObject cloneEff;
	
	public Camera cam;
	public bool bStart;
	public GameObject[] qObj1;
	public GameObject[] qObj2;
	
	public GameObject[] parentsFlower;
	
	public GameObject[] rightObj;
	public GameObject[] failObj;
	public GameObject[] snake;
	public GameObject[] swapObj;
	public GameObject[] failswapObj;
	public GameObject[] deactiveObj;
	
	public GameObject blackPlane;
	public GameObject centerPos;
	public GameObject outPos;
	public GameObject planeUpPos;
	public GameObject planeDownPos;
	
	public GameObject[] successDialog;
	public GameObject waitDialog;
	public GameObject completeDialog;
	public GameObject touchEff;
	public GameObject waitHandEff;
	public GameObject failEff;
	public GameObject[] noteEff;
	
	public AudioSource clickSE;
	public AudioSource centerSE;
	public AudioSource outSE;
	public AudioSource failSE;
	public AudioSource bgmSE;
	public AudioSource reStartSE;
	
	public float waitTime = 5f;
	public float moveTime = .5f;
	public float delayTime = .7f;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
		limitTime = waitTime;
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		if(bStart)
		{
			InputListener();
		}
		
		if(bTime)
		{
			TimeCheck();
		}
	}
	
	/// <summary>
	/// Sets the question.
	/// </summary>
	private void SetQuestion()
	{
		if(bSuccess == false)
		{
			if(qObj1.Length != 0)
			{
				// Shows the current pair, then advances turnCnt and wraps it to 0; with three
				// pairs, showing pair 1 moves it to 2 and showing pair 2 moves it to 0, and both
				// trigger the swap below.
				qObj1[turnCnt].SetActive(true);
				qObj2[turnCnt].SetActive(true);
				
				if(turnCnt < qObj1.Length -1)
				{
					turnCnt++;
				}
				else
				{
					turnCnt = 0;
				}
				
				if(turnCnt == 2 || turnCnt == 0)
				{
					//정답 위치 바꾸기
					temp = rightObj[0];
					rightObj[0] = swapObj[0];
					swapObj[0] = temp;
					
					//게임2 정답도 변경
					temp = rightObj[1];
					rightObj[1] = swapObj[1];
					swapObj[1] = temp;
					temp = null;
					
					//오답 위치 순서 바꾸기
					temp = failObj[0];
					failObj[0] = failswapObj[0];
					failswapObj[0] = temp;
					
					temp = failObj[1];
					failObj[1] = failswapObj[1];
					failswapObj[1] = temp;
					temp = null;
				}
			}
			// Input reopens even when there are no question pairs.
			ClickEnable();
		}
	}
	
	/// <summary>
	/// Deactives the object.
	/// </summary>
	private void DeactiveObj()
	{
		if(bSuccess == false)
		{
			rightObj[0].SetActive(false);
			swapObj[0].SetActive(false);
		}
	}
	
	/// <summary>
	/// Inputs the listener.
	/// </summary>
	private void InputListener()
	{
		if (Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay (Input.mousePosition);	
			if(Physics.Raycast(ray, out hit))
			{				
				// failObj is read at the same index i, so when it is not empty it needs at least
				// as many entries as rightObj.
				for(int i = 0; i < rightObj.Length; i++)
				{
					if(hit.transform.gameObject == rightObj[i])
					{
						bSuccess = true;
						hitNum = i;
						successCnt++;
						clickSE.Play();
						limitTime = waitTime;
						hitObj = hit.transform.gameObject;
						waitHandEff.SetActive(false);
						successDialog[i].SetActive(true);
						bgmSE.Stop();
						// The plane drops in 0.2 s and then CenterAction moves the object.
						iTween.MoveTo(blackPlane, 
									iTween.Hash(
										"y", planeDownPos.transform.position.y,
										"time", 0.2f,
										"easeType", iTween.EaseType.linear,
										"oncomplete","CenterAction",
										"oncompletetarget", this.gameObject
									));
						hitObj.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
						// Input and the idle timer stay off until ReStart sets the next question.
						ClickDisable();
						break;
					}
					else if(failObj.Length != 0 && hit.transform.gameObject == failObj[i])
					{
						limitTime = waitTime;
						waitHandEff.SetActive(false);
						hitObj = hit.transform.gameObject;
						FailAction();
						break;
					}
					else if(i == rightObj.Length - 1)
					{
						failSE.Play();
					}
				}
				
				// Touching this named surface spawns a touch effect at the hit point, whether or
				// not an answer was hit.
				if(hit.transform.gameObject.name == "DLA_sc_forest_pond_01_water001")
				{
					clone = Instantiate(touchEff, hit.point, Quaternion.Euler(0, 0, 0)) as GameObject;
					if(clone != null)
					{
						clone.SetActive(true);
						clone.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
					}
				}
				
			}
		}
	}
	
	/// <summary>
	/// Centers the action.
	/// </summary>
	private void CenterAction()
	{
		// Parented under centerPos first, then eased to its position over moveTime.
		hitObj.transform.parent = centerPos.transform;
		centerSE.Play();
		iTween.MoveTo(hitObj, 
						iTween.Hash(
							"position", centerPos.transform.position,
							"time", moveTime,
							"easeType", iTween.EaseType.easeOutQuad
						));
	}
	
	/// <summary>
	/// Outs the action.
	/// </summary>
	private void OutAction()
	{
		// Turns off the note effect that belongs to the object's name, by pairs of names.
		if(hitObj.name == "trumpet_01" || hitObj.name == "snare_guitar")
		{
			noteEff[0].SetActive(false);
		}
		else if(hitObj.name == "207_flute" || hitObj.name == "grand_piano_body")
		{
			noteEff[1].SetActive(false);
		}
		outSE.Play();
		// ReStart runs when the object reaches outPos, while the plane rises again.
		iTween.MoveTo(hitObj,
						iTween.Hash(
							"position", outPos.transform.position,
							"time", moveTime,
							"easeType", iTween.EaseType.easeInCubic,
							"oncomplete", "ReStart",
							"oncompletetarget", this.gameObject
						));
		
		iTween.MoveTo(blackPlane, 
						iTween.Hash(
							"y", planeUpPos.transform.position.y,
							"time", 0.2f,
							"easeType", iTween.EaseType.linear
						));
	}
	
	/// <summary>
	/// Fails the action.
	/// </summary>
	private void FailAction()
	{
		// The snake drops to a fixed height and then calls DeActiveObj; it also gets the fail
		// sound below, because it is not the cube.
		if(hitObj.name == "npc_snake")
		{
			iTween.MoveTo(hitObj,
							iTween.Hash(
								"y", -0.3192455f,
								"time", 0.3f,
								"easeType", iTween.EaseType.easeInCubic,
								"oncomplete", "DeActiveObj",
								"oncompletetarget", this.gameObject
							));
		}
		
		if(hitObj.name == "ToyBlockCube")
		{
			// The cube is replaced by a clone of the fail effect at its position.
			cloneEff = Instantiate(failEff, hitObj.transform.position, Quaternion.Euler(270, 0, 0)) as GameObject;
			if(cloneEff != null)
			{
				cloneEff.SetActive(true);
			}
			hitObj.SetActive(false);
		}
		else
		{
			failSE.Play();
		}
	}
	
	/// <summary>
	/// 스네이크 게임의 뱀 올라오는 동작
	/// </summary>
	private void MoveActionUp1()
	{
		iTween.MoveTo(snake[0], iTween.Hash(
			"y", 0.2038372f,
			"time", 0.5f,
			"easeType", iTween.EaseType.easeInCubic));
	}
	
	/// <summary>
	/// 스네이크 게임의 뱀 내려가는 동작
	/// </summary>
	private void MoveActionDown1()
	{
		iTween.MoveTo(snake[0], iTween.Hash(
			"y", -0.3192455f,
			"time", 0.3f,
			"easeType", iTween.EaseType.easeInCubic));
	}
	
	/// <summary>
	/// Same rise as MoveActionUp1, for the second snake.
	/// </summary>
	private void MoveActionUp2()
	{
		iTween.MoveTo(snake[1], iTween.Hash(
			"y", 0.2038372f,
			"time", 0.5f,
			"easeType", iTween.EaseType.easeInCubic));
	}
	
	/// <summary>
	/// 스네이크 게임의 뱀 내려가는 동작
	/// </summary>
	private void MoveActionDown2()
	{
		iTween.MoveTo(snake[1], iTween.Hash(
			"y", -0.3192455f,
			"time", 0.3f,
			"easeType", iTween.EaseType.easeInCubic));
	}
	
	/// <summary>
	/// Deactives the object.
	/// </summary>
	private void DeActiveObj()
	{
	}
	
	/// <summary>
	/// Times the check.
	/// </summary>
	private void TimeCheck()
	{
		// With waitTime 5, the wait dialog and hand effect appear every 5 s while input is open;
		// any answer touch restarts the count.
		limitTime -= Time.deltaTime;
		if(bTime && limitTime < 0)
		{
			limitTime = waitTime;
			waitDialog.SetActive(true);
			waitHandEff.SetActive(true);
		}
	}
	
	/// <summary>
	/// Res the start.
	/// </summary>
	private void ReStart()
	{
		// Clearing bSuccess lets SetQuestion run again.
		bSuccess = false;
		
		hitObj.SetActive(false);
		
		// Used objects are moved under deactiveObj[0] when one is given.
		if(deactiveObj.Length != 0)
		{
			rightObj[hitNum].transform.parent = deactiveObj[0].transform;
			swapObj[hitNum].transform.parent = deactiveObj[0].transform;
		}
		
		rightObj[hitNum].SetActive(false);
		if(swapObj.Length != 0)
		{
			swapObj[hitNum].SetActive(false);
		}
		
		// All right objects found: shows the completion dialog and moves the question objects
		// under deactiveObj[0].
		if(rightObj.Length == successCnt)
		{
			completeDialog.SetActive(true);
			if(qObj1.Length != 0)
			{
				for(int i = 0; i < qObj1.Length; i++)
				{
					qObj1[i].transform.parent = deactiveObj[0].transform;
					qObj2[i].transform.parent = deactiveObj[0].transform;
				}
			}
		}
		else
		{
			reStartSE.Play();
			bgmSE.Play();
			SetQuestion();
		}
	}
	
	/// <summary>
	/// Clicks the enable.
	/// </summary>
	private void ClickEnable()
	{
		bStart = true;
		bTime = true;
	}
	
	/// <summary>
	/// Clicks the disable.
	/// </summary>
	private void ClickDisable()
	{
		bStart = false;
		bTime = false;
	}
}
