using UnityEngine;
using System.Collections;

public class GameController_218C1 : myTouchController
{
    /// <summary>
    /// Current round (0 to 2) and step within that round (0 or 1); together they select the answer,
    /// panel, object set, dialogs and base scale used everywhere below.
    /// </summary>
    int gameIndex = 0;
    int gameStep = 0;
    /// <summary>
    /// Expected object name per [round, step], compared by exact string equality against the
    /// touched GameObject's name.
    /// </summary>
    string[,] answer;
    private GameObject currentTarget = null;    //현재 터치한 타겟

    /// <summary>
    /// Each panel array is indexed by gameStep: ActiveQuestionDialog activates and slides in the
    /// entry for the current step, and ActiveSuccessDialog slides it back out.
    /// </summary>
    public GameObject[] UI_Set_0; //튜브
    public GameObject[] UI_Set_1; //수영복
    public GameObject[] UI_Set_2; //수건

    /// <summary>
    /// Each set holds five touchable objects for one round and step; every loop below assumes
    /// exactly five entries, and each name must begin with a digit 0 to 4 followed by '_' because
    /// that prefix picks the object's saved slot in GameTargetPos.
    /// </summary>
    public GameObject[] UI_Set_0_0;
    public GameObject[] UI_Set_0_1;
    public GameObject[] UI_Set_1_0;
    public GameObject[] UI_Set_1_1;
    public GameObject[] UI_Set_2_0;
    public GameObject[] UI_Set_2_1;

    /// <summary>
    /// One area per round; its isInBound flag decides whether a drop counts and is cleared here
    /// after every success or failed drop.
    /// </summary>
    public AreaChecker_218C1[] Obj_PackArea;    //가방

    public GameObject[] Dialog_Camera_Walking;    //캐릭터 카메라 워킹
    /// <summary>
    /// The per-round question arrays are indexed by gameStep and are re-activated by update every
    /// waitTime seconds while the idle timer runs.
    /// </summary>
    public GameObject[] Dialog_Quistion;   //문제 다이얼로그
    public GameObject[] Dialog_Quistion_0;   //문제 다이얼로그
    public GameObject[] Dialog_Quistion_1;    //문제 다이얼로그
    public GameObject[] Dialog_Quistion_2;     //문제 다이얼로그

    /// <summary>
    /// The per-round success arrays need at least three entries, since AfterAction_CloseBackPack
    /// picks one with Random.Range(0, 3).
    /// </summary>
    public GameObject[] Dialog_Success;    //성공 다이얼로그
    public GameObject[] Dialog_Success_0;    //성공 다이얼로그
    public GameObject[] Dialog_Success_1;    //성공 다이얼로그
    public GameObject[] Dialog_Success_2;     //성공 다이얼로그

    public GameObject[] Dialog_Fail;       //실패 다이얼로그
    public GameObject Dialog_Complete;    //성공

    int[][] arrayTest;

    /// <summary>
    /// Home positions of the five objects of the current set, refilled by SaveGameTargetPos each
    /// time a panel finishes sliding in; Start allocates exactly five slots.
    /// </summary>
    public Vector3[] GameTargetPos;

    //패널 이동
    public Transform Pos_OriginPanalPos;  //패널위치
    public Transform Pos_StayPanalPos;    //패널 퇴장 위치

    //가방 안, 밖 Action
    public GameObject[] Dialog_backPackOpenAction;   
    public GameObject[] Dialog_backPackCloseAction;  
    public Transform Pos_BackPackIn;    //애니메이션 정위치
    public Transform[] Pos_BackPackComplete; //애니메이션 종료 위치

    /// <summary>
    /// Latched true by drag once the object rises above Pos_Drag, and reset only in touchBegan, so
    /// it tells a real drag from a plain tap.
    /// </summary>
    bool isDraging = false;

	//Sound
	public AudioSource Snd_UIPop;
	public AudioSource Snd_ObjTouch;
	public AudioSource Snd_Fail;
	public AudioSource Snd_ActiveObj;

