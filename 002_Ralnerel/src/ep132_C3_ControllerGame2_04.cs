/*
 * Runs a drag-and-drop sticker game. The player presses one of three NPCs seen by cam, drags it
 * across the screen and releases it. The release point is cast through cam3D: landing on
 * stickerWall leaves a random triangle, circle or square sticker there, and any other drop sends
 * the NPC back. Update handles input and an idle timer, while three coroutines started by name
 * carry the timed steps: startCheck runs the intro and the timed ending, TimeCheck follows each
 * drop according to the failDelay or successDelay flag, and WaitCheck plays idle prompts.
 * isTouchEnable gates all input and is switched off on each release until TimeCheck reopens it.
 */
using UnityEngine;
using System.Collections;

public class ep132_C3_ControllerGame2_04 : MonoBehaviour {
	
	public GameObject uiBackItem;
	public GameObject game1Triangle;
	public GameObject game1Square;
	public GameObject game1Circle;
	public GameObject[] selectNpc;
	public GameObject blackWall;
	public GameObject guideSound;
	public GameObject[] touchEndSquareTarget;
	public GameObject[] touchEndCircleTarget;
	public GameObject[] touchEndTriangleTarget;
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
	public GameObject starIdleSound;
	public GameObject uiIconPosition;
	public GameObject uiTouch003;
	public GameObject button_Start1;
	public GameObject charSwiperMove001;
	public GameObject miniGameShellFind;
	public GameObject miniGameSafety;
	public GameObject guidehandEff;
	public GameObject[] randomCircleShape;
	public GameObject[] randomSquareShape;
	public GameObject[] randomTriangleShape;
	public GameObject effFxfunction;
	public GameObject[] originalPos;
	public GameObject hahaSound;
	public GameObject hahahaObject;
	public Transform uiBackPos;
	public Transform uiFrontPos;
	public GameObject cameraInAction;
	public GameObject cameraOutAction;
	public GameObject stickerWall;
	public GameObject newEpisode;
	public GameObject starstamap_small;
	public GameObject[] Eff_startWinkle;
	public GameObject loadScene;
	
	Plane objPlane;
	Plane objPlane3D;
	/// <summary>
	/// The NPC being dragged; it is set on press and still used by FailAction and TimeCheck after
	/// release to send the NPC back to its slot.
	/// </summary>
	GameObject target;
	GameObject target3D;
	float distance;
	float distance3D;
	Ray ray;
	Ray ray3D;
	RaycastHit hit;
	RaycastHit hit3D;
	GameObject tempEff;
	GameObject tempEff3D;
	GameObject hitObj;
	GameObject hitObj3D;
	
	public Camera cam;
	public Camera cam3D;
	
	public bool isTouchEnable;
	public bool isTouchMove;
	private Vector3 temp3DPos;
	private bool[] isCheckBool = new bool[3];
	private bool successBool;
	private Vector3[] originalNpcScale = new Vector3[3];
	private Vector3[] selectNpcOriginalPos = new Vector3[3];
	/// <summary>
	/// Sticker instances per kind, filled in drop order through triangleCount, squareCount and
	/// circleCount, and destroyed together by tempDestory.
	/// </summary>
	private GameObject[] tempTriangle = new GameObject[15];
	private GameObject[] tempSquare = new GameObject[15];
	private GameObject[] tempCircle = new GameObject[15];
	private bool scaleBool;
	private bool startDelay;
	private bool failDelay;
	private bool successDelay;
	private bool endActionDelay;
	private int gameCount;
	private int selectNumber;
	private int successNumber;
	private int triangleCount;
	private int squareCount;
	private int circleCount;
	/// <summary>
	/// Successful drops across all kinds; it also sets the depth offset of the next sticker and
	/// ends the game once it passes 14.
	/// </summary>
	private int totalSuccessCount;
	
	
	private GameObject temphand;
	public float waitActionDelay;
	public float gameEndDelay;
	/// <summary>
	/// Start of the current idle period; float.MaxValue keeps the idle test in Update from firing
	/// until a real time is stored.
	/// </summary>
	private float checkTime = float.MaxValue;
	private bool bWaitAction;
	private bool bWaiting;
	private bool bGameEnd;
	private int waitCount;
	
