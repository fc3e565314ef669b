using UnityEngine;
using System;
/*
 * Attached to 3D gameObject
 * this GameObject must have a collider like here,  boxCollider, meshCollider, etc'
 * Drag and drop target 3D gameObject in the Editor inspector
 * This script is based on Windows coordinate system (Left-Handed Axes, https://msdn.microsoft.com/en-us/library/windows/desktop/bb324490(v=vs.85).aspx#Left_Handed_Axes)
 * GameObejct's position = -> targetCamera.ScreenToWorldPoint -> Windows Coordinates' position
*/
 [Serializable]

public class Touch_Controller_Multi : MonoBehaviour {

    /// <summary>
    /// Works like the single-pointer controller, but reads touches on iPhone and Android, can feed
    /// raw touch positions to game_Controller, and drags the hit transform itself.
    /// </summary>
    private RaycastHit hit;
	private GameObject hitGameObject;
	private Ray ray;
    private Transform target; // target object to drag
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	private bool onMouseDrag;
	private	Vector3 oldMousePos = Vector3.zero;
    private bool isTouch;
	private Vector3 touchPosition;

	public GameObject game_Controller;


	public bool isTouchEnable = true; // touch enbable flag
	public bool dragMode = true; // drag mode
    public bool dragFeedback; // drag feedback to game_Controller
    public bool touchPositionFeedbackMode = false;
	public Camera targetCamera; // target gameobject tranform coordinate system = targetCamera' coordinate
    public float raycastDistance = 50f; //ScreenPointToRay' Range
	public float dragSlowSpeed = 1.0f;

	public AudioClip downSound;
	public AudioClip upSound;

	public GameObject dragSound;

	public float coolTime = 0; // cool time of touch. if 0, So immediately, not cool time

    public GameObject[] ignoreTouchObject; // ignore touch, can't touch, can't feedback gameObject
    public GameObject[] ignoreDragObject; // can touch, but can't drag gameObject 


    public bool freezeDragXaxis; // freeze of x axis
    public bool freezeDragYaxis; // freeze of y axis
    public bool freezeDragZaxis; // freeze of z axis
    public GameObject onlyTouchDragObject; // only target gameObject allow True, another ignore this script
    public bool onlyTouchDrag; // mode On is True

    public float scopeMaxX; // drag scope to X axis right side
    public float scopeMinX; // drag scope to X axis left side

    public float scopeMaxY; // drag scope to Y axis upper side
    public float scopeMinY; // drag scope to Y axis down side

    public float scopeMaxZ; // drag scope to Z axis top side
    public float scopeMinZ; // drag scope to Z axis down side



	public virtual void Start () {
		target = null;
	}
	
	public virtual void Update () {
		if(Get_TouchEnable()) TouchListener();

		if(dragSound != null) {
			if(!(dragSound.activeSelf)) {
				if(onMouseDrag == true) { 
					dragSound.SetActive(true);
				}
			}

			if(!(onMouseDrag)) {
					dragSound.SetActive(false);
			}
		}
	}


