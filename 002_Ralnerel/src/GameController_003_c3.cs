/*
 * Runs a four-round fruit-juice minigame. Each round the player taps tagged fruit, the fruit
 * travels along a path into a blender, and once the round's count reaches zero the blender blends,
 * pours into a cup and the next round can start. Control passes between methods mostly through
 * iTween oncomplete callbacks and SendMessage names, so the chain MovePath, InputBlender,
 * GameStateCheck ties each tap to the counters. gameState selects the round, gameStep holds the
 * fruit left per round and curState indexes the fruit within it. StartCheckEndGame advances
 * gameState before the blending steps, so those steps address the finished round as gameState - 1.
 */
using UnityEngine;
using System.Collections;

public class GameController_003_c3 : MonoBehaviour {

	public Camera			cam;
	private Ray				ray;					
	private RaycastHit		hit;
	public GameObject		startActionItem;
	public GameObject[] 	endActionItem;
	public GameObject		processEndActionItem;
	public GameObject		gameClearActionItem;
	public GameObject		successActionItem;
	public GameObject		failActionItem;
	public GameObject		waitActionItem;
	public GameObject		swiperActionScene;
	
	public float			waitDelayTime;
	public int				forcedActionTime;
	private float			limitTime;
	private float			forcedLimitTime;
	private bool			bActionStart;

	public GameObject		failSound;
	public GameObject		successSound;
	public GameObject		moveSound;
	public GameObject		guide;

	private int				gameState;
	private int				MaxGameNum;

	private GameObject		target;
	private Vector3			hitPoint;

	public GameObject		successEff;
	public GameObject		smallEff;
	public GameObject[]		endEff;
	public GameObject		finalEndEff;

	private bool			isFailAction;

	public int[]			gameStep;
	public GameObject[]		fruitPath;
	public float			moveTime;
	public float			dropBlenderTime;

	public GameObject[]		strawberry;
	public GameObject		grape;
	public GameObject[]		watermelon;
	public GameObject[]		lemon;

	private int				curState;
	private GameObject		moveFruit;
	private GameObject		arrivedFruit;

	public GameObject		blender;
	public GameObject		blendSound;
	public GameObject[]		forBlend_Strawberry;
	public GameObject		forBlend_Grape;
	public GameObject[]		forBlend_Watermelon;
	public GameObject[]		forBlend_Lemon;

	public GameObject[]		forBlendFruitParents;
	public GameObject[]		blended_juice;
	public GameObject[]		eff_Juice;
	public GameObject[]		juice_cup;

	public Transform		trans_juiceCupForGame;

	public GameObject		pourSound;
	public GameObject		blenderOpenSound;

	public GameObject[]		plate_fruits;
	public Transform		trans_forGame;
	public Transform[]		trans_backPlate;
	private Vector3[]		trans_juiceCup_origin = new Vector3[4];
	private Transform[]		trans_plateOrigin = new Transform[4];

	public GameObject		transSound;
	public GameObject[]		reachFruitSound;
	
	public GameObject		cameraParent;
	public Transform		trans_cameraForGame;
	private Vector3			pos_cameraOrigin;


	public GameObject		swiperTouchEff;

	void Start () 
	{
		Init();
	}
	
	/// <summary>
	/// Reads four plate and cup entries, so plate_fruits and juice_cup need at least four elements.
	/// The cup positions are stored as values, which later cup tweens return to. The endActionItem
	/// order is reshuffled once here, so the end item each round shows is fixed for the scene.
	/// </summary>
	void Init()
	{
		forcedLimitTime = forcedActionTime;
		limitTime = waitDelayTime;
		gameState = 0;
		MaxGameNum = 4;
		ShuffleArray(endActionItem);

		for( int i = 0; i < trans_plateOrigin.Length; i++)
		{
			trans_plateOrigin[i] = plate_fruits[i].transform;
			trans_juiceCup_origin[i] = juice_cup[i].transform.position;
		}

		// The starting position is copied for GameStateChecking to tween toward.
		pos_cameraOrigin = cameraParent.transform.position;
	}

