/*
 * Runs a drag-and-drop shape-matching mini game: the player grabs one of three pieces, drags it
 * across a plane facing the camera, and releases it over a drop target. Update reads mouse input
 * and uses raycasts to pick the piece, move it, highlight targets and judge the drop. The outcome
 * is handed to the TimeCheck coroutine by setting startDelay, failDelay or successDelay and
 * restarting it; that coroutine plays the timed sequences and re-enables touch. Stage 0 needs
 * piece 0 on the triangle target, and stage 1 needs piece 1 on both circle targets. After that,
 * EndCheck plays the ending, while WaitCheck plays hint sounds when the player is idle.
 */
using UnityEngine;
using System.Collections;

public class ep132_C3_ControllerGame2_02 : MonoBehaviour {
	public GameObject uiBackItem;

	public GameObject game1Triangle;
	public GameObject game1Square;
	public GameObject game1Circle;

	/// <summary>
	/// Pieces the player can drag. A press is matched to an entry by object name, and that index
	/// becomes selectNumber; index 0 is accepted in stage 0 and index 1 in stage 1.
	/// </summary>
	public GameObject[] selectNpc;

	public GameObject blackWall;
	public GameObject guideSound;

	/// <summary>
	/// Drop targets are compared by object name, not by reference. Stage 0 uses only
	/// touchEndTriangleTarget[0], and stage 1 uses touchEndCircleTarget[0] and [1]. A filled target
	/// is deactivated, so later raycasts no longer hit it.
	/// </summary>
	public GameObject[] touchEndSquareTarget;
	public GameObject[] touchEndCircleTarget;
	public GameObject[] touchEndTriangleTarget;

	/// <summary>
	/// Slots indexed by successNumber: a placed piece moves to the slot's position, and a random
	/// shape is spawned there.
	/// </summary>
	public Transform[] trianglePos;
	public Transform[] squarePos;
	public Transform[] circlePos;

	public GameObject successSound;
	public GameObject[] triangleSound;
	public GameObject[] squareSound;
	public GameObject[] circleSound;
	public GameObject[] rotateSound;
	public GameObject[] failSound;
	public GameObject[] waitSound;


	public GameObject uiIconPosition;
	public GameObject uiTouch003; 
	public GameObject button_Start1;


	public GameObject charSwiperMove001;


	public GameObject miniGameShellFind;
	public GameObject miniGameSafety;



	public GameObject guidehandEff;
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

	public Transform stickerFrontPos;
	public Transform stickerBackPos;
	public Transform icreamMovePos;

	public Transform uiBackPos;

	public Transform partentsObject;

	

	/// <summary>
	/// Rebuilt every drag frame through the piece's position with normal Vector3.back, so dragging
	/// keeps the piece at its current z.
	/// </summary>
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
	
	private bool[] isCheckBool = new bool[3];
	
	/// <summary>
	/// Scales cached in Start; restored after the hover enlargement and after the pulse tweens,
	/// which would otherwise leave a drifted scale.
	/// </summary>
	private Vector3[] originalNpcScale = new Vector3[3];
	private Vector3[] selectNpcOriginalPos = new Vector3[3];
	private Vector3[] originalSquare = new Vector3[3];
	/// <summary>
	/// Only entries 0 and 1 (and originalTriangle[0]) are filled in Start, matching the dragNumber
	/// values each stage can produce; they undo a target's hover pulse.
	/// </summary>
	private Vector3[] originalCircle = new Vector3[3];
	private Vector3[] originalTriangle = new Vector3[3];
	
	/// <summary>
	/// Shapes spawned on successful drops, stored at the current per-shape count and destroyed
	/// together by tempDestory at the end.
	/// </summary>
	private GameObject[] tempTriangle = new GameObject[3];
	private GameObject[] tempSquare= new GameObject[3];
	private GameObject[] tempCircle= new GameObject[3];
	
	
	
