/*
 * Runs a drag-and-drop matching game in which the player drags one of three selectNpc objects onto
 * one of three target objects, first among the square targets and then among the circle targets.
 * Update handles the idle hint timer and the press, drag and release input. On release it only
 * decides success or failure and sets a flag. The TimeCheck coroutine polls the startDelay,
 * failDelay and successDelay flags, plays the matching timed sequence, and then turns input back
 * on. Each success spawns a shape at that target's slot; three squares switch the game to circles,
 * and three circles start the EndCheck ending sequence.
 */
using UnityEngine;
using System.Collections;

public class ep132_C3_ContollerGame2_01 : MonoBehaviour {
	
	public GameObject uiBackItem;
	public GameObject game1Square;
	public GameObject game1Circle;
	public GameObject[] selectNpc;
	public GameObject blackWall;
	public GameObject guideSound;

	public GameObject[] touchEndSquareTarget;
	public GameObject[] touchEndCircleTarget;

	public Transform[] squarePos;
	public Transform[] circlePos;

	public GameObject successSound;
	public GameObject[] squareSound;
	public GameObject[] circleSound;
	public GameObject[] failSound;
	public GameObject[] waitSound;

	public GameObject uiIconPosition;
	public GameObject button_Start1;
	public GameObject uiTouch003;
	public GameObject charSwiperMove001;
	public GameObject miniGameShellFind;
	public GameObject miniGameSafety;
	public GameObject event_appear002;

	public Animator square;
	public Animator triangle;
	public Animator circle;

	public GameObject[] randomCircleShape;
	public GameObject[] randomSquareShape;
	public GameObject[] randomTriangleShape;

	public GameObject effFxfunction;

	public GameObject[] originalPos;
	public GameObject endObject;
	public GameObject endObject2d;
	public GameObject hahaSound;
	public GameObject hahahaObject;

	public GameObject guidehandEff;

	public Transform stickerFrontPos;
	public Transform stickerBackPos;
	public Transform lightMovePos;

	public Transform uiBackPos;

	private Plane objPlane;
	private GameObject target;
	private float distance;
	
	private Ray ray;
	private RaycastHit hit;

	private GameObject tempEff;

	private GameObject hitObj;
	
	public Camera cam;

	public bool isTouchEnable;
	public bool isTouchMove;
	private bool successBool;
	private bool scaleBool;

	private bool startDelay;
	private bool failDelay;
	private bool successDelay;
	private bool endActionDelay;

	bool[] isCheckBool = new bool[3];
	/// <summary>
	/// Phase selector: 0 means the square targets are in play and 1 means the circle targets are in
	/// play.
	/// </summary>
	int gameCount;
	int selectNumber;
	int successNumber;

	/// <summary>
	/// Index of the target last hovered during a drag, plus a per-frame hover counter; the Stop
	/// methods restore a target only while dragCount is above zero.
	/// </summary>
	int dragNumber;
	int dragCount;
	/// <summary>
	/// Number of shapes placed so far in each phase; each count indexes tempSquare/tempCircle and,
	/// minus one, the matching sound array.
	/// </summary>
	int squareCount;
	int circleCount;

	private	Vector3[] originalNpcScale = new Vector3[3];
	private Vector3[] selectNpcOriginalPos = new Vector3[3];

	private	Vector3[] originalSquare = new Vector3[3];
	private	Vector3[] originalCircle = new Vector3[3];

	private	GameObject[] tempSquare = new GameObject[3];
	private	GameObject[] tempCircle = new GameObject[3];

	GameObject temphand;

	/// <summary>
	/// Start of the idle timer; at float.MaxValue the test Time.time &gt; checkTime +
	/// waitActionDelay can never pass, so no hint fires until SetCheckTimeNow runs.
	/// </summary>
	float checkTime = float.MaxValue;
	public float waitActionDelay;
	private bool bWaitAction;
	bool bWaiting;