	/// <summary>
	/// Idle timer state: while isStop is false, update accumulates stime and reshows the current
	/// question each time it reaches waitTime.
	/// </summary>
	bool isStop = false;
	float stime = 0;
	public float waitTime = 2.0f;
	public GameObject[] Dialog_Wait;	
	/// <summary>
	/// Base x/y scale per round and step, looked up through scaleTypeIndex, so at least six entries
	/// are needed.
	/// </summary>
	public Vector3[] scaleType;

    //approach effect
    public GameObject[] Eff_BackIn;

	public GameObject Eff_Hand;

	public Transform Pos_Drag;

	/// <summary>
	/// Restarts the idle countdown from zero and lets update run it.
	/// </summary>
	void timerStart() {
		stime = 0;
		isStop = false;
        
	}

	/// <summary>
	/// Halts the idle countdown; update does nothing until timerStart is called again.
	/// </summary>
	void timerStop() {
		isStop = true;
		stime = 0;
	}

	/// <summary>
	/// Runs the idle reminder. For example, with waitTime 2 and about 0.016 s frames, stime passes
	/// 2 after roughly 125 frames, the question dialog for the current round and step is activated
	/// again, and stime drops to 0 so the reminder repeats every two seconds.
	/// </summary>
	public override void update()
	{
		if (!isStop)
		{
			stime += Time.deltaTime;
			if (stime >= waitTime ) {

                switch(gameIndex)
                {
                    case 0:
                        Dialog_Quistion_0[gameStep].SetActive(true);
                        break;
                    case 1:
                        Dialog_Quistion_1[gameStep].SetActive(true);
                        break;
                    case 2:
                        Dialog_Quistion_2[gameStep].SetActive(true);
                        break;
                }
				
				stime = 0;
			}
		}
	}

    /// <summary>
    /// Touch stays off from the start; in this class it is turned back on only by
    /// delayAfterLoopAction or the touchEnable method.
    /// </summary>
    void Start()
    {
		base.touchEnable = false;
		// Five slots, matching the five objects per set that SaveGameTargetPos copies.
		GameTargetPos = new Vector3[5];

		//정답
		SetAnswer();

		//문답 다이얼로그 Active
		ActiveQuestionDialog();

		timerStart();
    }
    /// <summary>
    /// Copies the current world positions of the five objects in the active set into GameTargetPos.
    /// It runs from StartGame after the panel has finished moving, so the positions saved are the
    /// settled ones that failed objects later return to.
    /// </summary>
    void SaveGameTargetPos()
    {
        for (int i = 0; i < 5; i++)
        {

            if (gameIndex == 0)
            {
                if (gameStep == 0)
                {
                    GameTargetPos[i] = UI_Set_0_0[i].transform.position;
                }
                else if (gameStep == 1)
                {
                    GameTargetPos[i] = UI_Set_0_1[i].transform.position;
                }

            }
            else if (gameIndex == 1)
            {
                if (gameStep == 0)
                {
                    GameTargetPos[i] = UI_Set_1_0[i].transform.position;
                }
                else if (gameStep == 1)
                {
                    GameTargetPos[i] = UI_Set_1_1[i].transform.position;
                }

            }
            else if (gameIndex == 2)
            {
                if (gameStep == 0)
                {
                    GameTargetPos[i] = UI_Set_2_0[i].transform.position;
                }
                else if (gameStep == 1)
                {
                    GameTargetPos[i] = UI_Set_2_1[i].transform.position;
                }
            }
        }
    }
    /// <summary>
    /// Fills the 3 by 2 answer table; a row is a round and a column a step, so answer[1, 1] is the
    /// name expected in round 1, step 1.
    /// </summary>
    void SetAnswer()
    {
        answer = new string[3, 2];

		answer[0, 0] = "0_bluetowel_star"; // blueTower first game first step 
		answer[0, 1] = "2_redtube_heart"; // redtube first game second step
		
		answer[1, 0] = "1_greeswimsuit_heart";
		answer[1, 1] = "1_redtube_circle";

		answer[2, 0] = "1_greentowel_circle";
		answer[2, 1] = "0_blueswimsuit_heart";

    }

