/*
 * Lets a touch pick up an object tagged TouchAble under the UI camera and drag it until the touch
 * ends. Each frame, the first touch that begins or ends is handled. A begin raycasts for a target
 * and starts DragObject, which follows the pointer while isTouch is true. An end clears isTouch,
 * and that makes the coroutine exit.
 */
using UnityEngine;
using System.Collections;

public class SanTouchScript : MonoBehaviour {
	
	GameObject curTarget;
	public Camera UICam;
	public Camera GameCam;
	bool isTouch;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//터치입력처리
		if (Input.touchCount > 0){
			for (int i=0; i<Input.touchCount; i++){
				Touch touch = Input.GetTouch(i);
				
				//터치시작시
				if (touch.phase == TouchPhase.Began){
					touchBegan(touch.position);
					// The break stops later touches in the same frame from also being handled.
					break;
				}
				//터치종료시
				if (touch.phase == TouchPhase.Ended){
					touchRelease(touch.position);
					break;
				}
			}
		}
	}
	
	//터치시작처리
	void touchBegan(Vector3 position)
	{
		// New touches are ignored while a drag runs. With no target, isTouch is cleared so the
		// next touch can try again.
		if(!isTouch) {
			isTouch = true;
			curTarget = GetTouchObject(position);
			
			if(curTarget != null)
				StartCoroutine("DragObject");
			else
				isTouch = false;
		}

	}
	
	//터치종료처리
	void touchRelease(Vector3 position)
	{
		isTouch = false;
		curTarget = null;
	}
	
	//위치정보를 받아 터치지점에 오브젝트 오브젝트 확인
	GameObject GetTouchObject(Vector3 position)
	{
		RaycastHit hit;
		GameObject selObject = null;
		Ray ray = UICam.ScreenPointToRay(position);
		
		if(Physics.Raycast(ray.origin, ray.direction*10, out hit))
		{
			if(hit.collider.gameObject.tag.Equals("TouchAble"))
			{
				selObject = hit.collider.gameObject;
			}
		}
		
		return selObject;
	}
	
	//드래그시작
	IEnumerator DragObject()
	{
		Vector3 scrSpace = UICam.WorldToScreenPoint(curTarget.transform.position);
		// The offset keeps the grab point under the pointer instead of jumping the object's centre
		// to it. The screen-space z keeps the object's depth fixed.
		Vector3 offset = curTarget.transform.position - UICam.ScreenToWorldPoint
			(new Vector3(Input.mousePosition.x,Input.mousePosition.y, scrSpace.z));
		
		while(isTouch)
		{
			Vector3 curScreenSpace = new Vector3(Input.mousePosition.x,Input.mousePosition.y,scrSpace.z);
			curTarget.transform.position = UICam.ScreenToWorldPoint(curScreenSpace) + offset;
			yield return 0;
		}
	}
	
	//지정영역 체크
	GameObject CheckArea(Vector3 position)
	{
		RaycastHit hit;
		GameObject selObject = null;
		Ray ray = GameCam.ScreenPointToRay(position);
		
		if(Physics.Raycast(ray.origin, ray.direction*10, out hit))
		{
			if(hit.collider.gameObject.name.Equals("CheckArea") )
			{
				selObject = hit.collider.gameObject;
			}
		}
		
		return selObject;
	}
}
