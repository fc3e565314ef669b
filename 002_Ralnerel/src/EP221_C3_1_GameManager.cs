/*
 * Runs a staged drag-and-drop game. After the guide cut scene and the doctor intro, each stage
 * shows one ScarObjs entry, plays its cut scene and then lets the player drag tools. Releasing a
 * drag while input is still enabled plays a fail sound and sends the tool back. Cure reports
 * arrive through SetCureCount, and once every counted spot of a stage is reported the next stage
 * begins. After a stage's first report, a timer cures the remaining spots once fStageEnd_Time
 * seconds have passed. Ten idle seconds play a hint and the guide hands.
 */
using UnityEngine;
using System.Collections;

public class EP221_C3_1_GameManager : MonoBehaviour
{
	public Camera GameCam;
	
	public GameObject DoctorObj;
	
	public GameObject[] ScarObjs;

	public GameObject Tools;
	public GameObject[] ToolObjs;

	private GameObject DragObj;

	public GameObject[] GuideHand;
	private bool isGuideHand;
	
	public EP221_C3_1_CutScenes CutSceneManager;
	private bool isTouchEnable;
	
	private bool isDrag;
	private Vector3 scrSpace;
	private Vector3 offset;
	private Vector3 LastPosition;
	
	private int nScarIndex;
	private int nCurrentCureCount;
	private int nChildCount;
	
	public float fStageEnd_Time=20;
	
	private bool isNextStage;
	
	private float fStageEnd_CheckTime;
	private bool isCheckEndTime;
	
	private float fAlarm_Time;
	
	/// <summary>
	/// Any press resets the idle timer and cuts short a running guide-hand sequence; after 10 s
	/// without a press, a random hint and the hands play again.
	/// </summary>
	private void WaitTimeCheck()
	{
		if(isTouchEnable)
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(isGuideHand)
				{
					HideGuideHand();
				}
				
				fAlarm_Time = 0;
			}
			
