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

public class Touch_Controller_235C3_01 : MonoBehaviour {

	/// <summary>
	/// Picks an object by raycast on mouse press, drags the parent of what was hit while the button
	/// is held, and reports HitObject, NULLHitObject, ActionObject and DragObject to
	/// game_Controller by SendMessage.
	/// </summary>
	private RaycastHit hit;
	private GameObject hitGameObject;
	private Ray ray;
    private Transform target; // target object to drag
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	private bool onMouseDrag;
	private	Vector3 oldMousePos = Vector3.zero;

	public GameObject game_Controller;


	public bool isTouchEnable = true; // touch enbable flag
	public bool dragMode = true; // drag mode
    public bool dragFeedback; // drag feedback to game_Controller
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

    public bool isSetScopeMinX;


    public Transform minZaxis; // target Z axis min, if targetCamera is ortographic camera.setting this target point of z axis,
    // this point is set window coordinate of min
    public Transform maxZaxis; // target Z axis max ,if targetCamera is ortographic camera,setting this target point of z axis,
    // this point is set window coordinate of max
    private Vector3 screenMinZ;
    private Vector3 screenMaxZ;

    private float zPosition;
    private float oldzPosition;

    private bool isSetOldzPosition;

    private float xPosition;
    private float oldxPosition;

    private bool isSetOldxPosition;



	public virtual void Start () {
		target = null;
        
        // Marker screen positions are taken once here, so later camera or marker moves are not
        // seen by the ratio math. targetCamera, minZaxis and maxZaxis must all be assigned before
        // Start.
        screenMinZ = targetCamera.WorldToScreenPoint(minZaxis.position); //const position
        screenMaxZ = targetCamera.WorldToScreenPoint(maxZaxis.position); //const position
	}
	
	public virtual void Update () {
		bool t = true;

		if(Get_TouchEnable()) TouchListener();

		// dragSound is active exactly while a drag is running and is switched off on any frame
		// without one.
		if(dragSound != null) {
			if(!(dragSound.activeSelf)) {
				if(onMouseDrag == t) { 
					dragSound.SetActive(true);
				}
			}

			if(!(onMouseDrag)) {
					dragSound.SetActive(false);
			}
		}
	}


