/*
 * Runs a two-stage drawing scene on a string state. A stroke counts when a press starts on
 * drawPlane and the release ray also hits it. With drawNum strokes and drawTime01 seconds past
 * Start, stage one fires middleActionItem. Stage two starts only through SetState("step02") and
 * fires actionItem on a tap of triggerNextScene or after drawTime02 seconds without a press on
 * drawPlane.
 */
using UnityEngine;

public class DrawGameCon_S102_C2 : MonoBehaviour {
	
	public int drawNum;
	public Camera cam;
	public float drawTime01;
	public float drawTime02;
	
	
	
	public GameObject drawPlane;
	public GameObject startActionItem;
	public GameObject middleActionItem;
	public GameObject actionItem;
	public GameObject waitActionItem;
	
	public GameObject reactionItem;
	
	public GameObject triggerNextScene;
	
	string state = "step01";
	string touchState = "wait";
	float checkTime;
	int drawCnt;
	
	Ray ray;
	RaycastHit hit;
	
	// Use this for initialization
	void Start () {
		SetCheckTimeNow();
		startActionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 100))
			{
				if(Time.timeScale==0)
				{	return;		}
				
				if(hit.transform.gameObject == drawPlane && touchState=="wait")
				{
					touchState = "draw";
				}
				
				// Each press on drawPlane in stage two restarts its countdown, so the timeout
				// needs drawTime02 seconds with no press on the plane.
				if(hit.transform.gameObject == drawPlane && state=="step02")
				{
					SetCheckTimeNow();
				}
				
				//**** 마지막 씬 트리거.
				if(hit.transform.gameObject == triggerNextScene && state == "step02")
				{
					actionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
					state = "step02_done";
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0) && touchState=="draw")
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 100))
			{
				if(Time.timeScale==0)
				{	return;		}
				
				if(hit.transform.gameObject == drawPlane)
				{
					drawCnt++;
					
					if(state=="step01")
					{	reactionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);		}
				}
			}
			touchState = "wait";
		}
		
		StateCheck();
		
	}
	
	void StateCheck(){
		// Example: drawNum 3 and drawTime01 5 close stage one on the first frame that has three
		// strokes and is more than 5 seconds past Start.
		if(state=="step01" && drawCnt >= drawNum && ((drawTime01 + checkTime)<Time.time))
		{
			if(middleActionItem)
			{
				middleActionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
			}
			
			state = "step01_done";
		}
		else if(state=="step02" && ((drawTime02 + checkTime)< Time.time))
		{
			actionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
			state = "step02_done";
		}
	}
	
	void SetState(string s){
		state = s;
	}
	
	void SetCheckTimeNow(){
		checkTime = Time.time;
	}
}
