/*
 * Runs a puzzle in which the player drags a pig onto one of the hitCol slots. Start picks the
 * required slot at random and shows its start dialog. Input handling and the idle timer run only
 * while bStart and bTime are set, and ClickEnable sets both. Slot messages keep hitNum equal to
 * the slot the pig is in. On release, hitNum is compared with randNum: a match finishes through
 * SuccessAction, otherwise the pig tweens home and input comes back when the tween ends.
 */
using UnityEngine;

public class dragMiniGameManager_214C1 : MonoBehaviour {
	
	Ray ray;
	RaycastHit hit;
	
	bool bTime;
	public bool bStart, bSuccess;
	float limitTime;
	public int randNum, hitNum;	
	bool bDragState;
	
	public Camera cam;
	public GameObject camMgr, pig, pigOriginPos;
	public GameObject[] hitCol;
	public GameObject buttonCol;
	
	Vector3 curPos, targetScreenPos, targetOffset, hitOriginPos;
	Vector3 curScreenPos, touchPos;
	
	GameObject hitObj;
	
	// Effect
	public GameObject mouseDownScene, mouseUpScene, twinkleAction;
	public GameObject[] startDialog, successDialog, failDialog, waitDialog;
	public GameObject waitHandEff;
	
	public AudioSource clickSE;
	
	public float waitTime = 5f;
	public float minX = 1.2f, maxX = 2.8f;
	public float pigHeight = 0.3f, pigbottom = 0.196f, pigZ = 14f;
	
	void Start() {
		limitTime = waitTime;
		// -1 means "in no slot". It can never equal randNum, which is always 0 to hitCol.Length-1.
		hitNum = -1;
		// The integer Random.Range excludes its maximum. randNum therefore indexes hitCol, so
		// startDialog needs at least as many entries as hitCol.
		randNum = Random.Range( 0, hitCol.Length );
		
		startDialog[randNum].SetActive( true );
	}
	
	void Update() {
		if( bStart ) {
			InputListener();
		}
		
		if( bTime ) {
			TimeCheck();
		}
	}
	
	void InputListener() {
		if( Input.GetMouseButtonDown(0) ) {
			ray = cam.ScreenPointToRay( Input.mousePosition );
			if( Physics.Raycast( ray, out hit ) ) {
				// The !bDragState check keeps a second press from restarting a drag that is
				// already running.
				if( hit.transform.gameObject == pig && !bDragState ) {
					waitHandEff.SetActive( false );
					clickSE.Play();
					
					limitTime = waitTime;
					bDragState = true;
					camMgr.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
					twinkleAction.SendMessage( "TwinkleStart", SendMessageOptions.DontRequireReceiver );
					mouseDownScene.SetActive( true );
				
					hitObj = hit.transform.gameObject;
					hitOriginPos = hitObj.transform.position;
					targetScreenPos = cam.WorldToScreenPoint( hitOriginPos );
					targetOffset = hitOriginPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
				}
			}
		}
		
		if( Input.GetMouseButtonUp(0) && bDragState ) {
			bDragState = false;
			
			camMgr.SendMessage( "ActionStop", SendMessageOptions.DontRequireReceiver );
			twinkleAction.SendMessage( "TwinkleStop", SendMessageOptions.DontRequireReceiver );
			
			// OnTriggerExit clears hitNum when the pig leaves a slot, so it only matches while the
			// pig is inside one.
			if( hitNum == randNum ) {
				bSuccess = true;
			}
			
			if( bSuccess ) {
				SuccessAction();
			} else {
				mouseUpScene.SetActive( true );
				failDialog[Random.Range( 0, failDialog.Length )].SetActive( true );
				iTween.MoveTo( pig, iTween.Hash( "position", pigOriginPos.transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear, "oncomplete", "ClickEnable", "oncompletetarget", gameObject ) );
			}
			bStart = false;
		}
		
		// Once a pig has been grabbed, this runs every frame, but DragMove acts only while
		// bDragState is set.
		if( hitObj != null )
			DragMove();
	}
	
