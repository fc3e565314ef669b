/*
 * Runs a nine-item put-away round: items 0–5 must be dropped on wardrobePlane, and items 6–8
 * anywhere else the release ray hits. Update handles pick, drag and drop, and during the drag it
 * pulses the wardrobe or the table to show which outcome the drop would get. The result methods
 * only set a delay flag and restart the TimeCheck coroutine. That coroutine plays the timed steps,
 * re-enables touch and picks the next item until nine successes end the round. An idle timer in
 * Update triggers a hint that pulses both targets.
 */
using UnityEngine;
using System.Collections;
 
public class ep124_C1_gameController : MonoBehaviour {
	public GameObject wardrobe;
	public GameObject scaleWardrobe;
	public GameObject table;
	public GameObject boxAction;
	public GameObject startSound;
	public GameObject startTableSound;
	public GameObject scaleSound01;
	public GameObject scaleSound02;
	public GameObject itemMoveSound;
	public GameObject itemCorrectSound;
	public GameObject[] moveItem;
	public GameObject[] moveSoundOb;
	public GameObject[] appearItem;
	public GameObject[] successSound;
	public GameObject[] failSound;
	public GameObject ui_FailTouchSound;
	public GameObject[] waitSound;
	public GameObject[] effStarstamp;
	public GameObject guideHandEff;
	public GameObject endAction;
	public GameObject wardrobePlane;
	public GameObject falshingSound;
	public GameObject uiTouch_001;
 
	public Transform startPos;
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	Plane objPlane;
	private GameObject target;
	private float distance;
	public Camera cam;
	public bool isTouchEnable;
	public bool isTouchMove;
	
	bool bStartSoundActionDelay;
	bool bSacleWardobe;
	bool bMoveSuccessAndFail;
	bool bSuccessDelay;
	bool bFailDelay;
	bool bGameStartDelay;
	/// <summary>
	/// True only while the hint branch runs; the intro reads it to skip its voice lines.
	/// </summary>
	bool bWaitBool;
	Vector3 originalScale;
	Vector3 originalScaleTable;
	
	/// <summary>
	/// Counts successes; while it is 0, the pick is limited to items 0–5 and the hand hint is
	/// shown.
	/// </summary>
	int gameCount;
	int selectIndex;
	bool[] bCorrect = new bool[9];
	bool[] bSelect = new bool[9];
	
