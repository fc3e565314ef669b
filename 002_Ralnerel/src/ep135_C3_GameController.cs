/*
 * Runs a seed-and-watering round game on a rotating planet. The child taps one of five seed
 * pockets, the seeds fly out and sprout, then the child drags and holds the water pot until two
 * pouring steps finish, and flowers or a tree are cloned onto the planet before the next round
 * starts. Update handles taps, dragging and an idle timer. Each stage hands off to the next by
 * setting a bool flag and restarting one of the coroutines, which are started by name; the
 * coroutine clears the flag and plays the timed steps. When PingPongScaleBy or ViewSpotMove run
 * with gameCount 0, touch is turned off and GuideCheck performs that step itself, and after six
 * rounds EndAction spins the planet and keeps it across scene loads.
 */
using UnityEngine;
using System.Collections;

/*
 * 유치원_3. 씨앗과 흙을 이용해 꽃을 키우기 
 */

public class ep135_C3_GameController : MonoBehaviour
{
	/// <summary>
	/// Waypoints for the pot during the automatic pour in WaterPotCheck; indices 0 to 2 are used.
	/// </summary>
	public Transform[] pathArray;

	public GameObject startSound;
	public GameObject[] guideSound;
	public GameObject[] questionSound;
	public GameObject[] successSound;
	public GameObject[] waitSound;
	public GameObject endSound;
	public GameObject uiCirclePoint;

	public GameObject uiItemBack;
	public Transform uiItemBackPos;
	/// <summary>
	/// Update matches a tap by comparing object names against the first five entries, and the index
	/// of the match becomes selectIndex.
	/// </summary>
	public GameObject[] seedsPocket;

	public GameObject waterPot;
	public GameObject seedsViewAll;

	
	/// <summary>
	/// Indexed by selectIndex: the chosen entry is shown while seedsViewAll is turned forward and
	/// hidden when it turns back.
	/// </summary>
	public GameObject [] seedsView;

	public Transform backSeedsPos;
	public Transform viewSeedsPos;
	public Transform waterPotViewPos;
	public Transform waterPotBackPos;

	public GameObject waterPotEff;

	/// <summary>
	/// Six sprouts grown by FlowerSprout. Their start scales are saved in Start and restored by
	/// ReStartAction, so each round grows from the same size.
	/// </summary>
	public GameObject[] flowerSprout;
	public GameObject[] flowerViolet;
	public GameObject[] flowerRed;
	public GameObject[] flowerSunFlower;
	public GameObject flowerScale;
	public GameObject treeScale;

	public GameObject guideHandEffPot;
	public GameObject guideHandEffSeed;
	/// <summary>
	/// Entry 0 is the growing sapling whose scale is saved and restored; entries 2 and 1 are the
	/// templates cloned by TreeCandy and TreeInTree.
	/// </summary>
	public GameObject[] treeObj;

	public GameObject[] flowerObj;
	public GameObject[] flowerSeeds;
	public Transform[] flowerEndPos;
	/// <summary>
	/// Start positions of the six flower seeds, used by FlowerSeedsDisAppear to put them back after
	/// they fly out.
	/// </summary>
	Vector3[] flowerSeedsV3Pos = new Vector3[6];

	Vector3[] flowerSproutV3Scale = new Vector3[6];

	public GameObject treeSeed;
	public Transform treeEndPos;

	public GameObject fxAppear;
	public GameObject effAirBubble;

	public GameObject planet;
	public GameObject planet007;
	public GameObject planetPiece;
	/// <summary>
	/// Holds one piece per round at index gameCount, which runs from 0 to 5 when written, so the
	/// six slots match the six rounds.
	/// </summary>
	GameObject[] planetPieceTemp = new GameObject[6];

	public GameObject cameraMoveTo;
	public GameObject cameraMoveOut;
	public GameObject cameraMoveIn;



	public GameObject uiHandEffGuide;

	/// <summary>
	/// Only the first five entries are toggled.
	/// </summary>
	public GameObject[] pritevioWaitTouchEff;
	public GameObject pritevioWaitEffPot;
	public GameObject[] effWaitTouch;
	public GameObject effWaitPotTouch;

	public GameObject eventBlueAppear001;



	Ray ray;
	RaycastHit hit;
	
	private GameObject hitObj; // 마우스로 선택한 오브젝트 

	public Camera cam;

	Ray ray3D;
	RaycastHit hit3D;
	
	private GameObject hitObj3D; // 마우스로 선택한 오브젝트 

	public Camera cam3D;


	// 터치시 오브젝트를 끌고 다니기 위한 변수들 
	Plane objPlane;
	/// <summary>
	/// Object dragged by MoveTouch; Update only ever sets it to waterPot.
	/// </summary>
	GameObject target;
	/// <summary>
	/// Distance along the ray to objPlane, written by Plane.Raycast on each drag frame.
	/// </summary>
	float distance;


	public bool isTouchEnable; //컨트롤 여부 
	public bool isTouchMove; //터치무브 여부 

	public GameObject bubbleDown;

	public GameObject minigameSandcastleSelect;
	public GameObject eventAppear001;
	public GameObject uiBackpackSelectY;

	public GameObject eventPour;

	public GameObject starIdle001;
	public GameObject mapStarNew;
	public GameObject uiGameFeedBack01;

	public GameObject[] planetGreen;


	/// <summary>
	/// While true, EffWaterCreate spawns the pour effect and waterEffCheck keeps counting steps; it
	/// is cleared when a pour ends.
	/// </summary>
	private bool waterEffBool;
	/// <summary>
	/// Set on a successful pour so that waterEffCheck runs its flower-appear branch.
	/// </summary>
	private bool waterStopEffBool;
	/// <summary>
	/// Set on an early release so that waterEffCheck turns touch back on after a second.
	/// </summary>
	private bool waterFailBool;

