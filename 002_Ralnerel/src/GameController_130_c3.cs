/*
 * Runs a multi-round choice game in which each round a character walks in, three item choices
 * slide onto the screen, and touching one enlarges its bubble into a mini-game whose parts are
 * touched by dragging. gameState is the round index and picks the character, the round image and
 * the correct item, uiItem[gameState]. CountUp judges the pick after three counts and either plays
 * success or lets the player retry through ReTouchGame. CheckEndGame then advances gameState, and
 * at MaxGameNum it sends the end action, otherwise it resets every item and brings in the next
 * character. ActionStart and UIGameSetting are reached by name as iTween completion callbacks, so
 * renaming them breaks the sequence.
 */
using UnityEngine;
using System.Collections;

public class GameController_130_c3 : MonoBehaviour {
	
	/// <summary>
	/// Turns the pointer position into rays for every touch test in Update.
	/// </summary>
	public Camera cam;
	
	Ray ray;
	RaycastHit hit;
	public GameObject startActionItem;
	public GameObject endActionItem;
	public GameObject successActionItem;
	public GameObject failActionItem;
	public GameObject waitActionItem;
	public GameObject waitActionItem_draw;
	/// <summary>
	/// Idle seconds before a waiting prompt plays; also the value limitTime restarts from.
	/// </summary>
	public float waitDelayTime;
	float limitTime;
	
	/// <summary>
	/// Set by touching a MiniGameItem and cleared on button release; while set, a held pointer
	/// keeps touching items under it.
	/// </summary>
	bool bDragStart;
	/// <summary>
	/// Gates all input in Update; cleared while an item's bubble tweens in and at game end, set
	/// again by ActionStart or EnableTouch.
	/// </summary>
	bool bActionStart;
	
	public GameObject touchSound;
	public GameObject drawSound;
	public GameObject showUISound;
	public GameObject bubbleCrashSound;
	
	public GameObject guide_zig;
	public GameObject guide;
	
	/// <summary>
	/// Current round, 0 to MaxGameNum; indexes ticoCousin, uiItem and uiImageItem.
	/// </summary>
	int gameState;
	int MaxGameNum;
	
	public GameObject target;
	GameObject bubbleGameTarget;
	
	public GameObject[] ticoCousin;
	public Transform ticoCousinTrans;
	public Transform ticoCousinTransOut;
	public Transform ticoCousinStartPos;
	public Transform ticoCousinEndPos;
	
	public GameObject uiItemBack;
	public GameObject[] uiItem;
	public Transform[] uiItemTrans;
	public Transform uiItemTrans_Down;
	
	public Transform trans_uiInGame;
	public Transform trans_uiOutGame;
	
	public GameObject quizActionItem;
	
	public GameObject dimWall;
	public Transform trans_bubbleGame;
	public GameObject[] bubbleGameItem;
	
	Vector3 targetScreenPos = Vector3.zero;
	Vector3 curScreenPos = Vector3.zero;
	Vector3 curPos = Vector3.zero;
	
	/// <summary>
	/// Slot 0-2 in uiItemForDisplay of the item the player chose.
	/// </summary>
	int selectedItemNum;
	/// <summary>
	/// Number of CountUp calls in the current mini-game; the third one decides the result.
	/// </summary>
	int drawCount;
	
	/// <summary>
	/// Wrong items for this round, gathered by UIGameSetting; only the first two are displayed.
	/// </summary>
	GameObject[] uiItemForShuffle = new GameObject[6];
	/// <summary>
	/// The three items on screen; slot i sits at uiItemTrans[i].
	/// </summary>
	GameObject[] uiItemForDisplay = new GameObject[3];
	
	
	public GameObject guide_2_game;
	public GameObject uiImageBack;
	public GameObject[] uiImageItem;
	GameObject uiItemAnswer;
	/// <summary>
	/// Slot in uiItemForDisplay that holds the correct item.
	/// </summary>
	int rightItemNum;
	bool isRightAnswer;
	
	/// <summary>
	/// True between choosing an item and the mini-game's end; decides which guide and which wait
	/// action are shown.
	/// </summary>
	bool drawState = false;
	
