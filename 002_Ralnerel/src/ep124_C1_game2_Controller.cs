/*
 * Runs a drag-and-drop sorting round with five items. Indices 0–2 form the red group and go into
 * correctField slots 0–2 or onto redCorrectPlane; indices 3–4 form the blue group and go into
 * slots 3–4 or onto blueCorrectPlane. Update turns mouse input into pick, drag and drop. The
 * result methods only set a delay flag and restart the TimeCheck coroutine, which plays the timed
 * steps and then re-enables touch or picks the next item. An idle timer in Update triggers a hint
 * when touch stays enabled but unused, and the round ends once three red and two blue items are
 * placed.
 */
using UnityEngine;
using System.Collections;
 
public class ep124_C1_game2_Controller : MonoBehaviour {
	public GameObject redWoodenBoard;
	public GameObject blueWoodenBoard;
	public GameObject[] startSound;
	public GameObject[] correctSound;
	public GameObject successSound;
	public GameObject[] correctField;
	public GameObject scaleSound01;
	public GameObject scaleSound02;
	public GameObject redEffField;
	public GameObject blueEffField;
	public GameObject[] failSound;
	public GameObject ui_FailTouchSound;
	public GameObject waitRedSound;
	public GameObject waitBlueSound;
	public GameObject[] moveItem;
	public GameObject[] scarfLastPosition;
	public GameObject[] effStarStamp;
	public GameObject guideHandEffRed;
	public GameObject guideHandEffBlue;
	public GameObject redCorrectPlane;
	public GameObject blueCorrectPlane;
	public GameObject endAction;
	public GameObject newEpisodeSound;
	public GameObject clickSound;
 
	/// <summary>
	/// The one effect clone currently on screen; each create overwrites it, and EffectDestory
	/// removes only the clone it holds.
	/// </summary>
	GameObject tempEff;
	public Transform startPos;
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	Plane objPlane;
	private GameObject target;
	private float distance;
	public Camera cam;
	/// <summary>
	/// Gates picking up an item and runs the idle timer. It is cleared when a drop lands in a free
	/// slot or fails, and TimeCheck sets it again.
	/// </summary>
	public bool isTouchEnable;
	public bool isTouchMove;
	
	bool bGameStartDelay;
	bool bGameActionDelay;
	bool bFailDelay;
	bool bSuccessDelay;
	int gameCount;
	int selectIndex;
	/// <summary>
	/// Marks placed items; GameStartAction skips them and the release check uses it to avoid
	/// sending a placed item back.
	/// </summary>
	bool[] bCorrect = new bool[5];
	bool[] bSelect = new bool[5];
	/// <summary>
	/// Placed items per group; TimeCheck ends the round when these reach 3 and 2.
	/// </summary>
	int redGameCount;
	int blueGameCount;
	/// <summary>
	/// Marks occupied slots, indexed like correctField, effStarStamp and scarfLastPosition: 0–2
	/// red, 3–4 blue.
	/// </summary>
	bool[] bCorrectField = new bool[5];
	int correctFieldIndex;
	int correctRanIndex;
	Vector3 originalScale;
	Vector3 originalScaleBlue;
	
	
	/// <summary>
	/// Time of the last activity; starting at float.MaxValue keeps the idle test false until
	/// something sets it.
	/// </summary>
	float checkTime = float.MaxValue;
	public float waitActionDelay;
	bool bWaitAction;
	/// <summary>
	/// True only while the hint from WaitActionFunc is showing, so WaitActionStop cleans up once
	/// however often it is called.
	/// </summary>
	bool bWaiting;
	/// <summary>
	/// Remember which group's highlight is up so MoveTouch creates it once on entering a slot, not
	/// every frame.
	/// </summary>
	bool bRedSuccessEff;
	bool bBlueSuccessEff;
	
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
		for(int a = 0; a < 5; a++)
		{
			bCorrect[a] = false;
			bSelect[a] = false;
			bCorrectField[a] = false;
		}
		
		// Queues the intro; TimeCheck's first branch plays it and then picks the first item.
		bGameStartDelay = true;
		