    /// <summary>
    /// Shows the next question. The guard makes this a no-op once the last round is finished: after
    /// round 2, step 1 succeeds, gameStep becomes 2, so the final call from
    /// delayAfterActiveNextGame does nothing.
    /// </summary>
    void ActiveQuestionDialog()
    {
        if (gameIndex < 3 && gameStep < 2)
        {
            // Only the current round's pack area is active; the previous round's area is hidden
            // when a new round begins.
            if (gameIndex > 0)
            {
                Obj_PackArea[gameIndex - 1].gameObject.SetActive(false);
            }

            Obj_PackArea[gameIndex].gameObject.SetActive(true);

            switch (gameIndex)
            {
                case 0:
                    UI_Set_0[gameStep].SetActive(true);
                    Dialog_Quistion_0[gameStep].SetActive(true);
                    break;
                case 1:
                    UI_Set_1[gameStep].SetActive(true);
                    Dialog_Quistion_1[gameStep].SetActive(true);
                    break;
                case 2:
                    UI_Set_2[gameStep].SetActive(true);
                    Dialog_Quistion_2[gameStep].SetActive(true);
                    break;
            }

            // The panel tweens to Pos_OriginPanalPos over 0.5 s with easeOutBack, and its
            // completion callback StartGame records the object positions.
            Snd_UIPop.Play();
			if (gameIndex == 0) {
				iTween.MoveTo(UI_Set_0[gameStep], iTween.Hash("position", Pos_OriginPanalPos.transform.position, "time", 0.5f, "delay",0,"easeType", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.none, "oncomplete", "StartGame", "oncompletetarget", gameObject));
			} else if (gameIndex == 1) {
				iTween.MoveTo(UI_Set_1[gameStep], iTween.Hash("position", Pos_OriginPanalPos.transform.position, "time", 0.5f, "delay",0,"easeType", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.none, "oncomplete", "StartGame", "oncompletetarget", gameObject));
			} else if(gameIndex == 2) {
				iTween.MoveTo(UI_Set_2[gameStep], iTween.Hash("position", Pos_OriginPanalPos.transform.position, "time", 0.5f, "delay",0,"easeType", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.none, "oncomplete", "StartGame", "oncompletetarget", gameObject));
			}

			// The hand hint appears only on the very first question and is hidden by the first
			// touch.
			if (gameIndex == 0 && gameStep ==0) {
				Eff_Hand.SetActive(true);
			}

        }

    }

    /// <summary>
    /// iTween completion callback from ActiveQuestionDialog; it runs once the panel is in place, so
    /// the saved positions match where objects rest.
    /// </summary>
    void StartGame()
    {
        SaveGameTargetPos();
    }

