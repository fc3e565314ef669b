/*
 * Moves a NavMeshAgent toward target each frame until it is stopped, and marks it pickable while
 * it is inside a trigger named "EnableArea" by tagging it "TouchAble", showing ImpactArrow and
 * playing a sound. TouchStop halts the agent, turns it, flies ActionCam to ZoomPos and then calls
 * gameController.StartQuiz. ResumeAction restarts movement with a 0.3-second pause in arrival
 * checks. When the agent gets within its stopping distance, Update reports RoamingOrderVal and
 * RoamingIndex to roamingSystem.EndMoving and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class ColliderChecker_e209w2g2 : MonoBehaviour {
	public bool stop;
	public GameObject Action_Stop;
	public GameObject Action_Run;

	private Vector3 originRotate;
	public Transform ZoomPos;
	public GameObject ActionCam;

	public Transform target;
	
	
	private NavMeshAgent agent;
	
	private bool isMove = true;
	
	/// <summary>
	/// Starts true and only delayCheck clears it, so SetupAgentLocomotion cannot report arrival
	/// until ResumeAction has run and 0.3 seconds have passed.
	/// </summary>
	private bool isStartDealy=true;
	
	public int RoamingOrderVal;
	public int RoamingIndex;
	
	public RoamingSystem_e209w2 roamingSystem;
	public GameController_e209w2g2 gameController;

	public GameObject ImpactArrow;
	

	public AudioSource Snd_Enter;
	public AudioSource Snd_Appear;
	
	private bool end;
	
	// Use this for initialization
	void Start ()
	{
		originRotate = this.transform.eulerAngles;
		agent = this.transform.GetComponent<NavMeshAgent>();
		// The touch raycasts in the controllers accept only objects tagged "TouchAble", so this
		// object cannot be picked until it enters the trigger area.
		this.gameObject.tag = "Untagged";
	}

	void OnTriggerEnter(Collider coll)
	{
		if (coll.name.Equals ("EnableArea")) {
			this.gameObject.tag = "TouchAble";
			ImpactArrow.SetActive(true);
			Snd_Enter.Play();
		}
	}

	void OnTriggerExit(Collider coll)
	{
		if (coll.name.Equals ("EnableArea")) {
			this.gameObject.tag = "Untagged";
			ImpactArrow.SetActive(false);
		}
	}

	public void StopAction()
	{
		// In Unity's obstacle avoidance a priority of 0 is the most important, so other agents
		// steer around the stopped one; ResumeAction puts it back to 50.
		agent.avoidancePriority = 0;
		agent.Stop ();
		stop = true;
		Action_Stop.SetActive(true);
	}

	public void TouchStop()
	{
		ImpactArrow.SetActive(false);
		StartCoroutine("Stop_Scheduler");
	}

	IEnumerator Stop_Scheduler()
	{
		StopAction ();
		iTween.RotateTo(gameObject, iTween.Hash("y", 180, "time", 0.3f, "easetype", iTween.EaseType.easeInQuad));
		
		yield return new WaitForSeconds (0.5f);
		Snd_Appear.Play();
		iTween.MoveTo(ActionCam, iTween.Hash("position", ZoomPos, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCubic));
		iTween.RotateTo(ActionCam, iTween.Hash("rotation", ZoomPos, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCubic));
		// Waits past the 0.5-second camera tweens before the sideways shift, so StartQuiz runs
		// about 1.8 seconds (0.5 + 0.8 + 0.5) after the stop.
		yield return new WaitForSeconds(0.8f);
		
		iTween.MoveBy(ActionCam, iTween.Hash("x", -0.4f, "time", 0.5f, "easetype", iTween.EaseType.easeInOutCubic, "isLocal", true));
		yield return new WaitForSeconds(0.5f);

		gameController.StartQuiz ();
	}
	
	public void ResumeAction()
	{	
		end = false;
		Action_Run.SetActive(true);
		StartCoroutine("delayCheck");
		stop = false;
		agent.avoidancePriority = 50;
	}
	
	IEnumerator delayCheck()
	{
		isStartDealy = true;
		yield return new WaitForSeconds(0.3f);
		isStartDealy = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (target && !stop) {
			SetupAgentLocomotion();
			agent.SetDestination(target.position);
		}
		
		// Runs once per arrival, because isMove is set back to true and the object is deactivated
		// right after reporting to the roaming system.
		if (!isMove && !end) {
			roamingSystem.EndMoving(RoamingOrderVal, RoamingIndex);
			Action_Stop.SetActive(true);
			isMove = true;
			
			this.collider.enabled = true;
			this.gameObject.SetActive(false);
		}
	}
	
	protected bool AgentDone()
	{
		return !agent.pathPending && AgentStopping ();
	}
	
	protected bool AgentStopping()
	{
		// Example: a remainingDistance of 0.4 with a stoppingDistance of 0.5 counts as arrived.
		return agent.remainingDistance <= agent.stoppingDistance;
	}
	
	protected void SetupAgentLocomotion()
	{
		if (isStartDealy) {
			return;
		}
	
		if (AgentStopping ()) {
			isMove = false;
		}else {
			isMove = true;
		}
	}
}