			fAlarm_Time+=Time.deltaTime;
			if(fAlarm_Time>=10)
			{
				fAlarm_Time = 0;
				
				CutSceneManager.PlayHint();
				
				StartCoroutine("ShowGuideHand");
			}
		}
	}
	
	private void StageEndTimeCheck()
	{
		if(isCheckEndTime)
		{
			fStageEnd_CheckTime += Time.deltaTime;
		
			// Because isTouchEnable is also required, the timeout cannot fire while input is
			// disabled; the time keeps adding up and fires on the next enabled frame.
			if(fStageEnd_CheckTime >= fStageEnd_Time  && isTouchEnable)
			{
				// 호출 중복 처리
				fStageEnd_CheckTime = 0;
				isCheckEndTime = false;
			
				// 터치 불능 세팅
				SetTouchEnable(false);
				isNextStage = true;
				
				// 가이드 손가락 제거
				HideGuideHand();

				// 강제 처방 수행
				GameObject currentScar = ScarObjs[nScarIndex];
			
				// Only active children that carry EP221_C3_1_Scar are cured; any other child is
				// skipped.
				for(int i=0; i<currentScar.transform.childCount; i++)
				{
					if(currentScar.transform.GetChild(i).gameObject.activeSelf && (currentScar.transform.GetChild(i).GetComponent<EP221_C3_1_Scar>() != null))
					{
						currentScar.transform.GetChild(i).GetComponent<EP221_C3_1_Scar>().Cure();
					}
				}
				
				for(int i=0; i<ToolObjs.Length; i++)
				{
					if(ToolObjs[i].activeSelf)
					{
						ToolObjs[i].GetComponent<EP221_C3_1_Tool>().StopIdleAction();
					}
				}
			}
		}
	}
	
	void Start ()
	{
		StartCoroutine("StartGame");
	}
	
	IEnumerator StartGame()
	{
		yield return StartCoroutine("WaitCoroutine", CutSceneManager.PlayGuide());
		
		iTween.RotateTo (DoctorObj, iTween.Hash ("y", -270f, "time", 2f));
		// With islocal, the doctor moves 1.1 units along its local x while turning, and its parent
		// bobs 0.05 up and down every 0.3 s until iTween.Stop after 2 s.
		iTween.MoveTo (DoctorObj, iTween.Hash ("x", DoctorObj.transform.position.x + 1.1f, "time", 2f, "easetype", iTween.EaseType.linear, "islocal", true));
		
		// 의사 캐릭터 펄떡거리기
		iTween.MoveTo (DoctorObj.transform.parent.gameObject, iTween.Hash ("y", DoctorObj.transform.parent.position.y + 0.05f, "time", 0.3f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

		yield return new WaitForSeconds(2);
		
		iTween.Stop(DoctorObj.transform.parent.gameObject);
		
		// 도구들 날라오기
		Tools.SetActive(true);
		iTween.MoveFrom (Tools, iTween.Hash ("y", Tools.transform.position.y - 4, "time", 1f));
		
		yield return new WaitForSeconds(1);
		
		for(int i=0; i<ToolObjs.Length; i++)
		{
			if(ToolObjs[i].activeSelf)
			{
				ToolObjs[i].GetComponent<EP221_C3_1_Tool>().GoDefaultPosition();
			}
		}
		
		// isNextStage stays true until the stage cut scene ends, so cure reports in between do not
		// re-enable touch.
		isNextStage=true;
		StartCoroutine("NextStage");
	}
	
	/// <summary>
	/// Shows the hands one after another, 2 s apart; a hand that is already visible is reset first
	/// so it starts over.
	/// </summary>
	IEnumerator ShowGuideHand()
	{
		isGuideHand = true;
		
		for(int i=0; i<GuideHand.Length; i++)
		{
			if(GuideHand[i].activeSelf)
			{
				GuideHand[i].SendMessage("ReSet_Prefab");
			}
			
			GuideHand[i].SetActive(true);
			
			yield return new WaitForSeconds(2);
		}
		
		isGuideHand = false;
	}
	
	void HideGuideHand()
	{
		StopCoroutine("ShowGuideHand");
		
		for(int i=0; i<GuideHand.Length; i++)
		{
			if(GuideHand[i].activeSelf)
			{
				GuideHand[i].SendMessage("ReSet_Prefab");
			}
		}
		
		isGuideHand = false;
	}
	
	void Update()
	{
		WaitTimeCheck();
		StageEndTimeCheck();
		
		if(isTouchEnable)
		{
#region Touch
			if(Input.GetMouseButtonDown(0))
			{
				Ray rayPoint = GameCam.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				GameObject hitObj = null;
				if(Physics.Raycast(rayPoint, out hit, Mathf.Infinity))
				{
					hitObj = hit.collider.gameObject;
					
					// Every active tool stops its idle action on any press, even when the hit is
					// not a tool; only the tool that was hit is picked up.
					for(int i=0; i<ToolObjs.Length; i++)
					{
						if(ToolObjs[i].activeSelf)
						{
							ToolObjs[i].GetComponent<EP221_C3_1_Tool>().StopIdleAction();
							
							if(hitObj == ToolObjs[i])
							{
								CutSceneManager.PlayTouch();
								
								DragObj = ToolObjs[i];
								DragObj.transform.parent = this.transform;
								
								DragObj.GetComponent<EP221_C3_1_Tool>().CatchTool(GameCam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, GameCam.WorldToScreenPoint(DragObj.transform.position).z)));
								
								// The tool's screen depth and the offset from pointer to tool are
								// fixed at pickup, so while dragging the tool keeps the same depth
								// and grip point.
								scrSpace = GameCam.WorldToScreenPoint(DragObj.transform.position);
								offset = DragObj.transform.position - GameCam.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, scrSpace.z));
								isDrag = true;
							}
						}
					}
				}
			}
			
			if (isDrag && Input.GetMouseButton (0))
			{
				Vector3 nextScreenSpace = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, scrSpace.z);
				Vector3 nextWorldSpace = GameCam.ScreenToWorldPoint(nextScreenSpace) + offset;
				
				// Each axis that would leave the viewport falls back to the last accepted value.
				// With viewport x at 1.02, x stays at LastPosition.x while y still follows the
				// pointer.
				if(GameCam.WorldToViewportPoint(new Vector3(nextWorldSpace.x, nextWorldSpace.y, nextWorldSpace.z)).x<=0)
				{
					nextWorldSpace = new Vector3(LastPosition.x, nextWorldSpace.y, nextWorldSpace.z);
				}
				
				if(GameCam.WorldToViewportPoint(new Vector3(nextWorldSpace.x, nextWorldSpace.y, nextWorldSpace.z)).x>=1)
				{
					nextWorldSpace = new Vector3(LastPosition.x, nextWorldSpace.y, nextWorldSpace.z);
				}
				
				if(GameCam.WorldToViewportPoint(new Vector3(nextWorldSpace.x, nextWorldSpace.y, nextWorldSpace.z)).y<=0)
				{
					nextWorldSpace = new Vector3(nextWorldSpace.x, LastPosition.y, nextWorldSpace.z);
				}
				
				if(GameCam.WorldToViewportPoint(new Vector3(nextWorldSpace.x, nextWorldSpace.y, nextWorldSpace.z)).y>=1)
				{
					nextWorldSpace = new Vector3(nextWorldSpace.x, LastPosition.y, nextWorldSpace.z);
				}
				
				DragObj.transform.position = nextWorldSpace;
				LastPosition = DragObj.transform.position;
			}
			
			if(isDrag && Input.GetMouseButtonUp(0))
			{
				CutSceneManager.PlayFail();
				
				SetTouchEnable(true);
			}
