/*
 * Counts down playTime seconds once ActionStart is received, drawing the remaining time as a line
 * renderer whose top end moves down. When the time runs out, it stops itself and sends GameEnd to
 * the controller.
 */
using UnityEngine;

public class e208w203_TimeBarController : MonoBehaviour {

	public LineRenderer timeBar;
	public float playTime;
	public GameObject controller;
	
	private bool bTimerStart;
	private float barWidth;
	private float barBasicPos;
	private float barMovePos;
	
	private Vector3 changePos;
	
	private float gameTotalTime; 
	// Use this for initialization
	void Start () {
		// The bar's height and top are measured once here, before anything moves it.
		barWidth = timeBar.bounds.max.y - timeBar.bounds.min.y;
		barBasicPos = timeBar.bounds.max.y;
		barMovePos = barBasicPos;
		
		gameTotalTime = playTime;
	}
	
	// Update is called once per frame
	void Update () {
		if(!bTimerStart)
			return;
		gameTotalTime -= Time.deltaTime;
		if(gameTotalTime < 0)
		{
			ActionStop();
			controller.SendMessage("GameEnd", SendMessageOptions.DontRequireReceiver);
			return;
		}
		
		// Each frame lowers the top by the share of full height for that frame. A height of 2 over
		// a playTime of 60 drops 1/30 unit per second and reaches the bottom at timeout.
		barMovePos -= barWidth * Time.deltaTime / playTime;
		
		// Only point 0 moves. Its x and z come from the current bounds centre.
		timeBar.SetPosition(0, new Vector3(timeBar.bounds.center.x, barMovePos, timeBar.bounds.center.z));
	
	}
	void ActionStart()
	{
		this.bTimerStart = true;
	}
	void ActionStop()
	{
		this.bTimerStart = false;
	}
}
