/*
 * Runs a three-round drag game from mouse input each frame. A press on the object named like
 * dragPosition spawns a copy of dragFxObject that follows the pointer. Reaching the object named
 * like dragPosEnd activates the next cart action, turns on pullDragSound and locks touch. The
 * TimeCheck coroutine, restarted by name, removes the effect after 1.5 s and turns the sound off
 * 0.7 s later. It then either shows the end action after the third round or re-shows the guide and
 * re-enables touch at once. A random wait sound plays after waitActionDelay seconds without a
 * press or drag.
 */
using UnityEngine;
using System.Collections;

public class e206_w1_3_game_Controller : MonoBehaviour {
	
	public GameObject[] cartMoveAction;
	public GameObject[] waitSound;
	public GameObject pullDragSound;
	public GameObject endAction;
	public GameObject guideReStart;
	public GameObject dragFxObject;
	public Camera cam;
	
	public bool isTouchEnable;
	public bool isTouchMove;
	
	public GameObject dragPosition;
	public GameObject dragPosEnd;
	Ray ray;
	RaycastHit hit;
	GameObject hitObj;
	int gameConunt;
	bool bGaemMoveDelay;
	bool bTarget;
	
	public float waitActionDelay;
	bool bWaitAction;
	
	/// <summary>
	/// Starts at float.MaxValue so the idle check cannot fire before Start records the time.
	/// </summary>
	float checkTime = float.MaxValue;
	
	Plane objPlane;
	GameObject target;
	float distance;
	
	void SetCheckTimeNow(){		checkTime = Time.time;		}
	void SetCheckTimeMax(){		checkTime = float.MaxValue;	}
	
	void Start () {
		isTouchEnable = true;
		SetCheckTimeNow();
	}
	
	void Update () {
		
		// checkTime is reset on each press and on every frame of a tracked drag, and held at now
		// while touch is disabled, so the prompt needs waitActionDelay seconds of inactivity.
		if(isTouchEnable){
			if(Time.time > checkTime + waitActionDelay){
				bWaitAction = true;
				StopCoroutine("TimeCheck");
				StartCoroutine("TimeCheck");
				SetCheckTimeNow();
			}
		}else{
			SetCheckTimeNow();
		}
		
		//Touch Began
		if(Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			
			// Cleared before the raycast, so even a press that hits nothing forgets an earlier
			// success.
			bTarget = false;
			if(Physics.Raycast(ray, out hit, 100))
			{
				hitObj = hit.transform.gameObject;
				
				if(dragPosition.name == hitObj.name )
				{
					GameObject dragFx = (GameObject) Instantiate(dragFxObject, hitObj.transform.position, Quaternion.identity);
					
					
					dragFx.SetActive(true);
					
					
					target = dragFx;
					
					
					isTouchMove = true;
				}
			}
			SetCheckTimeNow();
		}
		
		//Touch Moved
		if(Input.GetMouseButton(0))
		{
			Ray rey_GROUND_FOLLOW = cam.ScreenPointToRay(Input.mousePosition);
			
			if(target != null)
			{
				// Follows the pointer on a plane facing the camera through the effect's current position.
				objPlane = new Plane(Vector3.forward, target.transform.position);
				rey_GROUND_FOLLOW = cam.ScreenPointToRay(Input.mousePosition);
				objPlane.Raycast(rey_GROUND_FOLLOW, out distance);
				Vector3 targetPos = rey_GROUND_FOLLOW.GetPoint(distance);
				// Depth comes from the prefab's local z rather than from the plane hit.
				Vector3 nextPos = new Vector3(targetPos.x,targetPos.y,dragFxObject.transform.localPosition.z);
				target.transform.position = nextPos;
			}
			if(isTouchMove)
			{
				//Touch Ended
				if(Physics.Raycast(rey_GROUND_FOLLOW, out hit, 100)){
					hitObj = hit.transform.gameObject;
					
					// Matching is by name, so any object named like dragPosEnd finishes the round.
					if(dragPosEnd.name == hitObj.name){
						pullDragSound.SetActive(true);
						CartMoveAction();
						isTouchEnable = false;
						isTouchMove = false;
						bTarget = true;
					}
				}
				SetCheckTimeNow();
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			// An unfinished drag destroys its effect; a finished one leaves it for TimeCheck to
			// remove.
			if (bTarget == false) {
				
				if(target != null)
				{
					target.SetActive(false);
					Destroy(target);
				}
				isTouchMove = false;
				
			} else {
				isTouchMove = false;
			}
		}
	}
	
	void CartMoveAction()
	{
		// gameConunt is the index of the next cart action; three rounds use indices 0 to 2, and
		// the third round ends the game.
		cartMoveAction[gameConunt].SetActive(true);
		gameConunt++;
		
		bGaemMoveDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
		
	}
	
	void GameEndAction() {
		Debug.Log("GameEndAction GameEndAction");
		endAction.SetActive(true);
	}
	
	void ReStartGuide()
	{
		guideReStart.SetActive(true);
	}
	
	void WaitAcitive(bool waitBool)
	{
		// Random.Range with ints excludes 2, so it chooses waitSound[0] or waitSound[1].
		int tempNumber = Random.Range(0, 2);
		waitSound[tempNumber].SetActive(waitBool);
	}
	
	IEnumerator TimeCheck()
	{
		while(true)
		{
			if(bGaemMoveDelay)
			{
				bGaemMoveDelay = false;
				yield return new WaitForSeconds(1.5f);
				
				if(target != null)
				{
					target.SetActive(false);
					Destroy(target);
				}
				
				yield return new WaitForSeconds(0.7f);
				pullDragSound.SetActive(false);
				// The end action runs immediately after the sound stops, with no further cart
				// action.
				if(gameConunt == 3)
				{
					GameEndAction();
					if(target != null)
					{
						target.SetActive(false);
						Destroy(target);
					}
				}else{
					
					ReStartGuide();
					
					isTouchEnable = true;
				}
				
			}else if(bWaitAction){
				bWaitAction = false;
				WaitAcitive(true);
			}
			yield return null;
		}
	}
}