	bool bFailSound;
	bool bPingPongSquare;
	bool bPingPongTriangle;

	int waitCount;

	/// <summary>
	/// Restarts the idle timer, so the next hint comes waitActionDelay seconds from now.
	/// </summary>
	void SetCheckTimeNow() 
	{
		checkTime = Time.time;
    }

    void SetCheckTimeMax() 
	{
		checkTime = float.MaxValue;
    }
	/// <summary>
	/// Each animator helper sets the same three bools and differs only in the animator and in
	/// ActionType, 8 for the action and 0 for idle; miniGameSafety is shown for the action and
	/// hidden for idle.
	/// </summary>
	void SquareAciton()
	{
		miniGameSafety.SetActive(true);
		square.SetBool("NextLoopAction", true);
		square.SetBool("LoopAction", false);
		square.SetBool("Action", true);
		square.SetFloat("ActionType", 8);
	}

	void SquareIdle()
	{
		miniGameSafety.SetActive(false);
		square.SetBool("NextLoopAction", true);
		square.SetBool("LoopAction", false);
		square.SetBool("Action", true);
		square.SetFloat("ActionType", 0);
	}

	void CircleAciton()
	{
		miniGameSafety.SetActive(true);
		circle.SetBool("NextLoopAction", true);
		circle.SetBool("LoopAction", false);
		circle.SetBool("Action", true);
		circle.SetFloat("ActionType", 8);
	}
	void CircleIdle()
	{
		miniGameSafety.SetActive(false);
		circle.SetBool("NextLoopAction", true);
		circle.SetBool("LoopAction", false);
		circle.SetBool("Action", true);
		circle.SetFloat("ActionType", 0);
	}
	void TriangleAction()
	{
		miniGameSafety.SetActive(true);
		triangle.SetBool("NextLoopAction", true);
		triangle.SetBool("LoopAction", false);
		triangle.SetBool("Action", true);
		triangle.SetFloat("ActionType", 8);
	}

	void TriangleIdle()
	{
		miniGameSafety.SetActive(false);
		triangle.SetBool("NextLoopAction", true);
		triangle.SetBool("LoopAction", false);
		triangle.SetBool("Action", true);
		triangle.SetFloat("ActionType", 0);
	}

