using UnityEngine;

/// <summary>
/// Drags any collider hit under the mouse, keeping the grab offset so the object does not jump to
/// the cursor.
/// </summary>
public class ep202C2_myDrag : MonoBehaviour {

	private Transform target; // to store the dragable object(target transform)
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	public Camera targetCamera; // you need to set.
	// to saved ray that create to compare menu ui part and object part
	private Ray ray;
	private RaycastHit hit;
	
	private bool onMouseDrag = false;
	
	// Update is called once per frame
	void Update()
	{
		Ray ray = targetCamera.ScreenPointToRay(Input.mousePosition);
		Debug.DrawRay(ray.origin, ray.direction * 1000f, Color.green);
		// if no object is selected and the mouse1 button is clicked
		if(target == null && Input.GetMouseButtonDown(0))
		{
			// Set on every press, even when the ray hits nothing.
			onMouseDrag = true;
			if(Physics.Raycast(ray, out hit))
			{
				//If the object is clicked in the stop time, the cookie does not move.
				if(Time.timeScale == 0) 
					return;
				target = hit.transform;
				targetScreenPos = targetCamera.WorldToScreenPoint(target.position);
				// Keeping the object's screen depth and the offset holds it at a fixed distance
				// from the camera while dragged.
				targetOffset = target.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
			}
		}else if(target && Input.GetMouseButtonUp(0)) // if there is selected object and the mouse1 buttton is release
		{
			onMouseDrag = false;
			target = null;
		}
		
		// if there is selected object and in process of mouse drag
		if(target && onMouseDrag)
		{
			Vector3 screenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z); // z coordinate of game object on screen
			Vector3 cur_target_position = targetCamera.ScreenToWorldPoint(screenSpace) + targetOffset;
			target.position = (cur_target_position);
			/*
			 * Warnig !!
			 * if target changes position, WorldToScreenPoint() also change
			 * so you should recaculate the mouse x,y to screenSpace again
			 * 
			 * don't complain. it's very import.
			 */
		}
	}
}
