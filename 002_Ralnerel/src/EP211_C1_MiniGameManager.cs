/*
 * Runs a tap-to-pick game: pressing an object whose name contains strTouchObjName is matched
 * against ParrotObjs. A correct pick disables that parrot, plays its success dialog and stops
 * input. Input resumes only when GameStart is called again, which ends the game instead once
 * nClearCount picks are counted.
 */
using UnityEngine;

public class EP211_C1_MiniGameManager : MonoBehaviour {
	public GameObject DialogManager;
	public GameObject TouchHand;
	public GameObject[] ParrotObjs;
			
	public bool isClear = false;
	
	public int nClearCount = 4;
	
	public int nIndex = 0;
	public int nSuccessCheckCount = 0;

public string o___________o2 = "------------------------";
	public float fHintWaitTime = 10.0f;
			
	public Camera TouchCamera;
	
	private GameObject HitObj = null;
	
	public bool isTouchEnable = false;
	public string strTouchObjName = "parrot";
	
	public Vector3 vMinViewPort = Vector3.zero;
	public Vector3 vMaxViewPort = Vector3.one;
	
	private Vector3 scrSpace;
	private Vector3 offset;
	private Vector3 LastPosition;
	
	private float fWait_Time = 0.1f;
	
	private Touch CurrentTouch;
	private bool isDrag = false;
	
	void Start () {
	
	}
			
	/// <summary>
	/// With nClearCount 4, the call that follows the fourth successful pick clears the game instead
	/// of re-enabling touch. After a clear, isClear keeps later calls from enabling input.
	/// </summary>
	public void GameStart () {
		Debug.Log("GameStart");
				
		if (nSuccessCheckCount >= nClearCount) {
			Debug.Log("Clear");

			GameClear();
			return;
		}
				
		if (!isClear) {
			isTouchEnable = true;
			isDrag = false;
			HitObj = null;
			isClear = false;
			
			if (TouchHand != null) {
				TouchHand.SetActive(true);
			}
		}
	}
	
	public void GameClear () {		
		if (TouchHand != null) {
			TouchHand.SetActive(false);
		}
		
		isTouchEnable = false;
		isDrag = false;
		HitObj = null;
	
		isClear = true;
		
		DialogManager.SendMessage("Play_CS_Clear", SendMessageOptions.DontRequireReceiver);
	}
	
	void Update () {			
		if (isTouchEnable) {			
			if (!isDrag) {		
				// On a device, only the newest touch can begin a press, and its fingerId is stored
				// for the release check below.
				if (!Application.isEditor && 0 < Input.touchCount) {
		            if (Input.touches[Input.touchCount-1].phase.Equals(TouchPhase.Began)) {
		            	CurrentTouch = Input.touches[Input.touchCount-1];
		            	TouchCheck(Input.touches[Input.touchCount-1].position);
		            }
				} else if (Application.isEditor && Input.GetMouseButtonDown(0)) {
					TouchCheck(Input.mousePosition);
				}					
						
				// Any raycast hit in TouchCheck zeroes the timer. After fHintWaitTime seconds
				// without one, a hint plays, the hand reappears, and counting restarts from 0.1.
				if (fWait_Time >= fHintWaitTime) {
					fWait_Time = 0.1f;
					
					DialogManager.SendMessage("Play_CS_Hints", SendMessageOptions.DontRequireReceiver);
					
					if (TouchHand != null) {
						TouchHand.SetActive(true);
					}
				}
				
				fWait_Time += Time.deltaTime;
			} 
			
			if (isDrag) {
				if (Application.isEditor && Input.GetMouseButton (0)) {			
					TouchDrag(Input.mousePosition);				
				} else if (!Application.isEditor) {
					for (int i = 0; i < Input.touchCount; i++) {
						if (Input.touches[i].fingerId == CurrentTouch.fingerId) {
							if (Input.touches[i].phase.Equals(TouchPhase.Moved)) {
								TouchDrag(Input.touches[i].position);
							}
							break;
						}
					}
				}
			}
			
			if (!Application.isEditor) {
				for (int i = 0; i < Input.touchCount; i++) {
					if (Input.touches[i].fingerId == CurrentTouch.fingerId) {
						if (Input.touches[i].phase.Equals(TouchPhase.Ended) || Input.touches[i].phase.Equals(TouchPhase.Canceled)) {
				           	TouchEnd();
						}
						break;
					}
				}
			} else if (Application.isEditor && Input.GetMouseButtonUp(0)) {
				TouchEnd();
			}
		}
	}
	
