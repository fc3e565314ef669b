/*
 * Runs a four-bottle craft game. The player taps a bottle, then drags the scissors, the soil bag
 * and a randomly picked flower onto it in that order, and each correct drop plays a tweened
 * animation before the next item is offered. Start records each bottle's home position and scale,
 * then launches GuideCheck, which plays one full round on bottle 0 as a demonstration before input
 * is enabled. Update reads touches: a tap picks a bottle while gameSwithNum is 0 or arms a tray
 * item while it is 1, and a drag is judged on release against dragItemNum. Each animation runs in
 * a looping coroutine that waits for its bool flag, and most of them re-enable isTouchEnable at
 * the end unless the guide is still running. An idle timer built on checkTime and waitActionDelay
 * shows a prompt and a hand hint when the child does nothing.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Coroutines are started and stopped by name, so calling StopCoroutine before StartCoroutine keeps
/// at most one copy of each polling loop, and every request restarts that loop from its beginning.
/// </summary>
public class ep236_C1_Game02Controller : MonoBehaviour
{
	//==========================================================
	//						Variables
	//==========================================================
	
	public GameObject[] plasticBottle;
	public GameObject[] plasticCutBottle;
	public GameObject[] plasticSoilBag;
	
	public GameObject uiItemBack;
	public GameObject soilBag236;
	public GameObject scissorsCrop;
	public GameObject[] flowerUi;
	
	public GameObject actionScissorsCrop;
	public GameObject actionSoilBag236;
	public GameObject effectSoil001;
	public GameObject[] actionFlower;
	public GameObject handEffFirst;
	public GameObject[] handEffDrag;
	public GameObject uiActionSound;
	/// <summary>
	/// Holds one marker per bottle; PritevioWaitTouch shows a marker only for bottles not yet
	/// touched.
	/// </summary>
	public GameObject[] pritevioWaitTouch;
	public GameObject effStarStampSmall;
	public GameObject fxAppearEff;
	
	Ray ray;
	RaycastHit hit;
	GameObject hitObj;
	public Camera cam;
	public bool isTouchEnable;
	public bool isTouchMove;
	Plane objPlane;
	GameObject target;
    float distance;
    public float waitActionDelay;       //진행 간 대기하는 시간.
	bool bWaitAction;							//대기중인지 확인
	bool bWaiting;								//대기 할만큼 기다려줬는지 확인
	
    float checkTime = float.MaxValue;			//마지막 체크
	
	/// <summary>
	/// Holds the home position and scale of each of the four bottles, captured in Start.
	/// FlowerCheck sends a finished bottle back to this position, and StopPingPong restores this
	/// scale after the hover pulse.
	/// </summary>
	Vector3[] originalBottlePos = new Vector3[4];
	Vector3[] originalBottleScale = new Vector3[4];
	/// <summary>
	/// isBottleCheckBool marks bottles already used so they cannot be picked again;
	/// isCheckTouchBool keeps the wait marker of a touched bottle hidden.
	/// </summary>
	bool[] isBottleCheckBool = new bool[4];
	bool[] isCheckTouchBool = new bool[4];
	
	public GameObject[] guideDialog;
	public GameObject[] successDialog;
	public GameObject[] failDialog;
	public GameObject[] waitDialog;
	public GameObject completeDialog;
	
	public GameObject scissorsStart;
	public GameObject scissorsEnd;
	public GameObject flowerCubeScale;
	public GameObject flower;
	public GameObject fail;
	public GameObject failDrag;
	public GameObject bottleMove;
	public GameObject waitSe;
	public GameObject scissors;
	public GameObject soil;
	public GameObject success;
	public GameObject touchStart;
	
	public Transform[] soilStartEnd;
	public Transform plasticEndPos;
	public Transform bottleViewPos;
	public Transform soilBagEndPos;
	public Transform scissorsEndCropPos;
	public Transform uiViewPos;
	public Transform uiBackPos;
	
	public GameObject[] cutLineObj;
	public GameObject[] guideLineStar;
	
	Vector3 originalScissorsPos;
	
	/// <summary>
	/// Holds the world positions of the three tray items, indexed 0 scissors, 1 soil bag, 2 current
	/// flower. UiOriginalPos captures them once the tray has slid into view, and they are used to
	/// send items home after a drop.
	/// </summary>
	Vector3[] originalUIPos = new Vector3[3];
	bool successDelayBool;
	bool scissorsCropBool;
	bool soilMoveBool;
	bool flowerBool;
	bool dragCorrectBool;
	bool failDelayBool;
	bool guideDelayBool;
	bool guideDuringBool;
	bool dragPingPongBool;
	/// <summary>
	/// Index of the bottle being worked on; every bottle, cut-line and soil-bag array is read with
	/// it.
	/// </summary>
	int selectNum;
	/// <summary>
	/// Records which tray item the player grabbed, in the same 0 scissors, 1 soil, 2 flower order
	/// as originalUIPos.
	/// </summary>
	int dragTargetNum;
	/// <summary>
	/// Phase of a round: 0 while a bottle must be tapped, 1 while tray items are dragged.
	/// </summary>
	int gameSwithNum;
	/// <summary>
	/// Item the current step expects on the bottle. ScissorsMove advances it to 1, SoilMove to 2,
	/// and FlowerCheck resets it to 0. It also selects which handEffDrag hint is shown.
	/// </summary>
	int dragItemNum;
	
	int ranDomFlowerIndex;
	/// <summary>
	/// Counts finished rounds, including the guide's demo round on bottle 0. Success dialogs are
	/// skipped while it is 0, and the complete dialog appears when it reaches 4, after the three
	/// remaining bottles.
	/// </summary>
	int gameCount;
	/// <summary>
	/// Soil effect currently alive, kept so DestoryEff can remove it.
	/// </summary>
	private GameObject tempEff;
	
	private Touch touch;
	//==========================================================
	//						Methods
	//==========================================================
	
	//함수 시작하는 시간.
	void SetCheckTimeNow() {
		checkTime = Time.time;
	}
	
	//아동 행동이 없으면 체크하는 시간 최대값.
	void SetCheckTimeMax() {
		checkTime = float.MaxValue;
	}
	
	void Start ()
	{
		for (int i = 0; i < 4; i++) {
			originalBottleScale[i] = plasticBottle[i].transform.localScale; 
			originalBottlePos[i] = plasticBottle[i].transform.position;
			isBottleCheckBool[i] = false;
			isCheckTouchBool[i] = false;
		}
		// Random.Range with int bounds excludes the upper bound, so the flower index is 0 to 3.
		ranDomFlowerIndex = RandomFlower ();
		flowerUi [ranDomFlowerIndex].SetActive (true);
		
		// Only the chosen flower's collider stays on, so the touch raycasts can hit only that
		// flower in the tray.
		for (int i = 0;i<4 ; i++) {
			if (i != ranDomFlowerIndex) {
				flowerUi[i].collider.enabled = false;
			}
			
		}
		
		// Scissors home position; the action scissors are put back here before each cut.
		originalScissorsPos = actionScissorsCrop.transform.position;
		isTouchEnable = false;
		// Touch stays off until GuideCheck finishes its demonstration round.
		GuideAction ();
	}
	
	void GuideAction ()
	{
		Debug.Log ("GuideAction GuideAction");
		// guideDuringBool makes every coroutine leave touch disabled while the demo runs;
		// guideDelayBool is the one-shot trigger that GuideCheck polls.
		guideDuringBool = true;
		guideDelayBool = true;
		StopCoroutine ("GuideCheck");
		StartCoroutine ("GuideCheck");
		
	}
	
	void Update ()
	{
		//대기시간 감지
		if (isTouchEnable) {
			// Idle time is counted only while input is allowed. The else branch keeps checkTime at
			// the current time, so the delay restarts from zero whenever touch is re-enabled.
			// Example: with waitActionDelay 10 and touch enabled at t=20, the prompt fires after
			// t=30 unless a drag resets checkTime first.
			if (Time.time > checkTime + waitActionDelay) {
				bWaitAction = true;	
				// Resetting here means the next prompt needs another full delay; WaitCheck resets
				// it again after its 1.3 s display.
				SetCheckTimeNow();
				
				//시간 측정 Coroutine
				StopCoroutine ("WaitCheck");
				StartCoroutine ("WaitCheck");
			}
		} else {
			SetCheckTimeNow();
		}
		if(Input.touchCount > 0)
		{	
		 	for (int i = 0; i < Input.touchCount; i++) 
		 	{
		 		// Any touch hides both the tap hint and the drag hint.
		 		handEffFirst.SetActive (false);
				handEffDrag [dragItemNum].SetActive (false);
		 		touch = Input.GetTouch(i);
				//최초 Step 체크
		 		if(touch.phase == TouchPhase.Began && isTouchEnable)
		 		{
		 			ray = cam.ScreenPointToRay(touch.position);
		 			if(Physics.Raycast(ray,out hit))
		 			{
		 				hitObj = hit.transform.gameObject;
						Debug.Log ("hitObj.name hitObj.name ::" + hitObj.name);
						
						switch (gameSwithNum) {
							case 0:
									// Bottles are matched by GameObject name, so each bottle needs
									// a unique name; a bottle already used is ignored.
									for (int j = 0; j < 4; j++) {
										if (plasticBottle [j].name == hitObj.name && !isBottleCheckBool [j]) {
											PritevioWaitTouchOff();
											selectNum = j;
											isCheckTouchBool [selectNum] = true;
											// Input stays locked until TimeCheck has slid the tray
											// in, and the drag flag is cleared so no earlier drag
											// can still move anything.
											isTouchEnable = false;
											isTouchMove = false;
											SuccessMoveBottle ();
										}
									}
									break;
							
							case 1:
									// GameStepTwo only arms a drag and leaves isTouchEnable on, so
									// a later tap can arm a different tray item.
									GameStepTwo ();
									break;
						}
		 			}
		 		}

				
				//드래그 Step 체크
		 		if(touch.phase == TouchPhase.Moved && isTouchMove)
		 		{
					if (target != null) {
						// The dragged item's collider is switched off so the raycasts below see
						// what lies under the finger rather than the item itself.
						target.collider.enabled = false;
						ray = cam.ScreenPointToRay(touch.position);
						

						if (target != null) {
							Debug.Log ("MoveTouch MoveTouch ::" + target.name);
							// The ray is cut by a plane facing along the z axis through the item's
							// current position, so the item follows the finger while keeping its z
							// coordinate.
							objPlane = new Plane (Vector3.back, target.transform.position );
							objPlane.Raycast (ray, out distance);
							Vector3 point = ray.GetPoint (distance);
							Vector3 position = new Vector3 (point.x, point.y, point.z);
							target.transform.position = position;
						}
						

						// Hovering over the selected bottle starts the pulse once; moving off it
						// stops the pulse and restores the scale.
						if (Physics.Raycast (ray, out hit)) {
							hitObj = hit.transform.gameObject;

							if (plasticBottle [selectNum].name == hitObj.name) {
								Debug.Log ("hitObj.name hitObj.name ::" + hitObj.name);
								//Bubble On
								if (!dragPingPongBool) {
									dragPingPongBool = true;
									PingPongPlastic ();
								}
							} else {
								if (dragPingPongBool) {
									StopPingPong();
								}
							}
						}


						SetCheckTimeNow ();
					
					} else {
						isTouchMove = false;
						SetCheckTimeNow ();
					}
				
				}

				
		 		if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
		 		{	
		 			if(isTouchMove)
		 			{
						SetCheckTimeNow ();
						ray = cam.ScreenPointToRay(touch.position);
						// The pulse is stopped on every release, whatever the drop result.
						StopPingPong();
						if(target != null)
						{
							if(Physics.Raycast(ray,out hit))
		 					{
		 						hitObj = hit.transform.gameObject;
								Debug.Log ("ranDomFlowerIndex ranDomFlowerIndex ::" + ranDomFlowerIndex);
								// A drop counts only on the selected bottle. The grabbed item must
								// then match the one dragItemNum expects, otherwise FailAction
								// sends it back to the tray.
								if(hitObj.name == plasticBottle[selectNum].name)
								{
									// Step order: case 0 accepts the scissors, case 1 the soil
									// bag, case 2 the current flower.
									switch (dragItemNum) {
									case 0:
										if (scissorsCrop.name == target.name) {
											isTouchMove = false;
											isTouchEnable = false;
											target.collider.enabled = true;
											dragCorrectBool = true;
											scissorsCrop.SetActive (false);
											// The hidden action scissors, which play the cut,
											// start from their recorded home position every time.
											actionScissorsCrop.transform.position = originalScissorsPos;
											actionScissorsCrop.SetActive (true);
											ScissorsMoveAction ();
											
										} else {
											target.collider.enabled = true;
											isTouchMove = false;
											isTouchEnable = false;
											FailAction ();
										}
										
										break;
										
									
									case 1:
										if (soilBag236.name == target.name) {
											isTouchMove = false;
											isTouchEnable = false;
											target.collider.enabled = true;
											dragCorrectBool = true;
											soilBag236.SetActive (false);
											// The action soil bag takes the dropped bag's place
											// before SoilMoveAction tweens it.
											actionSoilBag236.transform.position = soilBag236.transform.position;
											actionSoilBag236.SetActive (true);
											SoilMoveAction ();
											
										} else {
											target.collider.enabled = true;
											isTouchMove = false;
											isTouchEnable = false;
											FailAction ();
										}
										
										break;
										
										case 2:
										if (flowerUi [ranDomFlowerIndex].name == target.name) {
											isTouchMove = false;
											isTouchEnable = false;
											target.collider.enabled = true;
											flowerUi [ranDomFlowerIndex].SetActive (false);
											// The flower clone is created before FlowerAction, so
											// it is already parented to the bottle and travels
											// home with it in FlowerCheck.
											CreagteFlower ();
											
											dragCorrectBool = true;
											FlowerAction ();
										} else {
											target.collider.enabled = true;
											isTouchMove = false;
											isTouchEnable = false;
											FailAction ();
										}
										
										break;
									}
									
		 						}
		 					}
						}
						
						// A release anywhere other than the selected bottle leaves dragCorrectBool
						// false and counts as a failure.
						if(!dragCorrectBool)
						{
							isTouchMove = false;
							isTouchEnable = false;
							FailAction ();
						}
		 			}
		 		}

		 	}
		}
		
	}
	
	void PingPongPlastic ()
	{
		dragPingPongBool = true;
		// The PingPong loop grows the bottle by 5% and back every 0.4 s until StopPingPong is
		// called.
		iTween.ScaleBy (plasticBottle [selectNum], iTween.Hash ("x", 1.05, "y", 1.05, "z", 1.05, "Time", 0.4f, "LoopType", "PingPong"));
	}
	
	void StopPingPong ()
	{
		dragPingPongBool = false;
		// Stopping the tween mid-loop can leave the bottle scaled up, so the recorded scale is
		// restored.
		iTween.Stop (plasticBottle [selectNum]);
		plasticBottle [selectNum].transform.localScale = originalBottleScale [selectNum];

	}

	void MoveTouch ()
	{
		
	}
	
	
	void GameStepTwo ()
	{
		// Compares names against the hit object; dragTargetNum records which home slot FailAction
		// should use.
		if (scissorsCrop.name == hitObj.name) {
			target = scissorsCrop;
			touchStart.SetActive (true);
			isTouchMove = true;
			dragTargetNum = 0;
		} else if (soilBag236.name == hitObj.name) {
			target = soilBag236;
			touchStart.SetActive (true);
			isTouchMove = true;
			dragTargetNum = 1;
		} else if (flowerUi[ranDomFlowerIndex].name == hitObj.name) {
			target = flowerUi[ranDomFlowerIndex];
			touchStart.SetActive (true);
			isTouchMove = true;
			dragTargetNum =2;
		}
	}
	
	void CreateEffStarStamp ()
	{
		// Effects are instantiated from template objects at the templates' own pose and then
		// activated.
		GameObject effstar  = Instantiate(effStarStampSmall, effStarStampSmall.transform.position, effStarStampSmall.transform.rotation) as GameObject;
		effstar.SetActive (true);
	}
	
	void FxAppearCreate ()
	{
		GameObject effstar  = Instantiate(fxAppearEff, fxAppearEff.transform.position, fxAppearEff.transform.rotation) as GameObject;
		effstar.SetActive (true);
	}
	
	void CreagteFlower ()
	{
		GameObject effect  = Instantiate(actionFlower [ranDomFlowerIndex], actionFlower [ranDomFlowerIndex].transform.position, actionFlower [ranDomFlowerIndex].transform.rotation) as GameObject;
		// The clone is parented to the selected bottle and given flowerCubeScale's local scale, so
		// the flower sits on the bottle and moves with it.
		effect.transform.parent = plasticBottle [selectNum].transform;
		effect.transform.localScale = flowerCubeScale.transform.localScale;
		effect.SetActive (true);
	}
	
	
	void CreateEffSoil ()
	{
		// Only one soil effect exists at a time; the previous one is destroyed first.
		DestoryEff ();
		GameObject effect  = Instantiate(effectSoil001, effectSoil001.transform.position, effectSoil001.transform.rotation) as GameObject;
		effect.SetActive (true);
		effect.transform.parent = actionSoilBag236.transform;
		tempEff = effect;
	}
	
	void DestoryEff ()
	{
		if (tempEff != null) {
			Destroy (tempEff);
		}
	}
	
	void FailAction ()
	{
		Debug.Log ("FailAction FailAction");
		
		// Range(0, 3) picks one of three fail dialogs.
		int rand = Random.Range (0, 3);
		failDialog [rand].SetActive (true);
		failDrag.SetActive (true);
		target.collider.enabled = true;
		
		// The item glides back to the home slot captured by UiOriginalPos, and TimeCheck's fail
		// branch re-enables touch after 1 s.
		iTween.MoveTo (target, iTween.Hash ("position", originalUIPos [dragTargetNum],  "time", 1.0f));
		failDelayBool = true;
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}
	
	void SuccessMoveBottle ()
	{
		// Keeps a bottle from being sent to the view position twice.
		if (!isBottleCheckBool [selectNum]) {
			bottleMove.SetActive (true);
			iTween.MoveTo (plasticBottle [selectNum], iTween.Hash ("position", bottleViewPos.position,  "time", 0.9f));
			iTween.RotateAdd (plasticBottle [selectNum], iTween.Hash ("x", 360f, "time", 0.6f, "easetype", iTween.EaseType.easeOutBack));
			isBottleCheckBool [selectNum] = true;
			// Switching to phase 1 sends the next taps to GameStepTwo.
			gameSwithNum = 1;
			successDelayBool = true;
			StopCoroutine ("TimeCheck");
			StartCoroutine ("TimeCheck");
		}

	}
	
	int RandomFlower ()
	{
		return Random.Range (0, 4);
	}
	
	void FlowerAction ()
	{
		// No praise dialog is shown in the guide's demo round, while gameCount is still 0.
		if (gameCount != 0) {
			int rand;
			rand = Random.Range (0, 3);
			successDialog [rand].SetActive (true);
		}
		
		
		flowerBool = true;
		StopCoroutine ("FlowerCheck");
		StartCoroutine ("FlowerCheck");
	}
	
	void PritevioWaitTouch ()
	{
		for (int i = 0; i < 4; i++) {
			if (!isCheckTouchBool [i]) {
				pritevioWaitTouch [i].SetActive (true);
			}
		}
	}
	
	void PritevioWaitTouchOff ()
	{
		for (int i = 0; i < 4; i++) {
			pritevioWaitTouch [i].SetActive (false);
		}
	}
	
	void SoilMoveAction ()
	{
		if (gameCount != 0) {
			int rand;
			rand = Random.Range (0, 3);
			successDialog [rand].SetActive (true);
		}
		// The action bag first travels to soilStartEnd[0], the pouring pose, while SoilMove runs.
		iTween.MoveTo (actionSoilBag236, iTween.Hash ("position", soilStartEnd [0].position, "time", 0.9f));
		soilMoveBool = true;
		StopCoroutine ("SoilMove");
		StartCoroutine ("SoilMove");
	}
	
	void ScissorsMoveAction ()
	{
		if (gameCount != 0) {
			int rand;
			rand = Random.Range (0, 3);
			successDialog [rand].SetActive (true);
		}
		
		scissorsCropBool = true;
		StopCoroutine ("ScissorsMove");
		StartCoroutine ("ScissorsMove");
	}
	
	void UiOriginalPos ()
	{
		// These are read after the tray has arrived, so they are the items' positions inside the
		// visible tray.
		originalUIPos [0] = scissorsCrop.transform.position;
		originalUIPos [1] = soilBag236.transform.position;
		originalUIPos [2] = flowerUi [ranDomFlowerIndex].transform.position;
	}
	
	void UiViewMove ()
	{
		if(!guideDuringBool)
		{
			// The drag hint appears only outside the guide and while gameCount is below 2, which
			// in practice means the first player round.
			if (gameCount < 2) {
				handEffDrag [dragItemNum].SetActive (true);
			}
		}
		uiActionSound.SetActive (true);
		iTween.MoveTo (uiItemBack, iTween.Hash ("position", uiViewPos.position,  "time", 0.9f));
	}
	
	void DragFailAction ()
	{
		iTween.MoveTo (target, iTween.Hash ("position", originalUIPos [dragTargetNum],  "time", 0.9f));
	}
	
	void UiBackMove ()
	{
		uiActionSound.SetActive (true);
		iTween.MoveTo (uiItemBack, iTween.Hash ("position", uiBackPos.position,  "time", 0.9f));
	}
	
	
	//==========================================================
	//						Coroutines
	//==========================================================
	
	private IEnumerator GuideCheck ()
	{
		// Plays the scissors, soil and flower steps on bottle 0 with fixed waits sized to cover
		// each animation.
		while (true) {
			if (guideDelayBool) {
				guideDelayBool = false;
				yield return new WaitForSeconds (1.0f);
				
				// Bottle 0 is used for the demo and marked as used, so the player only gets the
				// other three bottles.
				selectNum = 0;
				isCheckTouchBool [selectNum] = true;
				SuccessMoveBottle ();
				PritevioWaitTouchOff ();
				yield return new WaitForSeconds (2.0f);
				yield return new WaitForSeconds (1.0f);
				isTouchEnable = false;
				isTouchMove = false;
				guideDialog [0].SetActive (true);
				iTween.MoveTo (scissorsCrop, iTween.Hash ("position", actionScissorsCrop.transform.position,  "time", 0.9f));
				yield return new WaitForSeconds (1.0f);
				scissorsCrop.SetActive (false);
				actionScissorsCrop.SetActive (true);
				ScissorsMoveAction ();

				// These 15 s cover ScissorsMove, whose waits add up to 12 s (1 + 0.6 + 18×0.4 + 1
				// + 1 + 0.6 + 0.6).
				yield return new WaitForSeconds (14.0f);
				yield return new WaitForSeconds (1.0f);
				 
				iTween.MoveTo (soilBag236, iTween.Hash ("position", soilStartEnd [0].position,  "time", 0.9f));
				yield return new WaitForSeconds (1.0f);
				actionSoilBag236.transform.position = soilStartEnd [0].position;

				guideDialog [1].SetActive (true);
				soilBag236.SetActive (false);
				actionSoilBag236.SetActive (true);
				SoilMoveAction ();
				
				// These 6 s cover SoilMove, whose waits add up to 4.6 s (0.1 + 1 + 2.5 + 1).
				yield return new WaitForSeconds (5.0f);
				yield return new WaitForSeconds (1.0f);
				guideDialog [2].SetActive (true);
				iTween.MoveTo (flowerUi [ranDomFlowerIndex], iTween.Hash ("position", actionFlower [ranDomFlowerIndex].transform.position,  "time", 0.9f));
				yield return new WaitForSeconds (1.0f);
				flowerUi [ranDomFlowerIndex].SetActive (false);
				
				CreagteFlower ();
				FlowerAction ();
				yield return new WaitForSeconds (1.0f);
				guideDialog [3].SetActive (true);
				yield return new WaitForSeconds (2.0f);
				// The guide ends here; from this point the coroutines re-enable touch themselves.
				guideDuringBool = false;
				isTouchEnable = true;
				PritevioWaitTouch ();
			}
	
			yield return null;
		}
	}
	
	private IEnumerator TimeCheck ()
	{
		while (true) {
			// Success branch: the tray slides in after 1 s, and after another 1 s the item home
			// slots are recorded and input reopens unless the guide is running.
			if (successDelayBool) {
				successDelayBool = false;
				yield return new WaitForSeconds (1.0f);
				UiViewMove ();
				yield return new WaitForSeconds (1.0f);
				UiOriginalPos ();
				
				if (guideDuringBool) {
					isTouchEnable = false;
				} else {
					isTouchEnable = true;
				}
				
			} else if (failDelayBool) {
				// Fail branch: waits for the 1 s return tween before reopening input.
				failDelayBool = false;
				yield return new WaitForSeconds (1.0f);
				if (guideDuringBool) {
					isTouchEnable = false;
				} else {
					isTouchEnable = true;
				}
				
			}
			yield return null;
		}
	}
	
	private IEnumerator FlowerCheck ()
	{
		while (true) {
			if (flowerBool) {
				flowerBool = false;
				// The flower was hidden on drop; it is put back in its slot before the tray
				// leaves.
				flowerUi[ranDomFlowerIndex].transform.position = originalUIPos [2];
				yield return new WaitForSeconds (1.0f);
				UiBackMove ();
				yield return new WaitForSeconds (1.0f);
				// A new flower is drawn for the next round, and the draw can return the same index
				// again.
				ranDomFlowerIndex = RandomFlower ();
				flowerUi [ranDomFlowerIndex].SetActive (true);
				
				flowerUi [ranDomFlowerIndex].collider.enabled = true;
				for (int i = 0;i<4 ; i++) {
					if (i != ranDomFlowerIndex) {
						flowerUi[i].collider.enabled = false;
					}
					
				}
				
				flower.SetActive (true);
				// The bottle returns home carrying the parented flower.
				iTween.MoveTo (plasticBottle [selectNum], iTween.Hash ("position", originalBottlePos [selectNum],  "time", 0.5f));
				CreateEffStarStamp ();
				yield return new WaitForSeconds (0.7f);
				gameCount++;
				
				// The fourth round, the guide plus three bottles, ends the game.
				if (gameCount == 4) {
					Debug.Log ("EndAction EndAction EndAction");
					completeDialog.SetActive (true);
				
				}
				
				if (guideDuringBool) {
					isTouchEnable = false;
				} else {
					isTouchEnable = true;
					PritevioWaitTouch ();
				}
				
				// Resets for the next round: a bottle must be tapped, then the scissors come
				// first.
				dragCorrectBool = false;
				gameSwithNum = 0;
				dragItemNum = 0;
				
			}
			yield return null;
		}
	}
	
	private IEnumerator SoilMove ()
	{
		while (true) {
			if (soilMoveBool) {
				soilMoveBool = false;
				// The dropped bag was hidden; it is put back in its tray slot.
				soilBag236.transform.position = originalUIPos [1];
				
				yield return new WaitForSeconds (0.1f);
				UiBackMove ();
				yield return new WaitForSeconds (1.0f);
				soilBag236.SetActive (true);
				plasticSoilBag [selectNum].SetActive (true);
				
				CreateEffSoil ();
				soil.SetActive (true);
				iTween.RotateAdd (actionSoilBag236, iTween.Hash ("x", -20f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack));
				// The bottle's soil fill grows to soilStartEnd[0]'s scale over 2.4 s, just inside
				// the 2.5 s wait that follows.
				iTween.ScaleTo (plasticSoilBag [selectNum], iTween.Hash ("scale", soilStartEnd [0].transform.localScale, "time", 2.4f));
				
				yield return new WaitForSeconds (2.5f);
				DestoryEff ();
				
				iTween.MoveTo (actionSoilBag236, iTween.Hash ("position", soilStartEnd [1].position,  "time", 0.9f));
				iTween.RotateAdd (actionSoilBag236, iTween.Hash ("x", 20f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack));
				// Soil is done; the flower is expected next.
				dragItemNum = 2;
				
				
				yield return new WaitForSeconds (1.0f);
				
				UiViewMove ();
				dragCorrectBool = false;
				if (guideDuringBool) {
					isTouchEnable = false;
				} else {
					isTouchEnable = true;
				}
			}
			yield return null;
		}
	}
	
	private IEnumerator WaitCheck ()
	{
		while (true) {
			if (bWaitAction) {
				bWaitAction = false;
				// Range(0, 2) picks one of two idle prompts. The hint shown depends on whether a
				// bottle tap or a tray drag is expected.
				int ran = UnityEngine.Random.Range (0, 2);
				waitDialog [ran].SetActive (true);
				if (gameSwithNum == 1) {
					handEffDrag [dragItemNum].SetActive (true);
				} else {
					handEffFirst.SetActive (true);
				}
				yield return new WaitForSeconds (1.3f);
				SetCheckTimeNow();
			}
			yield return null;
		}
		
	}
	
	private IEnumerator ScissorsMove ()
	{
		while (true) {
			if (scissorsCropBool) {
				scissorsCropBool = false;
				yield return new WaitForSeconds (1.0f);
				// scissorsCrop is inactive at this point; it is reset to its slot before being
				// shown again later.
				scissorsCrop.transform.position = originalUIPos [0];
				
				
				// The bottle is turned 90° on y for cutting and turned back by -90° once the cut
				// is done.
				iTween.RotateAdd (plasticBottle [selectNum], iTween.Hash ("y", 90f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
				
				yield return new WaitForSeconds (0.6f);
				scissorsStart.SetActive (true);
				UiBackMove ();
				
				// The loop's 18 steps walk the scissors along guideLineStar 0 to 17 at 0.4 s each.
				// Turning 90° on z at steps 4, 9 and 13, plus once after the loop, makes one full
				// turn. Each step also sends AddVertex to the bottle's cut line.
				for (int i = 0; i < 18; i++) {

					if (i == 0) {
						iTween.MoveTo (actionScissorsCrop, iTween.Hash ("position", guideLineStar [0].transform.position,  "time", 0.1f));
					}
					if (i == 4 || i == 9 || i == 13) {
						iTween.RotateAdd (actionScissorsCrop, iTween.Hash ("z", 90, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
					}
					scissors.SetActive (true);
					yield return new WaitForSeconds (0.2f);
					if (i < 17) {
						iTween.MoveTo (actionScissorsCrop, iTween.Hash ("position", guideLineStar [i + 1].transform.position,  "time", 0.1f));
					}
					cutLineObj [selectNum].SendMessage ("AddVertex", SendMessageOptions.DontRequireReceiver);
					yield return new WaitForSeconds (0.2f);
				}
				iTween.RotateAdd (actionScissorsCrop, iTween.Hash ("z", 90, "time", 0.2f, "easetype", iTween.EaseType.easeOutBack));
				scissorsEnd.SetActive (true);
				iTween.MoveTo (actionScissorsCrop, iTween.Hash ("position", guideLineStar [0].transform.position,  "time", 0.3f));
				yield return new WaitForSeconds (1.0f);
				cutLineObj [selectNum].SetActive (false);
				
				// The cut top tips over and moves to plasticEndPos, then is hidden.
				iTween.RotateAdd (plasticCutBottle [selectNum], iTween.Hash ("x", -45, "time", 0.7f, "easetype", iTween.EaseType.easeOutBack));
				iTween.MoveTo (plasticCutBottle [selectNum], iTween.Hash ("position", plasticEndPos.position,  "time", 0.9f));
				
				yield return new WaitForSeconds (1.0f);
				plasticCutBottle [selectNum].SetActive (false);
				iTween.RotateAdd (plasticBottle [selectNum], iTween.Hash ("y", -90f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
				
				iTween.MoveTo (actionScissorsCrop, iTween.Hash ("position", scissorsEndCropPos.position,  "time", 0.5f));
				yield return new WaitForSeconds (0.6f);
				scissorsCrop.SetActive (true);
				// The scissors step is done; the soil bag is expected next.
				dragItemNum = 1;
				yield return new WaitForSeconds (0.6f);
				
				UiViewMove ();
				
				dragCorrectBool = false;
				if (guideDuringBool) {
					isTouchEnable = false;
				} else {
					isTouchEnable = true;
				}
			}
			yield return null;
		}
	}
}
