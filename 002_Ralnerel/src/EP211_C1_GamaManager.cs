/*
 * Runs a drag-and-drop fruit-feeding game with an optional guided tutorial mode. GuideStart or
 * GameStart enables touch, and Update turns each new press into a raycast in TouchCheck. Movement
 * goes to TouchDrag, and release goes to TouchEnd. Touch targets are told, through SendMessage, to
 * rescale, follow the pointer, and get either given or crushed. HitObj, isDrag and isScale carry
 * the state of one press across these steps. Other objects report each completed step through
 * CallBackCheckStep, which ends the game at nSuccessNumber.
 */
using UnityEngine;

public class EP211_C1_GamaManager : MonoBehaviour {
	public GameObject DialogManager;
	public GameObject TouchHand;
	public GameObject[] FruitObjs;
	public GameObject[] ParrotObjs;
		
	public float fScaleTime = 0.2f;
	public bool isClear = false;
	
	public int nSuccessNumber = 4;
	public bool isGuide = false;
	public bool isGuideDrag = false;
	public int nGuideIndex = 0;
	public bool isScale = false;
	public float fScaleTimeCount = 0.0f;
	
	public int nSuccessCount = 0;

public string o___________o2 = "------------------------";
	public float fHintWaitTime = 10.0f;
			
	public Camera TouchCamera;
	public GameObject HitObj = null;
	
	public bool isTouchEnable = false;
	public string strTouchObjTag = "TouchAble";
	
	public Vector3 vMinViewPort = Vector3.zero;
	public Vector3 vMaxViewPort = Vector3.one;
	
	private Vector3 scrSpace;
	private Vector3 offset;
	private Vector3 LastPosition;
	
	private float fWait_Time = 0.1f;
	
	private Touch CurrentTouch;
	public bool isDrag = false;
	
	public GameObject GuideTouchPlaneObj;
	public GameObject TouchPlaneObj;
	
	public string strTouchPlaneTag = "CollisionBox";
	public string strTouchPlaneLayer = "TransparentFX";
	public string strTouchObjLayer = "Floor2";
	public Vector3 vTouchPosition = Vector3.zero;
	public float fCurrentDistance = 0.0f;
	public float fDragCondiDistance = 0.1f;		
	
	void Start () {
		
	}
	
	/// <summary>
	/// Tutorial mode disables every fruit collider and switches every parrot into guide mode before
	/// enabling input; GuideComplete undoes all three steps and then stops input.
	/// </summary>
	public void GuideStart () {
		isGuide = true;	
				
		foreach(GameObject Fruit in FruitObjs) {
			Fruit.collider.enabled = false;
		}
		
		foreach(GameObject Parrot in ParrotObjs) {
			Parrot.SendMessage("SetGuide", "true", SendMessageOptions.DontRequireReceiver);
		}
				
		GameStart();
	}

	public void GuideDrag () {
		isGuideDrag = true;
	}
	
	public void GuideComplete () {
		isGuide = false;		
		
		GuideTouchPlaneObj.SetActive(false);
		
		foreach(GameObject Fruit in FruitObjs) {
			Fruit.collider.enabled = true;
		}
		
		foreach(GameObject Parrot in ParrotObjs) {
			Parrot.SendMessage("SetGuide", "false", SendMessageOptions.DontRequireReceiver);
		}		
	
		GameStop();
	}
	
	/// <summary>
	/// Resets per-press state and the idle timer. Outside the tutorial it also shows the pointing
	/// hand.
	/// </summary>
	public void GameStart () {
		Debug.Log("GameStart");
		
		isTouchEnable = true;
		isDrag = false;
		HitObj = null;
		isClear = false;
			
		fWait_Time = 0.0f;
		
		if (isGuide) {
			GuideTouchPlaneObj.SetActive(false);
		} else {
			TouchPlaneObj.SetActive(false);
			
			if (TouchHand != null) {
				TouchHand.SetActive(true);
			}
		}
	}
	
	public void GameStop () {
		isTouchEnable = false;
		isDrag = false;
		HitObj = null;
	}	
	
	public void GameClear () {		
		isTouchEnable = false;
		isDrag = false;
	
		isClear = true;
	}
	