	private bool startDelay;
	private bool failDelay;
	private bool successDelay;
	private bool endActionDelay;
	
	
	/// <summary>
	/// Stage index: 0 is the triangle stage and 1 is the circle stage. It selects the branch in
	/// MoveTouch, the release handling, TimeCheck and CreateShape.
	/// </summary>
	private int	gameCount;
	private int selectNumber;
	/// <summary>
	/// Slot index of the last successful drop. It is always 0 in stage 0, and 0 or 1 in stage 1.
	/// </summary>
	private int successNumber;
	private int triangleCount;
	private int squareCount;
	private int circleCount;
	/// <summary>
	/// dragNumber is the target currently highlighted. dragCount counts hover frames since the last
	/// highlight stop, and the stop routines only reset a target's scale while it is above zero.
	/// </summary>
	private int dragNumber;
	private int dragCount;
	
	/// <summary>
	/// Start of the idle interval. Update keeps it at the current time whenever touch is disabled,
	/// so only time with touch enabled counts toward waitActionDelay.
	/// </summary>
	private float checkTime = float.MaxValue;
	
	
	private GameObject temphand;
	
	
	/// <summary>
	/// Seconds of idle time, with touch enabled, before the guide hand appears and WaitCheck plays
	/// a hint sound.
	/// </summary>
	public float waitActionDelay;	
	
	private bool bWaitAction;
	
	private bool bWaiting;
	
	
	private bool bFailSound;

	private bool bPingPongDrag;
	private int waitCount =0;
	
	private void CreateGuideHandEff()
	{
		// Keeps at most one guide hand alive; once the instance is destroyed the reference
		// compares equal to null and a new one can be created.
		if(temphand==null)
		{	
			GameObject readyEff = Instantiate( guidehandEff, guidehandEff.transform.position , guidehandEff.transform.localRotation ) as GameObject;	
			
			// A 0.01 s tween that effectively snaps the copy to the template's local scale.
			iTween.ScaleTo( readyEff , iTween.Hash ("scale", guidehandEff.transform.localScale, "time", 0.01f) );
			readyEff.SetActive(true);
			
			temphand = readyEff;
		}
	}
	
	private void DestoryGuideHandEff()
	{
		if(temphand!=null)
		{
			Destroy(temphand);
		}	
	}
	
	private void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	
	