	void DragMove() {
		if( bDragState ) {
			// Refreshing the timer on every drag frame keeps the wait hint from appearing while
			// the player is dragging.
			limitTime = waitTime;
			ray = cam.ScreenPointToRay( Input.mousePosition );
			if( Physics.Raycast( ray, out hit, 100f ) ) {
				
				
				// The pig follows the ray hit with depth fixed at pigZ, then is clamped to the box
				// below. A hit at (3.1, 0.1) ends up at (2.8, 0.196, 14) with the defaults.
				curScreenPos = new Vector3( hit.point.x, hit.point.y, pigZ );
				
				hitObj.transform.position = curScreenPos;
			}
			
			if( hitObj.transform.position.y > pigHeight ) {
				hitObj.transform.position = new Vector3( hitObj.transform.position.x, pigHeight, pigZ );
			}
			
			if( hitObj.transform.position.y < pigbottom ) {
				hitObj.transform.position = new Vector3( hitObj.transform.position.x, pigbottom, pigZ );
			}
			
			if( hitObj.transform.position.x < minX ) {
				hitObj.transform.position = new Vector3( minX, hitObj.transform.position.y, pigZ );
			}
			
			if( hitObj.transform.position.x > maxX ) {
				hitObj.transform.position = new Vector3( maxX, hitObj.transform.position.y, pigZ );
			}
			
		}
	}
	
	void DragMove2() {
		if( bDragState ) {
			limitTime = waitTime;
			ray = cam.ScreenPointToRay( Input.mousePosition );
			if( Physics.Raycast( ray, out hit, 100f ) ) {
				
				
				curScreenPos = new Vector3( hit.point.x, hit.point.y, hitCol[0].transform.position.z );
			}
			
			hitObj.transform.position = curScreenPos;
			
			if( hitObj.transform.position.y > pigHeight ) {
				hitObj.transform.position = new Vector3( hitObj.transform.position.x, pigHeight, hitObj.transform.position.z );
			}
			
			if( hitObj.transform.position.x < minX ) {
				hitObj.transform.position = new Vector3( minX, hitObj.transform.position.y, hitObj.transform.position.z );
			}
			
			if( hitObj.transform.position.x > maxX ) {
				hitObj.transform.position = new Vector3( maxX, hitObj.transform.position.y, hitObj.transform.position.z );
			}
			
		}
	}
	
	/// <summary>
	/// These names are not Unity trigger callbacks, so they run only when something calls them by
	/// name. Each one records which slot the pig entered.
	/// </summary>
	void OnTriggerEnter0() {
		hitNum = 0;
	}
	
	void OnTriggerEnter1() {
		hitNum = 1;
	}
	
	void OnTriggerEnter2() {
		hitNum = 2;
	}
	
	/// <summary>
	/// Also clears bSuccess, so leaving a slot cancels any pending success.
	/// </summary>
	void OnTriggerExit() {
		bSuccess = false;
		hitNum = -1;
	}
	
	void SuccessAction() {
		bTime = false;
		buttonCol.SetActive( false );
		
		// Physics is switched on so the pig can settle in the slot after the short tween into
		// place.
		pig.rigidbody.useGravity = true;
		pig.rigidbody.isKinematic = false;
		
		// hitNum equals randNum here, so the pig snaps to the correct slot.
		iTween.MoveTo( pig, iTween.Hash( "position", hitCol[hitNum].transform.position, "time", 0.1f, "easeType", iTween.EaseType.linear ) );
		successDialog[Random.Range(0, successDialog.Length)].SetActive( true );
		// Deactivating this object stops Update, which ends input and the idle timer for good.
		gameObject.SetActive( false );
	}
	
	void TimeCheck() {
		limitTime -= Time.deltaTime;
		
		// Once a full waitTime passes with no drag activity, shows the hand hint and a random wait
		// dialog, then restarts the count. With waitTime 5, the hint repeats every 5 s of
		// inactivity.
		if( bTime && limitTime < 0f ) {
			limitTime = waitTime;
			
			waitHandEff.SetActive( true );
			waitDialog[Random.Range(0, waitDialog.Length)].SetActive( true );
		}
		
	}
	
	void ClickEnable() {
		bStart = true;
		bTime = true;
	}
	
	void ClickDisable() {
		bStart = false;
		bTime = false;
	}
}
