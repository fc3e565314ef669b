/*
 * Scrolls a strip of background planes left at speed units per second until the game ends or the
 * controller reports a collision. After each full plane width it moves the front plane behind the
 * last one, so the strip never runs out. CheckInput and MoveObject track a pointer drag over
 * objects tagged TargetPoint. MoveDragEffect places EffectLine copies under this object along that
 * path and keeps them in aryEffect_Pos until RemoveAll destroys them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BkPlaneMove_e108_w2 : MonoBehaviour {
	public	GameController_e108_w2_game1 GameController;
	
	
	public Camera			DragCamera;
	public GameObject		EffectLine;
	public GameObject[]		planes;
	
	private	RaycastHit		hit;
	private	RaycastHit		hitDrag;
	
	private	bool			isMove;
	
	public float	EffectLineLiveTime = 2f;
	public float	speed = 10f;
	public float	PLANE_SIZE_X = 9.25f;
	
	
	private	Vector3	posMove = Vector3.zero;
	private	Vector3	posOrg = Vector3.zero;
	private	Vector3	posGap = Vector3.zero;
	
	private	Vector3	lastMousePosition = Vector3.zero;
	private	Vector3	currentMousePosition = Vector3.zero;
	
	private	Vector3 posCurrentHit = Vector3.zero;
	
	private	GameObject	objTemp;
	
	public	ArrayList	aryEffect_Pos = new ArrayList();
	
	public	bool	isTouchDown;
	public	int		count;
	
	public	float	effectLine_WaitRemoveTime = 0.5f;
	
	private	Vector3		posAirplane			= Vector3.zero;
	private	Vector3		posBkPlane			= Vector3.zero;
	private	Vector3		posBkAirPoint		= Vector3.zero;
	
	// Use this for initialization
	void Start () 
	{
		posOrg = posMove = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameController.sceneType == GameController_e108_w2_game1.SCENE_TYPE.GameEnd ||
			GameController.sceneType == GameController_e108_w2_game1.SCENE_TYPE.TheEnd) 
		{
			return;
		}
		
		MoveBk();
		
		if(aryEffect_Pos!=null && aryEffect_Pos.Count > 0) MoveAirPlane();
	}
	
	private void MoveBk()
	{
		if(GameController.isCollision) return;
		
		posMove.x -= speed*Time.deltaTime;
		transform.position = posMove;
		
		// Once it has scrolled a full plane width, the reference point moves by exactly one width
		// (any overshoot carries over) and the front plane is moved behind the last one.
		if((posOrg.x-posMove.x)>=PLANE_SIZE_X)
		{
			posOrg.x -= PLANE_SIZE_X;
			
			objTemp = planes[0];
			// Rotates the array left by one: planes [A, B, C] at x 0, 9.25 and 18.5 become [B, C,
			// A], with A moved to 27.75, one width past the former last plane.
			for(int i=0; i<planes.Length; i++)
			{
				if(i == planes.Length-1)
				{
					posGap = planes[i].transform.position;
					posGap.x += PLANE_SIZE_X;
					
					planes[i] = objTemp;
					
					planes[i].transform.position = posGap;
				}
				else
				{
					planes[i] = planes[i+1];
				}
			}
		}
	}
	
	
	
	private void CheckInput()
	{
		if(GameController.isInputUser == false) return;
		
		if((isMove == false) && (Input.GetMouseButtonDown(0)))
		{
			Ray ray = DragCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit))
			{
				// A hit on any collider starts the drag, but only while the game is not paused
				// (timeScale not zero).
				isMove = isTouchDown = (Time.timeScale != 0.0f);
				if(Time.timeScale == 0.0f)
				{
 	            	return;
        		}
			}
		}
		
		if((isMove == true) && (Input.GetMouseButtonUp(0)))
		{
			isMove = false;
			isTouchDown = false;
		}
	}
	
	private void MoveObject()
	{
		if(GameController.isInputUser == false) return;
		
		if(isMove)
		{
			Ray ray = DragCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hitDrag))
			{
				if(hitDrag.transform.gameObject.CompareTag("TargetPoint"))
				{
					MoveDragEffect(hitDrag.point);
				}
			}
		}
	}
	
	
	private	void	MoveDragEffect(Vector3 posDrag)
	{
		Vector3 posTmp = posDrag;
		if((posTmp.x == posCurrentHit.x) && (posTmp.y == posCurrentHit.y))
		{
			Debug.Log("MoveDragEffect :: DragPos+("+posTmp+") = posCurrentHit("+posCurrentHit+")");
			return;
		}
		
		// Keeps trail x from decreasing: a point left of the last one is dropped at the same
		// height, otherwise pushed 0.01 to its right; last (1, 2) and drag (0.5, 3) give (1.01,
		// 3).
		if(posTmp.x < posCurrentHit.x)
		{
			if(posTmp.y == posCurrentHit.y) return;
			else	posTmp.x = posCurrentHit.x + 0.01f;
		}
		
		// Shifts the point 0.3 toward negative z from the hit surface.
		posTmp.z -= 0.3f;
		
		GameObject	linePoint = Instantiate(EffectLine, posTmp, Quaternion.identity) as GameObject;
		// Parenting to this object makes the trail scroll along with the background.
		linePoint.transform.parent = transform;
		linePoint.SetActive(true);
		
		aryEffect_Pos.Add(linePoint.transform);
		posCurrentHit = posTmp;
	}
	
	private	void	MoveAirPlane()
	{
	}
	
	private	IEnumerator	WaitDestroyEffect(GameObject eff, float delay)
	{
		yield return new WaitForSeconds(delay);
		
		DestroyObject(eff);
	}
	
	public	void	RemoveAll()
	{
		if(aryEffect_Pos!=null)
		{
			for(int i=0; i<aryEffect_Pos.Count; i++)
			{
				// Entries are stored as Transforms, so each is cast back to reach its GameObject;
				// the list is emptied afterwards so a later call starts fresh.
				DestroyObject(((Transform)aryEffect_Pos[i]).gameObject);
			}
			
			aryEffect_Pos.Clear();
			
			Debug.Log("RemoveAll :: aryEffect_Pos count="+aryEffect_Pos.Count);
		}
	}
}
