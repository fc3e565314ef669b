/*
 * Spawns copies of the gimmick template and sends each one ActionStart. A copy spawns when
 * touchTarget is tapped while touch is open, or, once SetIsWaitBegin has run, automatically every
 * waitTime seconds. The template stays active while this component is enabled.
 */
using UnityEngine;

public class TouchTargetAndReAction_S102_C2 : MonoBehaviour {

	public GameObject touchTarget;
	public GameObject gimmick;
	
	public float waitTime;
	
	public Camera cam;
	
	private bool isTouchEnable;
	private bool isWaitBegin;
	private float checkTime;
	
	void Start () {
		gimmick.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0) && isTouchEnable)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit, 100))
			{
				if(Time.timeScale==0)
				{	return;		}
				
				if(hit.transform.gameObject == touchTarget)
				{
					GimmickPlay();
				}
			}
		}
		
		if(isWaitBegin && (waitTime + checkTime <= Time.time))
		{
			GimmickPlay();
		}
				
	}
	
	void SetTouchEnable(){
		isTouchEnable = true;
	}
	
	void SetTouchDiable(){
		isTouchEnable = false;
	}
	
	void SetCheckTimeNow(){
		checkTime = Time.time;
	}
	
	void SetIsWaitBegin(){
		isWaitBegin = true;
	}
	
	void GimmickPlay(){
		// In wait mode, any play, tapped or timed, restarts the countdown, so the next copy comes
		// waitTime seconds after the last one.
		if(isWaitBegin)
		{
			SetCheckTimeNow();
		}
		
		GameObject gimmickClone = Instantiate(gimmick) as GameObject;
		gimmickClone.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
	}
	
	void OnDisable(){
		gimmick.SetActive(false);
	}
}