	public virtual void TouchListener () {
        isTouch = false;
		// check touch , electronic equipment of os
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			
			//Using mutiple touch
			int TouchCount = Input.touchCount; // check touch count
			// With several fingers down, the touch with the highest fingerId is used. If every id
			// is 0, the first touch is used.
			if(TouchCount > 0) {
				int maxfingerid = 0;
				int maxTouchIndex = 0;
				// On mobile this is true on every frame a finger is down, not only on first
				// contact.
				isTouch = true;

				var i = 0;
				while(i < TouchCount) {
					Touch touch = Input.GetTouch(i);
					if(touch.fingerId > maxfingerid) {
						maxfingerid = touch.fingerId;
						maxTouchIndex = i;
					}
					i = ++i;
				}
				
				touchPosition = Input.GetTouch(maxTouchIndex).position;
			}
			
		} else {
			
			// On other platforms a pick starts only on the press frame, while touchPosition
			// follows the mouse every frame.
			if(Input.GetMouseButtonDown(0))  isTouch = true;
			// Touch poition is your finger contact
			touchPosition = Input.mousePosition;
		}
		// In feedback mode the position is sent every frame, and no picking, release or dragging
		// happens.
		if(touchPositionFeedbackMode) game_Controller.SendMessage("TouchPositionFeedback", touchPosition); else { 
			// if target is null and checkTouch and mode isn't PositionFeedbackMode
			if((null == Get_HitObject()) && (isTouch) && (!touchPositionFeedbackMode)) {
				ray = targetCamera.ScreenPointToRay(touchPosition);
				// ScreenPointToRay can convert to screenpoint by raycast. If ScreenPointToRay is hit something, then return true,
				// else then return false (out hit - Physics.Raycast).
				// raycast distance default 50.0f

				if(Physics.Raycast(ray, out hit, raycastDistance)) {
                    // With onlyTouchDrag on, hits on other objects are dropped without a message,
                    // and onlyTouchDragObject must be assigned.
                    if (onlyTouchDrag == true) { 
						if(onlyTouchDragObject.gameObject != hit.transform.gameObject) {
							return;
						} 
					}
					
        			// An ignored hit leaves the target null, so no HitObject message is sent and
        			// onMouseDrag is set false below.
        			if(!isIgnoreObject(hit.transform)) {
					 	if(hit.transform) Set_HitObject(hit.transform);
						game_Controller.SendMessage("HitObject", Get_HitObject());
                    }
					if ((null != Get_HitObject())) {
                            onMouseDrag = true;
                            if (downSound)
                            {
                                if (hit.transform.gameObject != null)
                                {
                                    audio.PlayOneShot(downSound);
                                }
                            }

                            // camera's transform and target's transform  = difference between its vector
                            // camera's transform = window's input touch point position to target's transform position
                            targetScreenPos = targetCamera.WorldToScreenPoint(target.position);
                            // The offset keeps the grip point under the pointer.
                            // Input.mousePosition is used here and while dragging, not
                            // touchPosition.
                            oldMousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
                            targetOffset = target.gameObject.transform.position
                                - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
					} else {
						onMouseDrag = false;
					}
				} else {
					game_Controller.SendMessage("NULLHitObject");
				}
                // Mouse button click and target is not null dot
			} else if((target) && (Input.GetMouseButtonUp(0))) {
				game_Controller.SendMessage("ActionObject", Get_HitObject());
			
				if(upSound) {
					audio.PlayOneShot(upSound);
				}

				onMouseDrag = false;
				Set_HitObject(null);

				// Touch stays off for coolTime seconds after each release.
				if (coolTime > 0) {
					Disable_Touch ();
			      	Invoke("Enable_Touch", coolTime);
				}
			}

            // when target not null and onMouseDrag is true and drag mode is true and hit target gameoject isn't ignore drag mode.
            if ((target) && (onMouseDrag) && (dragMode) && !isIgnoreDragObject(Get_HitObject())) {
				var mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);

                // mode Slow motion speed true.
				if(dragSlowSpeed < 1) { 
						// Below 1 the pointer is followed by a fraction each frame: speed 0.25,
						// last x 100, pointer 200 gives 125.
						mousePos.x = oldMousePos.x + (Input.mousePosition.x - oldMousePos.x) * dragSlowSpeed;
						mousePos.y = oldMousePos.y + (Input.mousePosition.y - oldMousePos.y) * dragSlowSpeed;
						mousePos.z = targetScreenPos.z;

				}
				// The point is clamped next. Each bound counts only when it is above 0, so 0 or a
				// negative value disables it.
				var objPosition = targetCamera.ScreenToWorldPoint(mousePos) + targetOffset;

				// Constraint of limit
				if(scopeMaxX > 0 && objPosition.x > scopeMaxX) objPosition.x = scopeMaxX; 	
				if(scopeMinX > 0 && objPosition.x < scopeMinX) objPosition.x = scopeMinX; 
				if(scopeMaxY > 0 && objPosition.y > scopeMaxY) objPosition.y = scopeMaxY; 
				if(scopeMinY > 0 && objPosition.y < scopeMinY) objPosition.y = scopeMinY; 
				if(scopeMaxZ > 0 && objPosition.z > scopeMaxZ) objPosition.z = scopeMaxZ; 
				if(scopeMinZ > 0 && objPosition.z < scopeMinZ) objPosition.z = scopeMinZ; 

				// freeze of axis

				if(!freezeDragXaxis) target.position = new Vector3(objPosition.x, target.position.y, target.position.z); 
				// Each unfrozen axis is copied separately, and a frozen axis keeps the target's
				// current coordinate.
				if(!freezeDragYaxis) target.position = new Vector3(target.position.x, objPosition.y, target.position.z); 
				if(!freezeDragZaxis) target.position = new Vector3(target.position.x, target.position.y, objPosition.z); 
                // Drag object

				oldMousePos = new Vector3(mousePos.x, mousePos.y, mousePos.z);
        	
				// DragObject is sent on every frame the drag runs, when dragFeedback is on.
				if(dragFeedback) game_Controller.SendMessage("DragObject", Get_HitObject());
			}
		}
	}


	// Get
    // 터치할수 있는 오브젝트가 있는지를 확인시켜주는 함수
	public virtual Transform Get_HitObject() {
		return target;
	}

	// Touchlistener in here, start the process, identify the target object ACTION !!!
	public virtual void Set_HitObject(Transform t) {
		// Stores the hit transform itself. Null clears the selection.
		target = t;
	}

	/// <summary>
	/// Switches TouchListener to sending touch positions only.
	/// </summary>
	public virtual void EnableTouchPositionFeedbackMode() {
		touchPositionFeedbackMode = true;
	}

	public virtual void DisableTouchPositionFeedbackMode() {
		touchPositionFeedbackMode = false;
	}

	/// <summary>
	/// Matches by name. A null array ignores nothing.
	/// </summary>
	public virtual bool isIgnoreObject(Transform t)
	{
		if(ignoreTouchObject != null) {
				foreach (var b in ignoreTouchObject) {
					if(b.name == t.gameObject.name) {
					    return true;
				    }
			    }
		    } else {
			return false;
		   }
		return false; 
	}

	public virtual bool isIgnoreDragObject(Transform t) {
		if(ignoreDragObject != null) {
			foreach (var b in ignoreDragObject) {
				if(b.name == t.gameObject.name) {
					return true;
				}
			}
		} else {
			return false;
		}
		return false; 
	}



	public virtual void Set_TargetCamera(Camera tc){
		targetCamera = tc;
	}


	// Get
	public virtual bool Get_TouchEnable(){// CAN, CAANOT's CONTROLLER
		return isTouchEnable;
	}
    // Set function
    // if isTouchEnable set = false, deactivate a touching
	public virtual void Set_TouchEnable(bool b) {
		isTouchEnable = b;
	}

	public virtual void Enable_Touch() {
		isTouchEnable = true;
	}
	/// <summary>
	/// Turns touch back on after time seconds.
	/// </summary>
	public virtual void Enable_Touch(float time) {
		Invoke("Enable_Touch",time);
	}
	public virtual void Disable_Touch() {
		isTouchEnable = false;
	}
	
	public virtual void Disable_Prefabs() {
		gameObject.SetActive(false);
	}
	// Drag mode Controller
	// get this object for onMouseDrag ?
	// if is onMouseDrag = false then cannot a drag, else then drag
	public virtual bool Get_OnMouseDrag (){
		return onMouseDrag;
	}
	
	public virtual void DisableDrag () {
		onMouseDrag = false;
	}
	
	public virtual void Enable_DragMode () {
		dragMode = true;
	}
	
	public virtual void Disable_DragMode () {
		dragMode = false;
	}
	
	public virtual bool Get_DragMode () {
		return dragMode;
	}

	public virtual void On_freezeDragYaxis() {
		freezeDragYaxis = true;
	}

	public virtual void Off_freezeDragYaxis() {
		freezeDragYaxis = false;
	}

    public virtual void Set_OnlyTouchDragObject(GameObject target)
    {
        onlyTouchDragObject = target;
        onlyTouchDrag = true;
    }

    public virtual void Null_OnlyTouchDragObject()
    {
        onlyTouchDrag = false;
    }

}
