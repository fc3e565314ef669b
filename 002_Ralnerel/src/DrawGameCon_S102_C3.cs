/*
 * Counts drawing strokes on drawPlane and plays reactionItem on each one. Once drawNum strokes are
 * in and drawTime seconds have passed since startTime, it fires actionItem. While the player is
 * idle, waitActionItem repeats every waitTime seconds.
 */
using UnityEngine;

public class DrawGameCon_S102_C3 : MonoBehaviour {
	
	public int drawNum;
	public Camera cam;
	public float drawTime;
	
	
	public GameObject drawPlane;
	public GameObject startActionItem;
	public GameObject actionItem;
	
	public GameObject waitActionItem;
	public float waitTime;
	
	public GameObject reactionItem;
	
	string state = "step01";
	string touchState = "wait";
	float startTime;
	float checkTime;
	int drawCnt;
	
	Ray ray;
	RaycastHit hit;
	
	// Use this for initialization
	void Start () {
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
					// A press on drawPlane restarts the idle timer, so the wait action comes
					// waitTime seconds after the last stroke began.
					SetCheckTimeNow();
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
					
					///** item reaction 추가 - 터치시 리액션 모션.
					reactionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
				}
			}
			touchState = "wait";
		}
		
		StateCheck();
	}
		
	void StateCheck(){
		if(state=="step01" && drawCnt >= drawNum && (drawTime + startTime <= Time.time))
		{
			
			actionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
			state = "step01_done";
		}
		// checkTime stays 0 until the first press on drawPlane, so no wait action plays before the
		// player has drawn once, and each wait action restarts the timer. Example: with waitTime 4
		// and no further press, it repeats every 4 seconds.
		if(touchState=="wait" && checkTime!=0 && (checkTime + waitTime <= Time.time))
		{
			SetCheckTimeNow();
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.RequireReceiver);
		}
	}
	
	void SetState(string s){
		state = s;
	}
	
	void SetStartTimeNow(){
		startTime = Time.time;
	}
	
	void SetCheckTimeNow(){
		checkTime = Time.time;
	}
}
