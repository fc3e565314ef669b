/*
 * Drives a group of actors (the children of targetObject) through three phases: moving in, talking
 * and moving out. Each phase sets a loop action on the ActorChar found on the first child of every
 * group member. The move-in tweens the group to startMovePoint and can rotate it. The move-out
 * offsets it from that point along one axis. The in and out sounds can loop until the matching
 * tween completes.
 */
using UnityEngine;

public class MoveAction_231_c1 : MonoBehaviour {

	public GameObject targetObject;
	[HideInInspector]
	public bool isStartLoop = true;
	[HideInInspector]
	public Vector3 moveAngle = Vector3.zero;
	public Transform startMovePoint = null;
	public GameObject targetTalkObject = null;
	public int startLoopAction;
	public int talkLoopAction;
	public int endLoopAction;
	public bool isEndOrgAngle;

	/// <summary>
	/// A value of -1 means every member talks; any other value names one child index.
	/// </summary>
	[HideInInspector]
	public int talkCharIndex = -1;
	private Vector3 orgAngle = Vector3.zero;

	/// <summary>
	/// Accepted values are "x", "y", "z" and "a" (all three axes). Any other value gives no
	/// rotation.
	/// </summary>
	public string startRotationAxis;
	public string endMoveAxis;
	public float endMoveValue = 0f;

	public AudioSource sndIn;
	public bool isLoopInSound;
	public AudioSource sndOut;
	public bool isLoopOutSound;

	private bool isPlaySound = false;
	private GameController_231_c1 GameController = null;

	void Awake()
	{
		// GameController stays null when no object named GameController exists.
		if(GameObject.Find ("GameController") != null){
			GameController = GameObject.Find ("GameController").GetComponent<GameController_231_c1>();
		}
	}

	// Use this for initialization
	void Start () {
		// Kept so MoveActionEnd can restore the starting rotation when isEndOrgAngle is set.
		orgAngle = targetObject.transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void MoveActionStart(){
		GameController.MoveNpc ();
		for(int i=0; i<targetObject.transform.childCount; i++)
		{
			// Each child of targetObject must itself have a child carrying an ActorChar.
			targetObject.transform.GetChild(i).transform.GetChild(0).GetComponent<ActorChar>().LoopAction(startLoopAction, false);
		}
		// When isStartLoop is true there is no callback, so startLoopAction and a looping sndIn
		// continue after arrival. When it is false, OnCompleteMoveIn switches the members to
		// action 0 and stops a looping sndIn.
		if(isStartLoop){
			iTween.MoveTo(targetObject, iTween.Hash("position", startMovePoint.position, "time", 1.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutCubic));
		}else{
			iTween.MoveTo(targetObject, iTween.Hash("position", startMovePoint.position, "time", 1.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutCubic,
			                                           "oncomplete", "OnCompleteMoveIn", "oncompletetarget", this.gameObject));
		}
		if(startRotationAxis != string.Empty){
			switch(startRotationAxis){
			case "x":
				iTween.RotateTo(targetObject, iTween.Hash("x", moveAngle.x, "time", 1.0f, "easetype", iTween.EaseType.easeOutCubic));
				break;
			case "y":
				iTween.RotateTo(targetObject, iTween.Hash("y", moveAngle.y, "time", 1.0f, "easetype", iTween.EaseType.easeOutCubic));
				break;
			case "z":
				iTween.RotateTo(targetObject, iTween.Hash("z", moveAngle.z, "time", 1.0f, "easetype", iTween.EaseType.easeOutCubic));
				break;
			case "a":
				iTween.RotateTo(targetObject, iTween.Hash("rotation", moveAngle, "time", 1.0f, "easetype", iTween.EaseType.easeOutCubic));
				break;
			}
		}
		if(sndIn != null){
			sndIn.loop = isLoopInSound;
			sndIn.Play();
		}
	}

	private void OnCompleteMoveIn(){
		for(int i=0; i<targetObject.transform.childCount; i++)
		{
			targetObject.transform.GetChild(i).transform.GetChild(0).GetComponent<ActorChar>().LoopAction(0, false);
		}
		if(sndIn != null && isLoopInSound == true){
			sndIn.loop = false;
			sndIn.Stop();
		}
	}

	private void MoveActionTalk(){
		if(talkCharIndex < 0)
		{
			for(int i=0; i<targetObject.transform.childCount; i++)
			{
				targetObject.transform.GetChild(i).transform.GetChild(0).GetComponent<ActorChar>().Stop();
				targetObject.transform.GetChild(i).transform.GetChild(0).GetComponent<ActorChar>().LoopAction(talkLoopAction, false);
			}
		}
		else	
		{
			targetObject.transform.GetChild(talkCharIndex).transform.GetChild(0).GetComponent<ActorChar>().Stop();
			targetObject.transform.GetChild(talkCharIndex).transform.GetChild(0).GetComponent<ActorChar>().LoopAction(talkLoopAction, false);
		}
	}

	private void MoveActionEnd()
	{
		for(int i=0; i<targetObject.transform.childCount; i++)
		{
			targetObject.transform.GetChild(i).transform.GetChild(0).GetComponent<ActorChar>().LoopAction(endLoopAction, false);
		}
		// With an empty or unknown axis there is no move, so OnCompleteMoveOut never runs and a
		// looping sndOut keeps playing.
		if(endMoveAxis != string.Empty){
			switch(endMoveAxis){
			case "x":
				// The target is taken from startMovePoint, not from the current position. For
				// example, x 3 with endMoveValue 10 moves the group to x 13 over 2 s.
				iTween.MoveTo(targetObject, iTween.Hash("x", startMovePoint.position.x+endMoveValue, "time", 2.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutCubic,
			                                           "oncomplete", "OnCompleteMoveOut", "oncompletetarget", this.gameObject));
				break;
			case "y":
				iTween.MoveTo(targetObject, iTween.Hash("y", startMovePoint.position.y+endMoveValue, "time", 2.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutCubic,
				                                           "oncomplete", "OnCompleteMoveOut", "oncompletetarget", this.gameObject));
				break;
			case "z":
				iTween.MoveTo(targetObject, iTween.Hash("z", startMovePoint.position.z+endMoveValue, "time", 2.0f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutCubic,
				                                           "oncomplete", "OnCompleteMoveOut", "oncompletetarget", this.gameObject));
				break;
			}
		}
		if(isEndOrgAngle){
			iTween.RotateTo(targetObject, iTween.Hash("rotation", orgAngle, "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
		}
		if(sndOut != null){
			sndOut.loop = isLoopOutSound;
			sndOut.Play();
		}
	}
	private void OnCompleteMoveOut(){
		if(sndOut != null && isLoopOutSound == true){
			sndOut.loop = false;
			sndOut.Stop();
		}
	}
}