	/// <summary>
	/// Sends the lemon plate, index 3, back to its back-plate slot over one second.
	/// </summary>
	void LemonPlateMoveOrigin()
	{
		ITweenMoveTo(plate_fruits[3], trans_backPlate[3].position, 1f, 0f);
	}

	/// <summary>
	/// Starts a round: the start item receives the round index, the blender opens, and from the
	/// second round on the previous round's cup is tweened back to the position stored in Init.
	/// Nothing happens when startActionItem is null.
	/// </summary>
	void GameStart( )
	{
		if(startActionItem != null)
		{
			startActionItem.SendMessage("SetIndex", gameState);
			startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			blender.animation.Play("01_blender_open");
			blenderOpenSound.SendMessage("ActionStart");

			if( gameState >= 1)
			{
				Debug.Log("move..");
				ITweenMoveTo(juice_cup[gameState - 1], trans_juiceCup_origin[gameState - 1], 1f, 0f);
			}
		}
	}

	/// <summary>
	/// Brings the current round's plate to trans_forGame, sends every other plate to its back slot,
	/// and moves the camera to its game position; GameStateChecking later tweens the camera back.
	/// </summary>
	void MovePlateForGame()
	{
		// Strawberries are enlarged only in round 0 while gameStep[0] equals 4, for example before
		// the first of four strawberries has been tapped.
		if( gameState == 0 && gameStep[0] == 4)
		{
			StrawberrySetScale();
		}

		for( int i = 0; i < plate_fruits.Length; i++)
		{
			if( plate_fruits[i] != plate_fruits[gameState])
			{
				ITweenMoveTo(plate_fruits[i], trans_backPlate[i].position, 1f, 0f);
			}
			else
			{
				ITweenMoveTo(plate_fruits[i], trans_forGame.position, 1f, 0f);
			}
		}

		transSound.SendMessage("ActionStart");

		ITweenMoveTo(cameraParent, trans_cameraForGame.position, 1f, 0f);
	}
	
	/// <summary>
	/// Reorders the given array in place by swapping each slot with a randomly chosen one; the
	/// caller's array itself is changed.
	/// </summary>
	void ShuffleArray(GameObject[] shuffleArray) {
		GameObject[] tempArray = new GameObject[shuffleArray.Length];
		tempArray= shuffleArray;


		for (int i=0; i<tempArray.Length; i++)
		{
			GameObject tempObj = tempArray[i];
			int randomSelect = Random.Range(0, (tempArray.Length-1));
			tempArray[i] = tempArray[randomSelect];
			tempArray[randomSelect] = tempObj; 
		}

		for( int i = 0; i < shuffleArray.Length; i++)
		{
			shuffleArray[i] = tempArray[i];
		}
	}

