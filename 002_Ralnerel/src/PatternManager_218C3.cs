/*
 * Runs a three-stage skewer game. In stages 1 and 2, each stage builds a skewer that carries a
 * fixed ingredient pattern twice plus three hidden guide slots, and plays an intro one step at a
 * time through ingredientsDialog_player. The player then touches panel items whose names must
 * match the pattern in order, and each match slides a new ingredient into the next guide slot. In
 * stage 3 the player places eight ingredients of any kind on a free skewer. Game_count (the stage)
 * and Game_Index (progress within it) are shared by all handlers, and delayAfterClearStep chains
 * each cleared stage into the next through StartGame, ending with a camera move and a renderer
 * swap on all three skewers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PatternManager_218C3 : myTouchController
{
	//정답 배열
	public int[] Pattern_AAB;
	public int[] Pattern_ABB;
	//검산용 table
	int[] Table_AAB;
	int[] Table_ABB;

	//스테이지에 사용할 이미지들 배열로 관리
	public GameObject Obj_GameBase;
	//게임에 사용할 오브젝트
	public GameObject Obj_Skewer;
	public GameObject[] Obj_ingredients;
	public GameObject Obj_Guide;
	public GameObject[] UI_Panal;

	public Transform Pos_SkewerStartPos;
	public Transform Pos_SkewerEndPos;
	public Transform Pos_IngredientStartPos;
	public Transform Pos_FreeIngredientStartPos;
	public Transform Pos_UIStartPos;
	public Transform[] Pos_SkewerClear;
	public Transform Pos_PanalClear;
	//게임에 사용할 다이얼로그
	public GameObject[] Dialog_ingredients;		//재료 설명 다이얼로그
	public GameObject[] Dialog_GuideComplete;	//재료 드래그 안내 설명
	public GameObject[] Dialog_Success;			//게임 성곤 다이얼로그 리스트
	public GameObject[] Dialog_Fail;			//게임 실패 다이얼로그 리스트
	public GameObject Dialog_Complete;			//게임완료 다이얼로그
	public GameObject Dialog_Welldon;			//꼬치완성 설명 다이얼로그
	//다이얼로그 컨트롤용 변수
	int DialogLoopCounter;					//루프 카운터
	/// <summary>
	/// While false, ingredientsDialog_player returns at once; StartGame sets it and PopUpUIPanl
	/// clears it, so the intro stops once the panel appears.
	/// </summary>
	bool dialogSwitch = true;

	//자동생성될 요소들
	GameObject SkewerAAB;
	GameObject SkewerABB;
	GameObject SkewerUser;
	GameObject curTarget;		//성공시 퇴장할 스캐도

	GameObject[] tempObj;

	//게임 컨트롤 관련
	int Game_count;				//게임 스테이지
	/// <summary>
	/// In stages 1 and 2 it counts correct picks (0 to 3) and selects guide slot 6 + Game_Index; in
	/// stage 3 it is the slot for the next free placement.
	/// </summary>
	int Game_Index;				//정답 일치 여부 카운트
	/// <summary>
	/// Nine slots: in stages 1 and 2, slots 0-2 and 3-5 both hold the pattern and slots 6-8 hold
	/// guides that are swapped for the player's picks; in stage 3 it starts empty and fills from
	/// slot 0.
	/// </summary>
	GameObject[] ingredients;

	public GameObject AfterCamera;

	//Sounds
	public AudioSource Snd_UiPop;
	public AudioSource Snd_UiTouch;
	public AudioSource Snd_Ripen;
	public AudioSource Snd_CameraMoving;
	public AudioSource Snd_Panpare;
	public AudioSource Snd_Fail;
	public AudioSource Snd_SkewerIn;

	public GameObject WelldonEff;
	public GameObject Eff_GameClear;
		
	/// <summary>
	/// The answer patterns must exist before any stage reads them.
	/// </summary>
	void Start() { CreatePattern(); }
	//이미지 다이얼로그 안내 게임 시작
	void StartGame() { dialogSwitch = true; touchEnable = false; GameSetting(); }
	//이미지 순서에 맞게 설명타이밍 조율
	//ingreidiants player
	void ingredientsDialog_player()
	{
		// Each call handles one intro step: it opens the dialog for the pattern entry after 0.8 s
		// and pops the matching skewer ingredient to 1.25 times its scale. Steps 3-5 reuse pattern
		// entries 0-2 because slots 3-5 repeat the pattern; for example, step 4 in stage 2 uses
		// Pattern_ABB[1], which is 5.
		Debug.Log("ingredientsDialog_player timing");
		if (!dialogSwitch)
			return;

		if (DialogLoopCounter < 6)
		{
			int tempCount = 0;
			if (DialogLoopCounter >= 3)
			{
				//다이얼로그 검색을 돕도록 보정해준다.
				tempCount = -3;
			}

			if (Game_count == 1)
			{
				StartCoroutine(delayPlay(Pattern_AAB[DialogLoopCounter + tempCount]));
			}
			else if (Game_count == 2)
			{
				StartCoroutine(delayPlay(Pattern_ABB[DialogLoopCounter + tempCount]));
			}

			//크기변경 튜닝 완료
			iTween.ScaleTo(ingredients[DialogLoopCounter], iTween.Hash(
				"x", ingredients[DialogLoopCounter].transform.localScale.x * 1.25f,
												"y", ingredients[DialogLoopCounter].transform.localScale.y * 1.25f,
												"z", ingredients[DialogLoopCounter].transform.localScale.z * 1.25f,
								   				"time", 0.5f,
												"delay", 0.5f,
												"looptype", iTween.LoopType.none,
												"easeType", iTween.EaseType.easeOutBack,
												"oncomplete", "returnOriginScale",
												"oncompletetarget", this.gameObject,
												"oncompleteparams", ingredients[DialogLoopCounter]));

			DialogLoopCounter++;
		}
		else
		{
			Debug.Log(Game_count);
			// Game_count - 1 selects the dialog, so a call before the first GameSetting would use
			// index -1.
			Dialog_GuideComplete[Game_count - 1].SetActive(true);
		}
	}

	/// <summary>
	/// The dialog opens after 0.8 s, which comes after the 0.5 s scale-up delay in
	/// ingredientsDialog_player has begun.
	/// </summary>
	IEnumerator delayPlay(int index)
	{
		yield return new WaitForSeconds(0.8f);
		Dialog_ingredients[index].SetActive(true);
	}

	/// <summary>
	/// Called by iTween when the intro pop ends; it eases to a fixed 0.89 rather than to the scale
	/// before the pop, so repeated pops do not build on each other.
	/// </summary>
	void returnOriginScale(GameObject obj)
	{
		iTween.ScaleTo(obj, iTween.Hash("x", 0.89f, 
										"y", 0.89f,
										"z", 0.89f,
										"time", 0.2f,
										"delay", 0.0f,
										"looptype", iTween.LoopType.none,
										"easeType", iTween.EaseType.linear));
	}
	//점차 등장하는 UIPanal
	void PopUpUIPanl()
	{
		// Resetting the counter and the switch ends the intro, so later calls to
		// ingredientsDialog_player return until StartGame runs again.
		DialogLoopCounter = 0;
		dialogSwitch = false;
		Snd_UiPop.Play();

		iTween.MoveTo(UI_Panal[(Game_count - 1)], iTween.Hash(
		"position", Pos_UIStartPos.transform.position,
		"time", 0.5f,
		"delay", 0.0f,
		"looptype", iTween.LoopType.none,
		"easeType", iTween.EaseType.easeOutBack));

		// Reveals the guide for the next correct slot; in stage 3 the array has just been
		// allocated, so this slot is null and is skipped.
		if(ingredients[6+Game_Index] != null)
		{
			ingredients[6+Game_Index].SetActive(true);
			ingredients[6+Game_Index].transform.GetChild(0).gameObject.SetActive(true);
		}

		// Restarts the pulsing of this stage's panel items, which also turns touch back on after
		// about 0.8 s.
		UIObj_LoopAction(Game_count - 1);
	}

	//stage setting
	void GameSetting()
	{
		// The increment decides which branch runs, so a fourth call builds nothing.
		Game_count++;		//stage Index
		Game_Index = 0;

		//스테이지 선언
		if (Game_count == 1)
		{
			//스테이지 꼬치 생성			
			SkewerAAB = Instantiate(Obj_Skewer) as GameObject;
			SkewerAAB.name = Obj_Skewer.name;
			SkewerAAB.transform.parent = Obj_GameBase.transform;
			SkewerAAB.transform.position = Pos_SkewerStartPos.transform.position;

			IngredientStartPos_Setting(Pattern_AAB);
		}
		else if (Game_count == 2)
		{
			//스테이지 꼬치 생성
			SkewerABB = Instantiate(Obj_Skewer) as GameObject;
			SkewerABB.name = Obj_Skewer.name;
			SkewerABB.transform.parent = Obj_GameBase.transform;
			SkewerABB.transform.position = Pos_SkewerStartPos.transform.position;

			IngredientStartPos_Setting(Pattern_ABB);
		}
		else if (Game_count == 3)
		{
			// Stage 3 starts with nine empty slots that ObjectAction_Free fills in order.
			ingredients = new GameObject[9];
			SkewerUser = Instantiate(Obj_Skewer) as GameObject;
			SkewerUser.name = Obj_Skewer.name;
			SkewerUser.transform.parent = Obj_GameBase.transform;
			SkewerUser.transform.position = Pos_SkewerStartPos.transform.position;

			FreeSkewer_Setting();
		}
	}

	//정답 배열 랜덤 생성
	void CreatePattern()
	{
		// Both patterns are fixed: stage 1 expects 2, 2, 3 and stage 2 expects 8, 5, 5, as indices
		// into Obj_ingredients and Dialog_ingredients.
		Pattern_AAB = new int[3];
		Pattern_ABB = new int[3];

		Table_AAB = new int[] { 4, 1, 2, 3, 0 };
		Table_ABB = new int[] { 5, 6, 7, 8, 9 };

		RandomSorting(Table_AAB);
		RandomSorting(Table_ABB);

		Pattern_AAB[0] = 2;
		Pattern_AAB[1] = 2;
		Pattern_AAB[2] = 3;

		Pattern_ABB[0] = 8;
		Pattern_ABB[1] = 5;
		Pattern_ABB[2] = 5;
	}

	void FreeSkewer_Setting()
	{
		// Unlike stages 1 and 2 there is no intro: the stage-3 guide dialog and the panel appear
		// at once while the skewer slides in.
		iTween.MoveTo(SkewerUser, iTween.Hash("x", Pos_SkewerEndPos.position.x,
															"speed", 0.5f,
															"delay", 0.5f,
															"looptype", iTween.LoopType.none,
															"easeType", iTween.EaseType.easeOutSine));

		Dialog_GuideComplete[2].SetActive(true);
		PopUpUIPanl();
	}

	//영입 재료들 시작 위치 설정 및 생성
	void IngredientStartPos_Setting(int[] pattern)
	{
		// GameSetting calls this only in stages 1 and 2, so this block runs on each of its calls.
		if (Game_count != 3)
		{
			ingredients = new GameObject[9];
			for (int i = 0; i < 9; i++)
			{
				if (i < 3)
				{
					// Each ingredient is named with its index so that touchRelease and
					// ObjectAction_Currect can compare and parse the name.
					ingredients[i] = Instantiate(Obj_ingredients[pattern[i]]) as GameObject;
					ingredients[i].name = pattern[i].ToString();
					ingredients[i].transform.position = Obj_ingredients[pattern[i]].transform.position;
				}
				else if (i >= 6)
				{
					// A guide copies the box collider size of the ingredient three slots earlier,
					// so the layout below gives it the same width as the pattern item it stands
					// for.
					ingredients[i] = Instantiate(Obj_Guide) as GameObject;
					ingredients[i].transform.position = Obj_Guide.transform.position;
					ingredients[i].GetComponent<BoxCollider>().size = ingredients[i - 3].GetComponent<BoxCollider>().size;
				}
				else
				{
					ingredients[i] = Instantiate(Obj_ingredients[pattern[(i - 3)]]) as GameObject;
					ingredients[i].name = pattern[(i - 3)].ToString();
					ingredients[i].transform.position = Obj_ingredients[pattern[(i - 3)]].transform.position;
				}

				//sync
				if (Game_count == 1)
				{
					ingredients[i].transform.parent = SkewerAAB.transform;
				}
				else if (Game_count == 2)
				{
					ingredients[i].transform.parent = SkewerABB.transform;
				}
			}

			// Lays the slots edge to edge along x: each centre is the previous centre plus half of
			// each width. For example, a previous item at x = 0 with width 2 and a next item of
			// width 1 puts the next one at 0 + 1 + 0.5 = 1.5.
			ingredients[0].transform.position = Pos_IngredientStartPos.position;
			for (int i = 1; i < 9; i++)
			{
				Vector3 result = new Vector3(ingredients[i - 1].transform.position.x + (ingredients[i - 1].collider.bounds.size.x / 2) + (ingredients[i].collider.bounds.size.x / 2), ingredients[i - 1].transform.position.y, ingredients[i - 1].transform.position.z);
				ingredients[i].transform.position = result;
			}

			//guid off
			for (int i = 1; i < 9; i++)
			{
				// Guides are hidden only after the layout pass has used their collider bounds.
				if (i >= 6)
				{
					ingredients[i].SetActive(false);
				}
			}
		}

		GameObject tempSkewer = new GameObject();
		if (Game_count == 1)
		{
			tempSkewer = SkewerAAB;
		}
		else if (Game_count == 2)
		{
			tempSkewer = SkewerABB;
		}

		// The skewer, with every ingredient parented to it, slides to the end x at speed 0.5 after
		// a 0.5 s delay.
		iTween.MoveTo(tempSkewer, iTween.Hash("x", Pos_SkewerEndPos.position.x,
									   													"speed", 0.5f,
									   													"delay", 0.5f,
									   													"looptype", iTween.LoopType.none,
									   													"easeType", iTween.EaseType.easeOutSine));

		tempSkewer = null;
	}

	/// <summary>
	/// Stopping any running tween and resetting the scale to 1 before the elastic grow keeps a
	/// pulse in progress from leaving the item at an odd size.
	/// </summary>
	public override void touchBegan(GameObject touchTarget)
	{
		if (touchTarget != null)
		{
			iTween.Stop(touchTarget);
			touchTarget.transform.localScale = new Vector3(1, 1, 1);

			iTween.ScaleTo(touchTarget, iTween.Hash("x", 1.25f,
															 "y", 1.25f,
															 "z", 1.25f,
															 "time", 0.5f,
															 "delay", 0,
															 "easeType", iTween.EaseType.easeOutElastic,
															 "looptype", iTween.LoopType.none));

		}
	}

	/// <summary>
	/// Shrinks the item back to 1, and on completion UIObj_LoopAction restarts the pulse of the
	/// current stage's panel; the answer check follows.
	/// </summary>
	public override void touchRelease(GameObject touchTarget)
	{
		if (touchTarget != null)
		{
			iTween.Stop(touchTarget);
			iTween.ScaleTo(touchTarget, iTween.Hash("x", 1f,
															 "y", 1f,
															 "z", 1f,
															 "time", 0.5f,
															 "delay", 0,
															 "easeType", iTween.EaseType.linear,
															 "looptype", iTween.LoopType.none,
															 "oncomplete", "UIObj_LoopAction",
															 "oncompletetarget", this.gameObject,
															 "oncompleteparams", Game_count-1));

			// Stage 1: with the expected 2, 2, 3, touching an item named 2 twice and then one
			// named 3 clears the stage.
			if (Game_count == 1 && Game_Index < 3)
			{
				if (touchTarget.name.Equals(Pattern_AAB[Game_Index].ToString()))
				{
					if (Game_Index < 3)
					{
						ObjectAction_Currect(touchTarget.name);
						Dialog_ingredients[int.Parse(touchTarget.name)].SetActive(true);
						Snd_UiTouch.Play();
						// The third match (Game_Index 2) starts the clear sequence and locks
						// touch; ObjectAction_Currect has already run, because it reads Game_Index
						// before the increment below.
						if (Game_Index == 2)
						{
							Debug.Log("Clear");
							StartCoroutine(delayAfterClearStep());
							touchEnable = false;
						}
						Game_Index++;
					}
				}
				else
				{
					// Random.Range with int arguments excludes the upper bound, so Dialog_Fail[0]
					// or Dialog_Fail[1] opens.
					int tempIndex = Random.Range(0, 2);
					Dialog_Fail[tempIndex].SetActive(true);
					Snd_Fail.Play();
				}
			}
			else if (Game_count == 2 && Game_Index < 3)
			{
				// Same check against Pattern_ABB, without the touch sound on a match.
				if (touchTarget.name.Equals(Pattern_ABB[Game_Index].ToString()))
				{
					if (Game_Index < 3)
					{
						ObjectAction_Currect(touchTarget.name);
						Dialog_ingredients[int.Parse(touchTarget.name)].SetActive(true);

						if (Game_Index == 2)
						{
							Debug.Log("Clear");
							StartCoroutine(delayAfterClearStep());
							touchEnable = false;
						}

						Game_Index++;
					}
				}
				else
				{
					int tempIndex = Random.Range(0, 2);
					Dialog_Fail[tempIndex].SetActive(true);
					Snd_Fail.Play();
				}
			}
			else if (Game_count == 3 && Game_Index < 9)
			{
				// Stage 3 accepts any item and places it at slot Game_Index; the eighth placement
				// (Game_Index 7) clears the stage and leaves slot 8 empty.
				if (Game_Index < 9)
				{
					if (Game_Index < 9)
					{
						ObjectAction_Free(touchTarget.name);
						Dialog_ingredients[int.Parse(touchTarget.name)].SetActive(true);
						Snd_UiTouch.Play();

						if (Game_Index == 7)
						{
							Debug.Log("Clear");
							StartCoroutine(delayAfterClearStep());
							touchEnable = false;
						}

						Game_Index++;
					}   
				}
			}
		}
	}

	/// <summary>
	/// Cancels the tweens on every child of the stage's panel and resets each child to scale 1, so
	/// the restarted pulse begins from a known size.
	/// </summary>
	void UIObj_LoopAction(int Index)
	{
		foreach (Transform t in UI_Panal[Index].transform)
		{
			iTween.Stop(t.gameObject);
			t.localScale = new Vector3(1, 1, 1);
		}


		StartCoroutine(delayAfterLoopAction(Index));
	}

	IEnumerator delayAfterLoopAction(int index)
	{
		// After 0.3 s each child pulses between its current scale and 1.15 without end, and touch
		// turns on 0.5 s later.
		yield return new WaitForSeconds(0.3f);
		foreach (Transform t in UI_Panal[index].transform)
		{
			GameObject child = t.gameObject;

			iTween.ScaleTo(child, iTween.Hash("x", 1.15f,
															   "y", 1.15f,
															   "z", 1.15f,
															   "time", 0.3f,
															   "delay", 0,
															   "easeType", iTween.EaseType.linear,
															   "looptype", iTween.LoopType.pingPong));
		}

		yield return new WaitForSeconds(0.5f);
		touchEnable = true;
	}

	/// <summary>
	/// After a stage clear: 1 s later the success dialog opens, and 0.5 s after that the skewer and
	/// panel move to their clear positions, followed by either the next stage or the ending.
	/// </summary>
	IEnumerator delayAfterClearStep()
	{
		yield return new WaitForSeconds(1.0f);
		Dialog_Success[(Game_count - 1)].SetActive(true);

		yield return new WaitForSeconds(0.5f);
		if (Game_count == 1)
		{
			curTarget = SkewerAAB;
		}
		else if (Game_count == 2)
		{
			curTarget = SkewerABB;
		}
		else if (Game_count == 3)
		{
			curTarget = SkewerUser;
		}

		Snd_UiPop.Play();

		iTween.MoveTo(curTarget, iTween.Hash(
		"position", Pos_SkewerClear[(Game_count - 1)].position,
		"time", 0.5f,
		"delay", 0.1f,
		"looptype", iTween.LoopType.none,
		"easeType", iTween.EaseType.easeOutSine));

		iTween.MoveTo(UI_Panal[(Game_count - 1)], iTween.Hash(
		"position", Pos_PanalClear.position,
		"time", 0.5f,
		"delay", 0.1f,
		"looptype", iTween.LoopType.none,
		"easeType", iTween.EaseType.easeOutSine));

		if(Game_count != 3)
		{
			// Stages 1 and 2: the next stage is built after 1 s, and 1 s later the first intro
			// step of the new stage runs.
			yield return new WaitForSeconds(1.0f);
			StartGame();
			yield return new WaitForSeconds(1.0f);
			ingredientsDialog_player();
		}
		else
		{
			yield return new WaitForSeconds(2.0f);
			Snd_CameraMoving.Play();
			iTween.MoveTo(Camera.main.camera.gameObject, iTween.Hash(
			"position", AfterCamera.transform.position,
			"time", 1.5f,
			"delay", 0.1f,
			"looptype", iTween.LoopType.none,
			"easeType", iTween.EaseType.easeOutSine));
	
			// Transform.Rotate is relative, so this turn about x adds to the camera's current
			// rotation and takes effect at once while the move tween runs.
			Camera.main.camera.gameObject.transform.Rotate(331.4623f, 0, 0);

			yield return new WaitForSeconds(1.0f);
			Dialog_Complete.SetActive(true);

			yield return new WaitForSeconds(0.5f);
			Snd_Ripen.Play();

			yield return new WaitForSeconds(4.0f);
			ClearWelldonAction();
			WelldonEff.SetActive(true);

			Snd_Ripen.Stop();
			yield return new WaitForSeconds(0.5f);
			// Counting from the stage-3 clear, the fanfare comes 1 + 0.5 + 2 + 1 + 0.5 + 4 + 0.5 =
			// 9.5 s later.
			Eff_GameClear.SetActive(true);
			Snd_Panpare.Play();
		}
	}

    /// <summary>
    /// Flips the enabled state of every renderer on the grandchildren of all three skewers, so the
    /// shown and hidden children of each ingredient trade places. All three skewers must exist,
    /// which is the case only after stage 3 has been set up.
    /// </summary>
    void ClearWelldonAction()
    {
        foreach (Transform child in SkewerAAB.transform)
        {
            for (int i = 0; i < child.childCount; i++)
           	 {
	            if (child.GetChild(i).renderer.enabled)
	                child.GetChild(i).renderer.enabled = false;
	           	else
	                child.GetChild(i).renderer.enabled = true;
	        }
        }

        foreach (Transform child in SkewerABB.transform)
        {
            for (int i = 0; i < child.childCount; i++)
            {
                if (child.GetChild(i).renderer.enabled)
                    child.GetChild(i).renderer.enabled = false;
                else
                    child.GetChild(i).renderer.enabled = true;
            }
        }

        foreach (Transform child in SkewerUser.transform)
        {
            for (int i = 0; i < child.childCount; i++)
            {
                if (child.GetChild(i).renderer.enabled)
                    child.GetChild(i).renderer.enabled = false;
                else
                    child.GetChild(i).renderer.enabled = true;
            }
        }

        Dialog_Welldon.SetActive(true);

    }

	/// <summary>
	/// Replaces the guide at slot 6 + Game_Index with a new copy of the chosen ingredient and
	/// slides it in after slot 5 + Game_Index; touch stays off until targetRemover starts
	/// delayAfterTouchEnable.
	/// </summary>
	void ObjectAction_Currect(string targetName)
	{
		touchEnable = false;
		int target = int.Parse(targetName);

		int tempIndex;
		// The next guide slot, capped at 8: Game_Index 0 gives 7, 1 gives 8 and 2 gives 8.
		if (6 + Game_Index + 1 <= 8)
			tempIndex = (6 + Game_Index + 1);
		else
			tempIndex = 8;

		Debug.Log("tempIndex" + tempIndex);
		// Captured before the slot is overwritten below, so on the third pick it still refers to
		// the old guide at slot 8.
		GameObject tempTarget = ingredients[tempIndex];
		ingredients[(6 + Game_Index)].gameObject.SetActive(false);
		ingredients[(6 + Game_Index)] = Instantiate(Obj_ingredients[target]) as GameObject;
		ingredients[(6 + Game_Index)].transform.position = Obj_ingredients[target].transform.position;

		// The target x follows the same edge-to-edge rule as the initial layout, measured from the
		// slot before; for the first pick that is slot 5, the end of the second pattern row.
		Vector3 result = new Vector3(ingredients[(6 + Game_Index) - 1].transform.position.x + (ingredients[(6 + Game_Index) - 1].collider.bounds.size.x / 2) + (ingredients[(6 + Game_Index)].collider.bounds.size.x / 2), ingredients[(6 + Game_Index) - 1].transform.position.y, ingredients[(6 + Game_Index) - 1].transform.position.z);

		StartCoroutine(delayAfterPlaySOund(Snd_SkewerIn));
		iTween.MoveTo(ingredients[(6 + Game_Index)], iTween.Hash(
		"x", result.x,
		"y", result.y,
		"speed", 0.5f,
		"delay", 0.1f,
		"looptype", iTween.LoopType.none,
		"easeType", iTween.EaseType.easeOutSine,
		"oncomplete", "targetRemover",
		"oncompletetarget", this.gameObject,
		"oncompleteparams", tempTarget));

		// Parenting the new ingredient to the stage skewer makes it leave with the skewer in
		// delayAfterClearStep.
		if (Game_count == 1)
		{
			ingredients[6 + Game_Index].transform.parent = SkewerAAB.transform;
		}
		else if (Game_count == 2)
		{
			ingredients[6 + Game_Index].transform.parent = SkewerABB.transform;
		}
	}
	/// <summary>
	/// The 0.25 s delay makes the clip play during the slide.
	/// </summary>
	IEnumerator delayAfterPlaySOund(AudioSource target)
	{
		yield return new WaitForSeconds(0.25f);
		target.Play();
	}

	/// <summary>
	/// Spawns the chosen ingredient on the user skewer at slot Game_Index; the first one goes to
	/// Pos_FreeIngredientStartPos and each later one sits edge to edge after the previous slot.
	/// </summary>
	void ObjectAction_Free(string targetName)
	{
		touchEnable = false;
		int target = int.Parse(targetName);
		Debug.Log(targetName);

		ingredients[Game_Index] = Instantiate(Obj_ingredients[target]) as GameObject;
		ingredients[Game_Index].transform.position = Obj_ingredients[target].transform.position;
		ingredients[Game_Index].transform.parent = SkewerUser.transform;

		Vector3 result;
		if (Game_Index == 0)
		{
			result = Pos_FreeIngredientStartPos.position;
		}
		else
		{
			result = new Vector3(ingredients[(Game_Index - 1)].transform.position.x + (ingredients[(Game_Index - 1)].collider.bounds.size.x / 2) + (ingredients[Game_Index].collider.bounds.size.x / 2), ingredients[Game_Index - 1].transform.position.y, ingredients[Game_Index - 1].transform.position.z);
		}

		// Only x is tweened, so y and z stay at the prefab's position.
		iTween.MoveTo(ingredients[Game_Index], iTween.Hash("x", result.x,
															"time", 0.5f,
															"delay", 0.1f,
															"looptype", iTween.LoopType.none,
															"easeType", iTween.EaseType.easeOutSine,
															"oncomplete", "enableTouch"));
	}

	void enableTouch()
	{
		StartCoroutine("delayAfterTouchEnable");
	}

	/// <summary>
	/// Runs after touchRelease has incremented Game_Index, so the test passes after the first two
	/// picks (8 and 9 are at most 9) and fails after the third (10), leaving no guide revealed
	/// after the last pick.
	/// </summary>
	void targetRemover(GameObject target)
	{
		if (6 + Game_Index + 1 <= 9)
		{
			target.SetActive(true);
			target.transform.GetChild(0).gameObject.SetActive(true);
		}
        
		StartCoroutine("delayAfterTouchEnable");
	}
	IEnumerator delayAfterTouchEnable()
	{
		yield return new WaitForSeconds(0.3f);
		touchEnable = true;
	}


	//on utils스크립트가 보이지 않아 추가
	public void RandomSorting(int[] ary)
	{
		for (int i = 0; i < ary.Length; i++)
		{
			int rand = Random.Range(0, i+1);
			int tmp = ary[i];
			ary[i] = ary[rand];
			ary[rand] = tmp;
		}
	}
}