	void TouchCheck(Vector3 TouchPos) {
		Ray aRay = TouchCamera.ScreenPointToRay(TouchPos);
		HitObj = null;
		
		RaycastHit aRayHit;	
		if (Physics.Raycast(aRay, out aRayHit, Mathf.Infinity)) {		
			// The idle timer resets on any hit, even when the object is not a parrot.
			fWait_Time = 0.0f;

			if (aRayHit.collider.gameObject.name.Contains(strTouchObjName)) {
				HitObj = aRayHit.collider.gameObject;
			
				CheckParrot();
			}
		}
	}
	
	/// <summary>
	/// Converts the screen point to world space at the depth held in scrSpace and adds offset. Each
	/// viewport bound check then replaces a component with the one from LastPosition when the point
	/// crosses that bound. Only x is applied to the object, and the result is stored as
	/// LastPosition for the next call.
	/// </summary>
	void TouchDrag (Vector3 touchPos) {				
		Vector3 scrSpace2 = new Vector3(touchPos.x, touchPos.y, scrSpace.z);
        Vector3 curPosition = TouchCamera.ScreenToWorldPoint(scrSpace2) + offset;
 		
		Vector3 ViewPos = TouchCamera.WorldToViewportPoint(new Vector3(curPosition.x, curPosition.y, curPosition.z));
       	
		if (ViewPos.x <= vMinViewPort.x) {
			Debug.Log("left");
			curPosition = new Vector3(LastPosition.x, curPosition.y, curPosition.z);
		}
		
		ViewPos = TouchCamera.WorldToViewportPoint(new Vector3(curPosition.x, curPosition.y, curPosition.z));
		
		if (ViewPos.x >= vMaxViewPort.x) {
			Debug.Log("right");
			curPosition = new Vector3(LastPosition.x, curPosition.y, curPosition.z);
		}
		
		ViewPos = TouchCamera.WorldToViewportPoint(new Vector3(curPosition.x, curPosition.y, curPosition.z));
		
		if (ViewPos.y <= vMinViewPort.y) {
			Debug.Log("bottom");
			curPosition = new Vector3(curPosition.x, curPosition.y, LastPosition.z);
		}
		
		ViewPos = TouchCamera.WorldToViewportPoint(new Vector3(curPosition.x, curPosition.y, curPosition.z));
		
		if (ViewPos.y >= vMaxViewPort.y) {
			Debug.Log("top");
			curPosition = new Vector3(curPosition.x, curPosition.y, LastPosition.z);
		}
					
		HitObj.transform.position = new Vector3 (curPosition.x, HitObj.transform.position.y, HitObj.transform.position.z);
		
		LastPosition = HitObj.transform.position;
	}

	void TouchEnd () {			
	}
	
	/// <summary>
	/// A match disables the parrot's collider so it cannot be picked twice, and sends its array
	/// index, such as "0" for the first parrot, to the dialog manager. Objects whose names match
	/// but which are not in ParrotObjs only hide the hand.
	/// </summary>
	public void CheckParrot () {		
		if (TouchHand != null) {
			TouchHand.SetActive(false);
		}
		
		for (int i=0; i<ParrotObjs.Length; i ++) {						
			if (HitObj == ParrotObjs[i]) {		
				HitObj.collider.enabled = false;
				DialogManager.SendMessage("Play_CS_Success", i.ToString(), SendMessageOptions.DontRequireReceiver);
				
				isTouchEnable = false;
				nSuccessCheckCount ++;
				
				 break;
			}
		}
	}
}