	/// <summary>
	/// Re-enables tap handling and shows the guide; GameStateChecking calls it after each fruit
	/// lands while the round still has fruit left.
	/// </summary>
	void ActionStart()
	{
		bActionStart = true;
		guide.SetActive(true);
	}

	
	/// <summary>
	/// Returns at once while input is off, so the idle and forced timers also pause whenever
	/// bActionStart is false.
	/// </summary>
	void Update () {
		
		if(!bActionStart)
		{
			return;
		}
		
		if( Input.touchCount > 0)
		{
			for( int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if( touch.phase == TouchPhase.Began)
				{
					Ray ray = cam.ScreenPointToRay(touch.position);
					if(Physics.Raycast(ray, out hit))
					{
						// A paused game ends the whole Update for this frame, including the timer
						// countdown.
						if(Time.timeScale == 0)
						{
							return;
						}

						// Any hit, right or wrong, resets both timers.
						limitTime = waitDelayTime;
						forcedLimitTime = forcedActionTime;

						if(hit.transform.gameObject.tag == "MiniGameItem")
						{
							successSound.SendMessage("ActionStart");
							
							// Taps are ignored in later frames until ActionStart is called again
							// after the fruit lands.
							bActionStart = false;
							
							target = hit.transform.gameObject;
							
							guide.SetActive(false);
							
							ObjectTouch();
						}
						else
						{
							failSound.SendMessage("ActionStart");
							
							// The fail action plays once until EndFailAction clears the flag,
							// while the fail sound plays on every wrong tap.
							if(!isFailAction)
							{
								isFailAction = true;
								failActionItem.SendMessage("ActionStart");
							}
						}
					}
					
				}
			}
		}
		
		limitTime -= Time.deltaTime;

		forcedLimitTime -= Time.deltaTime;

		// With waitDelayTime 5, the hint repeats every 5 seconds without a tap; the guide
		// reappears only when a wait item is set.
		if( limitTime < 0f)
		{
			limitTime = waitDelayTime;
			
			if(waitActionItem != null)
			{
				waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				guide.SetActive(true);
			}
		}
		
		// When no tap comes for forcedActionTime seconds, input stops and the swiper scene is
		// shown instead; both timers restart.
		if( forcedLimitTime < 0f)
		{
			limitTime = waitDelayTime;
			forcedLimitTime = forcedActionTime;

			guide.SetActive(false);

			bActionStart = false;

			swiperActionScene.SetActive(true);
		}
	}

	/// <summary>
	/// Moves the next fruit without a tap through the same ObjectTouch path, so the round counters
	/// advance exactly as for a touch.
	/// </summary>
	void ForcedAction()
	{
		successSound.SendMessage("ActionStart");

		ObjectTouch();
	}

	/// <summary>
	/// Lets the next wrong tap play the fail action again.
	/// </summary>
	void EndFailAction()
	{
		isFailAction = false;
	}
	
	void StartCheckEndGame()
	{
		StartCoroutine("CheckEndGame");
	}
	
	/// <summary>
	/// Runs the blend-and-pour sequence for the finished round, about 5.5 seconds in all: blend
	/// after 1 s, swap to juice 1.5 s later, stop the blender, pour, then the process end item and
	/// effect after a final 2 s. gameState is incremented first, so for round 0 it becomes 1 and
	/// every step below uses index 0.
	/// </summary>
	IEnumerator CheckEndGame()
	{
		bActionStart = false;
		
		gameState++;

		yield return new WaitForSeconds(0f);

		yield return new WaitForSeconds(1f);
		
		BlendingFruits();

		yield return new WaitForSeconds(1.5f);
		
		ChangeJuice();
		
		yield return new WaitForSeconds(0.5f);
		
		BlenderAniStop();

		yield return new WaitForSeconds(0.5f);
		
		PourJuice();

		yield return new WaitForSeconds(2f);

		processEndActionItem.SendMessage("SetIndex", gameState-1);
		processEndActionItem.SendMessage("ActionStart");

		ShowProcessSuccessFx();
	}
	
	/// <summary>
	/// Once gameState reaches MaxGameNum, 4, the clear item and final effect show; before that the
	/// next round starts.
	/// </summary>
	void NextStep()
	{
		if( gameState - MaxGameNum >= 0)
		{
			gameClearActionItem.SetActive(true);
			finalEndEff.SetActive(true);
		}
		else
		{
			GameStart();
		}
	}
	
	/// <summary>
	/// Picks the fruit to move and its resting spot in the blender from the round and curState;
	/// grape is a single object, so curState is not used in round 1. A gameState above 3 leaves the
	/// previous choice in place.
	/// </summary>
	void ObjectTouch()
	{	
		successActionItem.SendMessage("SetIndex", gameState);
		successActionItem.SendMessage("ActionStart");
		
		switch(gameState)
		{
		case 0:
			moveFruit = strawberry[curState];
			arrivedFruit = forBlend_Strawberry[curState];
			break;
		case 1:
			moveFruit = grape;
			arrivedFruit = forBlend_Grape;
			break;
		case 2:
			moveFruit = watermelon[curState];
			arrivedFruit = forBlend_Watermelon[curState];
			break;
		case 3:
			moveFruit = lemon[curState];
			arrivedFruit = forBlend_Lemon[curState];
			break;
		default:break;
		}
		
		MovePath(fruitPath[gameState], moveFruit);
	}