	private void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}
	
	private void SquareAciton()
	{
		// ActionType 8 plays the reaction and ActionType 0 returns to idle; miniGameSafety is
		// shown only during the reaction.
		miniGameSafety.SetActive(true);
		square.SetBool("NextLoopAction",true);
		square.SetBool("LoopAction",false);
		square.SetBool("Action",true);
		square.SetFloat("ActionType",8);
	}
	
	private void SquareIdle()
	{
		miniGameSafety.SetActive(false);
		square.SetBool("NextLoopAction",true);
		square.SetBool("LoopAction",false);
		square.SetBool("Action",true);
		square.SetFloat("ActionType",0);
	}
	
	private void CircleAciton()
	{
		miniGameSafety.SetActive(true);
		circle.SetBool("NextLoopAction",true);
		circle.SetBool("LoopAction",false);
		circle.SetBool("Action",true);
		circle.SetFloat("ActionType",8);
	}
	
	private void CircleIdle()
	{
		miniGameSafety.SetActive(false);
		circle.SetBool("NextLoopAction",true);
		circle.SetBool("LoopAction",false);
		circle.SetBool("Action",true);
		circle.SetFloat("ActionType",0);
	}
	
	private void TriangleAction()
	{
		miniGameSafety.SetActive(true);
		triangle.SetBool("NextLoopAction",true);
		triangle.SetBool("LoopAction",false);
		triangle.SetBool("Action",true);
		triangle.SetFloat("ActionType",8);
	}
	
	private void TriangleIdle()
	{
		miniGameSafety.SetActive(false);
		triangle.SetBool("NextLoopAction",true);
		triangle.SetBool("LoopAction",false);
		triangle.SetBool("Action",true);
		triangle.SetFloat("ActionType",0);
	}
	
	void Start () {
	
		// Caches each piece's scale and position before any tween changes them; selectNpc must
		// hold at least three entries.
		for(int i=0; i<3;i++)
		{
			
			isCheckBool[i] = false;
			originalNpcScale[i] = selectNpc[i].transform.localScale;		
			selectNpcOriginalPos[i] = selectNpc[i].transform.position;	
			
		}
		
		
		originalCircle[0] = touchEndCircleTarget[0].transform.localScale;
		originalCircle[1] = touchEndCircleTarget[1].transform.localScale;
		
		originalTriangle[0] = touchEndTriangleTarget[0].transform.localScale;
		

		
		// Queues the opening sequence, which TimeCheck runs on its first pass.
		startDelay = true;
		
			
		// Starting by name lets later StopCoroutine("TimeCheck") calls cancel this instance, so
		// only one loop polls the flags.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
		
	}
	
	IEnumerator TimeCheck()
	{
		// Each frame at most one branch runs, checked in the order start, fail, success. Each
		// branch clears its flag before its first wait, so it runs once per trigger, and a restart
		// by a caller abandons any branch still waiting.
		while(true)
		{	
			
			if(startDelay)
			{
				startDelay = false;
				// The opening takes about 8.5 s (1 + 7 + 0.5) before the pieces pulse and touch is
				// enabled.
				yield return new WaitForSeconds ( 1.0f );
				guideSound.SetActive(true);
				yield return new WaitForSeconds ( 7.0f ) ;
				blackWall.SetActive(true);
				uiBackItem.SendMessage("OnEnable");
				button_Start1.SetActive(true);
				game1Triangle.SetActive(true);
				
				yield return new WaitForSeconds (0.5f);
				
				CreateGuideHandEff();
				PingPongScaleBy();
				
				isTouchEnable =true;
				button_Start1.SetActive(false);
				
			}
			else if(failDelay)
			{
				failDelay = false;
				
				// Stops the hover pulse on the current stage's targets before the piece returns.
				if(gameCount == 0)
				{
					UiposTagetTriangleScaleByStop();
				}else
				{
					UiposTagetCircleScaleByStop();	
				}
				
				
				yield return new WaitForSeconds ( 0.3f );
				
				Debug.Log("failDelay  " );
				// A sound plays only if no success is in progress and the release asked for one (a
				// wrong piece was used).
				if(!successBool)
				{
					Debug.Log("failDelay successBool " );
					
					if(bFailSound)
					{
						Debug.Log("failDelay bFailSound " );
						// The integer Random.Range excludes its upper bound, so the index is 0, 1
						// or 2.
						int randomFail = Random.Range(0,3);
						failSound[randomFail].SetActive(true);
						bFailSound = false;
					}
				
				}
				yield return new WaitForSeconds ( 0.7f );
				PingPongScaleBy();
				
				isTouchEnable = true;
				
			}
			else if(successDelay)
			{
				successDelay=false;
				
				event_appear002.SetActive(false);
				// Cancels the drag-scale and any other tweens on the piece before moving it into
				// the slot.
				iTween.Stop(target);
				
				
				if(gameCount == 0)
				{
					iTween.MoveTo(target, iTween.Hash("position", trianglePos[successNumber].transform.position, "time", 0.5f) );
					// triangleCount is still 0 here, because CreateShape has not yet incremented
					// it.
					triangleSound[triangleCount].SetActive(true);
					yield return new WaitForSeconds ( 2.0f );
				}else
				{
					Debug.Log("successNumber successNumber ::" + successNumber);
					iTween.MoveTo(target, iTween.Hash("position", circlePos[successNumber].transform.position, "time", 0.5f) );
					circleSound[circleCount].SetActive(true);
					CircleAciton();
					yield return new WaitForSeconds ( 1.0f );
					CircleIdle();
				}
				
				if(gameCount==0)
				{
					rotateSound[0].SetActive(true);
					yield return new WaitForSeconds ( 1.0f );
					
					iTween.Stop(target);
					// Turns the piece upside down while it sits in the slot; the rotation to z 360
					// further below turns it back after it returns.
					iTween.RotateTo( target, iTween.Hash("z", 180 , "time",0.2f,"easeType", iTween.EaseType.easeInOutQuad)  );
					yield return new WaitForSeconds ( 1.0f );
				
					TriangleAction();
					yield return new WaitForSeconds ( 1.0f );
					TriangleIdle();
				}else if(gameCount ==1)
				{
					
				}

				yield return new WaitForSeconds ( 0.5f );				
			
				// Spawns the shape and hides the filled target. It must run before the stage
				// checks below, because it increments triangleCount or circleCount.
				CreateShape();
				
				yield return new WaitForSeconds ( 0.2f );
				
				// Sends the piece back to its originalPos entry at its cached scale and re-enables
				// its collider so it can be grabbed again.
				iTween.MoveTo(target, iTween.Hash("position", originalPos[selectNumber].transform.position, "time", 1.0f));
				iTween.ScaleTo(target, iTween.Hash("scale", originalNpcScale[selectNumber], "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad));
				
				target.collider.enabled = true;
				scaleBool = false;
				
				yield return new WaitForSeconds ( 1.0f );
				if(gameCount==0)
				{
					iTween.Stop(target);
					iTween.RotateTo( target, iTween.Hash("z", 360 , "time",0.2f,"easeType", iTween.EaseType.easeInOutQuad)  );
				}
				
				yield return new WaitForSeconds ( 1.0f );
				
				// Cleared only here, so FailAction stays blocked for the whole success sequence.
				successBool = false;
				
				PingPongScaleBy();
				
				isTouchEnable = true;
				
				
				// The first triangle placement raises triangleCount to 1, which switches to stage
				// 1. Raising it to 2 keeps this block from running again.
				if(triangleCount==1)
				{
					gameCount =1;
					game1Circle.SetActive(true);
					miniGameShellFind.SetActive(true);
					triangleCount ++;
				}
				
				// Each circle placement adds one, so after the second circle (count 2) touch is
				// disabled and the ending starts.
				if(circleCount>1)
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
	
	
	IEnumerator EndCheck()
	{
		while(true)
		{	
			
			// Ending sequence of about 19 s: the back button moves away, the stage objects hide,
			// the spawned shapes are destroyed, the sticker slides in and out, and endObject moves
			// to icreamMovePos.
			if(endActionDelay)
			{
				endActionDelay = false;
				
				yield return new WaitForSeconds ( 1.0f );
				effFxfunction.SetActive(true);
				
				iTween.MoveTo( uiBackItem, iTween.Hash( "position",uiBackPos.position, "time", 0.5f ) );
				
				game1Triangle.SetActive(false);
				game1Circle.SetActive(false);
			
				
				yield return new WaitForSeconds ( 0.3f );
				
				endObject.SetActive(true);
				endObject2d.SetActive(true);
				
				
				tempDestory();
				yield return new WaitForSeconds ( 1.0f );
				
				iTween.MoveTo(hahahaObject, iTween.Hash("position", stickerFrontPos.position, "time", 1.0f));
				
				yield return new WaitForSeconds ( 1.0f );
				
				hahaSound.SetActive(true);
				
				yield return new WaitForSeconds ( 3.0f );
				
				iTween.MoveTo(hahahaObject, iTween.Hash("position", stickerBackPos.position, "time", 1.0f));
				
				charSwiperMove001.SetActive(true);
				
				yield return new WaitForSeconds ( 3.0f );
				
				successSound.SetActive(true);
				
				yield return new WaitForSeconds ( 1.0f );
				
				endObject2d.SetActive(false);
				
				blackWall.SetActive(false);
				
				// Matches the destination's rotation first, then, after the move, reparents the
				// object under partentsObject and snaps it to the exact position.
				endObject.transform.rotation = icreamMovePos.transform.rotation;
				iTween.MoveTo(endObject, iTween.Hash("position", icreamMovePos.position, "time", 2.0f));
				
				yield return new WaitForSeconds ( 2.0f );
				
				endObject.transform.parent = partentsObject.transform;
				endObject.transform.position = icreamMovePos.transform.position;
				
				yield return new WaitForSeconds ( 2.0f );
				
				charSwiperMove001.SetActive(false);
			}
			
			
			yield return null;
		}
	}
	
	IEnumerator WaitCheck()
	{
		while(true)
		{	
			
			// After a 1 s delay it plays one of three random hint sounds, then restarts the idle
			// clock.
			if(bWaitAction)
			{
				bWaitAction = false;
				
				yield return new WaitForSeconds ( 1.0f );
				
				int random = Random.Range(0,3);
				waitSound[random].SetActive(true);
				
				SetCheckTimeNow();
			}
			
			
			yield return null;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		// Idle detection: after waitActionDelay seconds without a reset, it shows the guide hand,
		// resets the clock and restarts WaitCheck to play a hint.
		if(isTouchEnable)
		{
			if(Time.time>checkTime+waitActionDelay)
			{
				bWaitAction=true;
				Debug.Log("bWaitAction bWaitAction");
				
				CreateGuideHandEff();

				SetCheckTimeNow();
				
				
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
				
				
			}	
		}else
		{
			SetCheckTimeNow();
		}
		
				
		if(Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			// Any press stops the pieces' pulse, even one that hits nothing.
			PingPongStop();
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit,100.0f)==true)
			{
				hitObj = hit.transform.gameObject;	
				
				Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
				
				for(int i=0; i<3; i++)
				{
					if(hitObj.name == selectNpc[i].name)
					{
						
						selectNumber = i;
						target = hitObj;
						// Turning off the grabbed piece's collider lets drag and release raycasts
						// pass through it and hit the target underneath.
						target.collider.enabled = false;
						
						uiTouch003.SetActive(true);					
						
						isTouchMove = true;
						
					}
				}
			}
			
		}
		
		if(Input.GetMouseButton(0) && isTouchMove && target != null)
		{
			MoveTouch();
			npcMoveAction();
		}
			
		
		
		// The release reuses the ray stored by the last MoveTouch or press rather than casting a
		// fresh one.
		if(Input.GetMouseButtonUp(0) && isTouchMove)
		{
			isTouchMove = false;
			isTouchEnable = false;
			
			uiTouch003.SetActive(false);
			
			
			if(Physics.Raycast(ray,out hit,100.0f)==true)
			{
				hitObj = hit.transform.gameObject;
				
				Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);
				
				switch(gameCount)
				{
				case 0:
				
							// Right piece on the target counts as a success. Wrong piece anywhere
							// fails with a sound. Right piece dropped elsewhere fails silently.
							if(touchEndTriangleTarget[0].name == hitObj.name)
							{
								
								
								Debug.Log("touchEndTriangleTarget touchEndTriangleTarget ::" + hitObj.name);
								
								DestoryGuideHandEff();
								
								if(selectNumber==0)
								{
									isTouchEnable = false;
									successNumber =0;
									successBool = true;
									UiposTagetTriangleScaleByStop();
									SuccessAction();
								}else
								{
									isTouchEnable = false;
									bFailSound = true;
									FailAction();
								}
							}else
							{
								
								if(selectNumber==0)
								{
									isTouchEnable = false;
									 
									bFailSound = false;
									FailAction();
								}else
								{
									isTouchEnable = false;
									bFailSound = true;
									FailAction();
								}
							}
					break;
				case 1:
					// Either circle target accepts piece 1, and successNumber records which slot
					// was hit so the shape spawns there.
					for(int i=0; i<2;i++)
					{
						if(touchEndCircleTarget[i].name == hitObj.name)
						{
							
							DestoryGuideHandEff();
							
							if(selectNumber==1)
							{
								isTouchEnable = false;
								
								Debug.Log("touchEndCircleTarget touchEndCircleTarget :: "+ i);
								successNumber = i;
								successBool = true;
								SuccessAction();
							}else
							{
								isTouchEnable = false;
								bFailSound = true;
								FailAction();
							}							
							
							
							
						}else
						{
							if(selectNumber==1)
							{
								isTouchEnable = false;
								
								bFailSound = false;
								FailAction();
							}else
							{
								isTouchEnable = false;
									bFailSound = true;
								FailAction();
							}
								
								
							
							
						}	
					}
					break;
				}
			}else
			{
				// Nothing hit: the sound plays only when the piece is wrong for the stage.
				// Example: stage 1 with piece 0 gives 0 != 1, so the sound is true.
				bFailSound = (selectNumber != gameCount);
				FailAction();
			}
		}
	}
	
	private void SuccessAction()
	{
		successDelay = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	private void FailAction()
	{		
		// Ignored while a success sequence is running, so a stray fail cannot pull the placed
		// piece back.
		if(!successBool)
		{	
			Debug.Log("FailAction[selectNumber] ::" + selectNumber);
			iTween.ScaleTo(target, iTween.Hash("scale", originalNpcScale[selectNumber], "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad));
			iTween.MoveTo(target, iTween.Hash("position", originalPos[selectNumber].transform.position, "time", 1.0f));
			
			
			scaleBool = false;
			target.collider.enabled = true;
			
			failDelay = true;
			
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");
		}
	}
	
	private void npcMoveAction()
	{
		if(!scaleBool)
		{	
			// Enlarges the piece once per grab. A scale of (1,1,1) becomes (1.3,1.3,1.3), and
			// scaleBool is reset when the piece returns.
			iTween.ScaleTo(target, iTween.Hash("scale", target.transform.localScale*1.3f , "time", 0.1f, "easeType", iTween.EaseType.easeInOutQuad));
			scaleBool = true;
		}
		
	}
	
	private void MoveTouch()
	{
		ray = cam.ScreenPointToRay(Input.mousePosition);
		
		if(target != null)
		{
			// The ray is intersected with that plane, and the piece is placed at the hit point, so
			// it follows the pointer.
			objPlane = new Plane(Vector3.back, target.transform.position);
		
			ray = cam.ScreenPointToRay(Input.mousePosition);
			objPlane.Raycast(ray , out distance);
			Vector3 hitPoint = ray.GetPoint(distance);
			
			Vector3 newpos= new Vector3(hitPoint.x, hitPoint.y ,hitPoint.z);
			
			target.transform.position=newpos;
		}
		
		// With the piece's collider off, this hit is whatever lies under the pointer; it drives
		// the target highlight.
		if(Physics.Raycast(ray,out hit,100.0f)==true)
		{
			hitObj = hit.transform.gameObject;
			
			switch(gameCount)
			{
				
			case 0:
				
				if(hitObj.name == touchEndTriangleTarget[0].name)
				{
					if(dragNumber!=0)
					{
						UiposTagetTriangleScaleByStop();
					}
					dragNumber = 0;
					dragCount++;
					bPingPongDrag = true;
					UiposTagetTriangleScaleBy();
				}else
				{
					UiposTagetTriangleScaleByStop();
				}
				break;
			case 1:
				if(hitObj.name == touchEndCircleTarget[0].name)
				{
					if(dragNumber!=0)
					{
						UiposTagetCircleScaleByStop();
					}
					dragNumber = 0;
					dragCount++;
					bPingPongDrag = true;
					UiposTagetCircleScaleBy();
				}else if(hitObj.name == touchEndCircleTarget[1].name)
				{
					// When the pointer moves from circle 0 to circle 1, the old target's pulse is
					// stopped and its scale restored before the new index is stored.
					if(dragNumber!=1)
					{
						UiposTagetCircleScaleByStop();
					}
					dragNumber = 1;
					dragCount++;
					bPingPongDrag = true;
					UiposTagetCircleScaleBy();
				}else
				{
					UiposTagetCircleScaleByStop();
				}
				
				break;
			}
			
			
		}	
	}
	
	private void UiposTagetTriangleScaleBy()
	{
		event_appear002.SetActive(true);
		
			if(dragNumber<3)
			{
				if(bPingPongDrag)
				{
					Debug.Log("UiposTagetTriangleScaleBy");
					iTween.ScaleBy(touchEndTriangleTarget[dragNumber], iTween.Hash("x", 1.05f, "y", 1.05f, "z", 1.05f, "Time", 0.4f, "LoopType", "PingPong"));
					bPingPongDrag =false;
				}
			}
	}
	
	private void UiposTagetTriangleScaleByStop()
	{
		event_appear002.SetActive(false);
		// Nothing is reset unless a hover happened since the last stop. Afterwards dragCount
		// returns to 0, so repeated calls do nothing until the next hover.
		if(dragCount > 0)
		{
			if(dragNumber<3)
			{
				Debug.Log("UiposTagetTriangleScaleByStop");
				iTween.Stop(touchEndTriangleTarget[dragNumber]);
				touchEndTriangleTarget[dragNumber].transform.localScale =originalTriangle[dragNumber];
				
				dragCount = 0;
			}
		}		
	}
	
	
	private void UiposTagetCircleScaleBy()
	{
		event_appear002.SetActive(true);
		
			if(dragNumber<3)
			{
				if(bPingPongDrag)
				{
					Debug.Log("UiposTagetTriangleScaleBy");
					// Circle targets pulse by 1.15 and triangle targets by 1.05, looping back and
					// forth every 0.4 s.
					iTween.ScaleBy(touchEndCircleTarget[dragNumber], iTween.Hash("x", 1.15f, "y", 1.15f, "z", 1.15f, "Time", 0.4f, "LoopType", "PingPong"));
					bPingPongDrag =false;
				}
			}
	}
	
	private void UiposTagetCircleScaleByStop()
	{
		event_appear002.SetActive(false);
		
		if(dragCount > 0)
		{
			if(dragNumber<3)
			{
				Debug.Log("UiposTagetTriangleScaleByStop");
				iTween.Stop(touchEndCircleTarget[dragNumber]);
				touchEndCircleTarget[dragNumber].transform.localScale =originalCircle[dragNumber];
				
				dragCount =0;
			}
		}
	}
	
	private void CreateShape()
	{
		switch(gameCount)
		{
		case 0:
			CreateShapeTriangel();
			// Hiding the filled target keeps raycasts from hitting that slot again.
			touchEndTriangleTarget[successNumber].SetActive(false);
			break;
		case 1:
			CreateShapCircle();
			touchEndCircleTarget[successNumber].SetActive(false);
			break;
		}
	}
	
	
	private void CreateShapeTriangel()
	{
		
		GameObject tempObject;
		
		// Picks 0 to 3, so randomTriangleShape needs four prefabs; the circle and square versions
		// do the same.
		int randomValue = Random.Range(0,4);
		// The triangle copy takes the slot's rotation and scale, while the circle copy takes the
		// prefab's own rotation and scale.
		tempObject = Instantiate( randomTriangleShape[randomValue] , trianglePos[successNumber].transform.position , trianglePos[successNumber].transform.localRotation ) as GameObject;
		
		iTween.ScaleTo( tempObject , iTween.Hash ("scale", trianglePos[successNumber].transform.localScale, "time", 0.01f) );
		tempObject.SetActive(true);
		
		// Stored before the count increases; the arrays hold three entries.
		tempTriangle[triangleCount] = tempObject;
		triangleCount ++; 
	}
	
	private void CrecteShapSquare()
	{
		
		GameObject tempObject;
		
		int randomValue = Random.Range(0,4);
		tempObject = Instantiate( randomSquareShape[randomValue] , squarePos[successNumber].transform.position , randomSquareShape[randomValue].transform.localRotation ) as GameObject;
		
		iTween.ScaleTo( tempObject , iTween.Hash ("scale", randomSquareShape[randomValue].transform.localScale, "time", 0.01f) );
		tempObject.SetActive(true);
		
		tempSquare[squareCount] = tempObject;
		squareCount ++; 
	}
	
	private void CreateShapCircle()
	{
		GameObject tempObject;
		
		int randomValue = Random.Range(0,4);
		tempObject = Instantiate( randomCircleShape[randomValue] , circlePos[successNumber].transform.position , randomCircleShape[randomValue].transform.localRotation ) as GameObject;
		
		iTween.ScaleTo( tempObject , iTween.Hash ("scale", randomCircleShape[randomValue].transform.localScale, "time", 0.01f) );
		tempObject.SetActive(true);
		
		tempCircle[circleCount] = tempObject;
		circleCount ++;
		
	}
	
	private void PingPongScaleBy()
	{
		uiIconPosition.SetActive(true);
		// Pulses all three pieces to show they can be grabbed; PingPongStop ends this and restores
		// the cached scales.
		for(int i=0; i<3; i++)
		{
			iTween.ScaleBy(selectNpc[i], iTween.Hash("x", 1.1f, "y", 1.1f, "z", 1.1f, "Time", 0.4f, "LoopType", "PingPong"));
		}	
	}
	
	private void PingPongStop()
	{
		uiIconPosition.SetActive(false);
		for(int i=0; i<3; i++)
		{
			iTween.Stop(selectNpc[i]);
			selectNpc[i].transform.localScale =originalNpcScale[i];
		}	
	}
	
	private void EndAction()
	{
		Debug.Log("EndAction EndAction EndAction");
		
		// Starts the ending through EndCheck, which runs the endActionDelay branch once.
		endActionDelay = true;
		
		StopCoroutine("EndCheck");
		StartCoroutine("EndCheck");
	}
	
	void tempDestory()
	{
		// Destroys every spawned shape across the three arrays, skipping empty entries.
		for(int i=0; i<3; i++)
		{
			if(tempSquare[i]!=null)
			{
				Destroy(tempSquare[i]);
			}
			
			if(tempCircle[i]!=null)
			{
				Destroy(tempCircle[i]);
			}
			if(tempTriangle[i]!=null)
			{
				Destroy(tempTriangle[i]);
			}
		}
	}
}
