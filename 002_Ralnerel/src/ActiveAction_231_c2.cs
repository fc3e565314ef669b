/*
 * Moves the actor to a target point in a two-leg hop and then either turns it back to its first
 * facing or, in event-back mode, plays an event action, sinks it, shows the water effect and later
 * hops it back to where it started. iTween oncomplete callbacks and coroutines chain each step to
 * the next. The state they share is posPrev, rotationOrg, posMove and posMoveUp, all set in
 * ActiveActionStart. The GameController's FailActionStart and FailActionEnd calls frame the
 * sinking sequence.
 */
using UnityEngine;
using System.Collections;

public class ActiveAction_231_c2 : MonoBehaviour {

	public int ActionIndex = 1;
	public int EventActionIndex = -1; 
	public int idleIndex;

	public Vector3 targetPointGap = Vector3.zero;
	public float moveTime = 1.0f;
	public float delayTime = 0f;

	public AudioSource sndWalkWater;
	public GameObject effWaterFall;

	private bool isActiveEvent = false;
	private bool isEventBack = false;
	private Vector3 posMove = Vector3.zero;
	private Vector3 posMoveUp = Vector3.zero;
	private Vector3 posPrev = Vector3.zero;
	/// <summary>
	/// The apex of each hop is raised by JUMP_Y and shifted by JUMP_X on x: minus on the way out,
	/// plus on the way back.
	/// </summary>
	private float JUMP_Y = 1.5f;
	private float JUMP_X = 1.3f;
	private Quaternion rotationOrg;
	public float eventTime = 2f;
	public float fallDownY = 1f;

	private int idleJumpCount = 0;

	// Use this for initialization
	void Start () {
		isActiveEvent = false;
		isEventBack = false;
	}
	
	// Update is called once per frame
	void Update () {

		// The flag is cleared before OnEventMoveEnd is called, so the walk back starts only once
		// per event.
		if(isActiveEvent && GetComponent<ActorChar>().isIdle){
			isActiveEvent = false;
			OnEventMoveEnd();
		}
	}

