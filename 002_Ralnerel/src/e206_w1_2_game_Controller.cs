/*
 * Runs a three-round drag game from mouse input each frame. A press on an object named like
 * dragPosition spawns a copy of dragFxObject that follows the pointer. Passing over an object
 * named like dragPosEnd activates the next cart action and locks touch. The TimeCheck coroutine,
 * restarted by name, then removes the effect and either re-shows the guide and re-enables touch
 * or, after the third round, activates the fourth cart action and the end action. Idle time with
 * touch enabled plays a random wait sound.
 */
using UnityEngine;
using System.Collections;

public class e206_w1_2_game_Controller : MonoBehaviour {
	
	public GameObject[] cartMoveAction;
	public GameObject[] waitSound;
	public GameObject pushDragSound;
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
	/// Starts at float.MaxValue so the idle check cannot fire before Start records the current
	/// time.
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
		
		if(isTouchEnable){
			// Presses and drags do not reset checkTime here, so with touch enabled a wait sound
			// recurs every waitActionDelay seconds; while touch is disabled the clock keeps
			// resetting, so the count restarts when touch returns.
			if(Time.time > checkTime + waitActionDelay){
				bWaitAction = true;
				StopCoroutine("TimeCheck");
				StartCoroutine("TimeCheck");
				SetCheckTimeNow();
			}
		}else{
			SetCheckTimeNow();
		}
		
		if(Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100))
			{
				hitObj = hit.transform.gameObject;
				bTarget = false;
				// Matching is by name, so any object sharing the dragPosition name starts a drag.
				if(dragPosition.name == hitObj.name )
				{
					GameObject dragFx = (GameObject) Instantiate(dragFxObject, hitObj.transform.position, Quaternion.identity);
					dragFx.SetActive(true);
					target = dragFx;
					
					isTouchMove = true;
				}
			}
		}
		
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
				// Depth comes from the prefab's local z, not from the plane hit.
				Vector3 nextPos = new Vector3(targetPos.x,targetPos.y,dragFxObject.transform.localPosition.z);
				target.transform.position = nextPos;
			}
			
			
				if(isTouchMove && Physics.Raycast(rey_GROUND_FOLLOW, out hit, 100))
				{
					hitObj = hit.transform.gameObject;
					
					if(dragPosEnd.name == hitObj.name )
					{
						pushDragSound.SetActive(true);
						CartMoveAction();
						isTouchEnable = false;
						isTouchMove = false;
						// bTarget keeps the effect alive on release so that TimeCheck can destroy
						// it after its delay.
						bTarget = true;
					}
				}
		}
		if(Input.GetMouseButtonUp(0))
		{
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
		// gameConunt counts finished rounds; TimeCheck also activates index 3 after the third
		// round, so cartMoveAction needs four entries.
		cartMoveAction[gameConunt].SetActive(true);
		gameConunt++;
		bGaemMoveDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
		
	}
	
	void ReStartGuide()
	{
		guideReStart.SetActive(true);
	}
	
	void GameEndAction() {
		Debug.Log("GameEndAction GameEndAction");
		endAction.SetActive(true);
	}
	
	void WaitAcitive(bool waitBool)
	{
		// The integer Random.Range excludes its upper bound, so only waitSound[0] or waitSound[1]
		// is picked.
		int tempNumber = Random.Range(0, 2);
		waitSound[tempNumber].SetActive(waitBool);
	}
	
	IEnumerator TimeCheck()
	{
		while(true)
		{
			// After a round, the effect is removed at 1.5 s and the sound turned off at 2.2 s;
			// then either the end action follows 2.2 s later, or the guide appears and touch
			// returns 0.5 s later.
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
				pushDragSound.SetActive(false);
				if(gameConunt == 3)
				{
					cartMoveAction[gameConunt].SetActive(true);
					yield return new WaitForSeconds(2.2f);
					GameEndAction();
				}else{
					ReStartGuide();
					yield return new WaitForSeconds(0.5f);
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