	void GameStateCheck()
	{
		StartCoroutine("GameStateChecking");
	}

	/// <summary>
	/// Reached from the oncomplete of InputBlender's tween, after the fruit lands. With gameStep[0]
	/// = 4, the fourth landing drops it to 0: curState goes back to 0 for the next round, the
	/// round's end item shows and the blender closes. Otherwise input is re-enabled for the next
	/// fruit after 0.5 s.
	/// </summary>
	IEnumerator GameStateChecking()
	{
		SmallFx();
		gameStep[gameState]--;
		curState++;

		ITweenMoveTo(cameraParent, pos_cameraOrigin, 1f, 0f);
		reachFruitSound[Random.Range(0, reachFruitSound.Length)].SendMessage("ActionStart");

		yield return new WaitForSeconds(0.5f);

		if( gameStep[gameState] <= 0)
		{
			curState = 0;
			ShowSuccessFx();
			// Without an end item for this round, the blender stays open and nothing further is
			// triggered here.
			if(endActionItem[gameState] != null)
			{
				endActionItem[gameState].SetActive(true);

				blender.animation.Play("01_blender_close");
			}
		}
		else
		{
			ActionStart();
		}
	}

	void ReachFruitSoundPlay()
	{

	}

	/// <summary>
	/// Called when the path tween ends; drops the fruit to its blender position and rotation over
	/// dropBlenderTime, and the position tween's oncomplete calls GameStateCheck.
	/// </summary>
	void InputBlender()
	{
		ITweenMoveTo(moveFruit, arrivedFruit.transform.position, dropBlenderTime, 0f, "GameStateCheck", gameObject);
		ITweenRotate(moveFruit, arrivedFruit.transform.rotation.eulerAngles, dropBlenderTime, 0f);
	}

	/// <summary>
	/// Builds the path from the path object's direct children in hierarchy order, so reordering
	/// children changes the route; the tween runs linearly over moveTime and then calls
	/// InputBlender on this object.
	/// </summary>
	void MovePath(GameObject path, GameObject moveObject)
	{
		Transform[] tmpPath = new Transform[path.transform.childCount];

		for( int i = 0; i < tmpPath.Length; i++)
		{
			tmpPath[i] = path.transform.GetChild(i);
		}

		moveSound.SendMessage("ActionStart");

		iTween.MoveTo(moveObject, 
		              iTween.Hash("path", tmpPath, 
		            "time", moveTime, "easetype", "linear",
		            "oncomplete", "InputBlender", "oncompletetarget", gameObject));

	}

	//이동 + 함수호출..
	public void		ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
	{
		// Eases out with a sine curve; v_fName is the method name iTween invokes on v_fTarget when
		// the move finishes.
		iTween.MoveTo(v_obj,
			iTween.Hash("position", v_pos,
			            "time", v_time,
			            "delay", v_delay,
			            "easeType", iTween.EaseType.easeOutSine,
			            "oncomplete", v_fName,
			            "oncompletetarget", v_fTarget));
	}

	//이동..
	public void		ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
	{
		iTween.MoveTo(v_obj,
		              iTween.Hash("position", v_pos,
		            "time", v_time,
		            "delay", v_delay,
		            "easeType", iTween.EaseType.easeOutSine));
	}
	