#endregion
		}
	}
	
	/// <summary>
	/// Every call ends any drag and sends a held tool back home, whether input is being enabled or
	/// disabled; only enabling restarts the idle actions.
	/// </summary>
	public void SetTouchEnable(bool isTouch)
	{
		isTouchEnable = isTouch;
		isDrag = false;
		
		if(DragObj != null)
		{
			DragObj.GetComponent<EP221_C3_1_Tool>().GoDefaultPosition();
		}
		
		DragObj = null;

		if(isTouchEnable)
		{
			for(int i=0; i<ToolObjs.Length; i++)
			{
				if(ToolObjs[i].activeSelf)
				{
					ToolObjs[i].GetComponent<EP221_C3_1_Tool>().StartIdleAction();
				}
			}
		}
	}
	
	public void SetCureCount(int nCureCount)
	{
		nCurrentCureCount += nCureCount;
		
		GameObject currentScar = ScarObjs[nScarIndex];
		
		// 아픈곳의 갯수 체크 - 어느하나(양쪽 넘어가는 곳은 제외) 처방 후 일정 시간 
		if(nCurrentCureCount==1)
		{
			isCheckEndTime = true;
		}
		
		// nChildCount is set in NextStage. With 3 counted spots, the third report moves nScarIndex
		// on and resets the count and the timer.
		if(nCurrentCureCount >= nChildCount)
		{
			isNextStage=true;
			
			nScarIndex++;
			
			nCurrentCureCount = 0;
			fStageEnd_CheckTime = 0;
			isCheckEndTime = false;
			
			StartCoroutine("NextStage");
		}
		else
		{
			if(!isNextStage)
			{
				SetTouchEnable(true);
			}
		}
	}
	
	IEnumerator NextStage()
	{
		// The current stage object is shown and the others are hidden; once nScarIndex is past the
		// end, nothing changes, so the last stage stays visible for the clear.
		for(int i=0; i<ScarObjs.Length; i++)
		{
			if(i==nScarIndex)
			{
				ScarObjs[i].SetActive(true);
			}
			else if(nScarIndex<ScarObjs.Length)
			{
				ScarObjs[i].SetActive(false);
			}
		}
		
		if(nScarIndex>=ScarObjs.Length)
		{
			ClearStage();
		}
		else
		{
			// From the third stage (index 2) on, ToolObjs[4] replaces ToolObjs[3].
			if(nScarIndex==2)
			{
				ToolObjs[3].SetActive(false);
				ToolObjs[4].SetActive(true);
			}
			
			nChildCount = 0;
			
			for(int i=0; i<ScarObjs[nScarIndex].transform.childCount; i++)
			{
				// Only active children whose name contains "eff" count as spots, and SetCureCount
				// compares its report total against this number.
				if(ScarObjs[nScarIndex].transform.GetChild(i).gameObject.activeSelf && ScarObjs[nScarIndex].transform.GetChild(i).name.Contains("eff"))
				{
					nChildCount++;
				}
			}
			
			if(nScarIndex==0)
			{
				StartCoroutine("ShowGuideHand");
			}
			
			yield return StartCoroutine("WaitCoroutine", CutSceneManager.PlayScar(nScarIndex));
			isNextStage=false;
			
			SetTouchEnable(true);
		}
	}
	
	void ClearStage()
	{
		CutSceneManager.PlayClear();
	}
	
	/// <summary>
	/// Checks once per frame and returns as soon as obj is inactive.
	/// </summary>
	IEnumerator WaitCoroutine(GameObject obj)
	{
		while(obj.activeSelf)
		{
			yield return null;
		}
	} 
	
}