	/// <summary>
	/// True while a pour is running in the current press. It guards the one-time setup in Update
	/// and decides whether release or step completion ends the pour.
	/// </summary>
	private bool pourWater;


	private bool reStartDelayBool;
	private bool startDelayBool;
	private bool successDelayBool;
	/// <summary>
	/// False while a pocket tap is expected, true once a pocket is chosen and the pot may be
	/// grabbed. WaitCheck also uses it to pick which idle prompt to play.
	/// </summary>
	private bool spotBool;
	private bool warterPotDelayBool;

	private bool guideDelayBool;
	private bool guideDelayBoolPot;
	private bool endDelayBool;
	private bool waterTimeBool;

	private bool waterDelay00;
	private bool waterDelay01;
	private bool waterDelay02;
	private bool waterDelay03;
	private bool waterDelay04;

	private bool caseDelay00;
	private bool caseDelay01;
	private bool caseDelay02;
	private bool caseDelay03;
	private bool caseDelay04;

	Vector3 circleVectorScale;

	Vector3 treeSeedsVePos;
	Vector3 treeSeedsVeScale;

	/// <summary>
	/// Index 0 to 4 of the chosen pocket; it drives every switch that picks flowers or a tree.
	/// </summary>
	private int selectIndex;
	/// <summary>
	/// Number of finished rounds; ReStartAction moves it from 0 up to 6.
	/// </summary>
	private int gameCount;
	/// <summary>
	/// Only used so the pot tilts once per grab; reset to 0 in PotActionCheck.
	/// </summary>
	private int waterCount;
	/// <summary>
	/// Completed pour steps. Two are needed, and the count is kept across early releases, so a
	/// later hold carries on from it.
	/// </summary>
	private int StepCount;

	/// <summary>
	/// Single slot for short-lived effects; DestoryGameObj removes whatever it holds before a new
	/// effect is spawned.
	/// </summary>
	private GameObject tempObject;

	// 유아용 기다림 처리를 위해 사용 
	public float waitActionDelay;
	private bool bWaitAction;
	private bool bWaiting = false;
	/// <summary>
	/// Moment the idle wait last restarted. At float.MaxValue the test in Update can never pass
	/// until SetCheckTimeNow runs.
	/// </summary>
	private float checkTime = float.MaxValue;

	/// <summary>
	/// Rest rotation of the pot, saved in Start. It is restored after tilting because every
	/// RotateAdd call is relative.
	/// </summary>
	Quaternion waterRoate;

	private void PritevioTouchEffOn ()
	{
		// Switching off then on replays the object even when it was already active. The same
		// off-then-on pattern is used throughout this class for one-shot events.
		bubbleDown.SetActive (false);
		bubbleDown.SetActive (true);

		for (int k = 0; k < 5; k++)
			pritevioWaitTouchEff [k].SetActive (true);
	}
	
	private void PritevioTouchEffOff ()
	{
		for (int k = 0; k < 5; k++)
			pritevioWaitTouchEff [k].SetActive (false);
	}

	// 유아용 기다림 처리 
	
	void SetCheckTimeNow ()
	{
		checkTime = Time.time;
	}
	
	void SetCheckTimeMax ()
	{
		checkTime = float.MaxValue;
	}
	
	void IsTouchEnableTrue ()
	{
		Debug.Log ("IsTouchEnableTrue IsTouchEnableTrue");
		isTouchEnable = true;
	}
	
	void IsTouchEnableFalse ()
	{
		Debug.Log ("IsTouchEnableFalse IsTouchEnableFalse");
		isTouchEnable = false;
	}

	/// <summary>
	/// Called after gameCount has been incremented, so it sees 1 to 5. Rounds 1 to 3 turn the
	/// planet 90 degrees on z, round 4 turns it 90 on y, and round 5 turns it 180 on y.
	/// </summary>
	private void PlanetRoate ()
	{
		Debug.Log ("PlanetRoate PlanetRoate");

		uiGameFeedBack01.SetActive (false);
		uiGameFeedBack01.SetActive (true);
		if (gameCount >= 4) {

			if (gameCount == 4) {
				iTween.RotateAdd (planet, iTween.Hash ("y", 90f, "time", 0.8f, "easetype", iTween.EaseType.easeOutCirc));
			} else {
				iTween.RotateAdd (planet, iTween.Hash ("y", 180f, "time", 0.8f, "easetype", iTween.EaseType.easeOutCirc));
			}
		} else {

			iTween.RotateAdd (planet, iTween.Hash ("z", 90f, "time", 0.8f, "easetype", iTween.EaseType.easeOutCirc));
		}
	}

	private void EffStarStampSmall (int Index)
	{
		DestoryGameObj ();


		// Replaces the current temporary effect with a copy of the star stamp that belongs to
		// pocket Index.
		tempObject = Instantiate (effWaitTouch [Index], effWaitTouch [Index].transform.position, effWaitTouch [Index].transform.rotation) as GameObject;
		tempObject.SetActive (true);
	}

	private void EffStarPotStampSmall ()
	{
		DestoryGameObj ();

		tempObject = Instantiate (effWaitPotTouch, effWaitPotTouch.transform.position, effWaitPotTouch.transform.rotation) as GameObject;
		tempObject.SetActive (true);
	}

	private void PlanetPieceCreate ()
	{
		// Runs before ReStartAction increments gameCount, so pieces land at indices 0 to 5.
		GameObject tempPlanetPiece = Instantiate (planetPiece, planetPiece.transform.position, planetPiece.transform.rotation) as GameObject;
		tempPlanetPiece.SetActive (true);
		// Parenting to planet makes the piece turn with later planet rotations.
		tempPlanetPiece.transform.parent = planet.transform;
		planetPieceTemp [gameCount] = tempPlanetPiece;
		planetPieceTemp [gameCount].SetActive (true);


		// gameCount 5 is the sixth and last round, which also reveals planet007.
		if (gameCount == 5) {

			planet007.SetActive (true);
		}
	}