	// Use this for initialization
	void Start () {

		// Caches the starting scales and positions so later tweens can snap back to exact values;
		// each of the three arrays must hold at least three entries.
		for(int i=0;i<3;++i)
		{
			isCheckBool[i] = false;
			originalNpcScale[i] = selectNpc[i].transform.localScale;
			selectNpcOriginalPos[i] = selectNpc[i].transform.position;

			originalSquare[i] = touchEndSquareTarget[i].transform.localScale;
			originalCircle[i] = touchEndCircleTarget[i].transform.localScale;
		}

		startDelay = true;
		// Stopping by name before starting leaves only one TimeCheck loop polling the flags; any
		// sequence it was in the middle of is cut off.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void Update()
	{

		if (isTouchEnable)
		{
			// The player has been idle longer than waitActionDelay, so show the guide hand and
			// queue a prompt sound through WaitCheck.
			if (Time.time > checkTime + waitActionDelay)
			{
				bWaitAction = true;
				Debug.Log("bWaitAction bWaitAction");
				CreateGuideHandEff();
				SetCheckTimeNow();
                StopCoroutine("WaitCheck");
                StartCoroutine("WaitCheck");
            }    
		}
		else
		{
			// While input is off, the timer is pinned to the current time, so the idle period
			// counts from the moment touch is enabled again.
			SetCheckTimeNow();
		}

		if (Input.GetMouseButtonDown (0) && isTouchEnable) 
		{
			// Any press stops the NPC pulse and restores their scales, even if the press hits
			// nothing.
			PingPongStop();

			ray = cam.ScreenPointToRay(Input.mousePosition);

			if (Physics.Raycast(ray, out hit, 100)) 
			{
				hitObj = hit.transform.gameObject;
				Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);

				for(int i=0;i<3;i++)
				{
					if(hitObj.name == selectNpc[i].name)
					{
						selectNumber = i;
						target = hitObj;
						// The held NPC's collider is turned off so that the drag and release
						// raycasts pass through it to the target underneath.
						target.collider.enabled = false;
						uiTouch003.SetActive(true);
						isTouchMove = true;
					}
				}
			}
		}
		if (Input.GetMouseButton (0) && isTouchMove && target != null) 
		{
			MoveTouch();
			npcMoveAction();

		}
		if (Input.GetMouseButtonUp(0) && isTouchMove) 
		{
			isTouchMove = false;
			isTouchEnable = false;
			uiTouch003.SetActive(false);

			// Reuses the ray last built by MoveTouch (or by the press), not a ray rebuilt at the
			// release point.
			if(Physics.Raycast(ray, out hit, 100)) 
			{
				hitObj = hit.transform.gameObject;
				switch(gameCount)
				{
					// In the square phase the right NPC is selectNpc[2]; the index of the target
					// it lands on becomes successNumber.
					case 0 : 
						for(int i=0;i<3;i++)
						{
							if(touchEndSquareTarget[i].name == hitObj.name)
							{
								Debug.Log ("touchEndSquareTarget touchEndSquareTarget i ::" + hitObj.name);
								if(selectNumber == 2)
								{
									Debug.Log ("success selectNumber ::" +i);
									successNumber = i;
									successBool = true;
									DestoryGuideHandEff();
									SuccessAction();
								}
								else
								{
									bFailSound = true;
									FailAction();
								}
							}
							else if(selectNumber == 2)
							{
								Debug.Log ("fail  hitObj.name::" +hitObj.name);
								bFailSound = false;
								FailAction();
							}
							else
							{
								Debug.Log ("fail  hitObj.name::" +hitObj.name);
								bFailSound = true;
								FailAction();
							}
						}
						break;

					// In the circle phase the right NPC is selectNpc[1].
					case 1 :
						for(int i=0;i<3;i++)
						{
							if(touchEndCircleTarget[i].name == hitObj.name)
							{
								Debug.Log ("touchEndCircleTarget touchEndCircleTarget i ::" + hitObj.name);
								if(selectNumber == 1)
								{
									Debug.Log ("success selectNumber ::" +selectNumber);
									successNumber = i;
									successBool = true;
									DestoryGuideHandEff();
									SuccessAction();
								}
								else
								{
									bFailSound = true;
									FailAction();
								}
							}
							else if(selectNumber == 1)
							{
								Debug.Log ("fail  hitObj.name::" +hitObj.name);
								bFailSound = false;
								FailAction();
							}
							else
							{
								Debug.Log ("fail  hitObj.name::" +hitObj.name);
								bFailSound = true;
								FailAction();
							}
						}
						break;
				}
            }
            else
            {
                // Drop on empty space: the fail sound plays only for a wrong NPC. For example,
                // with gameCount 0 and selectNumber 2 this gives false, so the NPC returns without
                // a sound.
                bFailSound = (selectNumber != (gameCount == 0 ? 2 : 1));
                FailAction();
            }
		}
	}