    /// <summary>
    /// Called while gameStep still holds the solved step, because AddStep runs only after the
    /// backpack animation ends; touch is disabled and the solved panel slides to Pos_StayPanalPos,
    /// then EndGame hides it.
    /// </summary>
    void ActiveSuccessDialog()
    {

		base.touchEnable = false;

		if (gameIndex == 0) {
			iTween.MoveTo(UI_Set_0[gameStep], iTween.Hash("position", Pos_StayPanalPos.position, "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.none, "oncomplete", "EndGame", "oncompletetarget", gameObject,"oncompleteparams", UI_Set_0[gameStep]));	
		} else if (gameIndex == 1) {
			iTween.MoveTo(UI_Set_1[gameStep], iTween.Hash("position", Pos_StayPanalPos.position, "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.none, "oncomplete", "EndGame", "oncompletetarget", gameObject,"oncompleteparams", UI_Set_1[gameStep]));	
		} else if(gameIndex == 2) {
			iTween.MoveTo(UI_Set_2[gameStep], iTween.Hash("position", Pos_StayPanalPos.position, "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.none, "oncomplete", "EndGame", "oncompletetarget", gameObject,"oncompleteparams", UI_Set_2[gameStep]));	
		}
    }
    /// <summary>
    /// iTween callback that receives the panel passed as oncompleteparams and deactivates it.
    /// </summary>
    void EndGame(GameObject target)
    {
        if (gameIndex <= 3 && gameStep < 3)
        {
            Debug.Log("EndGame");
            target.SetActive(false);
        }
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so rand is 0, 1 or 2 and
    /// Dialog_Fail needs three entries.
    /// </summary>
    void ActiveFailDialog()
    {
        int rand = Random.Range(0, 3);

        Dialog_Fail[rand].SetActive(true);

    }


    /// <summary>
    /// Start of a touch: remembers the object for dragAndDropAction, clears the drag latch, and
    /// pops the object from its base scale to 1.5 times that scale with an elastic tween.
    /// </summary>
    public override void touchBegan(GameObject touchTarget)
    {
		if (touchTarget != null)
		{
				
			// offset is inherited from myTouchController; z is set to -1 for every touched object.
			offset.z = -1f;

			currentTarget = touchTarget;

            isDraging = false;

			// timerStart followed later by timerStop leaves the idle reminder stopped for as long
			// as the object is held.
			timerStart();
			Snd_ObjTouch.Play();
			// Stops any running tween, such as the ping-pong pulse, before the scale is forced, so
			// the two do not fight.
			iTween.Stop(touchTarget);
		
			// Scale is reset to the base for the current round and step first, so the 1.5 factor
			// always starts from the same size, for example (1, 1) grows to (1.5, 1.5).
			touchTarget.transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,currentTarget.transform.localScale.z);
		
			iTween.ScaleTo(touchTarget, iTween.Hash("x",scaleType[scaleTypeIndex(gameIndex,gameStep)].x * 1.5f , "y", scaleType[scaleTypeIndex(gameIndex,gameStep)].y * 1.5f , "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.easeOutElastic,"looptype", iTween.LoopType.none));

			timerStop();

			Eff_Hand.SetActive(false);
		}
    }


    /// <summary>
    /// Sets the drag latch only when the dragged object's y passes Pos_Drag's y; small moves below
    /// that line still count as a tap.
    /// </summary>
    public override void drag(GameObject dragTarget)
    {
        if (!isDraging)
        {
            if (dragTarget.transform.position.y > Pos_Drag.transform.position.y)
            {
                isDraging = true;

            }
        }

    }

    /// <summary>
    /// Resolves a release. A drop on a real target succeeds only with the right name and the pack
    /// area in bound; a release on nothing or on "Checker" fails if the object was dragged, and
    /// otherwise is judged as a tap by name alone. In every path the idle timer is restarted and
    /// currentTarget is cleared at the end.
    /// </summary>
    public override void dragAndDropAction(GameObject selectedTarget)
    {
        // Releases on nothing or on an object named "Checker" go to the else branch and are
        // handled like taps or missed drags.
        if (selectedTarget != null && !selectedTarget.name.Equals("Checker"))
        {

            //드래그 드랍 으로 성공시점
            timerStart();
            iTween.Stop(currentTarget);
			Debug.Log("gameindex"+gameIndex+" GameStep"+gameStep);

			currentTarget.transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,currentTarget.transform.localScale.z);
            
			//충돌체크부터하고 
			if (currentTarget.name.Equals(answer[gameIndex, gameStep]) && Obj_PackArea[gameIndex].isInBound)
			{
				// Both the name and the pack area's isInBound must match; a correct object dropped
				// outside the bag goes to the failure branch.
				Debug.Log("Success");

				//성공 다이얼로그 active
				ActiveSuccessDialog();

				// Moves the object three levels up the hierarchy, so it no longer follows the
				// parents it leaves while the panel slides out.
				currentTarget.transform.parent = currentTarget.transform.parent.parent.parent;
				// Disabling the object's collider and its first child's collider stops it from
				// being touched again while it flies into the bag.
				currentTarget.collider.enabled = false;
				currentTarget.transform.GetChild(0).collider.enabled = false;

				ActionBackPackInAction(currentTarget);

				// Sends the message by name; any receiver on the pack area object handles it.
				Obj_PackArea[gameIndex].gameObject.SendMessage("CurrectCloseAction");
			}
			else
			{
				Debug.Log("Fail");
				//실패다이얼로그 active
				ActiveFailDialog();

				// returnObject tweens the object back to its saved slot and restores its child
				// collider when it arrives.
				returnObject();
       
				// Closing the bag and clearing isInBound stop the next drop from counting as
				// inside the bag.
				if (Obj_PackArea[gameIndex].isInBound) {

					Dialog_backPackCloseAction[gameIndex].SetActive(true);
					Obj_PackArea[gameIndex].isInBound = false;


				}




			}

        }
        else
        {


            timerStart();
            iTween.Stop(currentTarget);

            // Dragged but released on nothing: always a failure, whatever the object's name.
            if (isDraging) //드래그됨
            {

                if (Obj_PackArea[gameIndex].isInBound)
                {
                    Dialog_backPackCloseAction[gameIndex].SetActive(true);
                    Obj_PackArea[gameIndex].isInBound = false;

                }

                currentTarget.transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,currentTarget.transform.localScale.z);
                Debug.Log("Fail");
                //실패다이얼로그 active
                ActiveFailDialog();

              

                returnObject();


            }else //드래그 안됨
            {


                // A tap on the correct object also succeeds, without needing isInBound; the bag is
                // opened explicitly first because no drop opened it.
                if (currentTarget.name.Equals(answer[gameIndex, gameStep]))
                {
                    Debug.Log("Success");
               
                    currentTarget.transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,currentTarget.transform.localScale.z);
                    Dialog_backPackOpenAction[gameIndex].SetActive(true);

                    //성공 다이얼로그 active
                    ActiveSuccessDialog();

                    currentTarget.transform.parent = currentTarget.transform.parent.parent.parent;
                    currentTarget.collider.enabled = false;
                    currentTarget.transform.GetChild(0).collider.enabled = false;

                    ActionBackPackInAction(currentTarget);

                    Obj_PackArea[gameIndex].gameObject.SendMessage("CurrectCloseAction");
                }
                else
                {
					
					iTween.ScaleTo(currentTarget, iTween.Hash("x",scaleType[scaleTypeIndex(gameIndex,gameStep)].x , "y", scaleType[scaleTypeIndex(gameIndex,gameStep)].y , "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.easeOutElastic,"looptype", iTween.LoopType.none));
                    Debug.Log("Fail");
                    //실패다이얼로그 active
                    ActiveFailDialog();

                    // The name's prefix picks the home slot; for "2_redtube_heart" Split('_')[0]
                    // is "2", so the object jumps to GameTargetPos[2]. A name without a numeric
                    // prefix makes int.Parse throw.
                    int index = int.Parse(currentTarget.name.Split('_')[0]);
					currentTarget.transform.position = GameTargetPos[index];

                    // Stops tweens on all five objects and resets them to base scale, so the
                    // shrink tween started just above is cancelled too.
                    UIObj_LoopAction();
					Snd_Fail.Play();

                    if (Obj_PackArea[gameIndex].isInBound)
                    {
                        Dialog_backPackCloseAction[gameIndex].SetActive(true);
                        Obj_PackArea[gameIndex].isInBound = false;
                    }
                }
           

            }

        }
        // Clears the held object so the next release acts only on a newly touched one.
        if (currentTarget != null)
        {
            currentTarget = null;
        }
    }



    /// <summary>
    /// Reached from AfterAction_CloseBackPack after the object lands in the bag.
    /// </summary>
    void successGame()
    {
        AddStep();
    }

    /// <summary>
    /// Sends the failed object back: sound, base scale, child collider off during the flight, then
    /// a linear tween at speed 10 toward its slot, so longer distances take longer.
    /// </summary>
    void returnObject()
    {

	
		Snd_Fail.Play();
        currentTarget.transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,currentTarget.transform.localScale.z);
        currentTarget.transform.GetChild(0).collider.enabled = false;
        // Same numeric-prefix lookup as in the tap failure branch; the name must start with a
        // digit 0 to 4.
        int index = int.Parse(currentTarget.name.Split('_')[0]);
        Debug.Log("index" + index);

        iTween.MoveTo(currentTarget, iTween.Hash("position", GameTargetPos[index], "speed", 10f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.none, "oncomplete", "returnAfterEnableCollider", "oncompletetarget", gameObject, "oncompleteparams", currentTarget));

        // Sends the message by name to the current pack area object.
        Obj_PackArea[gameIndex].gameObject.SendMessage("Close_action");

    }

    /// <summary>
    /// iTween callback: re-enables the child collider disabled in returnObject and resets the set's
    /// scale.
    /// </summary>
    void returnAfterEnableCollider(GameObject target)
    {
        target.transform.GetChild(0).collider.enabled = true;
        //loopaction
        UIObj_LoopAction();
    }

    /// <summary>
    /// Moves on one step; delayAfterActiveNextGame handles rollover into the next round or the end.
    /// </summary>
    void AddStep()
    {
        gameStep++;

        StartCoroutine(delayAfterActiveNextGame());

    }

    /// <summary>
    /// Step rollover. For example, after round 0, step 1 succeeds, gameStep becomes 2, so gameIndex
    /// becomes 1 and gameStep 0 at once; after 2.5 s the camera walking dialog for round 0 plays,
    /// and 2.5 s later round 1's first question opens. After round 2, the complete dialog shows
    /// after 1.5 s and the timer stops.
    /// </summary>
    IEnumerator delayAfterActiveNextGame()
    {
        if (gameStep > 1)
        {
            if (gameIndex < 2)
            {
                gameIndex++;
                gameStep = 0;
                yield return new WaitForSeconds(2.5f);
                // gameIndex was already advanced, so gameIndex - 1 selects the round just
                // finished.
                Dialog_Camera_Walking[gameIndex-1].SetActive(true);



            }
            else
            {
                yield return new WaitForSeconds(1.5f);
                Debug.Log("Clear");
                Dialog_Complete.SetActive(true);
                timerStop();
            }

        }

        //문답 다이얼로그 Active

        yield return new WaitForSeconds(2.5f);

        // Runs on every path; after the final round the guard in ActiveQuestionDialog turns it
        // into a no-op.
        ActiveQuestionDialog();

    }


    /// <summary>
    /// First leg of the bag animation: a 0.5 s easeInBack move to Pos_BackPackIn, continued by
    /// AfterActionBackPackInAction.
    /// </summary>
    void ActionBackPackInAction(GameObject Target)
    {

        iTween.MoveTo(Target, iTween.Hash("position", Pos_BackPackIn.transform.position, "time", 0.5f, "delay", 0f, "easeType", iTween.EaseType.easeInBack, "looptype", iTween.LoopType.none, "oncomplete", "AfterActionBackPackInAction", "oncompletetarget", gameObject, "oncompleteparams", Target));

        Snd_UIPop.Play();
    }

    /// <summary>
    /// Second leg: snaps the object 0.2 units above the round's resting point, shrinks it, and
    /// tweens it down over 0.5 s, then AfterAction_CloseBackPack runs.
    /// </summary>
    void AfterActionBackPackInAction(GameObject Target)
    {
        Target.transform.position = new Vector3(Pos_BackPackComplete[gameIndex].transform.position.x, Pos_BackPackComplete[gameIndex].transform.position.y + 0.2f, Pos_BackPackComplete[gameIndex].transform.position.z);
        // Divides the current scale by 8 on every axis, for example 1.5 becomes 0.1875.
        Target.transform.localScale = new Vector3(Target.transform.localScale.x/8, Target.transform.localScale.y/8, Target.transform.localScale.z/8);
        if (gameIndex == 1)
        {
            // Only round 1 turns the object 30 degrees about y before it settles.
            Target.transform.Rotate(0, 30.0f, 0);
        }
        iTween.MoveTo(Target, iTween.Hash("position", Pos_BackPackComplete[gameIndex].transform.position, "time", 0.5f, "delay", 0, "easeType", iTween.EaseType.easeOutSine, "looptype", iTween.LoopType.none, "oncomplete", "AfterAction_CloseBackPack", "oncompletetarget", gameObject, "oncompleteparams", Target));
    }

    /// <summary>
    /// Final leg of a success: a random success dialog, a copy of the round's effect, the object
    /// hidden, the bag closed, the step advanced, and the pack area's flag cleared.
    /// </summary>
    void AfterAction_CloseBackPack(GameObject Target)
    {
        int rand = Random.Range(0, 3);
        switch (gameIndex)
        {
            case 0:
                Dialog_Success_0[rand].SetActive(true);
                break;
            case 1:
                Dialog_Success_1[rand].SetActive(true);
                break;
            case 2:
                Dialog_Success_2[rand].SetActive(true);
                break;
        }

        // The clone is placed at the template's position and activated, so the template itself can
        // stay inactive and be reused.
        GameObject eff = (GameObject)Instantiate(Eff_BackIn[gameIndex]) as GameObject;
        eff.transform.position = Eff_BackIn[gameIndex].transform.position;
        eff.SetActive(true);

        Target.SetActive(false);
        Dialog_backPackCloseAction[gameIndex].SetActive(true);
        successGame();

        Obj_PackArea[gameIndex].isInBound = false;

    }

	/// <summary>
	/// Flattens round and step into an index into scaleType, equal to index * 2 + step: (0, 1)
	/// gives 1 and (2, 0) gives 4; any pair outside the 3 by 2 range falls back to 0.
	/// </summary>
	int scaleTypeIndex(int index, int step)
	{
		if (index == 0 && step==0) {
			return 0;
		} else if (index == 0 && step == 1) {
			return 1;
		} else if (index == 1) {
			if (step == 0) {
				return 2;	
			} else if (step == 1) {
				return 3;
			}
		} else if (index == 2) {
			if (step == 0) {
				return 4;
			} else if (step == 1) {
				return 5;
			}
		}
		return 0;
	}

    /// <summary>
    /// Stops tweens on all five objects of the current set and snaps each to its base x/y, keeping
    /// z. Despite the name, it starts no looping tween here.
    /// </summary>
    void UIObj_LoopAction()
    {
        for (int x = 0; x < 5; x++)
        {
            if (gameIndex == 0)
            {
                if (gameStep == 0)
                {
                    iTween.Stop(UI_Set_0_0[x]);
					UI_Set_0_0[x].transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,UI_Set_0_0[x].transform.localScale.z);
                }
                else if (gameStep == 1)
                {
                    iTween.Stop(UI_Set_0_1[x]);
					UI_Set_0_1[x].transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,UI_Set_0_1[x].transform.localScale.z);
					
                }
            }
            else if (gameIndex == 1)
            {
                if (gameStep == 0)
                {
                    iTween.Stop(UI_Set_1_0[x]);
					UI_Set_1_0[x].transform.localScale =  new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,UI_Set_1_0[x].transform.localScale.z);
                }
                else if (gameStep == 1)
                {
                    iTween.Stop(UI_Set_1_1[x]);
					UI_Set_1_1[x].transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,UI_Set_1_1[x].transform.localScale.z);
                }
            }
            else if (gameIndex == 2)
            {
                if (gameStep == 0)
                {
                    iTween.Stop(UI_Set_2_0[x]);
					UI_Set_2_0[x].transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,UI_Set_2_0[x].transform.localScale.z);
                }
                else if (gameStep == 1)
                {
                    iTween.Stop(UI_Set_2_1[x]);
					UI_Set_2_1[x].transform.localScale =new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,UI_Set_2_1[x].transform.localScale.z);
                }
            }
        }
    }


