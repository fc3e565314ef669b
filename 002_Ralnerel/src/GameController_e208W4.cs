/*
 * Builds a grid of colored balls with letters attached, then runs a touch quiz over it. Awake
 * looks for an existing StateSender_e208W4. If one exists, arrayBall replays its stored layout and
 * records the answers in it; if none exists, a new one is created, the layout is randomized and
 * the answers go into that new sender. Touches are raycast from touchCam: a hit on a fail area
 * starts the fail sequence, and any other TouchAble hit starts the success sequence. Both
 * sequences block touch and stop the idle timer while they run, and four successes show the end
 * dialog.
 */
using UnityEngine;
using System.Collections;

public class GameController_e208W4 : MonoBehaviour {

	public Camera touchCam;
	public Camera UICam;

	public Transform[] ArrayPos;
	public SecondStepArray[] arrayobjs;
	public GameObject[] Obj_ColorBalls;
	public GameObject[] Obj_Chars;


	// 이동하는 오브젝트 그룹 
	public GameObject CloneObjGroup;

	public GameObject Eff_Touch;

	public Transform Pos_EventPos;
	public Transform Pos_ExitPos;

	int charSelectedIndex = 4;

	int[] countTable;

	GameObject[] tempObj;

	/// <summary>
	/// Gates Update: while false, touches are ignored and the idle timer does not advance. It
	/// starts false, so nothing responds until GameStart sets it.
	/// </summary>
	bool isTouchAble = false;


	public GameObject Eff_Currect;
	public GameObject[] Dialog_Currect;
	public GameObject[] Dialog_Fail;
	public GameObject Dialog_Wait;

	public AudioSource Snd_TouchSuccess;
	public AudioSource Snd_TouchFail;
	public AudioSource Snd_up;
	public AudioSource Snd_PutDown;

	// 기록용 
	public StateSender_e208W4 stateSender;
	/// <summary>
	/// Set only when Awake creates the sender itself. In that case stateSender stays null, and that
	/// null is what arrayBall checks to choose a random layout over the stored one.
	/// </summary>
	public StateSender_e208W4 tempStateSender;

	GameObject target;

	void Awake(){
		stateSender = FindObjectOfType<StateSender_e208W4>();

		if(stateSender == null)
		{
			GameObject senderObj = new GameObject();
			senderObj.name = "StateSender";
			tempStateSender = senderObj.AddComponent("StateSender_e208W4") as StateSender_e208W4;
		}
	}

	// Use this for initialization
	void Start () {
		arrayBall();
	}

	void GameStart()
	{
		isTouchAble = true;
		Eff_GuideHand.SetActive(true);

		timerStart();
	}
	// Update is called once per frame
	void Update () {
		if(!isTouchAble)
			return;

		if(Input.touchCount > 0) 
		{
			int i;
			// Only the first touch found in the Began or Ended phase is handled each frame; the
			// loop breaks after it, so several fingers still give one action per frame.
			for (i = 0; i < Input.touchCount; ++i) {
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began) {
					touchBegan(touch.position);
					break;
				}
				if(touch.phase == TouchPhase.Ended){
					touchRelease();
					break;
				}
			}
		}