	private void FxAirBubbleCreate ()
	{
		
		DestoryGameObj ();
		starIdle001.SetActive (false);
		starIdle001.SetActive (true);

		tempObject = Instantiate (effAirBubble, effAirBubble.transform.position, effAirBubble.transform.rotation) as GameObject;
		tempObject.SetActive (true);
	}

	private void FxAppearCreate ()
	{
		
		DestoryGameObj ();
		
		tempObject = Instantiate (fxAppear, fxAppear.transform.position, fxAppear.transform.rotation) as GameObject;
		tempObject.SetActive (true);
	}

	private void EffWaterCreate ()
	{

		// Returns early once a pour has ended, so the extra calls that waterEffCheck makes
		// afterwards spawn nothing.
		if (waterEffBool == false)
			return;


		DestoryGameObj ();

		eventPour.SetActive (false);
		eventPour.SetActive (true);

		tempObject = Instantiate (waterPotEff, waterPotEff.transform.position, waterPotEff.transform.rotation) as GameObject;
		// Parenting to the pot makes the stream follow the drag and the tilt.
		tempObject.transform.parent = waterPot.transform;
		tempObject.SetActive (true);
	}

	private void DestoryGameObj ()
	{
		if (tempObject != null) {
			Destroy (tempObject);
		}
	}