	/// <summary>
	/// Clones guidehandEff at its own position only when no clone exists, so repeated idle prompts
	/// reuse one hand; the near-instant ScaleTo gives the clone the template's local scale.
	/// </summary>
	private void CreateGuideHandEff()
	{
		if( temphand == null )
		{
			GameObject newEff = (GameObject)Instantiate( guidehandEff, guidehandEff.transform.position, guidehandEff.transform.localRotation );
			iTween.ScaleTo( newEff, iTween.Hash( "scale", guidehandEff.transform.localScale, "time", 0.01f ) );
			newEff.SetActive( true );
			
			temphand = newEff;
		}
	}
	
	void DestoryGuideHandEff()
	{
		// Once the clone is destroyed, Unity's == null test on temphand becomes true, which lets
		// CreateGuideHandEff make a new one.
		if( temphand != null )
		{			
			Destroy( temphand );

		}
	}
	
	
	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}
	
	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}
	
	void effStartwinkleOn()
	{
		// Expects Eff_startWinkle to hold at least four objects.
		for(int i=0; i<4; i++){
		Eff_startWinkle[i].SetActive(true);
		}
	}
	
	void effStartwinkleOff()
	{
		for(int i=0; i<4; i++){
		Eff_startWinkle[i].SetActive(false);
		}
	}
	
	
	// Use this for initialization
	void Start () 
	{
		// Caches each NPC's starting scale so PingPongStop and the return tweens can undo the 1.1x
		// enlargements.
		for( int i = 0; i < 3; i++ )
		{
			isCheckBool[i] = false;
			originalNpcScale[i] = selectNpc[i].transform.localScale;
			selectNpcOriginalPos[i] = selectNpc[i].transform.position;
		}
		
		startDelay = true;
		StopCoroutine( "startCheck" );
		StartCoroutine( "startCheck" );
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	
		if( isTouchEnable )
		{
			// Idle prompt: with waitActionDelay 5 and checkTime 10, the prompt fires on the first
			// frame after 15 s. WaitCheck then resets checkTime at 16, so the next prompt can come
			// at 21.
			if( Time.time > checkTime + waitActionDelay )
			{
				bWaitAction = true;
				Debug.Log( "bWaitAction bWaitAction" );
				CreateGuideHandEff();
				SetCheckTimeNow();
				StopCoroutine( "WaitCheck" );
				StartCoroutine( "WaitCheck" );
			}
		}
		else
		{
			// While input is closed the idle clock keeps restarting, so the first prompt after
			// touch reopens waits a full waitActionDelay.
			SetCheckTimeNow();
		}
		
		
		if( Input.GetMouseButtonDown( 0 ) && isTouchEnable == true )
		{
			// Any press while touch is open stops the NPC pulsing, even when it hits nothing.
			PingPongStop();
			ray = cam.ScreenPointToRay( Input.mousePosition );
			
			if( Physics.Raycast( ray, out hit, 100f ) ){
				
				hitObj = hit.transform.gameObject;
				Debug.Log( "hitObj.name hitObj.name ::" + hitObj.name );
				
				for( int i = 0; i < 3; i++ )
				{
					// NPCs are matched by name, so selectNumber follows the order of selectNpc: 0
					// makes a triangle sticker, 1 a circle and 2 a square.
					if( hitObj.name == selectNpc[i].name )
					{
						selectNumber = i;
						target = hitObj;
						// The dragged NPC takes no raycast hits until a return step turns its
						// collider back on.
						target.collider.enabled = false;
						
						uiTouch003.SetActive( true );
						
	
						isTouchMove = true;
					}
				}
			}
		}
		
		if( Input.GetMouseButton( 0 ) && isTouchMove == true )
		{
			if( target != null )
			{
				// MoveTouch also refreshes ray3D on each frame, and the release test reuses that
				// last ray.
				MoveTouch();
				npcMoveAction();
			}
		}
		
		if( Input.GetMouseButtonUp( 0 ) && isTouchMove == true )
		{
			isTouchMove = false;
			isTouchEnable = false;
			
			uiTouch003.SetActive( false );
			
			// ray3D comes from the last drag frame in MoveTouch, so the drop is tested where the
			// pointer last was while it was held.
			if( Physics.Raycast( ray3D, out hit3D, 100f ) ){
				
				hitObj3D = hit3D.transform.gameObject;
				
				if( hitObj3D != null )
				{
					// Projects the pointer onto a plane that passes through the hit object and
					// faces the z axis, which gives the drop point on that surface.
					objPlane3D = new Plane( Vector3.back, hitObj3D.transform.position );
					ray3D = cam3D.ScreenPointToRay( Input.mousePosition );
					
					objPlane3D.Raycast( ray3D, out distance3D );
					
					Vector3 newPos3D = ray3D.GetPoint( distance3D );
					// Each sticker is pulled 0.001 along negative z for every earlier success, so
					// overlapping stickers get separate depths; the fourth drop (totalSuccessCount
					// 3) sits 0.003 lower in z than the hit point.
					Vector3 convertPos3D = new Vector3( newPos3D.x, newPos3D.y, newPos3D.z - (0.001f * totalSuccessCount) );
					
					Debug.Log( "newPos3D.z newPos3D.z ::" + newPos3D.z );
					
					temp3DPos = convertPos3D;
				}

				Debug.Log( "hitObj.name hitObj.name ::" + hitObj3D.name );
				Debug.Log( "hitObj.name hitObj.name :: " + hitObj3D.transform.position );
				
				// 스티커 머시기에 닿았을 경우,
				
					if( stickerWall.name == hitObj3D.name )
					{
						DestoryGuideHandEff();
						
						Debug.Log( "success" );
						isTouchEnable = false;
						SuccessAction();	
					}
					else
					{
						isTouchEnable = false;
						Debug.Log( "fail" );
						FailAction();
					}
			}
			else
			{
				// A release that hits nothing through cam3D also fails.
				FailAction();
			}
		}
	}
	
	void SuccessAction()
	{

		// The sticker position was already computed with the count before this increment;
		// TimeCheck's end test sees the new total.
		CreateShape();
		totalSuccessCount++;
		successDelay = true;
		// Restarting TimeCheck by name drops any step it was still waiting on, so only the latest
		// drop's follow-up runs.
		StopCoroutine( "TimeCheck" );
		StartCoroutine( "TimeCheck" );
	}
	
	void FailAction()
	{
		if( successBool == false )
		{
			Debug.Log( "FailAction[selectNumber] ::" + selectNumber );		

			// Sends the NPC back to its slot in originalPos and to its cached scale, clears
			// scaleBool so the next drag enlarges it again, and re-enables its collider so it can
			// be picked again.
			iTween.ScaleTo( target, iTween.Hash( "scale", originalNpcScale[selectNumber], "time", 0.1f, "easeType", iTween.EaseType.linear ) );
			iTween.MoveTo( target, iTween.Hash( "position", originalPos[selectNumber].transform.position, "time", 1f ) );
			
			scaleBool = false;
			target.collider.enabled = true;
			
			
			
			failDelay = true;
			StopCoroutine( "TimeCheck" );
			StartCoroutine( "TimeCheck" );
		}
	}
	
	void CreateShape()
	{

		
		// Index order is 0 triangle, 1 circle, 2 square; any other value creates nothing.
		switch( selectNumber )
		{
		case 0:
			CreateShapeTriangel();
			break;
			
		case 1:
			CreateShapCircle();
			break;
			
		case 2:
			CrecteShapSquare();
			break;
		}
	}
	
	void CreateShapeTriangel()
	{
		GameObject  newShape;
		// Random.Range with ints excludes the upper bound, so the result is 0 to 3 and each kind
		// needs four prefabs.
		int randomSelect = Random.Range( 0, 4 );
		newShape = (GameObject)Instantiate ( randomTriangleShape[randomSelect], temp3DPos, randomTriangleShape[randomSelect].transform.localRotation );
		// Every sticker of a kind takes the scale of the first entry in that kind's position
		// array.
		newShape.transform.localScale = trianglePos[0].transform.localScale;
		newShape.SetActive( true );
		// Sticker colliders are off so that later drops still reach stickerWall instead of hitting
		// an earlier sticker.
		newShape.collider.enabled = false;
		// The 15 slots per kind cover every drop, because touch is not reopened after the
		// fifteenth success.
		tempTriangle[triangleCount] = newShape;
		triangleCount++;
	}
	
	void CrecteShapSquare()
	{
		GameObject  newShape;
		int randomSelect = Random.Range( 0, 4 );
		newShape = (GameObject)Instantiate ( randomSquareShape[randomSelect], temp3DPos, randomSquareShape[randomSelect].transform.localRotation );
		newShape.transform.localScale = squarePos[0].transform.localScale;
		newShape.SetActive( true );
		newShape.collider.enabled = false;
		tempSquare[squareCount] = newShape;
		squareCount++;
	}
	
	void CreateShapCircle()
	{
		GameObject  newShape;
		int randomSelect = Random.Range( 0, 4 );
		newShape = (GameObject)Instantiate ( randomCircleShape[randomSelect], temp3DPos, randomCircleShape[randomSelect].transform.localRotation );
		newShape.transform.localScale = circlePos[0].transform.localScale;
		newShape.SetActive( true );
		newShape.collider.enabled = false;
		tempCircle[circleCount] = newShape;
		circleCount++;
	}
	
	void npcMoveAction()
	{
		// scaleBool limits the 1.1x enlargement to the first frame of each drag; the tween target
		// is the current scale times 1.1.
		if( scaleBool == false )
		{
			iTween.ScaleTo( target, iTween.Hash( "scale", target.transform.localScale * 1.1f, "time", 0.1f, "easeType", iTween.EaseType.linear ) );
			scaleBool = true;
		}

	}
	
	void MoveTouch()
	{
		ray = cam.ScreenPointToRay( Input.mousePosition );
		ray3D = cam3D.ScreenPointToRay( Input.mousePosition );

		if( target != null )
		{
			// The plane passes through the NPC and faces the z axis, so the intersection keeps the
			// NPC at its own depth and only x and y follow the pointer.
			objPlane = new Plane( Vector3.back, target.transform.position );
			ray = cam.ScreenPointToRay( Input.mousePosition );
			
			objPlane.Raycast( ray, out distance );
			
			Vector3 newPos = ray.GetPoint( distance );
			Vector3 convertPos = new Vector3( newPos.x, newPos.y, newPos.z );
			
			target.transform.position = convertPos;
		}


	}
	
	void PingPongScaleBy()
	{
		uiIconPosition.SetActive( true );
		

		
		for( int i = 0; i < 3; i++ )
		{
			// Scales each NPC by 1.1 and back in a loop to show that it can be picked;
			// PingPongStop undoes this.
			iTween.ScaleBy( selectNpc[i], iTween.Hash( "x", 1.1f, "y", 1.1f, "z", 1.1f, "Time", 0.4f, "LoopType", "PingPong" ) );
		}
	}
	
	void PingPongStop()
	{
		uiIconPosition.SetActive( false );
		
		for( int i = 0; i < 3; i++ )
		{
			// Stopping the tween can leave the scale mid-pulse, so the cached scale is set back
			// directly.
			iTween.Stop( selectNpc[i] );
			selectNpc[i].transform.localScale = originalNpcScale[i];
		}
	}
	
	void tempDestory()
	{
		for( int i = 0; i < 15; i++ )
		{
			if( tempSquare[i] != null )
			{
				Destroy( tempSquare[i] );

			}
			
			if( tempCircle[i] != null )
			{
				Destroy( tempCircle[i] );
			}
			
			if( tempTriangle[i] != null )
			{
				Destroy( tempTriangle[i] );

			}		
		}
	}
	
	void EndAction()
	{
		successSound.SetActive( true );
		
		// Slides uiBackItem back to uiBackPos, reversing the intro move to uiFrontPos.
		iTween.MoveTo( uiBackItem, iTween.Hash( "position", uiBackPos.position, "time", 0.5f ) );
	}
	
	
	IEnumerator startCheck()
	{
		while( true )
		{
			// startDelay is set only in Start, so this intro-to-end sequence runs once and the
			// loop only idles afterwards.
			if( startDelay == true )
			{
				startDelay = false;
				yield return new WaitForSeconds( 1 );
				
				guideSound.SetActive( true );
				yield return new WaitForSeconds( 5 );
				
				cameraInAction.SetActive( true );
				
				iTween.MoveTo( uiBackItem, iTween.Hash( "position", uiFrontPos.position, "time", 0.5f ) );
				
				button_Start1.SetActive( true );
				
				yield return new WaitForSeconds( 0.5f );
				
				CreateGuideHandEff();
				
				PingPongScaleBy();
				
				isTouchEnable = true;
				
				button_Start1.SetActive( false);
				
				// The play period lasts gameEndDelay seconds from here; bGameEnd then keeps
				// TimeCheck's success branch from running a second ending.
				yield return new WaitForSeconds( gameEndDelay );

				
				bGameEnd = true;
				
				isTouchEnable = false;
				isTouchMove = false;
				
				yield return new WaitForSeconds( 1 );
				
				// Returns an NPC that may still be held or out of place when time runs out.
				if( target != null )
				{
					iTween.ScaleTo( target, iTween.Hash( "scale", originalNpcScale[selectNumber], "time", 0.1f, "easeType", iTween.EaseType.linear ) );
					iTween.MoveTo( target, iTween.Hash( "position", originalPos[selectNumber].transform.position, "time", 1f ) );			
				}
				
				effStartwinkleOn();
				
				
				starIdleSound.SetActive( true );
				
				yield return new WaitForSeconds( 2 );
				
				EndAction();
				
				yield return new WaitForSeconds( 0.5f );
				
				cameraOutAction.SetActive( true );
				
				PingPongStop();
				isTouchEnable = false;
				
				yield return new WaitForSeconds( 9f );
				
				starIdleSound.SetActive( false );
			}				
			
			yield return 0;
		}
	}
	
	IEnumerator TimeCheck()
	{
		while( true )
		{
			// Failure is checked before success, and each branch clears its flag before waiting so
			// it runs once per request.
			if( failDelay == true )
			{
				failDelay = false;
				
				yield return new WaitForSeconds( 0.3f );
				
				if( successBool == false ){
					
					// Picks one of the first three failSound entries.
					int randomFail = Random.Range( 0, 3 );
					failSound[randomFail].SetActive( true );
					
				}
					
				yield return new WaitForSeconds( 0.7f );
				
				PingPongScaleBy();
				isTouchEnable = true;
			}

			else if( successDelay == true )
			{
				successDelay = false;

				yield return new WaitForSeconds( 0.5f );
				
				// Half a second after a hit, the NPC glides back to its slot at its cached scale
				// and can be picked again.
				iTween.MoveTo( target, iTween.Hash( "position", originalPos[selectNumber].transform.position, "time", 0.5f ) );
				iTween.ScaleTo( target, iTween.Hash( "scale", originalNpcScale[selectNumber], "time", 0.1f, "easeType", iTween.EaseType.linear ) );
				
				target.collider.enabled = true;
				
				scaleBool = false;			
				
				
				yield return new WaitForSeconds( 0.5f );
				
				// The fifteenth success (count 15) ends the game here unless the timer in
				// startCheck already has.
				if( totalSuccessCount > 14)
				{
					if( bGameEnd == false )
					{
						effStartwinkleOn();
						
						
						starIdleSound.SetActive( true );
						
						yield return new WaitForSeconds( 2 );
						
						EndAction();
						
						yield return new WaitForSeconds( 0.5f );
						
						cameraOutAction.SetActive(true);
						
						PingPongStop();
						isTouchEnable = false;
						
						yield return new WaitForSeconds( 9f );
						
						starIdleSound.SetActive( false );
					}
				}
				else
				{
					// Otherwise pulsing and input resume for the next drop.
					PingPongScaleBy();
					
					isTouchEnable = true;
				}
	

			}
			
			yield return 0;
		}
	}
	
	IEnumerator WaitCheck()
	{
		while( true )
		{
			if( bWaitAction == true )
			{
				bWaitAction = false;

				// One second after the idle prompt, a random wait sound (index 0 to 2) plays and
				// the idle clock restarts.
				yield return new WaitForSeconds( 1 );
				
					int random = Random.Range( 0, 3 );
					
					waitSound[random].SetActive( true );
	
				SetCheckTimeNow();
			}

	
			yield return 0;
		}
	}
}