	void SuccessAction()
	{
		Debug.Log ("SuccessAction SuccessAction");
		successDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void npcMoveAction()
	{
		if (!scaleBool) 
		{
			// Grows the dragged NPC by 1.3 only once per drag, for example scale 1 becomes 1.3;
			// scaleBool stops it compounding every frame and is cleared when the NPC returns.
			iTween.ScaleTo (target, iTween.Hash ("scale", target.transform.localScale * 1.3f, "time", 0.1f, "easeType", iTween.EaseType.linear));
			scaleBool = true;
		}
	}
	
	void CreateGuideHandEff()
	{
		// Keeps a single hand on screen; once DestoryGuideHandEff destroys it, Unity's null
		// comparison becomes true and a new one can be created.
		if(temphand == null)
		{
			GameObject clone = Instantiate (guidehandEff, guidehandEff.transform.position, guidehandEff.transform.localRotation) as GameObject;
			iTween.ScaleTo (clone, iTween.Hash ("scale", guidehandEff.transform.localScale, "time", 0.01f));
			clone.SetActive (true);
			temphand = clone;
		}
	}

	void DestoryGuideHandEff()
	{
		if(temphand != null)
		{
			Destroy(temphand);
		}
	}

	void CrecteShapSquare()
	{
		GameObject clone;
		int random;
		random  = Random.Range (0, 4);

		// Maps the target slot to a shape prefab index, for example successNumber 0 gives
		// randomSquareShape[1], so randomSquareShape needs at least four entries.
		int[] tempSquareRandomNumber = {1,2,3};

		clone = Instantiate (randomSquareShape[tempSquareRandomNumber[successNumber]], squarePos[successNumber].transform.position, randomSquareShape[tempSquareRandomNumber[successNumber]].transform.localRotation) as GameObject;
		iTween.ScaleTo (clone, iTween.Hash ("scale", randomSquareShape[tempSquareRandomNumber[successNumber]].transform.localScale, "time", 0.01f));
		clone.SetActive (true);
		// tempSquare has three slots, matching the three square successes that end this phase.
		tempSquare[squareCount] = clone;
		squareCount++;
	}

	void CreateShapCircle()
	{
		GameObject clone;
		int random;
		random  = Random.Range (0, 4);

		// Slot-to-prefab mapping for circles, for example successNumber 0 gives
		// randomCircleShape[2].
		int[] tempCircleRandomNumber = {2,0,1};

		clone = Instantiate (randomCircleShape[tempCircleRandomNumber[successNumber]], circlePos[successNumber].transform.position, randomCircleShape[tempCircleRandomNumber[successNumber]].transform.localRotation) as GameObject;
		iTween.ScaleTo (clone, iTween.Hash ("scale", randomCircleShape[tempCircleRandomNumber[successNumber]].transform.localScale, "time", 0.01f));
		clone.SetActive (true);
		tempCircle[circleCount] = clone;
		circleCount++;
	}

	void FailAction()
	{
		// Once a success is flagged, fail calls do nothing; successBool is cleared near the end of
		// the success sequence.
		if (!successBool) 
		{
			Debug.Log ("FailAction[selectNumber] ::" +selectNumber);
			iTween.ScaleTo(target, iTween.Hash("scale", originalNpcScale[selectNumber], "time", 0.1f, "easeType", iTween.EaseType.linear));
			// Sends the NPC back to its originalPos slot and turns its collider back on so it can
			// be picked again.
			iTween.MoveTo(target, iTween.Hash("position", originalPos[selectNumber].transform.position, "time",1.0f));
			scaleBool = false;
			target.collider.enabled = true;
			failDelay = true;
			StopCoroutine("TimeCheck");
            StartCoroutine("TimeCheck");
        }

	}
	void MoveTouch()
	{
		ray = cam.ScreenPointToRay (Input.mousePosition);

		if (target != null) 
		{
			// The plane faces along Vector3.back through the NPC, so the drag keeps its z. For
			// example, an NPC at z = 5 stays at z = 5 while x and y follow the cursor.
			objPlane = new Plane (Vector3.back, target.transform.position);

			ray = cam.ScreenPointToRay (Input.mousePosition);

			objPlane.Raycast (ray, out distance);
			Vector3 mousePos = ray.GetPoint (distance);
			Vector3 targetPos = new Vector3 (mousePos.x, mousePos.y, mousePos.z);
			target.transform.position = targetPos;
		}

		// Hover highlight: moving from one target onto another stops the old pulse before the new
		// one starts.
		if (Physics.Raycast(ray, out hit, 100)) 
		{
			hitObj = hit.transform.gameObject;
			switch(gameCount)
			{
				case 0 : 
					if(hitObj.name==touchEndSquareTarget[0].name)
					{
						if(dragNumber != 0)
							UiPosTagetSquareScaleByStop();

						dragNumber = 0;
						dragCount++;
						bPingPongSquare = true;
						UiPosTagetSquareScaleBy();
					}
					else if(hitObj.name==touchEndSquareTarget[1].name)
					{
						if(dragNumber != 1)
							UiPosTagetSquareScaleByStop();

						dragNumber = 1;
						dragCount++;
						bPingPongSquare = true;
						UiPosTagetSquareScaleBy();
					}
					else if(hitObj.name==touchEndSquareTarget[2].name)
					{
						if(dragNumber != 2)
							UiPosTagetSquareScaleByStop();

						dragNumber = 2;
						dragCount++;
						bPingPongSquare = true;
						UiPosTagetSquareScaleBy();
					}
					else
					{
						// Leaving every target stops the pulse and restores the hovered target's
						// scale.
						UiPosTagetSquareScaleByStop();
					}
					break;

				case 1 :
					if(hitObj.name==touchEndCircleTarget[0].name)
					{
						if(dragNumber != 0)
							UiposTagetCircleScaleByStop();

						dragNumber = 0;
						dragCount++;
						bPingPongSquare = true;
						UiposTagetCircleScaleBy();
					}
					else if(hitObj.name==touchEndCircleTarget[1].name)
					{
						if(dragNumber != 1)
							UiposTagetCircleScaleByStop();
						
						dragNumber = 1;
						dragCount++;
						bPingPongSquare = true;
						UiposTagetCircleScaleBy();
					}
					else if(hitObj.name==touchEndCircleTarget[2].name)
					{
						if(dragNumber != 2)
							UiposTagetCircleScaleByStop();
						
						dragNumber = 2;
						dragCount++;
						bPingPongSquare = true;
						UiposTagetCircleScaleBy();
					}
					else
					{
						UiposTagetCircleScaleByStop();
					}
					break;
			}

		}
	}

	void UiPosTagetSquareScaleBy()
	{
		event_appear002.SetActive(true);

		if(dragNumber < 3)
		{
			if(bPingPongSquare)
			{
				Debug.Log ("UiPosTagetSquareScaleBy");
				// Square targets pulse by 1.05 and circle targets by 1.15, ping-ponging every 0.4
				// s.
				iTween.ScaleBy(touchEndSquareTarget[dragNumber],iTween.Hash("x",1.05f,"y",1.05f,"z",1.05f,"Time",0.4f,"LoopType","PingPong"));
				bPingPongSquare = false;
			}
		}	
	}

	void UiPosTagetSquareScaleByStop()
	{
		event_appear002.SetActive(false);

		// Because dragCount is reset to 0 here, repeated stop calls skip the restore until another
		// hover happens. Setting the cached scale undoes a ping-pong stopped mid-cycle.
		if (dragCount > 0 && dragNumber < 3) 
		{
			Debug.Log ("uiPosTagetSquareScaleByStop");
			iTween.Stop (touchEndSquareTarget [dragNumber]);
			touchEndSquareTarget[dragNumber].transform.localScale = originalSquare[dragNumber];
			dragCount=0;
		}
	}

	void UiposTagetCircleScaleBy()
	{
		event_appear002.SetActive(true);

		if(dragNumber < 3)
		{
		 	if(bPingPongSquare)
			{
				Debug.Log ("UiposTagetTriangleScaleBy");
				iTween.ScaleBy(touchEndCircleTarget[dragNumber],iTween.Hash("x",1.15f,"y",1.15f,"z",1.15f,"Time",0.4f,"LoopType","PingPong"));
				bPingPongSquare = false;
			}
		}	
	}

	void UiposTagetCircleScaleByStop()
	{
		event_appear002.SetActive(false);

		if (dragCount > 0 && dragNumber < 3) 
		{
			Debug.Log ("UiposTagetTriangleScaleByStop");
			iTween.Stop (touchEndCircleTarget [dragNumber]);
			touchEndCircleTarget[dragNumber].transform.localScale = originalCircle[dragNumber];
			dragCount=0;
		}
	}

	void PingPongScaleBy()
	{
		uiIconPosition.SetActive(true);
		for(int i=0;i<3;++i)
		{
			// Pulses all three NPCs while the game waits for a pick.
			iTween.ScaleBy(selectNpc[i],iTween.Hash("x",1.1f,"y",1.1f,"z",1.1f,"Time",0.4f,"LoopType","PingPong"));
		}

	}

	void PingPongStop()
	{
		uiIconPosition.SetActive(false);
		for(int i=0;i<3;++i)
		{
			iTween.Stop(selectNpc[i]);
			// Sets the cached scale directly, since the stopped tween may have left the NPC
			// part-way through a pulse.
			selectNpc[i].transform.localScale = originalNpcScale[i];	
		}
	}

	void EndAction()
	{	
		Debug.Log ("EndAction EndAction EndAction");
		endActionDelay = true;
		StopCoroutine("EndCheck");
		StartCoroutine("EndCheck");
	}

	void tempDestory()
	{
		for(int i=0;i<3;++i)
		{
			Destroy(tempSquare[i]);
			Destroy(tempCircle[i]);
		}
	}

	/// <summary>
	/// Polls one flag per frame in priority order start, fail, success; each branch runs its waits
	/// to the end unless the coroutine is restarted.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{			
			if(startDelay)
			{
				startDelay = false;
				// Intro timeline: 1 s, guide sound, 10 s, board and hand appear, 0.5 s, then the
				// NPCs pulse and input opens, 11.5 s after Start.
				yield return new WaitForSeconds(1);

				guideSound.SetActive(true);
				yield return new WaitForSeconds(10);

				blackWall.SetActive(true);
				game1Square.SetActive(true);
				CreateGuideHandEff();
				button_Start1.SetActive(true);
				uiBackItem.SetActive(true);

				yield return new WaitForSeconds(0.5f);
				PingPongScaleBy();
				isTouchEnable = true;
				button_Start1.SetActive(false);
			}
			else if(failDelay)
			{
				failDelay = false;

				if(gameCount == 0){
					// Clears any target highlight left from the failed drag.
					UiPosTagetSquareScaleByStop();	}
				else{
					UiposTagetCircleScaleByStop(); }
				
				yield return new WaitForSeconds(0.3f);

				if(!successBool && bFailSound)
				{
					// The integer Random.Range excludes its upper bound, so this picks 0, 1 or 2
					// and failSound needs three entries.
					int randomFail = Random.Range(0,3);
					failSound[randomFail].SetActive(true);
					bFailSound = false;
				}

				yield return new WaitForSeconds(0.7f);
				PingPongScaleBy();
				isTouchEnable = true;
			}
			else if(successDelay)
			{
				successDelay = false;
				event_appear002.SetActive(false);
				// Stops the drag tweens on the NPC before moving it into the slot.
				iTween.Stop(target);
				
				if(gameCount == 0)
				{
					iTween.MoveTo(target, iTween.Hash("position", squarePos[successNumber].transform.position, "time", 0.5f));
					SquareAciton();
				}
				else
				{
					iTween.MoveTo(target, iTween.Hash("position", circlePos[successNumber].transform.position, "time",0.5f));
					CircleAciton();
				}
				
				yield return new WaitForSeconds(0.5f);

				switch(gameCount)
				{
					case 0 : CrecteShapSquare();	
							// Hides the filled target; Unity raycasts skip inactive objects, so
							// the same slot can't be filled twice.
							touchEndSquareTarget[successNumber].SetActive(false);
							break;
					case 1 : CreateShapCircle();	
							touchEndCircleTarget[successNumber].SetActive(false);
							break;
				}
				yield return new WaitForSeconds(0.5f);

				if(gameCount == 0){
					// The count was already incremented by the spawn, so the first success plays
					// squareSound[0].
					squareSound[squareCount-1].SetActive(true);
					SquareIdle();
				}
				else if(gameCount == 1){
					circleSound[circleCount-1].SetActive(true);
					CircleIdle();
				}
				yield return new WaitForSeconds(0.5f);

				// Sends the NPC home and restores its scale and collider so it can be used again.
				iTween.MoveTo(target, iTween.Hash("position", originalPos[selectNumber].transform.position, "time",1.0f));

				iTween.ScaleTo(target, iTween.Hash("scale", originalNpcScale[selectNumber], "time", 0.1f, "easeType", iTween.EaseType.linear));
				target.collider.enabled = true;
				scaleBool = false;
				yield return new WaitForSeconds(2);
				successBool = false;
				PingPongScaleBy();
				isTouchEnable = true;

				// Bumping the count to 4 makes sure this switch runs only once, even though later
				// circle successes pass here too.
				if(squareCount == 3)
				{
					gameCount =1;
					game1Circle.SetActive(true);
					miniGameShellFind.SetActive(true);
					squareCount ++;
				}

				// The third circle ends the game: input stays off and the ending sequence starts.
				if(circleCount == 3)
				{
					miniGameShellFind.SetActive(false);
					isTouchEnable = false;
					PingPongStop();
					EndAction();
				}
			}
			yield return null;
		}
	}

	/// <summary>
	/// Ending timeline, about 12.3 s in all: effect and board removal, end objects, sticker in and
	/// out with sounds, then a final move of endObject.
	/// </summary>
	IEnumerator EndCheck()
	{
		while(true)
		{			
			if(endActionDelay)
			{
				endActionDelay = false;
				yield return new WaitForSeconds(1);
				effFxfunction.SetActive(true);
				iTween.MoveTo(uiBackItem, iTween.Hash("position", uiBackPos.position, "time", 0.5f));
				game1Square.SetActive(false);
				game1Circle.SetActive(false);
				yield return new WaitForSeconds(0.3f);
				endObject2d.SetActive(true);
				endObject.SetActive(true);
				// Removes every spawned square and circle shape.
				tempDestory();

				yield return new WaitForSeconds(1);
				iTween.MoveTo(hahahaObject, iTween.Hash("position", stickerFrontPos.position, "time", 1f));
				yield return new WaitForSeconds(1);
				hahaSound.SetActive(true);
				yield return new WaitForSeconds(3);
				iTween.MoveTo(hahahaObject, iTween.Hash("position", stickerBackPos.position, "time", 1f));
				
				charSwiperMove001.SetActive(true);

				yield return new WaitForSeconds(1);
				successSound.SetActive(true);
				yield return new WaitForSeconds(3);

				blackWall.SetActive(false);
				endObject2d.SetActive(false);
				iTween.MoveTo(endObject, iTween.Hash("position", lightMovePos.position, "time", 1f));

				yield return new WaitForSeconds(2f);
				charSwiperMove001.SetActive(false);

			}
			yield return null;
		}
	}

	/// <summary>
	/// Plays a random one of three prompt sounds 1 s after an idle hint, then restarts the idle
	/// timer.
	/// </summary>
	IEnumerator WaitCheck()
	{
		while(true)
		{			
			if(bWaitAction)
			{
				bWaitAction = false;
				yield return new WaitForSeconds(1);

				int random = Random.Range(0,3);
				waitSound[random].SetActive(true);
				SetCheckTimeNow();

			}
			yield return null;
		}
	}
}
