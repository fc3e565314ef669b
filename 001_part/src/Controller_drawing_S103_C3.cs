/*
 * Runs a timed drawing game. While the button is held after a press outside the disabled areas, it
 * drops a clone of spawnItem under spawItemCloneStorage each time the pointer moves far enough.
 * The TimeCheck coroutine waits startDelayTime, messages startActionItem and clears bStartAction,
 * which lets Update start handling input. Update later raises bEndAction, and the coroutine then
 * waits endDelayTime and messages endActionItem. Outside code turns presses on and off through
 * SetIsTouchEnable and SetIsTouchDisable.
 */
using UnityEngine;
using System.Collections;

public class Controller_drawing_S103_C3 : MonoBehaviour {
	public GameObject startActionItem;
	public float startDelayTime;
	public GameObject endActionItem;
	public float endDelayTime;
	public GameObject successActionItem;
	public float successDelayTime;
	public GameObject[] mouseDisableArea;
	public GameObject spawnItem;
	public Camera cam;
	public float dragLimitTime = 3.0f; 
	public int touchLimitCount = 2; 	
	public AudioSource dragSound;
	public GameObject spawItemCloneStorage;
	
	int checkCount;
	int mouseDownCount;
	Ray ray;
	RaycastHit hit;
	bool mouseState;
	GameObject target;
	float prePosX;
	float prePosY;
	bool bStartAction = true;
	bool bEndAction = false;
	float timer;
	int touchCount;
	
	bool isTouchEnable;
	
	// Use this for initialization
	void Start () {
		StartCoroutine("TimeCheck");
		timer = dragLimitTime;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Input is ignored until the start sequence has finished and after the end has been
		// triggered, so the timer only runs between those two points.
		if(bStartAction == true || bEndAction == true)
			return;
		
		// The timer starts at dragLimitTime and counts down whether or not the player draws; the
		// end check needs it below zero.
		timer -= Time.deltaTime;
			
		if (Input.GetMouseButtonDown (0) && isTouchEnable) {
			target = GetClickedObject ();
			
			if (!CheckMouseDisableArea (target)) {
				mouseDownCount ++;
				
				// mouseDownCount goes back to 0 on every release, so each new press starts
				// counting again from 1.
				if (mouseDownCount <= 3) {
					mouseState = true;
					if (!dragSound.isPlaying)
						dragSound.Play ();
					prePosX = Input.mousePosition.x;
					prePosY = Input.mousePosition.y;
				}
				
				// Names are built with two digits, so i = 2 looks for "game_3step_playing02"; if
				// any of the three exists, the success message is skipped for this press.
				for(int i =1;i<=3;i++)
				{
					if (GameObject.Find ("game_3step_playing" + (i).ToString ("D2")) != null)
						return;
				}	
						successActionItem.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
			}
		}
								
		if (Input.GetMouseButtonUp (0)) {
			// A release counts as a finished stroke only if a drag was active, so a press over a
			// disabled area adds nothing to touchCount.
			if (mouseState == true)
				touchCount++;
			
			mouseState = false;
			dragSound.Stop();
			mouseDownCount = 0;
		}
		
		if (mouseState) {
			target = GetClickedObject ();
			
			if (!CheckMouseDisableArea (target)) {
				// A clone is spawned only when the pointer's world x or y has moved more than 0.15
				// since the last spawn point.
				if ((Mathf.Abs (cam.ScreenToWorldPoint (Input.mousePosition).x - prePosX) > 0.15f) || Mathf.Abs (cam.ScreenToWorldPoint (Input.mousePosition).y - prePosY) > 0.15f) {
					ray = cam.ScreenPointToRay (Input.mousePosition);
					// The clone starts at the camera ray's origin and is then pushed 6 units
					// further along world z.
					GameObject clone = (GameObject)Instantiate (spawnItem, ray.origin, Quaternion.identity);
					clone.transform.parent = spawItemCloneStorage.transform;
					float zPos = clone.transform.position.z + 6;
					Vector3 pos1 = clone.transform.position;
					pos1.z = zPos;
					clone.transform.position = pos1;
					prePosX = cam.ScreenToWorldPoint(Input.mousePosition).x;
					prePosY = cam.ScreenToWorldPoint(Input.mousePosition).y;
				}
			}
		}
		
		// For example, with touchLimitCount 2 and dragLimitTime 3, the end fires once two strokes
		// are finished, at least 3 seconds have passed and no drag is active.
		if(touchCount >= touchLimitCount && timer < 0 && mouseState == false)
		{
				bEndAction = true;
		}
	}
	
	/// <summary>
	/// Returns the first collider hit within 20 units, or null when nothing is hit or the game is
	/// paused (timeScale 0).
	/// </summary>
	public GameObject GetClickedObject()
	{
		RaycastHit hit = new RaycastHit ();
		GameObject target = null;
		
		Ray ray = cam.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (ray, out hit, 20f))
		{
			if(Time.timeScale == 0) return null;
						
				target = hit.collider.gameObject;
		}
			
		return target;
	}
	
	/// <summary>
	/// Returns true when target equals any entry, so a null target also matches a null entry in the
	/// array.
	/// </summary>
	public bool CheckMouseDisableArea(GameObject target)
	{
		bool isInEmptySpace = false;
		
		for(int i =0;i<mouseDisableArea.Length;i++)
		{
			if(mouseDisableArea[i] == target)
				isInEmptySpace = true;
		}
		
		return isInEmptySpace;
	}
	
	/// <summary>
	/// Polls every frame. The start block runs once because it clears bStartAction, and the end
	/// block waits, sends its message and leaves the loop.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{
			if(bStartAction == true)
			{
				yield return new WaitForSeconds(startDelayTime);
				startActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				bStartAction = false;
			}
			
			if(bEndAction == true)
			{
				yield return new WaitForSeconds(endDelayTime);
				endActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
				StopCoroutine("TimeCheck");
				break;
			}
			else
			{
				yield return null;
			}
		}
	}
	
	public void SetIsTouchEnable()
	{
		isTouchEnable = true;
	}
	
	public void SetIsTouchDisable()
	{
		isTouchEnable = false;
	}
}