    /// <summary>
    /// Same reset as UIObj_LoopAction, followed by a request to stop delayAfterLoopAction by name.
    /// </summary>
    void UIObj_UnLoopAction()
    {
        for (int x = 0; x < 5; x++)
        {
            if (gameIndex == 0)
            {
                if (gameStep == 0)
                {
                    iTween.Stop(UI_Set_0_0[x]);
					UI_Set_0_0[x].transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,UI_Set_0_0[x].transform.localScale.z);
                }
                else if (gameStep == 1)
                {
                    iTween.Stop(UI_Set_0_1[x]);
					UI_Set_0_1[x].transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,UI_Set_0_1[x].transform.localScale.z);
                }
            }
            else if (gameIndex == 1)
            {
                if (gameStep == 0)
                {
                    iTween.Stop(UI_Set_1_0[x]);
					UI_Set_1_0[x].transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,UI_Set_1_0[x].transform.localScale.z);
                }
                else if (gameStep == 1)
                {
                    iTween.Stop(UI_Set_1_1[x]);
					UI_Set_1_1[x].transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,UI_Set_1_1[x].transform.localScale.z);
                }
            }
            else if (gameIndex == 2)
            {
                if (gameStep == 0)
                {
                    iTween.Stop(UI_Set_2_0[x]);
					UI_Set_2_0[x].transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,UI_Set_2_0[x].transform.localScale.z);
                }
                else if (gameStep == 1)
                {
                    iTween.Stop(UI_Set_2_1[x]);
					UI_Set_2_1[x].transform.localScale = new Vector3(scaleType[scaleTypeIndex(gameIndex,gameStep)].x,scaleType[scaleTypeIndex(gameIndex,gameStep)].y,UI_Set_2_1[x].transform.localScale.z);
                }
            }
        }
        StopCoroutine("delayAfterLoopAction");
    }

    /// <summary>
    /// After a 0.05 s pause, pulses all five objects between base scale and 1.05 times it with a
    /// 0.3 s ping-pong, then enables touch 0.5 s later.
    /// </summary>
    IEnumerator delayAfterLoopAction()
    {
        yield return new WaitForSeconds(0.05f);
        for (int x = 0; x < 5; x++)
        {
            if (gameIndex == 0)
            {
                if (gameStep == 0)
                {
         
					iTween.ScaleTo(UI_Set_0_0[x],iTween.Hash("x",scaleType[scaleTypeIndex(gameIndex,gameStep)].x * 1.05f , "y", scaleType[scaleTypeIndex(gameIndex,gameStep)].y * 1.05f , "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

                }
                else if (gameStep == 1)
                {
					iTween.ScaleTo(UI_Set_0_1[x],iTween.Hash("x",scaleType[scaleTypeIndex(gameIndex,gameStep)].x * 1.05f , "y", scaleType[scaleTypeIndex(gameIndex,gameStep)].y * 1.05f , "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

                }
            }
            else if (gameIndex == 1)
            {
                if (gameStep == 0)
                {
					iTween.ScaleTo(UI_Set_1_0[x],iTween.Hash("x",scaleType[scaleTypeIndex(gameIndex,gameStep)].x * 1.05f , "y", scaleType[scaleTypeIndex(gameIndex,gameStep)].y * 1.05f , "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

                }
                else if (gameStep == 1)
                {
					iTween.ScaleTo(UI_Set_1_1[x],iTween.Hash("x",scaleType[scaleTypeIndex(gameIndex,gameStep)].x * 1.05f , "y", scaleType[scaleTypeIndex(gameIndex,gameStep)].y * 1.05f , "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

                }
            }
            else if (gameIndex == 2)
            {
                if (gameStep == 0)
                {
					iTween.ScaleTo(UI_Set_2_0[x], iTween.Hash("x",scaleType[scaleTypeIndex(gameIndex,gameStep)].x * 1.05f , "y", scaleType[scaleTypeIndex(gameIndex,gameStep)].y * 1.05f , "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

                }
                else if (gameStep == 1)
                {
					iTween.ScaleTo(UI_Set_2_1[x],iTween.Hash("x",scaleType[scaleTypeIndex(gameIndex,gameStep)].x * 1.05f , "y", scaleType[scaleTypeIndex(gameIndex,gameStep)].y * 1.05f , "time", 0.3f, "delay", 0, "easeType", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));

                }
            }
        }


        yield return new WaitForSeconds(0.5f);
        base.touchEnable = true;
    }

    /// <summary>
    /// Because this method shares the name touchEnable with the inherited field, the field is
    /// reached through base; this turns touch on, resets the set's scale and plays the activation
    /// sound.
    /// </summary>
    void touchEnable()
    {
        base.touchEnable = true;

        UIObj_LoopAction();

        Snd_ActiveObj.Play();
    }

    /// <summary>
    /// Turns touch off and resets the current set's scale.
    /// </summary>
    void touchDisable()
    {
        base.touchEnable = false;
        UIObj_UnLoopAction();
    }
}