	float checkTime = float.MaxValue;
	public float waitActionDelay;
	bool bWaitAction;
	
	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}
	
	// Use this for initialization
	void Start () {
		for(int a = 0; a <9; a++)
		{
			bCorrect[a] = false;
			bSelect[a] = false;
		}
		// Resting scales, kept so the stop methods can undo an interrupted pulse.
		originalScaleTable = table.transform.localScale;
		originalScale = scaleWardrobe.transform.localScale;
		SetCheckTimeNow();
		bStartSoundActionDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void SelectReset()
	{
		for(int a =0; a < 9; a++)
		{
			bSelect[a] = false;
		}
	}
	
	void ScaleToWardrobe()
	{
		scaleSound01.SetActive(true);
		// Scales by 1.05 and back every 0.4 s, looping until iTween.Stop.
		iTween.ScaleBy(scaleWardrobe, iTween.Hash("x", 1.05f,"y",1.05f,"z",1.05f, "Time", 0.4f,"LoopType", "PingPong"));
	}
	
	void ScaletoWardrobeStop()
	{
		iTween.Stop(scaleWardrobe);
		scaleSound01.SetActive(false);
		// A stop mid-pulse could leave the wardrobe up to 5% larger, so its scale is reset
		// exactly.
		scaleWardrobe.transform.localScale = originalScale;
	}
	
	void ScaleToTable()
	{
		scaleSound02.SetActive(true);
		iTween.ScaleBy(table, iTween.Hash("x", 1.05f,"y",1.05f,"z",1.05f, "Time", 0.4f,"LoopType", "PingPong"));
	}
	
	void ScaleToTableStop()
	{
		iTween.Stop(table);
		scaleSound02.SetActive(false);
		table.transform.localScale = originalScaleTable;
	}
	
	void GameStartAction()
	{
		Debug.Log("gameCount gameCount::"+gameCount);
		//옷장 (0 ~ 2) // 상자 (3 ~ 5) // 우산 꽂이(6 ~ 8)
		//옷장, 상자는 6개선택 반복!!
		//우산꽂이는 3개만 선택해도 됨!
		
		if(gameCount == 0)
		{
			// The upper bound is excluded: 0–5 first, 0–8 afterwards. A placed pick becomes the
			// lowest unplaced index.
			selectIndex =  UnityEngine.Random.Range(0,6);
		}
		else
		{
			selectIndex = UnityEngine.Random.Range(0,9);
		}
		
		if(bCorrect[selectIndex])
		{
			RandomSelectIndex();
		}
		
		bSelect[selectIndex] = true; 
		
		FunctionItemMove();
	}
	
	void FunctionItemMove()
	{
	falshingSound.SetActive(true);
		iTween.MoveTo(moveItem[selectIndex], iTween.Hash("position", startPos,"time",1.0f));
		if(gameCount == 0)
		{
			GuideHandEff();
		}
	 	bGameStartDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void RandomSelectIndex()
	{
		for(int a = 0; a < 9; a++)
		{
			if(!bCorrect[a])
			{
				selectIndex = a; 
				break;
			}
		}
	}
	
	void EndAction()
	{
		Debug.Log("EndAction EndAction");
		boxAction.SetActive(false);
		endAction.SetActive(true);
	}
	
	void GuideHandEff()
	{
		guideHandEff.SetActive(true);
	}
	
	void WaitActionFunction()
	{
		int ran = UnityEngine.Random.Range (0,2);
		waitSound[ran].SetActive(true);
		// The hand hint is only for items 0–5; both targets pulse either way.
		if(selectIndex < 6)
		{
			GuideHandEff();
		} 

		ScaleToWardrobe();
		ScaleToTable();
	}
	// Update is called once per frame
	void Update () 
	{
		if(isTouchEnable)
		{
			if(Time.time > checkTime + waitActionDelay)
			{
				bWaitAction = true;
				SetCheckTimeNow();
				StopCoroutine("TimeCheck");
				StartCoroutine("TimeCheck");
			}	
		}
		
		else
		{
			SetCheckTimeNow();
		}

		
		//touch
		if(Input.GetMouseButtonDown(0) && isTouchEnable == true)
		{
			target = null;
			SetCheckTimeNow();
			  // A press stops any pulse left by the hint or a previous drag.
			  ScaletoWardrobeStop();
			   ScaleToTableStop();
			
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100.0f))
			{
				
				hitObj = hit.transform.gameObject;
				if(hitObj.name == moveItem[selectIndex].name)
				{
					target = hitObj;
					target.collider.enabled = false;
					uiTouch_001.SetActive(true);
					isTouchMove = true;
				}
			}
		}
			
		
		//touchmove
		if(Input.GetMouseButton(0) && isTouchMove == true)
		{
			if(target != null)
			{
				MoveTouch();
				SetCheckTimeNow();
			}
		}
		
		if(Input.GetMouseButtonUp(0) && isTouchMove == true)
		{
			SetCheckTimeNow();
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(target != null)
			{
				uiTouch_001.SetActive(false);
		      	if (Physics.Raycast(ray, out hit, 100.0f))
		     {
					hitObj = hit.transform.gameObject;
					SelectReset();
					isTouchMove = false;
					
					if(selectIndex < 6)
					{
						ScaletoWardrobeStop();
						ScaleToTableStop();
						
						// Items 0-5 succeed only on wardrobePlane. Items 6-8 succeed on anything
						// that ray hits except wardrobePlane, and a release that hits nothing
						// sends the item back.
						if(wardrobePlane.name == hitObj.name)
						{
							
				    	   SuccessFunction();
						  	//성공!!!!
						}
						else
						{
							bSelect[selectIndex] = true;
							target.collider.enabled = true;
							OriginalPosition();
							//fail.
						}
					}
					//ordinary selectIndex 우산풀이...
					else
					{
						ScaletoWardrobeStop();
						ScaleToTableStop();
						
						if(wardrobePlane.name == hitObj.name)
						{
							//fail....
							bSelect[selectIndex] = true;
							target.collider.enabled = true;
							OriginalPosition();
							
						}
						else
						{
							SuccessFunction();
							// 성공....
						}
					}
				
				}//if 끝
				else
				{
					// A release over nothing fails for every item.
					SelectReset();
					isTouchMove = false;
					ScaletoWardrobeStop();
					ScaleToTableStop();
					bSelect[selectIndex] = true;
					target.collider.enabled = true;
					OriginalPosition();
				}
			}//target 끝!
			

		}
		
		
	}//update 끝

	
	
	void OriginalPosition()
	{
		Debug.Log("OriginalPosition ");
		isTouchEnable = false;
		iTween.MoveTo(moveItem[selectIndex], iTween.Hash("position", startPos,"time", 0.5f));
		bFailDelay = true;
		// Fail sound by parity: item 7 uses failSound[1]. TimeCheck re-enables touch after 0.5 s.
		failSound[selectIndex % 2].SetActive(true);
	   ui_FailTouchSound.SetActive(true);
	  	StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	/// <summary>
	/// Drags on a plane facing Vector3.back through the item, keeping its z, and pulses the
	/// wardrobe when the pointer is over wardrobePlane and the table otherwise, matching the drop
	/// rule.
	/// </summary>
	void MoveTouch()
	{
		ray = cam.ScreenPointToRay(Input.mousePosition);
			if(target != null)
			{
				objPlane = new Plane(Vector3.back, target.transform.position);
				ray = cam.ScreenPointToRay(Input.mousePosition);
				objPlane.Raycast(ray, out distance);
				Vector3 pointObj = ray.GetPoint(distance);
				
				Vector3 temp = new Vector3(pointObj.x,pointObj.y,pointObj.z);
				target.transform.position = temp;
			}
			
		Debug.Log("hitObj.name hitObj.name ::"+hitObj.name);
		if (Physics.Raycast(ray, out hit, 100.0f))
		{
			hitObj = hit.transform.gameObject;
				if(selectIndex < 6)
					{
						if(wardrobePlane.name == hitObj.name)
						{
								Debug.Log("success ::"+hitObj.name);
							ScaleToWardrobe();
							ScaleToTableStop();
						}
						else
						{
							Debug.Log("fail fail fail::"+hitObj.name);
							ScaletoWardrobeStop();
							ScaleToTable();
						}
					}
					else
					{
						if(wardrobePlane.name == hitObj.name)
						{
							Debug.Log("fail OutItem ::"+hitObj.name);
							ScaleToWardrobe();
							ScaleToTableStop();
						}
						else
						{
						Debug.Log("success outItem ::"+hitObj.name);
							ScaleToTable();
							ScaletoWardrobeStop();
						}
					}
		}
	}//movetouch
	
	/// <summary>
	/// Hides the dragged item and shows its appearItem, star stamp and sound; itemCorrectSound
	/// plays only for items 0–5 and is turned off by TimeCheck after 1 s.
	/// </summary>
	void SuccessFunction()
	{
		isTouchEnable = false;
		gameCount += 1;
		bCorrect[selectIndex] = true;
		moveItem[selectIndex].SetActive(false);
		//성공
		if(selectIndex < 6)
		{
			moveSoundOb[selectIndex].SetActive(true);
			effStarstamp[selectIndex].SetActive(true);
		 	itemCorrectSound.SetActive(true);
		}
		else
		{
			moveSoundOb[selectIndex].SetActive(true);
			effStarstamp[selectIndex].SetActive(true);
		}
		
		appearItem[selectIndex].SetActive(true);
		bSuccessDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	void FailFunction()
	{
		
	}
	
	/// <summary>
	/// A flag-driven loop, checked in this order: intro, success, fail, item arrival, hint. Each
	/// branch clears its flag before waiting, and a restart by a caller drops any branch still
	/// waiting.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{
			if(bStartSoundActionDelay )
			{
				bStartSoundActionDelay = false;
				yield return new WaitForSeconds(2.0f);
				ScaleToWardrobe();
				if(!bWaitBool)
				{
					startSound.SetActive(true);
				}
				yield return new WaitForSeconds(2.2f);
				ScaletoWardrobeStop();
				yield return new WaitForSeconds(0.3f);
				ScaleToTable();
				if(!bWaitBool)
				{
					startTableSound.SetActive(true);
				}
				yield return new WaitForSeconds(2.2f);
				ScaleToTableStop();
				yield return new WaitForSeconds(1.0f);
				GameStartAction();
			}
			
			else if(bSuccessDelay)
			{
				bSuccessDelay = false;
				isTouchEnable = false;
				yield return new WaitForSeconds(1f);
				itemCorrectSound.SetActive(false);
				// Nine successes means every item is placed.
				if(gameCount == 9)
				{
					EndAction();
				}
				else
				{
					GameStartAction();
				}
			}
			
			else if(bFailDelay)
			{
				bFailDelay = false;
				yield return new WaitForSeconds(0.5f);
				ui_FailTouchSound.SetActive(false);
				isTouchEnable = true;
			}
			else if(bGameStartDelay)
			{
				bGameStartDelay = false;
				yield return new WaitForSeconds(1f);
				falshingSound.SetActive(false);
				isTouchEnable = true;
			}
			else if(bWaitAction)
			{
				// Hint: a random voice and both pulses, then after 1.5 s a parity-chosen voice,
				// and after 0.6 s the pulses stop and the idle timer restarts.
				bWaitAction = false;
				bWaitBool = true;
				WaitActionFunction();
				yield return new WaitForSeconds(1.5f);
				waitSound[selectIndex % 2].SetActive(true);
				yield return new WaitForSeconds(0.6f);
				ScaletoWardrobeStop();
				ScaleToTableStop();
				bWaitBool = false;
				isTouchEnable = true;
				SetCheckTimeNow();
			}
			
			yield return null;
		}
	}
}
