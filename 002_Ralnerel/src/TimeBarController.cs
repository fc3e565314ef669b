/*
 * Counts down playTime while shrinking a LineRenderer bar and moving a flag along it, vertically
 * or horizontally. Start measures the bar from its bounds and places the flag at the max end.
 * Update moves both each frame and fires flag actions at the timeStep marks. When time runs out it
 * stops and sends GameEnd to controller. The countdown starts with ActionStart, either from Start
 * when bAutoStart is set or from another object.
 */
using UnityEngine;

[AddComponentMenu("Pet & Pritevio_/[Game_TimeBar]/TimeBarController")]
public class TimeBarController : MonoBehaviour {
	
	public Camera cam;
	public LineRenderer timeBar;
	public float playTime;
	public GameObject controller;
	public GameObject flagItem;
	/// <summary>
	/// Remaining-time marks, checked in order, so they should descend.
	/// </summary>
	public float[] timeStep;
	public GameObject timebarStateController;
	
	public bool bAutoStart;
	public bool bVerticalMode = true;
	
	private int stepIndex;
	
	private bool bTimerStart;
	private float barWidth;
	private float barBasicPos;
	private float barMovePos;
	private Vector3 changePos;
	
	private float gameTotalTime;
	private float timeBarPosX;
	
	void Start () {
		if(bVerticalMode) {
			// The bar length along the chosen axis; the moving end starts at the max side.
			barWidth = timeBar.bounds.max.y - timeBar.bounds.min.y;
			barBasicPos = timeBar.bounds.max.y;
			barMovePos = barBasicPos;
			
			flagItem.transform.position = new Vector3(timeBar.bounds.center.x, timeBar.bounds.max.y, flagItem.transform.position.z);
		} else {
			barWidth = timeBar.bounds.max.x - timeBar.bounds.min.x;
			barBasicPos = timeBar.bounds.max.x;
			barMovePos = barBasicPos;
			
			flagItem.transform.position = new Vector3(timeBar.bounds.max.x, timeBar.bounds.center.y, flagItem.transform.position.z);
		}
		
		// Only gameTotalTime counts down; playTime stays fixed because it sets the bar's rate.
		gameTotalTime = playTime;
		
		if(bAutoStart) {
			ActionStart();
		}
	}
	
	void Update () {
		if(!bTimerStart) {
			return;
		}
		
		gameTotalTime -= Time.deltaTime;
		// At most one mark fires per frame. With playTime 30 and marks {20, 10, 5}, the flag fires
		// at 20, 10 and 5 seconds left, and at 5 SetColor is also sent.
		if(stepIndex < timeStep.Length && gameTotalTime < timeStep[stepIndex]) {
			if(stepIndex == timeStep.Length-1) {
				timebarStateController.SendMessage("SetColor", SendMessageOptions.DontRequireReceiver);
			}
			flagItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			stepIndex++;
		}
		
		if(gameTotalTime < 0) {
			ActionStop();
			
			controller.SendMessage("GameEnd", SendMessageOptions.DontRequireReceiver);
			return;
		}
		
		// Covers the whole length over playTime. A 4-unit bar with playTime 40 moves 0.1 units per
		// second.
		barMovePos -= barWidth * Time.deltaTime/playTime;
		if(bVerticalMode) {
			// Only the first point of the line moves, so the bar shrinks toward the other end.
			timeBar.SetPosition(0, new Vector3(timeBar.bounds.center.x, barMovePos, timeBar.bounds.center.z) );
			flagItem.transform.position = new Vector3(timeBar.bounds.center.x, barMovePos, flagItem.transform.position.z);
		} else {
			timeBar.SetPosition(0, new Vector3(barMovePos, timeBar.bounds.center.y, timeBar.bounds.center.z) );
			flagItem.transform.position = new Vector3(barMovePos, timeBar.bounds.center.y, flagItem.transform.position.z);
		}
	}
	
	void ActionStart() {
		bTimerStart = true;
		flagItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void ActionStop() {
		bTimerStart = false;
		timebarStateController.SendMessage("ActionStop", SendMessageOptions.DontRequireReceiver);
	}
}