	/// <summary>
	/// posPrev and rotationOrg are taken before anything moves, because the return hop and
	/// TheEndEvent go back to them. For example, targetPoint (5,0,0) with a zero gap gives posMove
	/// (5,0,0) and apex posMoveUp (3.7,1.5,0).
	/// </summary>
	public void ActiveActionStart(float delay, Vector3 targetPoint, bool isBack){
		posPrev = this.gameObject.transform.position;
		rotationOrg = transform.rotation;
		posMove = targetPoint + targetPointGap;
		posMoveUp = posMove;
		posMoveUp.y += JUMP_Y;
		posMoveUp.x -= JUMP_X;
		isEventBack = isBack;
		StartCoroutine(ActionStart(delay));
	}
	/// <summary>
	/// The second tween is delayed by the first one's length, so the legs run back to back. With
	/// moveTime 1 the actor reaches the apex at 0.5 s and lands at 1 s. Only the landing leg has a
	/// callback.
	/// </summary>
	private IEnumerator ActionStart(float delay){
		yield return new WaitForSeconds(delay);
		Vector3 dir = posMove - transform.position;
		dir = dir.normalized;
		transform.rotation = Quaternion.LookRotation(dir);
		GetComponent<ActorChar>().Action(ActionIndex, false, null);	
		iTween.MoveTo(this.gameObject, iTween.Hash("position", posMoveUp, "time", moveTime/2, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutCubic));
		iTween.MoveTo(this.gameObject, iTween.Hash("position", posMove, "time", moveTime/2, "delay", moveTime/2, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutCubic, 
		                                           "oncomplete", "OnCompleteMove", "oncompletetarget", this.gameObject));
	}
	private void OnCompleteMove(){
		if(sndWalkWater != null){
			sndWalkWater.Play();
		}
		// The event branch needs both a non-negative EventActionIndex and isBack. Otherwise only
		// the facing is restored.
		if(EventActionIndex >= 0 && isEventBack)
		{
			GetComponent<ActorChar>().Action(EventActionIndex, false, null);	
			// Both coroutines start together, so the sinking begins 0.1 s after landing and the
			// return begins eventTime seconds after landing.
			StartCoroutine(ActiveEventMoving(0.1f));
			StartCoroutine(ActiveEventMoveEnd(eventTime));
		}
		else
		{
			transform.rotation = rotationOrg;
		}
	}
	private void OnEventMoveEnd()
	{
		GetComponent<ActorChar>().Action(ActionIndex, false, null);
		iTween.RotateTo(this.gameObject, iTween.Hash("y", transform.eulerAngles.y+180, "time", 0.2f, "easetype", iTween.EaseType.easeOutCubic));	
		// The 0.2 s delay lets the half-turn finish before the actor walks back to posPrev.
		iTween.MoveTo(this.gameObject, iTween.Hash("position", posPrev, "time", moveTime, "delay", 0.2f, "easetype", iTween.EaseType.easeOutCubic, 
		                                           "oncomplete", "OnCompleteEventMoveEnd", "oncompletetarget", this.gameObject));
		// 소리
		GameObject.Find("GameController").GetComponent<GameController_231_c2>().sndJump.PlayDelayed(0);
		GameObject.Find("GameController").GetComponent<GameController_231_c2>().FailActionStart (1.2f);
	}
	private IEnumerator ActiveEventMoving(float delay){
		yield return new WaitForSeconds(delay);
		if(effWaterFall != null)
		{
			effWaterFall.SetActive(true);
		}
		// The sink is relative to the current height, so it lowers the actor by fallDownY from
		// wherever it landed.
		iTween.MoveTo(this.gameObject, iTween.Hash("y", transform.position.y-fallDownY, "time", 0.2f, "easetype", iTween.EaseType.easeOutCubic));	
		GameObject.Find("GameController").GetComponent<GameController_231_c2>().FailActionStart (0f);
	}
	private IEnumerator ActiveEventMoveEnd(float delay){
		yield return new WaitForSeconds(delay);
		if(effWaterFall != null)
		{
			effWaterFall.SetActive(false);
		}
		// The actor turns around first. Its jump action starts 0.3 s later, and both return legs
		// are offset by the 0.2 s turn. The jump sound is delayed by the same 0.2 s.
		iTween.RotateTo(this.gameObject, iTween.Hash("y", transform.eulerAngles.y+180, "time", 0.2f, "easetype", iTween.EaseType.easeOutCubic));	

		StartCoroutine(ActiveJumpAction(0.3f));
		Vector3 posPrevUp = posPrev;
		posPrevUp.y += JUMP_Y;
		posPrevUp.x += JUMP_X;
		iTween.MoveTo(this.gameObject, iTween.Hash("position", posPrevUp, "time", moveTime/2, "delay", 0.2f, "easetype", iTween.EaseType.easeOutCubic));
		iTween.MoveTo(this.gameObject, iTween.Hash("position", posPrev, "time", moveTime/2, "delay", 0.2f+moveTime/2, "easetype", iTween.EaseType.easeOutCubic, 
		                                           "oncomplete", "OnCompleteEventMoveEnd", "oncompletetarget", this.gameObject));
		// 소리
		GameObject.Find("GameController").GetComponent<GameController_231_c2>().sndJump.PlayDelayed(0.2f);
	}
	private IEnumerator ActiveJumpAction(float delay){
		yield return new WaitForSeconds(delay);
		GetComponent<ActorChar>().Action(ActionIndex, false, null);
	}
	private void OnCompleteEventMoveEnd(){
		if(sndWalkWater != null){
			sndWalkWater.Play();
		}
		iTween.RotateTo(this.gameObject, iTween.Hash("y", gameObject.transform.eulerAngles.y-180, "time", 0.1f, "looptype", iTween.LoopType.none, "easetype", iTween.EaseType.easeOutCubic, 
		                                              "oncomplete", "TheEndEvent", "oncompletetarget", this.gameObject));	
		// FailActionEnd runs as soon as the actor lands, without waiting for the 0.1 s turn.
		// TheEndEvent then snaps the facing to rotationOrg.
		GameObject.Find("GameController").GetComponent<GameController_231_c2>().FailActionEnd ();
	}
	private void TheEndEvent(){
		transform.rotation = rotationOrg;
	}
}