		// Idle timer: stime grows while the timer runs, and each time it reaches waitTime,
		// Dialog_Wait is shown and stime restarts. With the default 15 s, the dialog is
		// reactivated every 15 s without a touch.
		if(!isStop)
		{
			stime += Time.deltaTime;
			if(stime >= waitTime)
			{
				Dialog_Wait.SetActive(true);
				stime = 0f;
			}
		}
	}

	void timerStart()
	{
		stime = 0f;
		isStop  = false;
	}
	void timerStop()
	{
		isStop  = true;
		stime = 0f;
	}

	void touchBegan(Vector3 position)
	{
		GameObject selectedObject = GetTouchObject(position);

		if(selectedObject != null)
		{
			if(selectedObject.name.Equals ("FailTouchArea"))
			{
				// Fail areas sit two levels below the object that moves, so the grandparent is
				// animated; success targets sit one level below, so their parent is used.
				GameObject trg_gameObj = selectedObject.transform.parent.parent.gameObject;

				StartCoroutine(Scheduler_TouchFail(trg_gameObj));
				Snd_TouchFail.Play();
			}
			else
			{
				// 터치한 부분에 이펙트를 붙인다 
				GameObject eff_clone = Instantiate(Eff_Touch) as GameObject;
				eff_clone.transform.parent = selectedObject.transform;

				// The touched object's world position is taken to screen space through touchCam,
				// then back into world space through UICam, so the effect appears over the object
				// in the UI camera's space.
				Vector3 forwardPositionFromCamera = touchCam.WorldToScreenPoint(selectedObject.transform.position);
				Vector3 UIPosition = UICam.ScreenToWorldPoint(forwardPositionFromCamera);


				eff_clone.transform.position = UIPosition;
				Snd_TouchSuccess.Play();

				if(!eff_clone.activeSelf)
					eff_clone.SetActive(true);

				GameObject trg_gameObj = selectedObject.transform.parent.gameObject;

				StartCoroutine(Scheduler_TouchSuccess(trg_gameObj, selectedObject));
			}
		}
	}

	void touchRelease()
	{

	}


	GameObject GetTouchObject(Vector3 position)
	{
		RaycastHit hit;
		GameObject selectedObject = null;
		Ray theRay = touchCam.ScreenPointToRay(position);
		// Only the nearest collider hit counts; if it is not tagged TouchAble, null is returned
		// even when a TouchAble object lies behind it.
		if (Physics.Raycast(theRay.origin, theRay.direction * 10,out hit )
		    &&  hit.collider.gameObject.tag.Equals("TouchAble"))
		{
			selectedObject = hit.collider.gameObject;
		}
		return selectedObject;
	}

	int currectCount = 0;

	public GameObject Dialog_End;
	public GameObject Eff_GuideHand;
	/// <summary>
	/// Success sequence: the target is lifted by 0.035, slid to Pos_EventPos, greeted with a copy
	/// of Eff_Currect and the dialog for its letter, then sent spinning toward Pos_ExitPos. About
	/// 5.5 s pass before touch is given back.
	/// </summary>
	IEnumerator Scheduler_TouchSuccess(GameObject rootObj, GameObject curTarget)
	{
		// 카운트 
		timerStop();
		Eff_GuideHand.SetActive(false);
		// Counted at the start, so the check at the end already includes this touch.
		currectCount++;
		isTouchAble = false;

		Snd_up.Play();
		// 프리팹을 맨위로 올린다 
		iTween.MoveBy(rootObj,
		              iTween.Hash("y",0.035f,
		            "time",0.5f,
		            "easetype", iTween.EaseType.easeInBack)
		            );

		yield return new WaitForSeconds(1.5f);
		// 옆으로 슬라이드 
		iTween.MoveTo(rootObj, iTween.Hash(
			"position", Pos_EventPos,
			"time", 0.5f,
			"easetype", iTween.EaseType.easeOutSine
			));

		yield return new WaitForSeconds(1f);

		// 이펙트 플레이 
		GameObject cloneEff = Instantiate(Eff_Currect) as GameObject;
		cloneEff.transform.position = Eff_Currect.transform.position;
		cloneEff.SetActive(true);

		// 효과음과 다이얼로그 플레이 
		if(curTarget.name.Split('_')[3].Equals("e"))
			Dialog_Currect[0].SetActive(true);
		else if(curTarget.name.Split('_')[3].Equals("f"))
			Dialog_Currect[1].SetActive(true);
		else if(curTarget.name.Split('_')[3].Equals("g"))
			Dialog_Currect[2].SetActive(true);
		else if(curTarget.name.Split('_')[3].Equals("h"))
			Dialog_Currect[3].SetActive(true);

		yield return new WaitForSeconds(1f);	
		
		iTween.MoveTo(rootObj,
		              iTween.Hash("position", Pos_ExitPos,
		            "time", 2.5f,
		            "easetype", iTween.EaseType.linear)
		            );
		iTween.RotateBy(rootObj, iTween.Hash(
			"z", -1,
			"time", 0.5f,
			"easetype", iTween.EaseType.linear,
			"looptype", iTween.LoopType.loop
			));

		yield return new WaitForSeconds(1.5f);

		// The move to Pos_ExitPos is set for 2.5 s, but after 1.5 s iTween.Stop ends it along with
		// the looping spin, so the object halts part way.
		iTween.Stop(rootObj);

		yield return new WaitForSeconds(0.5f);

		// After four successes the timer stays stopped and touch stays off; otherwise both are
		// restored together with the guide hand.
		if(currectCount >= 4)
		{
			// 게임 클리어 포인트 확인해주기 
			isTouchAble = false;
			Dialog_End.SetActive(true);
			// 끝냄 
		}
		else
		{
			timerStart();
			Eff_GuideHand.SetActive(true);
			isTouchAble = true;
		}
	}


	/// <summary>
	/// Fail sequence: the object is lifted, then dropped back with a bounce. The drop carries its
	/// own 0.5 s delay on top of the 0.5 s wait, so it starts falling as the fail dialog appears.
	/// Touch returns after 2 s.
	/// </summary>
	IEnumerator Scheduler_TouchFail(GameObject rootObj)
	{
		timerStop();
		Eff_GuideHand.SetActive(false);
		isTouchAble = false;
		
		Snd_up.Play();
		
		iTween.MoveBy(rootObj,
		              iTween.Hash("y",0.035f,
		            "time",0.5f,
		            "easetype", iTween.EaseType.easeInBack)
		            );
		
		yield return new WaitForSeconds(0.5f);
		
		// 손에 든 아이템을 내려놓는다 
		iTween.MoveBy(rootObj,
		              iTween.Hash("y",-0.035f,
		            "time",0.5f,
		            "delay", 0.5f,
		            "easetype", iTween.EaseType.easeOutBounce)
		            );

		yield return new WaitForSeconds(0.5f);
		
		// The integer Random.Range excludes its maximum, so index runs from 0 to
		// Dialog_Fail.Length - 1.
		int index = Random.Range(0, Dialog_Fail.Length);
		
		Dialog_Fail[index].SetActive(true);

		Snd_PutDown.Play();

		yield return new WaitForSeconds(0.5f);

		yield return new WaitForSeconds(0.5f);
		
		isTouchAble = true;
		Eff_GuideHand.SetActive(true);

		timerStart();
	}

	float stime = 0f;
	public float waitTime = 15f;
	/// <summary>
	/// Starts true, so the idle timer does not run until timerStart is called.
	/// </summary>
	bool isStop = true;

	int[] colorTable;

	int charIndexCount = 0;
	/// <summary>
	/// Fills each row of arrayobjs with one ball per slot, with letters attached as children, then
	/// places each ball at its slot under CloneObjGroup. With a stored sender, each slot's color
	/// and letter come from BallArrayIndex[row, slot]. Without one, balls and letters are shuffled,
	/// and row 1's answer letters get balls 0, 1, 2 and so on in the order they are met.
	/// </summary>
	void arrayBall()
	{
		charIndexCount = 0;

		colorTable = null;
		colorTable = new int[]{0,1,2,3,4};
		RandomIndexSorting(colorTable);

		for(int posCount = 0; posCount < arrayobjs.Length; posCount++)
		{
			tempObj = null;
			countTable = null;
			tempObj = new GameObject[arrayobjs[posCount].Obj.Length];
			countTable = new int[Obj_ColorBalls.Length];
			for(int i = 0; i < arrayobjs[posCount].Obj.Length; i++)
			{
				// Default color by slot: slots 0-2 use ball 0, slots 3-5 use ball 1, and so on up
				// to slots 12-14 with ball 4; slot 7 gives 2. Slots from 15 on keep 0.
				int index = 0;
				if(i < 3){
					index = 0;
				}
				else if(i == 3 || i < 6){
					index = 1;
				}
				else if(i == 6 || i < 9){
					index = 2;
				}
				else if(i == 9 || i < 12){
					index = 3;
				}
				else if(i == 12 || i < 15){
					index = 4;
				}

				if(stateSender != null)
				{
					// In stored mode, color_val is used directly as an index into Obj_ColorBalls.
					tempObj[i] = Instantiate(Obj_ColorBalls[stateSender.BallArrayIndex[posCount,i].color_val]) as GameObject;
					tempObj[i].name = Obj_ColorBalls[stateSender.BallArrayIndex[posCount,i].color_val].name;
				}
				else
				{
					tempObj[i] = Instantiate(Obj_ColorBalls[index]) as GameObject;
					
					tempObj[i].name = Obj_ColorBalls[index].name;
				}
			}
			
			
			// The shuffle runs once per row and reorders Obj_Chars in place, so each row draws its
			// letters from a new order of the same set.
			if(stateSender == null) {		
				RandomSorting(tempObj);
				RandomSorting(Obj_Chars);
			}
	
			for(int i = 0; i < arrayobjs[posCount].Obj.Length; i++)
			{
				if(stateSender != null){
					// An empty char_val means the slot gets no letter. Otherwise the first
					// non-null letter template whose fourth name field matches is cloned.
					if(!stateSender.BallArrayIndex[posCount,i].char_val.Equals(string.Empty))
					{
						for(int j = 0; j < Obj_Chars.Length; j++)
						{
							if(Obj_Chars[j] != null && Obj_Chars[j].name.Split ('_')[3].Equals(stateSender.BallArrayIndex[posCount,i].char_val))
							{
								GameObject cloneObj = Instantiate(Obj_Chars[j]) as GameObject;
								
								cloneObj.name = Obj_Chars[j].name;
								
								cloneObj.transform.parent = tempObj[i].transform;
								cloneObj.transform.localPosition = Vector3.zero;
								
								// Row 1 holds the answers. Each answer's color is read back from
								// the third name field of its ball; for example, a ball named
								// x_y_3 gives color 3.
								if(posCount == 1)
								{
									// 정답자 리스트에 추가 
									if(cloneObj.name.Split('_')[3].Equals("e"))
									{
										stateSender.AnswerIndexs[0].char_val = "e";
										stateSender.AnswerIndexs[0].color_val = int.Parse(tempObj[i].name.Split('_')[2]);

										Debug.Log("tempObj e : " + tempObj[i].name.Split('_')[2]);
										Debug.Log("e : " + stateSender.AnswerIndexs[0].color_val);
									}
									else if(cloneObj.name.Split('_')[3].Equals("f"))
									{
										stateSender.AnswerIndexs[1].char_val = "f";
										stateSender.AnswerIndexs[1].color_val = int.Parse(tempObj[i].name.Split('_')[2]);

										Debug.Log("tempObj f : " + tempObj[i].name.Split('_')[2]);
										Debug.Log("f : " + stateSender.AnswerIndexs[1].color_val);
									}
									else if(cloneObj.name.Split('_')[3].Equals("g"))
									{
										stateSender.AnswerIndexs[2].char_val = "g";
										stateSender.AnswerIndexs[2].color_val = int.Parse(tempObj[i].name.Split('_')[2]);

										Debug.Log("tempObj g : " + tempObj[i].name.Split('_')[2]);
										Debug.Log("g : " + stateSender.AnswerIndexs[2].color_val);
									}
									else if(cloneObj.name.Split('_')[3].Equals("h"))
									{
										stateSender.AnswerIndexs[3].char_val = "h";
										stateSender.AnswerIndexs[3].color_val = int.Parse(tempObj[i].name.Split('_')[2]);

										Debug.Log("tempObj h : " + tempObj[i].name.Split('_')[2]);
										Debug.Log("h : " + stateSender.AnswerIndexs[3].color_val);
									}
								}
								break;
							}
						}		
					}
				}
				else
				{
					// Random mode pairs slot i with the shuffled letter Obj_Chars[i], so Obj_Chars
					// needs at least as many entries as the row has slots. A null entry leaves the
					// slot without a letter.
					if(Obj_Chars[i] != null)
					{
						if(posCount == 0 || posCount == 2)
						{
							GameObject clone = Instantiate(Obj_Chars[i]) as GameObject;
							
							clone.name = Obj_Chars[i].name;
							
							if(posCount == 0){
								// In rows 0 and 2, an answer letter that lands on these slots is
								// left out. The clone object was already instantiated, so it is
								// destroyed before clone is set to null.
								if(i == 4 || i == 9 || i == 14){
									if(Obj_Chars[i].name.Split('_')[3].Equals("e") ||
									   Obj_Chars[i].name.Split('_')[3].Equals("f") ||
									   Obj_Chars[i].name.Split('_')[3].Equals("g") ||
									   Obj_Chars[i].name.Split('_')[3].Equals("h"))
									{
										Destroy(clone);
										clone = null;
									}
								}
							}
							
							if(posCount == 2){
								if(i == 0 || i == 5 || i == 10){
									if(Obj_Chars[i].name.Split('_')[3].Equals("e") ||
									   Obj_Chars[i].name.Split('_')[3].Equals("f") ||
									   Obj_Chars[i].name.Split('_')[3].Equals("g") ||
									   Obj_Chars[i].name.Split('_')[3].Equals("h"))
									{
										Destroy(clone);
										clone = null;
									}
								}
							}
							
							if(clone != null)
							{
								clone.transform.parent = tempObj[i].transform;
								clone.transform.localPosition = Vector3.zero;
							}
						}
						else if(posCount == 1){
							// 캐릭터가 들어있을 경우에는 따로 색 공을 넣어준다 
							if(Obj_Chars[i].name.Split('_')[3].Equals("e") ||
							   Obj_Chars[i].name.Split('_')[3].Equals("f") ||
							   Obj_Chars[i].name.Split('_')[3].Equals("g") ||
							   Obj_Chars[i].name.Split('_')[3].Equals("h"))
							{
								
								// The ball under an answer letter is replaced: charIndexCount
								// starts at 0 in arrayBall and rises once per answer letter in row
								// 1, so the first answer found sits on ball 0, the next on ball 1,
								// and so on.
								Destroy(tempObj[i]);

								tempObj[i] = Instantiate(Obj_ColorBalls[charIndexCount]) as GameObject;
								
								tempObj[i].name = Obj_ColorBalls[charIndexCount].name;
								
								charIndexCount++;
							}						
							GameObject clone = Instantiate(Obj_Chars[i]) as GameObject;
							
							clone.name = Obj_Chars[i].name;
							
							clone.transform.parent = tempObj[i].transform;
							clone.transform.localPosition = Vector3.zero;
							
							// 정답자 리스트에 추가 
							if(clone.name.Split('_')[3].Equals("e"))
							{
								// These writes go to tempStateSender, the sender created in Awake,
								// because stateSender is null in this branch.
								tempStateSender.AnswerIndexs[0].char_val = "e";
								tempStateSender.AnswerIndexs[0].color_val = int.Parse(tempObj[i].name.Split('_')[2]);
							}
							else if(clone.name.Split('_')[3].Equals("f"))
							{
								tempStateSender.AnswerIndexs[1].char_val = "f";
								tempStateSender.AnswerIndexs[1].color_val = int.Parse(tempObj[i].name.Split('_')[2]);
							}
							else if(clone.name.Split('_')[3].Equals("g"))
							{
								tempStateSender.AnswerIndexs[2].char_val = "g";
								tempStateSender.AnswerIndexs[2].color_val = int.Parse(tempObj[i].name.Split('_')[2]);
							}
							else if(clone.name.Split('_')[3].Equals("h"))
							{
								tempStateSender.AnswerIndexs[3].char_val = "h";
								tempStateSender.AnswerIndexs[3].color_val = int.Parse(tempObj[i].name.Split('_')[2]);
							}
						}
					}
				}

				// The ball is parented to CloneObjGroup first and then set to the slot's world
				// position.
				tempObj[i].transform.parent = CloneObjGroup.transform;
				tempObj[i].transform.position = arrayobjs[posCount].Obj[i].transform.position;
			}
		}
	}

	/// <summary>
	/// Random.Range excludes its upper bound, so i + 1 lets an item stay in its own place.
	/// </summary>
	void RandomSorting(GameObject[] ary){
		for(int i = 0; i < ary.Length; i++)
		{
			// Each step swaps position i with a random position from 0 to i; for example, at i =
			// 2, j is 0, 1 or 2.
			int j = Random.Range(0, i+1);
			GameObject temp = ary[i];
			
			ary[i] = ary[j];
			ary[j] = temp;
		}
	}

	/// <summary>
	/// Same swap scheme as RandomSorting, applied to an int array.
	/// </summary>
	void RandomIndexSorting(int[] ary){
		for(int i = 0; i < ary.Length; i++)
		{
			int j = Random.Range(0, i+1);
			int temp = ary[i];
			
			ary[i] = ary[j];
			ary[j] = temp;
		}
	}
}