	public GameObject dragScene;
	bool isPlayDragscene = false;
	
	public GameObject effBoom;
	
	public GameObject successEff;
	
	public GameObject tico;
	public GameObject ticoGameCamera;
	
	void Start () 
	{
		Init();
	}	
	
	void Init()
	{	
		limitTime = waitDelayTime;
		
		if(startActionItem != null)
		{
			startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
		
		gameState = 0;
		// Four rounds, gameState 0 to 3; CheckEndGame ends the game when it reaches 4.
		MaxGameNum = 4;
		
		// The choice panel starts off screen; ShowUI slides it in later.
		uiItemBack.transform.position = trans_uiOutGame.position;
		
		drawState = false;
		
		ShowTicoCousin();
		
		isPlayDragscene = false;
	}
	
	/// <summary>
	/// Reached as a tween callback once the panel or the bubble has arrived; reopens input and
	/// shows the guide for the current phase.
	/// </summary>
	void ActionStart()
	{
		bActionStart = true;
		
		if(drawState)
		{
			guide_zig.SetActive(true);
		}
		else
		{
			guide.SetActive(true);
		}
	}
	
	void Update () 
	{

		if(bActionStart == false)
			return;
		
		if(Input.GetMouseButtonDown(0))
		{	
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);

	        if (Physics.Raycast(ray, out hit))
			{
				// Touches are ignored while the game is paused.
				if(Time.timeScale == 0)
			        return;
				
				if((hit.transform).gameObject.tag == "CollisionBox")
				{
					touchSound.SendMessage("ActionStart");
					drawState = true;
					
					guide.SetActive(false);
					
					target = (hit.transform).gameObject;
					// The chosen item's collider is disabled so it cannot be picked again while
					// its bubble is open.
					target.collider.enabled = false;
					
					bubbleGameTarget = target.GetComponent<UIItemController_130_c3>().bubbleGameItem;
					
					drawCount = 0;
					
					// Input stays closed until the bubble tween from SelectItem finishes and calls
					// ActionStart.
					bActionStart = false;
					
					SelectItem(target);
				}
				
				if((hit.transform).gameObject.tag == "MiniGameItem")
				{
					{
						isPlayDragscene = true;
						bDragStart = true;
						guide_zig.SetActive(false);
						ObjectTouch((hit.transform).gameObject);
					}
				}

			}
		}
		else
		{
			// While dragging, each frame the button is held touches whatever MiniGameItem is under
			// the pointer and holds off the idle prompt.
			if(bDragStart)
			{
				if(Input.GetMouseButton(0))
				{
					limitTime = waitDelayTime;
					
					Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			        if (Physics.Raycast(ray, out hit))
			        {					
						if(Time.timeScale == 0)
				        	return;
						
				        if((hit.transform).gameObject.tag == "MiniGameItem")
						{
							ObjectTouch((hit.transform).gameObject);
							
							if(guide_zig.activeSelf)
							{
								guide_zig.SetActive(false);
							}
						}
			        }
				}
				else if(Input.GetMouseButtonUp(0))
				{
					bDragStart = false;
					isPlayDragscene = false;
				}
			}
		}
		
		// Idle countdown: with waitDelayTime 5, after 5 s with no held drag the wait action and
		// guide play, and the countdown restarts.
		limitTime -= Time.deltaTime;
		if(limitTime < 0)
		{
			limitTime = waitDelayTime;
			
			if(drawState)
			{
				waitActionItem_draw.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				
				guide_zig.SetActive(true);
			}
			else
			{
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				
				guide.SetActive(true);
			}
			
		}
		

		if(dragScene != null)
		{
			// The drag scene is switched on once the first drag starts; CountUp later ends it with
			// EndCutscene.
			if(isPlayDragscene && !dragScene.activeSelf)
			{
				dragScene.SetActive(true);
			}
		}
			
	}
	

	void ShowQuiz()
	{
		quizActionItem.SendMessage("ActionStart");
		ShowImageUI();
	}
	