		isTouchEnable = false;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isTouchEnable)
		{
			// Idle only counts while touch is enabled, since otherwise checkTime is held at now.
			// For example, with waitActionDelay 5 and touch enabled at t=10 with no input, at
			// about t=15 this sets bWaitAction and resets checkTime, so the next hint needs
			// another 5 s.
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
			// A press during the hint ends it early; the guard in WaitActionStop turns the
			// coroutine's later call into a no-op.
			if(bWaiting)
			{
				WaitActionStop();
			}
			
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100.0f))
			{

				hitObj = hit.transform.gameObject;
				// Matching is by name, and only the current item can be picked up.
				if(hitObj.name == moveItem[selectIndex].name)
				{
					target = hitObj;
					// With the collider off, the drag and drop raycasts pass through the held item
					// and hit the slot or plane behind it.
					target.collider.enabled = false;
					clickSound.SetActive(true);
					bSelect[selectIndex] = true;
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
			}
			SetCheckTimeNow();
		}
		
		if(Input.GetMouseButtonUp(0) && isTouchMove == true)
		{
			SetCheckTimeNow();
			isTouchMove = false;
			
			// Removes the drag highlight and clears both flags so the next drag can show it again.
			if(tempEff != null)
			{
				EffectDestory();
				bBlueSuccessEff = false;
				bRedSuccessEff =false;
			}
			
			
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(target != null)
			{
				clickSound.SetActive(false);
		      	if (Physics.Raycast(ray, out hit, 100.0f))
		     {
					hitObj = hit.transform.gameObject;
			 Debug.Log("hitObj.name hitObj.name ::"+hitObj.name);
			          for(int a = 0; a < correctField.Length; a++)
			      {
						if(correctField[a].name == hitObj.name)
						{
							correctFieldIndex = a;
				Debug.Log("correctFieldIndex correctFieldIndex ::"+correctFieldIndex);
							CorrectFieldIndex();
							break;
						}
					}
					
			           
					// Dropping onto another item counts as a success for a blue item, which goes
					// to the first free blue slot, and as a failure for a red one.
					for(int a = 0; a < moveItem.Length; a++)
			      {
						if(moveItem[a].name == hitObj.name)
						{
							if(selectIndex < 3)
							{
								bSelect[selectIndex] = true;
								target.collider.enabled = true;
								FailOriginalPosition();
							}
							else
							{
								BlueSuccessFunction();
							}
							break;
						}
					}
					
					// A group's plane takes that group's item into its first free slot and sends
					// the other group's item back.
					if(redCorrectPlane.name == hitObj.name)
					{
						Debug.Log("redCorrectPlane ");
					if(selectIndex < 3)
					{
						RedSuccessFunction();
					}
					else
					{
						bSelect[selectIndex] = true;
						target.collider.enabled = true;
						FailOriginalPosition();
					}
					
						//목도리 선택 했을때!!!!!!
					}
					else if(blueCorrectPlane.name == hitObj.name)
					{
						Debug.Log("blueCorrectPlane ");
						if(selectIndex < 3)
					{
						bSelect[selectIndex] = true;
						target.collider.enabled = true;
						FailOriginalPosition();
					}
					else
					{
						BlueSuccessFunction();
					}
						
						//넥타이 선택 했을때!!!!!!!!!
					}
				
				}//if 끝
				// Catch-all for a release that hit nothing recognised: the item is still unplaced
				// with its collider off, so it goes back. Every fail path above re-enables the
				// collider first, so this does not run a second failure.
				if(!bCorrect[selectIndex] && !target.collider.enabled)
				{
					target.collider.enabled = true;
					FailOriginalPosition();
				}
			}
			
			

		}
		
		
	}//update 끝

	
	
	/// <summary>
	/// Handles a drop on correctField[correctFieldIndex]. The right group's item takes that slot if
	/// it is free, or goes to its group's first free slot if it is taken; the wrong group's item is
	/// sent back. For example, item 1 dropped on a filled slot 0 ends up in slot 1 if that slot is
	/// free.
	/// </summary>
	void CorrectFieldIndex()
	{
		switch(correctFieldIndex)
		{
			//목도리 선택 됐을때 !!!!!!!!!
		case 0:
		case 1:
		case 2:
			if(selectIndex < 3)
			{
				//이미 맞춰진 곳이 아닐때!!!
				if(!bCorrectField[correctFieldIndex])
				{
					isTouchEnable = false;
					bCorrectField[correctFieldIndex] = true;
					 effStarStamp[correctFieldIndex].SetActive(true);
					// Tweens the item to the slot's resting point over 0.5 s; touch stays off
					// until TimeCheck's success branch moves on.
					iTween.MoveTo(moveItem[selectIndex], iTween.Hash("position", scarfLastPosition[correctFieldIndex].transform.position,"time", 0.5f));
					redGameCount += 1;
					// The int Random.Range excludes its upper bound, so this picks correctSound 0,
					// 1 or 2.
					int ran = UnityEngine.Random.Range(0,3);
					
					correctSound[ran].SetActive(true);
					bCorrect[selectIndex] = true;
					bSuccessDelay = true;
					StopCoroutine("TimeCheck");
					StartCoroutine("TimeCheck");
				}
				else
				{
					//똑같은 자리에 맞출려고했을때
					RedSuccessFunction();
				}
			}
			//목도리 아이템인데 넥타이 놓는 곳에 놨을때!!!!!!!!!
			else
			{
					//fail
				bSelect[selectIndex] = true;
				target.collider.enabled = true;
				FailOriginalPosition();
			}
		break;
			
			//넥타이 선택 됐을때 !!!!!!!!!
		case 3:
		case 4:
			
			if(selectIndex > 2)
			{
				//이미 맞춰진 곳이 아닐때!!!
				if(!bCorrectField[correctFieldIndex])
				{
					isTouchEnable = false;
					bCorrectField[correctFieldIndex] = true;
					effStarStamp[correctFieldIndex].SetActive(true);
					iTween.MoveTo(moveItem[selectIndex], iTween.Hash("position", scarfLastPosition[correctFieldIndex].transform.position,"time", 0.5f));
					blueGameCount += 1;
					
					int ran = UnityEngine.Random.Range(0,3);
					
					correctSound[ran].SetActive(true);
					bCorrect[selectIndex] = true;
					bSuccessDelay = true;
					StopCoroutine("TimeCheck");
					StartCoroutine("TimeCheck");
				}
				else
				{
					//똑같은 자리에 맞출려고했을때
					BlueSuccessFunction();
				}
			}
			//넥타이 아이템인데 목도리 놓는 곳에 놨을때!!!!!!!!!
			else
			{
				//fail
				bSelect[selectIndex] = true;
				target.collider.enabled = true;
				FailOriginalPosition();
				
			}
		break;
		}
	}
	
	
	/// <summary>
	/// Sets correctRanIndex to the lowest free red slot; for example, with slot 0 filled it becomes
	/// 1. If all three are filled, it keeps its previous value.
	/// </summary>
	void CorrectFieldRanNumRed()
	{
		for(int a = 0; a < 3; a++)
		{
			if(!bCorrectField[a])
			{
				correctRanIndex = a;
				break;
			}
	 	}
	}
	
	/// <summary>
	/// Same search over the blue slots 3–4.
	/// </summary>
	void CorrectFieldRanNumblue()
	{
		for(int a = 3; a < 5; a++)
		{
			if(!bCorrectField[a])
			{
				correctRanIndex = a;
				break;
			}
	 	}
	}
	
	
	/// <summary>
	/// Places the current item in the slot found by CorrectFieldRanNumRed and scores it like a
	/// direct slot hit. It does not check the item's group; its callers reach it only while
	/// selectIndex is 0–2.
	/// </summary>
	void RedSuccessFunction()
  {
	  Debug.Log("RedSuccess");
		CorrectFieldRanNumRed();
		//모든 필드가 다 차있지 않을때 실행
		switch(correctRanIndex)
		{
		case 0:
			bCorrectField[0] = true;
			effStarStamp[0].SetActive(true);
			iTween.MoveTo(moveItem[selectIndex], iTween.Hash("position", scarfLastPosition[0].transform.position,"time", 0.5f));
			break;
		case 1:
			bCorrectField[1] = true;
			effStarStamp[1].SetActive(true);
			iTween.MoveTo(moveItem[selectIndex], iTween.Hash("position", scarfLastPosition[1].transform.position,"time", 0.5f));
			break;
		case 2:
			bCorrectField[2] = true;
			effStarStamp[2].SetActive(true);
			iTween.MoveTo(moveItem[selectIndex], iTween.Hash("position", scarfLastPosition[2].transform.position,"time", 0.5f));
			break;
		}
		redGameCount += 1;
		int ran = UnityEngine.Random.Range(0,3);
		
		correctSound[ran].SetActive(true);
		bCorrect[selectIndex] = true;
		bSuccessDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
		//성공!!!! 효과
	}
	
	/// <summary>
	/// Blue counterpart, reached only while selectIndex is 3 or 4: from drops on blueCorrectPlane,
	/// on another item, or on a filled blue slot.
	/// </summary>
	void BlueSuccessFunction()
	{
		Debug.Log("BlueSuccess");
		CorrectFieldRanNumblue();
		//모든 필드가 다 차있지 않을때 실행	
		switch(correctRanIndex)
		{
		case 3:
			bCorrectField[3] = true;
			effStarStamp[3].SetActive(true);
			iTween.MoveTo(moveItem[selectIndex], iTween.Hash("position", scarfLastPosition[3].transform.position,"time", 0.5f));
			break;
		case 4:
			bCorrectField[4] = true;
			effStarStamp[4].SetActive(true);
			iTween.MoveTo(moveItem[selectIndex], iTween.Hash("position", scarfLastPosition[4].transform.position,"time", 0.5f));
			break;
		}
		
		blueGameCount += 1;
		int ran = UnityEngine.Random.Range(0,3);
		
		correctSound[ran].SetActive(true);
		bCorrect[selectIndex] = true;
		bSuccessDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
		//성공!!!! 효과
	}
	
	/// <summary>
	/// Failure: the item tweens back to startPos and failSound is chosen by parity, so item 3 uses
	/// failSound[1]. TimeCheck's fail branch re-enables touch after 0.5 s.
	/// </summary>
	void FailOriginalPosition()
	{
		Debug.Log("OriginalPosition ");
		isTouchEnable = false;
		iTween.MoveTo(moveItem[selectIndex], iTween.Hash("position", startPos,"time", 0.5f));
		bFailDelay = true;
		failSound[selectIndex % 2].SetActive(true);
	   ui_FailTouchSound.SetActive(true);
	  	StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	/// <summary>
	/// Drags along a plane facing Vector3.back through the item's position, so x and y follow the
	/// pointer and z stays put; an item at z=5 moves to where the pointer ray crosses z=5.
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
			
		// Shows the highlight for whichever slot group the pointer is over, whatever the held
		// item's group, and destroys the old effect first when the group changes.
		if (Physics.Raycast(ray, out hit, 100.0f))
		{
			hitObj = hit.transform.gameObject;
			 Debug.Log("MoveTouch MoveTouch hitObj.name ::"+hitObj.name);
			          for(int a = 0; a < correctField.Length; a++)
			      {
						if(correctField[a].name == hitObj.name)
						{
							switch(a)
							{
								//목도리 an 움직일때!!!
							case 0:
							case 1:
							case 2:
								bBlueSuccessEff = false;
								if(!bRedSuccessEff)
								{
									if(tempEff != null)
									{
										EffectDestory();
									}
									
									bRedSuccessEff = true;
									RedEffectCreate();
									Debug.Log("red success red success");
								}
								break;
								//넥타이 일때!!!
							case 3:
							case 4:
								bRedSuccessEff = false;
								if(!bBlueSuccessEff)
								{
									if(tempEff != null)
									{
										EffectDestory();
									}
									bBlueSuccessEff = true;
									BlueEffectCreate();
									Debug.Log("blue success blue success");
								}
								break;
							}
						}
						else
						{
							//fail
							Debug.Log("fail fail");
						}
						
					}
		}
	}//movetouch
	
	
	
	void GameStartAction()
	{
		Debug.Log("gameCount gameCount::"+gameCount);
		// Gives 0–4. A placed pick is replaced by the lowest unplaced index, so with 0 and 2
		// placed, a roll of 2 becomes 1.
		selectIndex =  UnityEngine.Random.Range(0,5);
		if(bCorrect[selectIndex])
		{
			RandomSelectIndex();
		}
		
		bSelect[selectIndex] = true; 

		FunctionItemMove();
	}
	
	void RandomSelectIndex()
	{
		for(int a = 0; a < 5; a++)
		{
			if(!bCorrect[a])
			{
				selectIndex = a; 
				break;
			}
		}
	}
	
	void FunctionItemMove()
	{
		// The hand hint appears only for the first item, since gameCount rises here and nowhere
		// else.
		iTween.RotateTo(moveItem[selectIndex], iTween.Hash("x", 90,"time", 0.7f,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(moveItem[selectIndex], iTween.Hash("position", startPos,"time",1.0f));
		if(gameCount == 0)
		{
			GuideHandEff();
			gameCount+=1;
		}
	 	bGameActionDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	void GuideHandEff()
	{
		if(selectIndex < 3)
		{
			guideHandEffRed.SetActive(true);
		}
		else
		{
			guideHandEffBlue.SetActive(true);
		}
	}
	
	//이펙트 intantiate!!!
	void RedEffectCreate()
	{
		// Clones the template at its own position; the 0.01 s RotateTo sets a fixed orientation
		// almost at once.
		GameObject eff = Instantiate(redEffField, redEffField.transform.position, Quaternion.identity) as GameObject;
		iTween.RotateTo(eff, iTween.Hash("x", 0,"y",180,"z",-90,"time", 0.01f,"easetype", iTween.EaseType.linear));
		eff.SetActive(true);
		tempEff = eff;
	}
	
	void EffectDestory()
	{
		Destroy(tempEff);
	}
	
	void BlueEffectCreate()
	{
		GameObject eff = Instantiate(blueEffField, blueEffField.transform.position, Quaternion.identity) as GameObject;
		iTween.RotateTo(eff, iTween.Hash("x", 0,"y",180,"z",-90,"time", 0.01f,"easetype", iTween.EaseType.linear));
		eff.SetActive(true);
		tempEff = eff;
		
		
	}
	
	/// <summary>
	/// A flag-driven loop: each pass runs the first set flag's branch, clearing that flag before
	/// any wait, then yields one frame. Callers stop and restart it so a new flag is seen at once,
	/// and a branch still waiting at that moment does not finish. The intro runs 2 s, first voice,
	/// 3 s, red highlight for 2 s, 1 s, blue highlight for 2 s, 1 s, then the first item.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{
			//시작
			if(bGameStartDelay )
			{
				bGameStartDelay = false;
				yield return new WaitForSeconds(2.0f);
				startSound[0].SetActive(true);
				yield return new WaitForSeconds(3.0f);
				startSound[1].SetActive(true);
				RedEffectCreate();
				scaleSound01.SetActive(true);
				yield return new WaitForSeconds(2.0f);
				EffectDestory();
				scaleSound01.SetActive(false);
				
				yield return new WaitForSeconds(1.0f);
				startSound[2].SetActive(true);
				BlueEffectCreate();
				scaleSound02.SetActive(true);
				yield return new WaitForSeconds(2.0f);
				EffectDestory();
				scaleSound02.SetActive(false);
				yield return new WaitForSeconds(1.0f);
				GameStartAction();
				
			}
			else if(bGameActionDelay)
			{
				bGameActionDelay = false;
				yield return new WaitForSeconds(1.2f);
				isTouchEnable = true;
			}
			else if(bFailDelay)
			{
				bFailDelay = false;
				yield return new WaitForSeconds(0.5f);
				ui_FailTouchSound.SetActive(false);
				isTouchEnable = true;
				SetCheckTimeNow();
			}
			
			//성공시 무조건 다음 
			else if(bSuccessDelay)
			{
				bSuccessDelay = false;
				successSound.SetActive(true);
				yield return new WaitForSeconds(1.0f);
				successSound.SetActive(false);
				// Three red and two blue means all five items are placed.
				if(redGameCount == 3 && blueGameCount == 2)
				{
					yield return new WaitForSeconds(2.0f);
					EndAction();
					
					isTouchEnable = false; ;
					//n초후 엔드!!! 
				}
				else
				{
					// FunctionItemMove sets bGameActionDelay and restarts this coroutine.
					GameStartAction();
					isTouchEnable = true;
				}
				
				SetCheckTimeNow();
				
			}
			
			else if(bWaitAction)
			{
				// Hint: a 1 s pause, 2 s of guide hand, voice and group highlight, then cleanup
				// and a fresh idle timer.
				bWaitAction = false;
				yield return new WaitForSeconds(1f);
				WaitActionFunc();
				bWaiting = true;
				yield return new WaitForSeconds(2f);
				WaitActionStop();
				SetCheckTimeNow();
			}
			
			yield return null;
		}
	}
	
	void WaitActionFunc()
	{
		GuideHandEff();
		if(selectIndex < 3) 
		{
			waitRedSound.SetActive(true);
			RedEffectCreate();
			scaleSound01.SetActive(true);
		}
		else
		{
			waitBlueSound.SetActive(true);
			BlueEffectCreate();
			scaleSound02.SetActive(true);
		}
	}
	
	void WaitActionStop()
	{
		if(bWaiting == false)
		{
			return;
		}
		
		bWaiting = false;
		
		if(selectIndex < 3)
		{
			waitRedSound.SetActive(false);
			EffectDestory();
			scaleSound01.SetActive(false);
		}
		else
		{
			waitBlueSound.SetActive(false);
			EffectDestory();
			scaleSound02.SetActive(false);
		}
	}
	
	void EndAction()
	{
		endAction.SetActive(true);
	}
}
