/*
 * Moves a ship with a NavMeshAgent toward a tapped object tagged "UFO", or toward a transform
 * given to GoPosition. There is no animator: FixedUpdate turns the ship toward its own
 * displacement while it moves. A tap starts the water sound loop, and arrival stops it, destroys
 * the marker and turns toward the target. When that turn ends, PlayGrab reports the object to the
 * game manager. Taps need NavigationOn to have been called and user input to be enabled.
 */
using UnityEngine;

public class EP221_C2_AgentShip: MonoBehaviour {
	
	public GameObject controller_Game;
	public GameObject particle;
	public AudioSource soundParticle;
	
	protected NavMeshAgent agent;
	protected Object particleClone;
	
	protected bool acting;
	
	private bool bHasDestination;
	private ItemInfo itemInfo;
	private bool bNavigationOn;
	private GameObject HitObj;
	
	private bool bUserInput = true;
	
	public Vector3		LookDirection;
	/// <summary>
	/// Set true each frame while the agent is moving and false once it arrives, and it gates the
	/// facing logic in FixedUpdate.
	/// </summary>
	public bool			isLookAtMoveDirection;
	private Vector3		lastPos;
	public EP221_C2_CutSceneManager CutSceneManager;
	
	void Start () 
	{
		agent = GetComponent<NavMeshAgent>();
        agent.updateRotation = false;
		particleClone = null;
	}

	
	protected void SetDestination()
	{			
		if(bNavigationOn == false)
			return;
		
		Ray  ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		if(Physics.Raycast(ray, out hit))
		{
			if(Time.timeScale == 0f)
				return;
			if (particleClone != null)
			{
				Destroy(particleClone);
				particleClone = null;
			}
				
			if (hit.transform.tag == "UFO")
			{
				controller_Game.GetComponent<EP221_C2_GameManager>().SetTouchEnable(false);
				NavigationOff();
				
				Vector3 pos = hit.transform.position;
				pos.y += 0.7f;
				pos.z -= 0.2f;
				Quaternion q = Quaternion.identity;
				particleClone = Instantiate(particle, pos, q);
				
				// The marker and destination use the same offsets as the tap handling for the
				// walking character.
				agent.destination = hit.transform.position;
				bHasDestination = false;

				soundParticle.Play();
				HitObj = hit.transform.gameObject;
				
				// Stopped on arrival, where SetupAgentLocomotion calls PlayWaterLoop(false).
				CutSceneManager.PlayWaterLoop(true);
			}
		}
	}
	
	/// <summary>
	/// Sends the ship to desTrans without checking the navigation or input flags and without
	/// starting the water loop. Arrival still stops the loop and calls PlayGrab with this
	/// transform's object.
	/// </summary>
	public void GoPosition(Transform desTrans){
		
		Vector3 pos = desTrans.position;
		// The marker here is offset only 0.2 up and 0.1 toward -z.
		pos.y += 0.2f;
		pos.z -= 0.1f;
		Quaternion q = new Quaternion(0f, 0f, 0f, 0f);
		particleClone = Instantiate(particle, pos, q);
		
		agent.destination = desTrans.position;
		bHasDestination = false;
		
		soundParticle.Play();
		HitObj = desTrans.gameObject;
	}
	
	
    protected void SetupAgentLocomotion()
    {
		
		if (AgentDone() )
		{
			
			// lastPos is kept current while stopped, so the first facing step after moving again
			// sees only the new displacement.
			lastPos = transform.position;
			isLookAtMoveDirection = false;
			
			if (particleClone != null)
	        {
		        Destroy(particleClone);
				particleClone = null;
				LookTarget();
				
				CutSceneManager.PlayWaterLoop(false);
	    	}
		}
		else
		{
			float speed = agent.desiredVelocity.magnitude;
			
			Vector3 velocity = Quaternion.Inverse(transform.rotation) * agent.desiredVelocity;
			float angle = Mathf.Atan2(velocity.x, velocity.z) * 180.0f / 3.14159f;

			// Turning is left to LookAtMoveDirectionCheck, and the speed and angle above are not
			// passed on.
			isLookAtMoveDirection = true;
		}
    }
		
	
	void OnAnimatorMove()
	{
		
	}
	

	protected bool AgentDone()
    {
        return !agent.pathPending && AgentStopping();
    }

	
	protected bool AgentStopping()
	{
		return agent.remainingDistance <= agent.stoppingDistance;
	}
	
	void Update () 
	{
		if ( Input.GetMouseButtonDown(0) && bUserInput )
			SetDestination();		
		
		SetupAgentLocomotion();
	}

	public void Disable_UserInput()
	{
		bUserInput = false;
	}
	
	public void Enable_UserInput()
	{
		bUserInput = true;
	}

	private void LookTarget()
	{	
		iTween.LookTo( gameObject, iTween.Hash( "looktarget", HitObj.transform.position, "time", 0.5f, "oncomplete", "PlayGrab"));
    }
	
	public void PlayGrab()
	{
		this.acting = true;
		this.controller_Game.GetComponent<EP221_C2_GameManager>().FindTouchDuck( HitObj );
	}
	
	public void NavigationOn()
	{
		bNavigationOn = true;
	}
	
	public void NavigationOff()
	{
		bNavigationOn = false;	
	}
	
	void FixedUpdate(){
		LookAtMoveDirectionCheck();
	}
	
	private void LookAtMoveDirectionCheck()
	{
		if(isLookAtMoveDirection == false)
			return;
		// Faces the displacement since the last physics step, so a move from (0,0,0) to (0,0,1)
		// faces +z. A zero displacement leaves the heading unchanged.
		if(transform.position - lastPos != Vector3.zero)
			transform.rotation = Quaternion.LookRotation( transform.position - lastPos,transform.up );
		lastPos = transform.position;
	}
}
