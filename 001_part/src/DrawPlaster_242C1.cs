/*
 * Lets the player drag targetObject with the mouse or a touch while touch is enabled. A press
 * starts the drag, the object follows the pointer each frame, and a release stops it. EnableTouch
 * and DisableTouch gate the whole listener from Update.
 */
using UnityEngine;

public class DrawPlaster_242C1 : UnityEngine.MonoBehaviour
{
	
	
	public UnityEngine.GameObject targetObject;
	public UnityEngine.Camera targetCamera;
	public UnityEngine.GameObject drawFingerObject;
	private bool onMouseDrag;
	private UnityEngine.Vector3 targetScreenPos;
	private bool isTouchEnable;
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		if (isTouchEnable) {
			InputListener();
		}
	}
	
	public virtual void InputListener ()
	{
		if (!onMouseDrag && UnityEngine.Input.GetMouseButtonDown(0)) {
			onMouseDrag = true;
			// Records the object's screen depth at press time so the pointer is turned back into
			// world space at that same depth for the whole drag.
			targetScreenPos = targetCamera.WorldToScreenPoint(targetObject.gameObject.transform.position);
		}
		if (UnityEngine.Input.GetMouseButtonUp(0)) {
			onMouseDrag = false;
		}
		if (onMouseDrag) {
			UnityEngine.Vector3 screenPos = new UnityEngine.Vector3(UnityEngine.Input.mousePosition.x, UnityEngine.Input.mousePosition.y, targetScreenPos.z);
			UnityEngine.Vector3 objPosition = targetCamera.ScreenToWorldPoint(screenPos);
			// After unprojection the world z is pinned to 6, whatever depth was used.
			objPosition.z = 6f;
			targetObject.gameObject.transform.position = objPosition;
		}
    }
    
    public virtual void EnableTouch ()
	{
		isTouchEnable = true;
	}
	
	public virtual void DisableTouch ()
	{
		isTouchEnable = false;
	}
	
	public virtual void Main ()
	{
	}
	
}
