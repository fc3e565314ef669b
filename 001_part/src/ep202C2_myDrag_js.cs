/*
 * Moves whatever the mouse ray hits within 50 units: pressing grabs the hit transform and stores
 * its screen depth and grab offset, each frame while held puts it at the mouse's world point at
 * that depth plus the offset, and releasing drops it.
 */
using UnityEngine;
using System;

[Serializable()]
public class ep202C2_myDrag_js : MonoBehaviour {
	
	/********************* 宣告 ***********************/
	private Transform target;
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	
	
	private Ray ray;
	private RaycastHit hit;
	private Boolean onMouseDrag = false;
	
	public 	Camera targetCamera;
	/********************* 宣告 ***********************/
	
	
	
	public virtual void Start () {
		
	}
	
	
	
	
	
	public virtual void Update () {
		
		// The ray is rebuilt every frame but only used on the press frame.
		ray	=	targetCamera.ScreenPointToRay(Input.mousePosition);
		
		
		/********************* 檢查滑鼠按下 ***********************/
		if(null == target  && Input.GetMouseButtonDown(0) )
		{
			
			onMouseDrag = true;
			if( Physics.Raycast(ray, out hit, 50) )
			{
				
			    if( Time.timeScale == 0 ) return; 												// 遊戲暫停時
				
					
				target = hit.transform;
				
				targetScreenPos	=	targetCamera.WorldToScreenPoint(target.position);
				// The offset keeps the grab point under the cursor rather than moving the object's
				// centre to it.
				targetOffset	=	target.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
																										Input.mousePosition.y,
																										targetScreenPos.z));

			}

		
			
		}
		/********************* 檢查滑鼠按下 ***********************/
		
		
		
		/********************* 檢查滑鼠離開 ***********************/
		else if(target && Input.GetMouseButtonUp(0)){
			
			onMouseDrag = false;
			// Clearing target ends the drag and allows the next press to grab again.
			target = null;
	
		}
		/********************* 檢查滑鼠離開 ***********************/
		
		
		
		/********************* 拖曳中的物件 ***********************/
		if(target && onMouseDrag){
			Vector3 curScreenPos;
			Vector3 curPos;
			
			
			curScreenPos	=	new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
			
            curPos			= 	targetCamera.ScreenToWorldPoint(curScreenPos) + targetOffset;
			
			target.position = curPos;

		}
		/********************* 拖曳中的物件 ***********************/
	
	}
	
}