	void ShowImageUI()
	{
		uiImageBack.SetActive(true);
		
		// Hides every round image before showing only the one for gameState.
		for(int i=0;i<uiImageBack.transform.childCount;i++)
		{
			uiImageBack.transform.GetChild(i).gameObject.SetActive(false);
		}
		
		uiImageItem[gameState].SetActive(true);
		
		// The last round (gameState 3) also shows tico.
		if(gameState == 3)
		{
			tico.SetActive(true);
		}
	}
	
	
	void ShowTicoCousin()
	{
		// Puts this round's character at the start point; WalkForGame then plays its entry scene.
		ticoCousin[gameState].transform.position = ticoCousinStartPos.position;
		ticoCousin[gameState].SendMessage("WalkForGame");
	}
	
	void MoveOutTicoCousin()
	{
		ticoCousin[gameState].SendMessage("WalkOut");
	}
	
	void ShowUI()
	{
		showUISound.SendMessage("ActionStart");
		
		ITweenMoveTo(uiItemBack, trans_uiInGame.position, 0.5f, 0f, "ActionStart", gameObject);
	}
	
	void InvisibleUIForSetting()
	{
		// Slides the panel off screen, then UIGameSetting rebuilds the choices.
		ITweenMoveTo(uiItemBack, trans_uiOutGame.position, 0.5f, 0f, "UIGameSetting", gameObject);
	}
	
	void InvisibleUI()
	{
		ITweenMoveTo(uiItemBack, trans_uiOutGame.position, 0.5f, 0f);
	}

	
	void StartCheckEndGame()
	{
		StartCoroutine("CheckEndGame");
	}
	
	IEnumerator CheckEndGame()
	{
		// Yields once before the round switch runs.
		yield return new WaitForSeconds(0f);

		ticoCousin[gameState].transform.position = ticoCousinEndPos.position;
		
		guide_zig.SetActive(false);
		gameState++;
		
		isPlayDragscene = false;
		
		// After the fourth round (gameState 4) input is locked and the end action runs.
		if(gameState-MaxGameNum >= 0)
		{
			bActionStart = false;
			endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			// Otherwise the indexed actors move to their next entry, and every item is re-enabled
			// and reset before the next character walks in.
			waitActionItem.SendMessage("AddIndex_Show");
			quizActionItem.SendMessage("AddIndex_Show");
			successActionItem.SendMessage("AddIndex_Show");
			
			for(int i=0;i<uiItem.Length;i++)
			{
				uiItem[i].SetActive(true);
				uiItem[i].SendMessage("ReInit");
			}
			
			ShowTicoCousin();
		}
	}
	
	void EnableTouch()
	{
		bActionStart = true;
	}
	
	void SelectItem(GameObject obj)
	{
		// Turns off the waiting effect on all three displayed items.
		for(int i = 0;i<3;i++)
		{
			uiItemForDisplay[i].transform.FindChild("Pritevio_Touch_Wait_eff_small").gameObject.SetActive(false);
		}

		
		dimWall.SetActive(true);
		
		uiImageBack.SetActive(false);
		
		guide_2_game.SetActive(true);
		
		// Marks the chosen slot as drawn so ReTouchGame leaves its waiting effect off.
		for(int i=0; i<uiItemForDisplay.Length; i++)
		{
			if(uiItemForDisplay[i] == target)
			{
				selectedItemNum = i;
				
				uiItemForDisplay[selectedItemNum].GetComponent<UIItemController_130_c3>().isAlreadyDraw = true;
			}
		}
		
		// The bubble starts at the touched item and grows threefold over 1 s while moving to
		// trans_bubbleGame, then calls ActionStart.
		bubbleGameTarget.transform.position = obj.transform.position;
		
		InvisibleUIBubble(target);
		
		target.SetActive(false);
		
		ITweenMoveTo(bubbleGameTarget, trans_bubbleGame.position, 1f, 0f, "ActionStart", gameObject);
		ITweenScaleUpTo(bubbleGameTarget, 3f, 1f, 0f);
		
	}
	
