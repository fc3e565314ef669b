/*
 * A base class for mouse-driven controllers. A press raycasts up to 500 units, and a hit on an
 * object tagged TouchAble goes to touchBegan. If DragModeEnable is set, DragObject also drags it
 * until the button lifts. A release passes any target to touchRelease, then always calls
 * emptyRelease. Subclasses override the empty virtual hooks. update runs first each frame, and
 * Drag runs once per drag frame.
 */
using UnityEngine;
using System.Collections;

public class ZDragController : MonoBehaviour {
	
	public enum ControllerType{
		Drag,
		ZDrag,
		TouchSelect
	}

	public float speed = 10;
	public bool xAxis = true;
	public  bool zAxis = false;
	
	Plane objPlane;
	Transform objTran;
	public Camera cam;
	
	RaycastHit hit;
	float distance;
	
	public GameObject curTarget;
	public ControllerType selectedType = ControllerType.Drag;
	public bool DragModeEnable;

	// Use this for initialization
	void Start () {
		//Drag시 마우스 위치를 컴퓨팅 하기위한 카메라
		if(camera != null)
			cam = camera;
		else
			cam = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {

		update();

		//터치시작시
		if(Input.GetMouseButtonDown(0))
		{
			// 마우스 지점으로 레이 발사
			if (Physics.Raycast (cam.ScreenPointToRay(Input.mousePosition), out hit,500))
			{
				//update
				curTarget = hit.transform.gameObject;
				
				if(curTarget == null)
				{
					emptyBegan();
					return;
				}

				// An untagged hit still stays in curTarget, so the release below passes it to
				// touchRelease.
				if(!curTarget.tag.Equals("TouchAble")) {
					return;
				}
				
				touchBegan(curTarget);
				
				if(DragModeEnable)
					StartCoroutine("DragObject");
			}
		}
		
		//터치종료시
		if(Input.GetMouseButtonUp(0))
		{
			if(curTarget != null)
			{
				touchRelease(curTarget);
				curTarget = null;
			}

			emptyRelease ();
		}
	}
	
	public virtual void touchBegan(GameObject beganTarget)
	{

	}

	public virtual void touchRelease(GameObject releaseTarget)
	{
		
	}

	public virtual void Drag() {

	}

	public virtual void emptyBegan() {

	}

	public virtual void emptyRelease() {

	}

	public virtual void update() {

	}

	
	//드래그시작
	IEnumerator DragObject()
	{
		//update
		objTran = hit.transform;
		// The pointer ray is intersected with a horizontal plane through the grab point.
		objPlane = new Plane(Vector3.up, objTran.position);
		
		while(Input.GetMouseButton(0))
		{
			//update
			Drag();

			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			objPlane.Raycast(ray, out distance);
			Vector3 newPos;

			newPos = ray.GetPoint(distance);
			
			if (!xAxis)
				newPos.x = objTran.position.x;
			if (!zAxis)
				newPos.z = objTran.position.z;
			
			// Unlike ZDrag, the object eases toward the pointer. Each frame it covers speed ×
			// deltaTime of the gap, about a sixth at speed 10 and 60 fps.
			objTran.localPosition = Vector3.Lerp(objTran.localPosition, new Vector3(newPos.x, newPos.y, newPos.z), speed * Time.deltaTime);
			yield return 0;
		}
	}
	

	//위치정보를 받아 터치지점에 오브젝트 오브젝트 확인
	GameObject GetTouchObject()
	{
		RaycastHit hit;
		GameObject selObject = null;
		Ray ray = cam.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray.origin, ray.direction*10, out hit))
		{
			selObject = hit.collider.gameObject;
		}
		
		return selObject;
	}
}