	private void PingPongScaleBy ()
	{
		uiCirclePoint.SetActive (true);
		// Pulses the circle. With gameCount 0 it also turns touch off and queues the automatic
		// seed choice in GuideCheck.
		iTween.ScaleBy (uiCirclePoint, iTween.Hash ("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.5f, "LoopType", "PingPong"));

		if (gameCount == 0) {
			guideDelayBool = true;
			isTouchEnable = false;
			StopCoroutine ("GuideCheck");
			StartCoroutine ("GuideCheck");
		}

	}

	private void PingPongStop ()
	{
		iTween.Stop (uiCirclePoint);
		// The looping ScaleBy leaves the circle part-way through a pulse when stopped, so the
		// scale saved in Start is put back.
		uiCirclePoint.transform.localScale = circleVectorScale;
		uiCirclePoint.SetActive (false);
	}

	private void UiItemBackPos ()
	{
		PritevioTouchEffOff ();
		iTween.Stop (uiItemBack);
		iTween.MoveTo (uiItemBack, iTween.Hash ("position", uiItemBackPos.transform.position, "time", 1f, "easetype", iTween.EaseType.easeOutCirc));
	}

	private void ViewPocketMove ()
	{
		iTween.MoveTo (seedsViewAll, iTween.Hash ("position", viewSeedsPos, "time", 1f, "easetype", iTween.EaseType.easeOutCirc));
	}

	private void ViewBackPocketMove ()
	{
		iTween.MoveTo (seedsViewAll, iTween.Hash ("position", backSeedsPos, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
	}

	private void ViewSpotMove ()
	{
		// Shows the pot hint and brings the pot into view. With gameCount 0, touch is turned off
		// and GuideCheck performs the pour itself four seconds later.
		pritevioWaitEffPot.SetActive (true);

		// 도라 아이 안내 
		iTween.MoveTo (waterPot, iTween.Hash ("position", waterPotViewPos, "time", 1f, "easetype", iTween.EaseType.easeOutCirc));

		if (gameCount == 0) {
			guideDelayBoolPot = true;
			isTouchEnable = false;
			StopCoroutine ("GuideCheck");
			StartCoroutine ("GuideCheck");
		}
	}

	private void ViewSpotBackMove ()
	{
		pritevioWaitEffPot.SetActive (false);
		
		iTween.MoveTo (waterPot, iTween.Hash ("position", waterPotBackPos, "time", 1f, "easetype", iTween.EaseType.easeOutCirc));
		
	}

	// 씬이 시작될 때 호출되는 Start 함수.
	void Start ()
	{
		// Captures the rest values that later rounds restore: circle scale, pot rotation, seed
		// positions, sprout and sapling scales.
		circleVectorScale = uiCirclePoint.transform.localScale;

		waterRoate = waterPot.transform.localRotation;

		for (int k = 0; k < 6; k++) {
			flowerSeedsV3Pos [k] = flowerSeeds [k].transform.position;
			flowerSproutV3Scale [k] = flowerSprout [k].transform.localScale;
		}

		treeSeedsVePos = treeSeed.transform.position;
		treeSeedsVeScale = treeObj [0].transform.localScale;


		// startDelayBool only makes TimeCheck wait a second, but starting TimeCheck here keeps it
		// looping for the success and restart flags set later.
		startDelayBool = true;
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");

	}

	private void EndAction ()
	{
		cameraMoveTo.SetActive (true);
		// 1260 degrees is three and a half turns over ten seconds.
		iTween.RotateAdd (planet, iTween.Hash ("z", 1260f, "time", 10f, "easetype", iTween.EaseType.easeOutCirc));
		
		// The planet carries the cloned flowers, trees and pieces as children, so they survive the
		// scene change with it.
		DontDestroyOnLoad (planet);
		
		endDelayBool = true;
		StopCoroutine ("GuideCheck");
		StartCoroutine ("GuideCheck");
	}

	private void ReStartAction ()
	{
		// gameCount counts finished rounds. Reaching 6 ends the game; otherwise the planet turns
		// and the next round is prepared.
		gameCount++;

		for (int k = 0; k < 2; k++) {
			planetGreen [k].SetActive (false);
		}

		if (gameCount == 6) {
			Debug.Log ("End End");
			
			
			EndAction ();
		} else {
			PlanetRoate ();

			// The sprouts were hidden, not shrunk, so their start scale is restored here and the
			// next FlowerSprout can grow them from it again.
			for (int k = 0; k < 6; k++) {
				flowerSprout [k].transform.localScale = flowerSproutV3Scale [k];
			}
			
			treeObj [0].transform.localScale = treeSeedsVeScale;
			
			reStartDelayBool = true;
			StopCoroutine ("TimeCheck");
			StartCoroutine ("TimeCheck");
		}
	}

	// 매 프레임 마다 호출되는 Update 함수.	
	void Update ()
	{
		//아무것도 안 누를시 일정 시간 뒤 음성, 이펙트 나옴 
		if (isTouchEnable) {
			// Example: with waitActionDelay 5 and touch enabled at t=10, the prompt fires just
			// after t=15. WaitCheck then restarts the timer once its voice ends, so the next
			// prompt comes waitActionDelay after that.
			if (Time.time > checkTime + waitActionDelay) {
				bWaitAction = true;
				SetCheckTimeNow ();
				StopCoroutine ("WaitCheck");
				StartCoroutine ("WaitCheck");
			}
		} else {
			// While touch is off the timer keeps restarting, so idle time only counts from the
			// moment touch is turned back on.
			SetCheckTimeNow ();
		}

		
		if (Input.GetMouseButtonDown(0) && isTouchEnable) {
			ray = cam.ScreenPointToRay (Input.mousePosition);

			// Only colliders within 100 units of the camera are hit.
			if (Physics.Raycast (ray, out hit, 100f)) {
				hitObj = hit.transform.gameObject;
				//선택한 오브젝트의 이름. 
				Debug.Log ("hitObj.name hitObj.name ::" + hitObj.name);
				
				if (spotBool == false) {
					for (int k = 0; k < 5; k++) {
						// Matching is by name, so the collider's object must carry the same name
						// as the pocket entry.
						if (seedsPocket [k].name == hitObj.name) {
							
							minigameSandcastleSelect.SetActive (false);
							minigameSandcastleSelect.SetActive (true);

							// 도라 아이 안내 
					        PritevioTouchEffOff();

							selectIndex = k;
							SuccessAction ();
							// Touch stays off while the seed sequence plays, and spotBool switches
							// taps over to the pot.
							isTouchEnable = false;
							spotBool = true;
						}
					}
				}
			}


			// Checked after the pocket test, so spotBool may already have been set by this same
			// click.
			if (spotBool == true) {

				ray3D = cam3D.ScreenPointToRay (Input.mousePosition);
				
				if (Physics.Raycast (ray3D, out hit3D, 100f)) {
					hitObj3D = hit3D.transform.gameObject;
					//선택한 오브젝트의 이름. 
					Debug.Log ("hitObj.name hitObj.name ::" + hitObj3D.name);
					
					
					if (waterPot.name == hitObj3D.name) {
						
						

						uiBackpackSelectY.SetActive (false);
						uiBackpackSelectY.SetActive (true);
						
						isTouchEnable = false;
						
						// Dragging starts here. The hold and release branches below run only while
						// isTouchMove is true.
						isTouchMove = true;
						
						
						uiHandEffGuide.SetActive (false);
						pritevioWaitEffPot.SetActive (false);
						target = waterPot;
					}
				}
			}


		}

		
		if (Input.GetMouseButton (0) && isTouchMove) {
			MoveTouch ();
			
			// Holding counts as activity, so the idle prompt does not fire during a drag.
			SetCheckTimeNow ();
			
			// 아래 물붓는 이팩트를 제어하기 위해 사용 


			if (pourWater == false) {
				Debug.Log ("pourWater pourWater");

				// The pot tilts by 25 degrees only on the first frame of a grab; PotActionCheck
				// resets waterCount, so the next grab tilts again.
				if(waterCount == 0) {

					waterCount ++;

					iTween.RotateAdd (waterPot, iTween.Hash ("x", 25f, "time", 0.3f, "easetype", iTween.EaseType.easeOutCirc));

				}

				

				pourWater = true;


				waterEffBool = true;
				EffWaterCreate ();
				// Restarting waterEffCheck begins step counting from the current StepCount.
				StopCoroutine ("waterEffCheck");
				StartCoroutine ("waterEffCheck");
			}
			
			// Example: starting at StepCount 0, step one counts after 0.5 s and step two after a
			// further 1.5 s plus 1 s. After about 3 s of holding, this branch ends the pour and
			// PotActionCheck takes its success path.
			if (StepCount >= 2) {
				if(pourWater) {
					
					waterPot.transform.localRotation = waterRoate;
					
					waterEffBool = false;
					
					eventPour.SetActive (false);
					
					DestoryGameObj ();
					pourWater = false;
					
					isTouchEnable = false;
					isTouchMove = false;
					
					PotActionCheck ();
				}
			}
		}



		// Releasing before two steps gives PotActionCheck its fail path.
		if (Input.GetMouseButtonUp (0) && isTouchMove) {

			if(pourWater) {
				
				waterPot.transform.localRotation = waterRoate;
				
				waterEffBool = false;
				
				eventPour.SetActive (false);
				
				DestoryGameObj ();
				pourWater = false;
				
				isTouchEnable = false;
				isTouchMove = false;
				
				PotActionCheck ();
			}

		}

	}

	
	private void PotActionCheck ()
	{
		Debug.Log ("PotActionCheck PotActionCheck StepCount::" + StepCount);
		
		// The success path undoes the tilt, returns the pot, resets both counters and hands off to
		// waterEffCheck for the flower stage.
		if (StepCount >= 2) {
			WaterActionStop ();
			waterStopEffBool = true;
			
			spotBool = false;
			
			waterCount = 0;
			StepCount = 0;
			
			SeedsAppearRotateAdd ();
			
			
			
			StopCoroutine ("waterEffCheck");
			StartCoroutine ("waterEffCheck");
		} else {
			
			
			// The fail path keeps StepCount and sends the pot back to its view spot; waterEffCheck
			// turns touch on again a second later.
			waterCount = 0;
			
			iTween.Stop (waterPot);
			iTween.MoveTo (waterPot, iTween.Hash ("position", waterPotViewPos, "time", 1f, "easetype", iTween.EaseType.easeOutCirc));
			
			
			waterFailBool = true;
			
			StopCoroutine ("waterEffCheck");
			StartCoroutine ("waterEffCheck");
		}
	}
	
	private void MoveTouch()
	{
		if (target == null)
			return;
		
		// A plane with normal Vector3.back through the pot keeps the drag at the pot's current
		// depth.
		objPlane = new Plane (Vector3.back, target.transform.position);
		ray3D = cam3D.ScreenPointToRay (Input.mousePosition);
		objPlane.Raycast (ray3D, out distance);
		
		
		// 마우스가 가르키는 지점의 x,y,z 축을 가져오게 됩니다 
		Vector3 position = ray3D.GetPoint (distance);
		// Example: a hit point with y 0.5 becomes 0.5005 and is then raised to the floor value; z
		// -0.2 becomes -0.2002 and is clamped up to -0.1.
		position.z += position.z * 0.001f;
		position.z = Mathf.Max (-0.1f, position.z) - 0.000000001f;
		position.y += position.y * 0.001f;
		position.y = Mathf.Max (0.69958556f, position.y) - 0.00000001f;
		target.transform.position = position;
	}

	
	private void potSuccesssAction ()
	{
		// Starts the scripted pour used by the automatic first round.
		Debug.Log ("potSuccesssAction potSuccesssAction ::");
		
		EffStarPotStampSmall ();
		
		
		warterPotDelayBool = true;
		
		StopCoroutine ("WaterPotCheck");
		StartCoroutine ("WaterPotCheck");
	}


	private void WaterRotateAddAction ()
	{
		EffWaterCreate ();
		// Calls EffWaterCreate again before the move, which replaces the stream that was just
		// spawned.
		iTween.MoveTo (waterPot, iTween.Hash ("position", pathArray [0].transform.position, "time", 1f, "easetype", iTween.EaseType.easeOutCirc));
	}

	private void WaterActionStop ()
	{
		// 물 넣는 연출 
		
		iTween.Stop (waterPot);
		// Undoes the 25 degree tilt, then sends the pot back and hides its hint.
		iTween.RotateAdd (waterPot, iTween.Hash ("x", -25f, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
		
		ViewSpotBackMove ();
	}

	private void SeedsAppearRotate ()
	{
		seedsView [selectIndex].SetActive (true);
		
		// Both this and the -85 degree turn below are relative, so every forward turn must be
		// matched by one turn back or the pocket view drifts.
		iTween.RotateAdd (seedsViewAll, iTween.Hash ("z", 85f, "time", 0.8f, "easetype", iTween.EaseType.easeOutCirc));
	}

	private void SeedsAppearRotateAdd ()
	{
		seedsView [selectIndex].SetActive (false);
		
		iTween.RotateAdd (seedsViewAll, iTween.Hash ("z", -85f, "time", 0.8f, "easetype", iTween.EaseType.easeOutCirc));
	}

	private void FlowerSeedsMove ()
	{
		for (int k = 0; k < 6; k++) {
			flowerSeeds [k].SetActive (true);
			// FlowerSeedsDisAppear later returns the seeds to the positions saved in Start.
			iTween.MoveTo (flowerSeeds [k], iTween.Hash ("position", flowerEndPos [k].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
		}
	}

	private void FlowerSeedsDisAppear ()
	{
		for (int k = 0; k < 6; k++) {
			flowerSeeds [k].SetActive (false);
			flowerSeeds [k].transform.position = flowerSeedsV3Pos [k];
		}
	}

	private void FlowerSprout ()
	{
		flowerObj[0].SetActive(true);
		eventBlueAppear001.SetActive (false);
		eventBlueAppear001.SetActive (true);
		
		for (int k = 0; k < 6; k++) {
			flowerSprout [k].SetActive (true);

			// Grows each sprout from its restored start scale to the scale of the flowerScale
			// object.
			iTween.ScaleTo (flowerSprout [k], iTween.Hash ("scale", flowerScale.transform.localScale, "time", 1f));
		}
	}

	private void FlowerClone (GameObject flower)
	{

		// This local tempObject hides the field of the same name, so clones stay on the planet and
		// DestoryGameObj never removes them.
		GameObject tempObject = Instantiate (flower, flower.transform.position, flower.transform.rotation) as GameObject;
		tempObject.transform.parent = planet.transform;
		tempObject.SetActive (true);
	}

	private void TreeClone (GameObject tree)
	{
		
		GameObject tempObject = Instantiate (tree, tree.transform.position, tree.transform.rotation) as GameObject;
		tempObject.transform.parent = planet.transform;

		tempObject.SetActive (true);
	}

	private void FlowerViolet ()
	{
		// Hides the sprouts and leaves clones of the six violet templates in their place, then
		// adds the round's planet piece.
		for (int k = 0; k < 6; k++) {
			flowerSprout [k].SetActive (false);
			FlowerClone (flowerViolet [k]);
		}
		
		PlanetPieceCreate ();
    }

	private void FlowerRed ()
	{
		for (int k = 0; k < 6; k++) {
			flowerSprout [k].SetActive (false);
			FlowerClone (flowerRed [k]);
		}
		
		PlanetPieceCreate ();
	}

	private void FlowerSun ()
	{
		for (int k = 0; k < 6; k++) {
			flowerSprout [k].SetActive (false);
			FlowerClone (flowerSunFlower [k]);
		}
		
		PlanetPieceCreate ();
	}

	private void TreeCandy ()
	{
		treeObj [0].SetActive (false);
		// Swaps the sapling for a clone of treeObj[2]; TreeInTree does the same with treeObj[1].
		TreeClone (treeObj [2]);
		
		PlanetPieceCreate ();
	}

	private void TreeInTree ()
	{
		treeObj [0].SetActive (false);
		TreeClone (treeObj [1]);
		
		PlanetPieceCreate ();
	}

	private void TreeSeedsMove ()
	{
		treeSeed.SetActive (true);
		iTween.MoveTo (treeSeed, iTween.Hash ("position", treeEndPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutCirc));
	}

	private void TreeSeedsDisAppear ()
	{

		treeSeed.SetActive (false);
		// Returns the tree seed to its start position so the next tree round can fly it out again.
		treeSeed.transform.position = treeSeedsVePos;
	}

	private void TreeSeeding () 
	{
		treeObj [0].SetActive (true);
		iTween.ScaleTo (treeObj [0], iTween.Hash ("scale", treeScale.transform.localScale, "time", 1f));
	}


	// 씨앗을 클릭하였을 때 이펙트 처리와 딜레이 시간 체크를 위해 호출
	private void SuccessAction ()
	{
		// The stamp plays first, then TimeCheck waits a second before opening the pocket view.
		Debug.Log ("SuccessAction SuccessAction");
		
		EffStarStampSmall (selectIndex);
		successDelayBool = true;
		
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}
	
	private void SeedsFrontAppear ()
	{
		SeedsAppearRotate ();
		
		// Maps the pocket to its SuccessCheck flag. An index outside 0 to 4 sets no flag, and
		// SuccessCheck then does nothing.
		switch (selectIndex) {
		case 0:
			caseDelay00 = true;
			break;
		case 1:
			caseDelay01 = true;
			break;
		case 2:
			caseDelay02 = true;
			break;
		case 3:
			caseDelay03 = true;
			break;
		case 4:
			caseDelay04 = true;
			break;
		}
		
		StopCoroutine ("SuccessCheck");
		StartCoroutine ("SuccessCheck");
	}
	
	private void FlowerAppearCheck ()
	{
		uiCirclePoint.SetActive (false);
		
		FxAirBubbleCreate ();
		
		// Maps the pocket to its FlowerAndTreeCheck flag, in the same way as SeedsFrontAppear.
		switch (selectIndex) {
		case 0:
			waterDelay00 = true;
			break;
		case 1:
			waterDelay01 = true;
			break;
		case 2:
			waterDelay02 = true;
			break;
		case 3:
			waterDelay03 = true;
			break;
		case 4:
			waterDelay04 = true;
			break;
		}
		
		StopCoroutine ("FlowerAndTreeCheck");
		StartCoroutine ("FlowerAndTreeCheck");
	}

	private void SuccessSound() {
		
		// The integer form of Random.Range excludes its upper bound, so the result is 0, 1 or 2
		// and successSound needs at least three entries.
		int ranIndex = Random.Range (0, 3);
		
		successSound [ranIndex].SetActive (true);
		
	}
	
	IEnumerator GuideCheck ()
	{
		
		// Flags are checked in order and each branch clears its flag before waiting, so a flag set
		// during a wait is seen on a later pass. Restarting through StopCoroutine drops any
		// pending wait.
		while (true) {
			if(guideDelayBool) {
				
				guideDelayBool = false;
				// Six seconds pass before the demo shows the hand and picks a pocket.
				yield return new WaitForSeconds (6f);
				
				guideHandEffSeed.SetActive (true);

				yield return new WaitForSeconds (1f);

				cameraMoveIn.SetActive (true);

				
				guideHandEffSeed.SetActive (false);

				minigameSandcastleSelect.SetActive (false);
				minigameSandcastleSelect.SetActive (true);
				
				// 도라 아이 안내 
				PritevioTouchEffOff();

				// The demo always picks pocket 0, so the first round grows sunflowers.
				selectIndex = 0;
				
				SuccessAction ();
				isTouchEnable = false;
				spotBool = true;
			} else if(guideDelayBoolPot) {
				
				guideDelayBoolPot = false;
				yield return new WaitForSeconds (4f);
				
				uiHandEffGuide.SetActive (true);
				
				yield return new WaitForSeconds (1f);


				uiBackpackSelectY.SetActive (false);
				uiBackpackSelectY.SetActive (true);
				
				uiHandEffGuide.SetActive (false);

				pritevioWaitEffPot.SetActive (false);
				
				// With spotBool false, the round that follows the automatic pour starts by
				// expecting a pocket tap.
				spotBool = false;
				
				
				cameraMoveIn.SetActive (true);

				potSuccesssAction();
			} else if(endDelayBool) {
			 
			 endDelayBool = false;
			 yield return new WaitForSeconds(1f);
			 
			 endSound.SetActive (true);
		   }
			
			yield return null;
		}
	}

	IEnumerator TimeCheck ()
	{
		
		while (true) {

			if(startDelayBool) {
				
				startDelayBool = false;
				yield return new WaitForSeconds (1f);

			} else if(successDelayBool) {
				
				successDelayBool = false;
				yield return new WaitForSeconds (1f);


				
				// 뒤로 숨고 씨앗주머니 헤더 나옴 
				UiItemBackPos ();
				// The item bar slides away while the pocket view moves in, and the pocket opens a
				// second later.
				ViewPocketMove ();
				
				yield return new WaitForSeconds (1f);
				
				
				// 씨앗 주머니 나옴
				SeedsFrontAppear ();
				// Hidden only after the pocket view has come forward.
				uiItemBack.SetActive (false);
				
				
			} else if(reStartDelayBool) {
				
				// Sets up the next round: after one second the question voice and the camera
				// move-in start.
				reStartDelayBool = false;
				yield return new WaitForSeconds (1f);
				questionSound [0].SetActive (true);

				cameraMoveIn.SetActive (true);
			}

			yield return null;
		}
	}

	IEnumerator waterEffCheck ()
	{
		
		while (true) {

			// The pour branch repeats as long as waterEffBool stays true; the stop and fail
			// branches each run once per flag.
			if (waterEffBool) {

				EffWaterCreate(); 

				// The first step takes 0.5 s and each later one takes 1 s.
				if(StepCount == 0) {
					yield return new WaitForSeconds (0.5f);
				} else {
					yield return new WaitForSeconds (1f);
				}
				
				if (StepCount < 2) {
					
					// If the pour ended during the wait, waterEffBool is false and the step is not
					// counted.
					if(waterEffBool == true){

						waterCount++;
						StepCount++;
						
						
						
					}
					// StepCount minus one is 1 here, so the second planetGreen lights when the
					// second step completes.
					if(StepCount == 2) { 
						planetGreen[StepCount -1].SetActive (true);
					}
				}
				
				yield return new WaitForSeconds(0.5f);
				yield return new WaitForSeconds(1f);
				
				// Clears pourWater once two steps are done. If the mouse is still held with the
				// pour not yet ended, Update treats the next frame as a fresh grab.
				if (StepCount >= 2) {
					if(pourWater) {
						pourWater = false;
					}
				}
				EffWaterCreate(); 
				
			} else if(waterStopEffBool) {
				
				waterStopEffBool = false;
				// FlowerAppearCheck runs a second after the pour, and the pot rotation is reset a
				// second after that to cancel the relative -25 degree turn.
				yield return new WaitForSeconds(1f);
				FlowerAppearCheck ();
				yield return new WaitForSeconds(1f);
				waterPot.transform.localRotation = waterRoate;
				
				
			} else if(waterFailBool) {
				
				waterFailBool = false;
				
				yield return new WaitForSeconds(1f);
				
				isTouchEnable = true;
				
			}
			
			yield return null;
		}
	}

	IEnumerator WaterPotCheck ()
	{
		
		while (true) {
			// Scripted pour: the pot tilts at path point 0, travels through points 1 and 2,
			// straightens, and the flower stage starts about 5.2 s after the delay flag is seen.
			if(warterPotDelayBool){
				
				warterPotDelayBool = false;
				yield return new WaitForSeconds(0.6f);
				
				iTween.MoveTo (waterPot, iTween.Hash ("position", pathArray [0].transform.position, "time", 0.3f, "easetype", iTween.EaseType.easeOutCirc));
				
				iTween.RotateAdd (waterPot, iTween.Hash ("x", 25f, "time", 0.3f, "easetype", iTween.EaseType.easeOutCirc));
				SeedsAppearRotateAdd (); 
				
				yield return new WaitForSeconds(0.6f);
				
				waterEffBool = true;
				EffWaterCreate();
				
				// Lights the second planetGreen directly, because no steps are counted during the
				// scripted pour.
				planetGreen[1].SetActive (true);
				
				WaterRotateAddAction ();
				
				yield return new WaitForSeconds(1f);
				
				iTween.MoveTo (waterPot, iTween.Hash ("position", pathArray [1].transform.position, "time", 1f, "easetype", iTween.EaseType.easeOutCirc));
				
				
				yield return new WaitForSeconds(1f);
				
				iTween.MoveTo (waterPot, iTween.Hash ("position", pathArray [2].transform.position, "time", 1f, "easetype", iTween.EaseType.easeOutCirc));
				
				yield return new WaitForSeconds(1f);
				
				WaterActionStop();
				
				yield return new WaitForSeconds(1f);
				
				FlowerAppearCheck ();
				
			}
			
			yield return null;
		}
	}

	IEnumerator FlowerAndTreeCheck ()
	{
		
		while (true) {
			
			
			
			// Pockets 0, 1 and 2 give sunflowers, violets and red flowers. Pockets 3 and 4 give
			// the two tree variants after a slightly shorter 3.2 s wait.
			if (waterDelay00) {
				waterDelay00 = false;
				
				yield return new WaitForSeconds (3.3f);
				
				mapStarNew.SetActive (false);
				mapStarNew.SetActive (true);
				
				FlowerSun ();
				cameraMoveOut.SetActive (true);
				
				// In the first round the guide voice plays and the round waits 4 s; later rounds
				// play a random success sound with a shorter wait.
				if (gameCount == 0) {
					guideSound [3].SetActive (true);
					yield return new WaitForSeconds (4f);
				} else {
					SuccessSound();
					yield return new WaitForSeconds(1f);
				}
				
				
				
				ReStartAction ();
				
				
			} else if (waterDelay01) {
				waterDelay01 = false;
				
				yield return new WaitForSeconds (3.3f);

				mapStarNew.SetActive (false);
				mapStarNew.SetActive (true);
				
				FlowerViolet ();
				cameraMoveOut.SetActive (true);
				
				if (gameCount == 0) {
					guideSound [3].SetActive (true);
					yield return new WaitForSeconds (4f);
				} else {
					SuccessSound();
					yield return new WaitForSeconds(1f);
				}
				
				
				ReStartAction ();
				
				
			} else if (waterDelay02) {
				waterDelay02 = false;
				
				yield return new WaitForSeconds (3.3f);
				
				mapStarNew.SetActive (false);
				mapStarNew.SetActive (true);
				
				FlowerRed ();
				cameraMoveOut.SetActive (true);
				
				if (gameCount == 0) {
					guideSound [3].SetActive (true);
					yield return new WaitForSeconds (4f);
				} else {
					SuccessSound();
					// Red flowers wait 3 s after the success sound, unlike the 1 s wait of the
					// other pockets.
					yield return new WaitForSeconds(3f);
				}
				
				
				
				ReStartAction ();
				
				
			} else if (waterDelay03) {
				waterDelay03 = false;
				
				yield return new WaitForSeconds (3.2f);
				
				mapStarNew.SetActive (false);
				mapStarNew.SetActive (true);
				
				// Tree pockets skip the first-round guide voice and always play a success sound.
				TreeCandy ();
				
				SuccessSound();
				cameraMoveOut.SetActive (true);
				
				yield return new WaitForSeconds (1f);
				
				ReStartAction ();
				
			} else if (waterDelay04) {
				waterDelay04 = false;
				
				yield return new WaitForSeconds (3.2f);
				
				mapStarNew.SetActive (false);
				mapStarNew.SetActive (true);
				
				TreeInTree ();
				
				SuccessSound();
				cameraMoveOut.SetActive (true);
				
				yield return new WaitForSeconds (1f);
				
				ReStartAction ();
				
			}	
			
			
			yield return null;
		}
	}

	IEnumerator WaitCheck ()
	{
		while (true) {
			
			// Plays the first idle voice, then waits 1.3 s and checks touch again, since the child
			// may have acted in the meantime.
			if (bWaitAction) {
				
				bWaitAction = false;
				
				waitSound [0].SetActive (true);
				yield return new WaitForSeconds (1.3f);
				
				if (isTouchEnable) {

					// Before a pocket is chosen the pocket prompt plays; after that the hand and
					// pot hint return together with the pot prompt.
					if(spotBool == false) {
						waitSound [1].SetActive (true);
					} else {
						
						uiHandEffGuide.SetActive (true);
								pritevioWaitEffPot.SetActive (true);
								
						waitSound [2].SetActive (true);
					}
					
					
					yield return new WaitForSeconds (1f);
					
				}
				
				// Restarts the idle timer once the prompts finish, so the next prompt counts from
				// here.
				SetCheckTimeNow ();
				
			}
			
			yield return null;
		}
	}

	IEnumerator SuccessCheck ()
	{
		
		while (true) {
			
			// Each flower case runs the same timeline: seeds fly out after 0.9 s, disappear 0.6 s
			// later as the sprouts grow, and a voice plays 1.1 s after that.
			if(caseDelay00) {
				caseDelay00 = false;
				
				yield return new WaitForSeconds(0.9f);
				
				FlowerSeedsMove (); 

				eventAppear001.SetActive (false);
				eventAppear001.SetActive (true);
				
				
				yield return new WaitForSeconds(0.6f);
				
				FlowerSeedsDisAppear (); 
				ViewBackPocketMove ();
				
				
				FlowerSprout ();
				
				
				yield return new WaitForSeconds(1.1f);
				// The first round plays the guide voice here; later rounds ask the question
				// instead.
				if(gameCount == 0) {
					guideSound[2].SetActive (true);
				} else {
					questionSound [1].SetActive (true);
				}
				
			} else if(caseDelay01) {
				caseDelay01 = false;
				
				yield return new WaitForSeconds(0.9f);
				
				FlowerSeedsMove (); 
				
				eventAppear001.SetActive (false);
				eventAppear001.SetActive (true);
				
				yield return new WaitForSeconds(0.6f);
				
				FlowerSeedsDisAppear (); 
				ViewBackPocketMove ();
				
				
				FlowerSprout ();
				
				yield return new WaitForSeconds(1.1f);
				
				
				
				if(gameCount == 0) {
					guideSound[2].SetActive (true);
				} else {
					questionSound [1].SetActive (true);
				}
				
			} else if(caseDelay02) {
				caseDelay02 = false;
				
				yield return new WaitForSeconds(0.9f);
				
				FlowerSeedsMove (); 
				
				eventAppear001.SetActive (false);
				eventAppear001.SetActive (true);
				
				yield return new WaitForSeconds(0.6f);
				
				FlowerSeedsDisAppear (); 
				ViewBackPocketMove ();
				
				
				FlowerSprout ();
				
				
				yield return new WaitForSeconds(1.1f);
				
				if(gameCount == 0) {
					guideSound[2].SetActive (true);
				} else {
					questionSound [1].SetActive (true);
				}
				
			}  
			else if(caseDelay03) {
				// The tree cases follow the same timeline with the single tree seed and always
				// play questionSound[1].
				caseDelay03 = false;
				
				yield return new WaitForSeconds(0.9f);
				
				TreeSeedsMove (); 
				
				eventAppear001.SetActive (false);
				eventAppear001.SetActive (true);
				
				yield return new WaitForSeconds(0.6f);
				
				TreeSeedsDisAppear (); 
				ViewBackPocketMove ();
				
				
				TreeSeeding ();
				
				
				yield return new WaitForSeconds(1.1f);
				questionSound [1].SetActive (true);
				
			} else if(caseDelay04) {
				caseDelay04 = false;
				
				yield return new WaitForSeconds(0.9f);
				
				TreeSeedsMove (); 
				
				eventAppear001.SetActive (false);
				eventAppear001.SetActive (true);
				
				yield return new WaitForSeconds(0.6f);
				
				TreeSeedsDisAppear (); 
				ViewBackPocketMove ();
				
				
				TreeSeeding ();
				
				yield return new WaitForSeconds(1.1f);
				questionSound [1].SetActive (true);
				
			}
			
			yield return null;
		}
	}
}