	public virtual void TouchListener () {
		bool g = true;

		// A new pick happens only on the press frame and only when nothing is held.
		if((null == Get_HitObject()) && (Input.GetMouseButtonDown(0))) {
			ray = targetCamera.ScreenPointToRay(Input.mousePosition);
		
			if(Physics.Raycast(ray, out hit, raycastDistance)) {
				// A hit on the object named southpole_collider is dropped without any message.
				if(hit.transform.gameObject.name == "southpole_collider") {
					return;
				}
				// With onlyTouchDrag on, hits on every other object are dropped, and
				// onlyTouchDragObject must be assigned.
				if(onlyTouchDrag == g) { 
					if(onlyTouchDragObject.gameObject != hit.transform.gameObject) {
						return;
					} 
				}

				// Set_HitObject keeps the parent of the hit transform, so a hit on a root object
				// leaves the target null.
				if(hit.transform) Set_HitObject(hit.transform);
				// HitObject is sent before the ignore check, so ignored objects still notify the
				// controller. The argument is the parent and may be null.
				game_Controller.SendMessage("HitObject", Get_HitObject());
                // add object is -> Hide and ignore touch
                if (null != Get_HitObject() && !isIgnoreObject(Get_HitObject())) {

                    onMouseDrag = true;

                    if (downSound)
                    {
                        // Pressing check_Button plays no down sound.
                        if (hit.transform.gameObject.name != "check_Button")
                        {
                            audio.PlayOneShot(downSound);
                        }
                    }

                    // camera's transform and target's transform  = difference between its vector
                    // camera's transform = window's input touch point position to target's transform position


                    targetScreenPos = targetCamera.WorldToScreenPoint(target.position);
                    // oldMousePos is the starting point for slow-drag easing. The offset is the
                    // target position minus the world point under the pointer at the target's
                    // screen depth, so the object keeps its grip point instead of jumping to the
                    // pointer.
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
			// Release clears the target and the X/Z baselines, so the next drag starts from a zero
			// delta.
			Set_HitObject(null);

			isSetOldzPosition = false;
			oldzPosition = 0;
			zPosition = 0;

			isSetOldxPosition = false;
			xPosition = 0;
			oldxPosition = 0;

			// Touch stays off for coolTime seconds after each release, and Update skips
			// TouchListener meanwhile.
			if (coolTime > 0) {
				Disable_Touch ();
		      	Invoke("Enable_Touch", coolTime);
			}
		}

        // when target not null and onMouseDrag is true and drag mode is true and hit target gameoject isn't ignore drag mode.
        if ((target) && (onMouseDrag) && (dragMode) && !isIgnoreDragObject(Get_HitObject())) {

			var mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
			float z_distance = 0f;
			float xz_distance = 0f;

            // mode Slow motion speed true.
			if(dragSlowSpeed < 1) { 
					// Below 1 the pointer is followed by a fraction each frame: speed 0.5, last x
					// 100, pointer 200 gives 150, then 175 on the next frame.
					mousePos.x = oldMousePos.x + (Input.mousePosition.x - oldMousePos.x) * dragSlowSpeed;
					mousePos.y = oldMousePos.y + (Input.mousePosition.y - oldMousePos.y) * dragSlowSpeed;
					mousePos.z = targetScreenPos.z;

			} else {
				// Pointer height between the two markers' screen heights. Markers at y 100 and 500
				// with the pointer at 300 give 0.5.
				var OSTranslate = RatioYposition(mousePos.y);

				oldzPosition = zPosition;

				zPosition = RatioZposition(OSTranslate);

				xPosition = RatioXposition(OSTranslate);

				// On the first drag frame the baseline equals the current value, so the first
				// delta is 0.
				if (!isSetOldzPosition) {
					oldzPosition = zPosition;
					isSetOldzPosition = true;
				}

				if (!isSetOldxPosition) {
					oldxPosition = xPosition;
					isSetOldxPosition = true;
				}

				// These are per-frame changes, added to the target as increments.
				z_distance = zPosition - oldzPosition;

				xz_distance = xPosition - oldxPosition;
			}

			Vector3 objPosition = targetCamera.ScreenToWorldPoint(mousePos) + targetOffset;
			// Z follows the per-frame change, so the scope below clamps the target's new z.
			objPosition.z = target.position.z + z_distance;


            // Constraint of limit
				if (scopeMaxX > 0 && objPosition.x > scopeMaxX) objPosition.x = scopeMaxX; 	
				if (scopeMinX > 0 && objPosition.x < scopeMinX) objPosition.x = scopeMinX; 

			if (scopeMaxY > 0 && objPosition.y > scopeMaxY) objPosition.y = scopeMaxY; 
			if (scopeMinY > 0 && objPosition.y < scopeMinY) objPosition.y = scopeMinY; 
				if (scopeMaxZ > 0 && objPosition.z > scopeMaxZ) objPosition.z = scopeMaxZ; 
				if (scopeMinZ > 0 && objPosition.z < scopeMinZ) objPosition.z = scopeMinZ; 



            // freeze of axis

            if (!freezeDragXaxis)
            {
                 target.position = new Vector3(objPosition.x + xz_distance, target.position.y, target.position.z);
            }
            if (!freezeDragZaxis) {
                target.position = new Vector3(target.position.x, target.position.y, objPosition.z);
            }

			oldMousePos = new Vector3(mousePos.x, mousePos.y, mousePos.z);
            if(dragFeedback) game_Controller.SendMessage("DragObject", Get_HitObject());
		}
	}


	/// <summary>
	/// Gives 0 at the minZaxis screen height and 1 at maxZaxis, and can fall outside that range. If
	/// both heights are equal, the division gives infinity or NaN.
	/// </summary>
	public virtual float RatioYposition(float f) {
		return ((f - screenMinZ.y) / (screenMaxZ.y - screenMinZ.y));
	}

	/// <summary>
	/// Mathf.Lerp clamps the ratio to 0..1, so results stay between the marker coordinates.
	/// </summary>
	public virtual float RatioZposition(float f) {
		return Mathf.Lerp (minZaxis.position.z, maxZaxis.position.z, f);
	}
	public virtual float RatioXposition(float f) {
		return Mathf.Lerp(minZaxis.position.x, maxZaxis.position.x, f);
	}

    public virtual void IgnoreObject()
	{
		Set_HitObject(null);
    }

	/// <summary>
	/// The first positive value sticks and later positive ones are ignored. A value of 0 or less
	/// clears it and turns the bound off.
	/// </summary>
	public virtual void SetScopeMinX(float f)
	{
		if (!isSetScopeMinX && f > 0) {
			scopeMinX = f;
			isSetScopeMinX = true;
		    }else if(f <= 0){
			scopeMinX = 0.0f;
			isSetScopeMinX = false;
	    }
	}

	/// <summary>
	/// Matches by name, so any object sharing a listed name is ignored too. A null array ignores
	/// nothing.
	/// </summary>
	public virtual bool isIgnoreObject(Transform t)
	{
		if(ignoreTouchObject != null) {
				foreach (var ignored in ignoreTouchObject) {
					if(ignored.name == t.gameObject.name) {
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
			foreach (var ignored in ignoreDragObject) {
				if(ignored.name == t.gameObject.name) {
					return true;
				}
			}
		} else {
			return false;
		}
		return false; 
	}


	// Get
    // 터치할수 있는 오브젝트가 있는지를 확인시켜주는 함수
	public virtual Transform Get_HitObject() {
		return target;
	}

    /// <summary>
    /// A non-null hit stores its parent, not the hit transform itself.
    /// </summary>
    public virtual void Set_HitObject(Transform t)
    {
		if (t != null) {
			target = t.parent;
		} else {
			target = t;
		}
    }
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