	//회전..
	public void		ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay)
	{
		// Rotates to absolute Euler angles with linear easing.
		iTween.RotateTo(v_obj,
			iTween.Hash("x", v_angle.x,
			            "y", v_angle.y,
			            "z", v_angle.z,
			            "easeType", iTween.EaseType.linear,
			            "time", v_time,
			            "delay", v_delay));
	}

	/// <summary>
	/// Clones the small effect under the template's parent at the landed fruit's x and y, keeping
	/// the template's z so the effect stays at its own depth.
	/// </summary>
	void SmallFx()
	{
		var objEff = Instantiate(smallEff) as GameObject;
		objEff.transform.parent = smallEff.transform.parent;
		objEff.SetActive(true);
		objEff.transform.position = new Vector3(arrivedFruit.transform.position.x, arrivedFruit.transform.position.y, smallEff.transform.position.z);
	}

	void ShowSuccessFx()
	{
		var objEff = Instantiate(successEff) as GameObject;
			objEff.transform.parent = successEff.transform.parent;
		objEff.SetActive(true);
		objEff.transform.position = successEff.transform.position;
	}

	/// <summary>
	/// Spawns a copy of the swiper touch effect at the template's position, leaving the template
	/// unchanged.
	/// </summary>
	void ShowSwiperFx()
	{
		var touchEff = Instantiate(swiperTouchEff) as GameObject;
		touchEff.transform.parent = swiperTouchEff.transform.parent;
		touchEff.SetActive(true);
		touchEff.transform.position = swiperTouchEff.transform.position;

	}

	void ShowProcessSuccessFx()
	{
		var objEff = Instantiate(endEff[Random.Range(0, endEff.Length)]) as GameObject;
		objEff.transform.parent = endEff[Random.Range(0, endEff.Length)].transform.parent;
		objEff.SetActive(true);
		objEff.transform.position = endEff[Random.Range(0, endEff.Length)].transform.position;

		juice_cup[gameState - 1].SendMessage("ShowSlices");
	}

	/// <summary>
	/// Swaps the blended fruit for juice inside the blender and brings the finished round's cup to
	/// the pouring spot over one second.
	/// </summary>
	void ChangeJuice()
	{
		blended_juice[gameState - 1].SetActive(true);
		forBlendFruitParents[gameState - 1].SetActive(false);
		ITweenMoveTo(juice_cup[gameState - 1], trans_juiceCupForGame.position, 1f, 0f);
	}

	/// <summary>
	/// Hides the fruit the player moved and shows the blender-side fruit set for the finished round
	/// before shaking; the case is gameState - 1 because CheckEndGame has already advanced the
	/// round.
	/// </summary>
	void BlendingFruits()
	{
		forBlendFruitParents[gameState - 1].SetActive(true);

		switch( gameState - 1)
		{
		case 0:
			for( int i = 0; i < strawberry.Length; i++)
			{
				strawberry[i].SetActive(false);
			}
			break;
		case 1:
			grape.SetActive(false);
			break;
		case 2:
			for( int i = 0; i < watermelon.Length; i++)
			{
				watermelon[i].SetActive(false);
			}
			break;
		case 3:
			for( int i = 0; i < lemon.Length; i++)
			{
				lemon[i].SetActive(false);
			}
			break;
		}

		blender.animation.Play("01_blender_shake");
		blendSound.SendMessage("ActionStart");
	}

	void BlenderAniStop()
	{
		blender.SendMessage("aniStop");
	}

	/// <summary>
	/// Tips the blender, starts the pour effect and tells the finished round's cup to fill.
	/// </summary>
	void PourJuice()
	{
		blender.animation.Play("01_blender_rotate");
		pourSound.SendMessage("ActionStart");
		eff_Juice[gameState - 1].SetActive(true);
		juice_cup[gameState - 1].SendMessage("PourJuice");
	}

	/// <summary>
	/// Undoes the pour visuals of the finished round and plays the return animation; the gameState
	/// - 1 index fits only after CheckEndGame has advanced gameState.
	/// </summary>
	void RestoreBlender()
	{
		eff_Juice[gameState - 1].SetActive(false);
		blended_juice[gameState - 1].SetActive(false);
		blender.animation.Play("01_blender_rotate1");
	}

	void StrawberrySetScale()
	{
		for( int i = 0; i < strawberry.Length; i++)
		{
			strawberry[i].transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		}
	}
}