	void Update () {			
		if (isTouchEnable) {			
			if (!isDrag) {		
				// On a device, only the most recent touch in the array can start a press, and its
				// fingerId is kept so the drag and release checks below follow that finger.
				if (!Application.isEditor && 0 < Input.touchCount) {
		            if (Input.touches[Input.touchCount-1].phase.Equals(TouchPhase.Began)) {
		            	CurrentTouch = Input.touches[Input.touchCount-1];
		            	TouchCheck(Input.touches[Input.touchCount-1].position);
		            }
				} else if (Application.isEditor && Input.GetMouseButtonDown(0)) {
					TouchCheck(Input.mousePosition);
				}					
						
				// Idle hint: fWait_Time counts only while no drag is active and is zeroed by any
				// raycast hit outside the tutorial. With fHintWaitTime 10, about ten idle seconds
				// play a hint, and restarting at 0.1 spaces the next hint the same way.
				if (fWait_Time >= fHintWaitTime && !isGuide) {
					fWait_Time = 0.1f;
					
					DialogManager.SendMessage("Play_CS_Hints", SendMessageOptions.DontRequireReceiver);
					
					if (TouchHand != null) {
						TouchHand.SetActive(true);
					}
				}
				
				fWait_Time += Time.deltaTime;
				
				// A press that is held still delays the scale-up: after fScaleTime, 0.2 s by
				// default, ChangeScale is sent once. A drag that starts earlier cancels this in
				// TouchDrag.
				if (HitObj != null && isScale) {
					fScaleTimeCount += Time.deltaTime;
					
					if (fScaleTimeCount >= fScaleTime) {		
						fScaleTimeCount = 0.0f;
						isScale = false;
						HitObj.SendMessage("ChangeScale", SendMessageOptions.DontRequireReceiver);
					}				
				}				
			} 
			
			// Runs whether or not a drag has begun, because TouchDrag itself decides from HitObj
			// and the distance moved when a drag starts.
			if (Application.isEditor && Input.GetMouseButton (0)) {			
				TouchDrag(Input.mousePosition);				
			} else if (!Application.isEditor) {
				for (int i = 0; i < Input.touchCount; i++) {
					// CurrentTouch is stored when a press begins, so this follows the finger
					// that made that press.
					if (Input.touches[i].fingerId == CurrentTouch.fingerId) {
						if (Input.touches[i].phase.Equals(TouchPhase.Moved)) {
							TouchDrag(Input.touches[i].position);
						}
						break;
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
	
	/// <summary>
	/// HitObj is cleared first, so a press that misses leaves TouchDrag and TouchEnd with nothing
	/// to act on. The tag test uses Contains, so any tag that includes strTouchObjTag qualifies.
	/// </summary>
	void TouchCheck(Vector3 TouchPos) {
		Ray aRay = TouchCamera.ScreenPointToRay(TouchPos);
		HitObj = null;
		
		RaycastHit aRayHit;	
		if (Physics.Raycast(aRay, out aRayHit, Mathf.Infinity)) {		
			if (isGuide) {
				if (aRayHit.collider.gameObject.tag.Contains(strTouchObjTag)) {
					vTouchPosition = TouchPos;
					fCurrentDistance = 0.0f;		
					
					HitObj = aRayHit.collider.gameObject;					
					
					GuideTouchPlaneObj.SetActive(true);
					
					// Once the tutorial has reached its drag step, a press starts dragging at
					// once, without the distance threshold.
					if (isGuideDrag) {
						isDrag = true;

						HitObj.SendMessage("ChangeScale", SendMessageOptions.DontRequireReceiver);
					}
				}
			} else {
				fWait_Time = 0.0f;
				
				if (aRayHit.collider.gameObject.tag.Contains(strTouchObjTag)) {
					vTouchPosition = TouchPos;
					fCurrentDistance = 0.0f;
								
					HitObj = aRayHit.collider.gameObject;							
							
					TouchPlaneObj.SetActive(true);						
											
					isScale = true;
				}		
			}
		}
	}
	
	/// <summary>
	/// Dragged objects are placed where a ray through the pointer meets a collider on the
	/// strTouchObjLayer layer whose tag contains strTouchPlaneTag. If nothing matches, the object
	/// stays where it is.
	/// </summary>
	void TouchDrag (Vector3 TouchPos) {
		if (HitObj != null) {			
			if (isGuide) {
				if (isGuideDrag) {
					HitObj.SendMessage("DragUpdate", "true", SendMessageOptions.DontRequireReceiver);
							
					Ray aRay = TouchCamera.ScreenPointToRay(TouchPos);
					
					RaycastHit aRayHit;	
					// The layer index from NameToLayer is shifted into a layer mask, so only that
					// one layer is tested.
					if (Physics.Raycast(aRay, out aRayHit, Mathf.Infinity, 1 << LayerMask.NameToLayer(strTouchObjLayer))) {
						if (aRayHit.collider.gameObject.tag.Contains(strTouchPlaneTag)) {
							HitObj.transform.position = aRayHit.point;						
						}		
					}
				}
			} else {
				// The distance is summed in screen pixels. For example, a press at (100,200)
				// followed by a move to (103,204) adds 5, which exceeds the default 0.1 threshold,
				// so nearly any movement begins a drag on its first moved sample.
				fCurrentDistance += Vector3.Distance(vTouchPosition, TouchPos);
				vTouchPosition = TouchPos;
							
				if (fCurrentDistance >= fDragCondiDistance) {
					if (!isDrag) {
						fScaleTimeCount = 0.0f;
						isScale = false;
					
						HitObj.SendMessage("ChangeScale", SendMessageOptions.DontRequireReceiver);
						
						isDrag = true;
						
						HitObj.SendMessage("DragUpdate", "true", SendMessageOptions.DontRequireReceiver);
					}
					
					Ray aRay = TouchCamera.ScreenPointToRay(TouchPos);
					
					RaycastHit aRayHit;	
					if (Physics.Raycast(aRay, out aRayHit, Mathf.Infinity, 1 << LayerMask.NameToLayer(strTouchObjLayer))) {
						if (aRayHit.collider.gameObject.tag.Contains(strTouchPlaneTag)) {
							HitObj.transform.position = aRayHit.point;						
						}		
					}				
				}			
			}
		}
	}

	/// <summary>
	/// HitObj is not cleared here; the next press clears it in TouchCheck.
	/// </summary>
	void TouchEnd () {		
		
		if (isGuide) {
			GuideTouchPlaneObj.SetActive(false);
		} else {
			TouchPlaneObj.SetActive(false);
		}
		
		
		if (HitObj != null) {			
			if (isGuide) {
				// In the tutorial, a tap step disables input until the tutorial script re-enables
				// it. Each release advances nGuideIndex and asks the dialog manager to play that
				// step, so the first release sends "1".
				if (!isGuideDrag) {
					isTouchEnable = false;
				}	
				
				nGuideIndex ++;
		
				DialogManager.SendMessage("Play_CS_Guide", nGuideIndex.ToString(), SendMessageOptions.DontRequireReceiver);		
							
				fScaleTimeCount = 0.0f;
				isScale = false;
										
				HitObj.SendMessage("DefaultScale", SendMessageOptions.DontRequireReceiver);				
				
				if (isDrag) {
					isDrag = false;			
					HitObj.SendMessage("GiveFruit", SendMessageOptions.DontRequireReceiver);
				} else if (!isGuideDrag) {
					HitObj.SendMessage("CrashFruit", SendMessageOptions.DontRequireReceiver);
				}			
								
				HitObj.SendMessage("DragUpdate", "false", SendMessageOptions.DontRequireReceiver);
			} else {
				fScaleTimeCount = 0.0f;
				isScale = false;
										
				HitObj.SendMessage("DefaultScale", SendMessageOptions.DontRequireReceiver);				
				
				// Outside the tutorial, a release after dragging gives the fruit, and a plain tap
				// crushes it.
				if (isDrag) {
					isDrag = false;			
					HitObj.SendMessage("GiveFruit", SendMessageOptions.DontRequireReceiver);
				} else {
					HitObj.SendMessage("CrashFruit", SendMessageOptions.DontRequireReceiver);
				}			
								
				HitObj.SendMessage("DragUpdate", "false", SendMessageOptions.DontRequireReceiver);
			}
		}				
	}
	
	/// <summary>
	/// Uses &gt;=, so once the goal is reached, any further call plays the clear dialog again.
	/// </summary>
	public void CallBackCheckStep () {
		nSuccessCount ++;
		
		if (nSuccessCount >= nSuccessNumber) {
			Debug.Log("Clear");
			
			DialogManager.SendMessage("Play_CS_Clear", SendMessageOptions.DontRequireReceiver);
			
			GameClear();
		}
	}
}
