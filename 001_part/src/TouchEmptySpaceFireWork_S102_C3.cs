/*
 * Fires fireworks where the player taps empty space and ends the scene after enough taps and
 * enough time. A press counts only when touch is enabled and the ray hits no collider within 100
 * units. Each counted press hides the touch prompt and clones the next particleObj prefab in turn
 * at particleObjDistanceFromCam in front of the camera. It then sends FireWorkReady, moves the
 * clone, sends FireWorkStart, and may show a reaction cut scene. CheckGameEnd runs every frame and
 * messages actionItem once.
 */
using UnityEngine;

public class TouchEmptySpaceFireWork_S102_C3 : MonoBehaviour {
	public GameObject[] particleObj;
	public float particleObjDistanceFromCam;
	public GameObject actionItem;
	public GameObject[] reActionCutScenes;
	public GameObject startActionItem;
	public int fireWorkPlayNum;
	public float playTime;
	public GameObject touchInduce;
	public Camera cam;
	
	bool isTouchEnable;
	int fireWorkPlayCnt;
	int index;
	float startTime;
	string state = "start";
	
	// Use this for initialization
	void Start () {
		startActionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && isTouchEnable) {
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit = new RaycastHit ();
			
			if (!Physics.Raycast (ray, out hit, 100f)) {
							
				if( Time.timeScale == 0 ) return;
							
				touchInduce.SetActive (false);
				// The index wraps, so with three prefabs the order is 0, 1, 2, 0.
				if (index >= particleObj.Length)
						index = 0;
				GameObject clone = (GameObject)Instantiate (particleObj [index]);
				clone.transform.rotation = particleObj [index].transform.rotation;
				index++;
				
				Vector3 pos = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, particleObjDistanceFromCam));
				
				// FireWorkReady reaches the clone before it is moved to the tap point, and
				// FireWorkStart after.
				clone.SendMessage ("FireWorkReady", SendMessageOptions.DontRequireReceiver);
				
				clone.gameObject.transform.position = pos;
				
				clone.SendMessage ("FireWorkStart", SendMessageOptions.DontRequireReceiver);
				
				PlayReActionCutScene();
				fireWorkPlayCnt ++;
			}
		}
		CheckGameEnd ();
	}
	
	/// <summary>
	/// Only one cut scene plays at a time: if any is active nothing new starts, otherwise one is
	/// picked at random (the upper bound is exclusive).
	/// </summary>
	public void PlayReActionCutScene()
	{
		for(int i =0;i<reActionCutScenes.Length;i++)
		{
			if(reActionCutScenes[i].active == true)
				return;
		}
		
		reActionCutScenes[Random.Range(0,reActionCutScenes.Length)].active = true;
	}
									
									
	public void CheckGameEnd()
	{
		// For example, with fireWorkPlayNum 5 and playTime 30, the end fires after the fifth
		// firework and at least 30 seconds after Start; the state string keeps it from firing
		// again.
		if(fireWorkPlayNum <= fireWorkPlayCnt)
		{
			
			if(startTime + playTime > Time.time)
				return;
			
			if(state == "end")
				return;
			
			state = "end";
			actionItem.SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void SetTouchEnable()
	{
		isTouchEnable = true;
	}
	
	public void SetTouchDisable()
	{
		isTouchEnable = false;
	}
}