	void ObjectTouch(GameObject obj)
	{
		obj.SendMessage("TouchBubble");
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
	{
		iTween.MoveTo(v_obj, 
			iTween.Hash("position", v_pos, 
			"time", v_time, 
			"delay", v_delay, 
			"easeType", iTween.EaseType.linear 
			)
		);  
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
	{
		iTween.MoveTo(v_obj, 
			iTween.Hash("position", v_pos, 
			"time", v_time, 
			"delay", v_delay, 
			"easeType", iTween.EaseType.linear, 
			"oncomplete",v_fName,
			"oncompletetarget",v_fTarget
			)
		);  
	}
	

	
	/// <summary>
	/// The target is relative to the current local scale; a scale of (1,1,1) with v_scale 3 becomes
	/// (3,3,3). ITweenScaleDownTo divides the same way.
	/// </summary>
	public void ITweenScaleUpTo(GameObject v_obj, float v_scale, float v_time, float v_delay)
	{
		iTween.ScaleTo(v_obj, iTween.Hash("scale", new Vector3(v_obj.transform.localScale.x*v_scale, 
			v_obj.transform.localScale.y*v_scale, 
			v_obj.transform.localScale.z*v_scale), 
			"time", v_time, 
			"delay", v_delay));
	}
	
	public void ITweenScaleDownTo(GameObject v_obj, float v_scale, float v_time, float v_delay)
	{
		iTween.ScaleTo(v_obj, iTween.Hash("scale", new Vector3(v_obj.transform.localScale.x/v_scale, 
			v_obj.transform.localScale.y/v_scale, 
			v_obj.transform.localScale.z/v_scale), 
			"time", v_time, 
			"delay", v_delay));
	}
	
	void UIGameSetting()
	{
		// Splits uiItem into the answer at index gameState and the others; with five items and
		// gameState 1, the wrong list gets items 0, 2, 3 and 4.
		int shuffleArrayNum = 0;
		for(int i=0; i<uiItem.Length; i++)
		{
			if(i != gameState)
			{
				uiItemForShuffle[shuffleArrayNum] = uiItem[i];
				
				shuffleArrayNum++;
			}
			else
			{
				uiItemAnswer = uiItem[gameState];
			}
		}
		
		ShuffleArray(uiItemForShuffle);
		
		// Random.Range with int bounds gives 0, 1 or 2; with randNum 1 the display is [wrong0,
		// answer, wrong1].
		int randNum = Random.Range(0, 3);
		rightItemNum = randNum;
		
		uiItemForDisplay[rightItemNum] = uiItemAnswer;
		switch(randNum)
		{
			case 0:
				uiItemForDisplay[1] = uiItemForShuffle[0];
				uiItemForDisplay[2] = uiItemForShuffle[1];
			break;
			
			case 1:
				uiItemForDisplay[0] = uiItemForShuffle[0];
				uiItemForDisplay[2] = uiItemForShuffle[1];
			break;
			
			case 2:
				uiItemForDisplay[0] = uiItemForShuffle[0];
				uiItemForDisplay[1] = uiItemForShuffle[1];
			break;
			
			default:
			break;
		}
		
		for(int i=0; i<uiItemForDisplay.Length; i++)
		{
			// Moves each displayed item to its slot position before the panel slides in.
			uiItemForDisplay[i].transform.position = uiItemTrans[i].position;
		}
		
		ShowUI();
		
	}
	
	void ShuffleArray(GameObject[] shuffleArray)
	{
		GameObject[] tempArray = new GameObject[shuffleArray.Length];
		tempArray = shuffleArray;
		// Each position is swapped with a random index from 0 to Length-2, since the int
		// Random.Range excludes its upper bound; the swaps act on the passed array itself.
		for(int i=0;i<tempArray.Length;i++)
		{
			GameObject gameObj = tempArray[i];
			int randNum = Random.Range(0, tempArray.Length-1);
			
			tempArray[i] = tempArray[randNum];
			tempArray[randNum] = gameObj;
		}
		
		for(int i=0;i<shuffleArray.Length;i++)
		{
			shuffleArray[i] = tempArray[i];
		}
	}
	
	void ShowUIBubble(GameObject obj)
	{
		// Only children tagged IncludeActor are toggled, together with the object's own collider.
		for(int i=0; i<obj.transform.childCount; i++)
		{
			if(obj.transform.GetChild(i).tag == "IncludeActor")
			{
				obj.transform.GetChild(i).gameObject.SetActive(true);
			}
		}
		
		obj.collider.enabled = true;
		
	}
	
	void InvisibleUIBubble(GameObject obj)
	{
		for(int i=0; i<obj.transform.childCount; i++)
		{
			if(obj.transform.GetChild(i).tag == "IncludeActor")
			{
				obj.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
		
		obj.collider.enabled = false;
	}
	
	void ShowBubbleGameItem(GameObject obj)
	{
		for(int i=0; i<obj.transform.childCount; i++)
		{
			if(obj.transform.GetChild(i).tag == "MiniGameItem")
			{
				obj.transform.GetChild(i).gameObject.SetActive(true);
			}
		}
	}
	
	
	void CountUp()
	{
		Debug.Log("CountUp - drawCount : " + drawCount);
		
		drawCount++;
		
		// The third call (drawCount 3) ends the mini-game; the pick is right when target is this
		// round's uiItem[gameState].
		if(drawCount > 2)
		{		
			isPlayDragscene = false;
			dragScene.SendMessage("EndCutscene");
			
			effBoom.SetActive(false);
			
			drawState = false;
			
			drawCount = 0;
			
			if(target == uiItem[gameState])
			{
				uiImageBack.SetActive(false);
				
				bActionStart = false;
				
				SuccessGame();
				
				successActionItem.SendMessage("ActionStart");
				
				dimWall.SetActive(false);
			}
			else
			{
				failActionItem.SendMessage("ActionStart");
				
				// A wrong pick plays the fail action and shakes the bubble.
				bubbleGameTarget.SendMessage("OnEnableShake");
			}

		}
	}
	
	void ReTouchGame()
	{
		// Undoes a wrong pick: the bubble shrinks back by 3 at once and hides, and the item
		// returns to the panel.
		ITweenScaleDownTo(bubbleGameTarget, 3f, 0f, 0f);
		bubbleGameTarget.SetActive(false);
		
		target.SetActive(true);
		
		uiImageBack.SetActive(true);
		
		uiItemForDisplay[selectedItemNum].SetActive(true);
		
		for(int i = 0;i<3;i++)
		{
			// Waiting effects show only on items not yet tried, pointing the player to the
			// remaining choices.
			if(!uiItemForDisplay[i].GetComponent<UIItemController_130_c3>().isAlreadyDraw)
			{
				uiItemForDisplay[i].transform.FindChild("Pritevio_Touch_Wait_eff_small").gameObject.SetActive(true);
			}
			else
			{
				uiItemForDisplay[i].transform.FindChild("Pritevio_Touch_Wait_eff_small").gameObject.SetActive(false);
			}
		}

		dimWall.SetActive(false);
	}
	
	void SuccessGame()
	{
		InvisibleUI();
		
		// Timeline: the move runs from 0.5 s to 2.0 s, the scale rises 1.2x in the first 0.5 s and
		// falls back in the next 0.5 s, and at 1.5 s it drops by 3. Each target is computed from
		// the scale at call time.
		ITweenMoveTo(bubbleGameTarget, uiItemTrans_Down.position, 1.5f, 0.5f);
		ITweenScaleUpTo(bubbleGameTarget, 1.2f, 0.5f, 0f);
		ITweenScaleDownTo(bubbleGameTarget, 1.2f, 0.5f, 0.5f);
		
		ITweenScaleDownTo(bubbleGameTarget, 3f, 0f, 1.5f);
	}
	
	void ShowSuccessFx()
	{
		GameObject cloneSuccessEff;
		// The template is cloned under the same parent and at the same position, so it stays
		// available for later successes.
		cloneSuccessEff = Instantiate(successEff) as GameObject;
		cloneSuccessEff.transform.parent = successEff.transform.parent;
		cloneSuccessEff.SetActive(true);
		
		cloneSuccessEff.transform.position = successEff.transform.position;
	}
}
