/*
 * Walks an animated character with a NavMeshAgent toward a tapped object tagged "UFO". Locomotion
 * drives the Animator, and root motion feeds the agent's velocity. A tap while navigation and user
 * input are on disables game touch, turns navigation off, drops a particle marker and sets the
 * destination. On arrival the marker is destroyed and the character turns to the target. When the
 * turn ends, PlayGrab sets "Grab" and reports the object to the game manager. bNavigationOn starts
 * false, so NavigationOn must be called before taps do anything.
 */
using UnityEngine;

public class EP221_C2_AgentDLA: MonoBehaviour {
	
	public GameObject controller_Game;
	public GameObject particle;
	public AudioSource soundParticle;
	
	protected NavMeshAgent agent;
	protected Animator animator;
	protected Locomotion locomotion;
	protected Object particleClone;
	
	protected bool acting;
	
	private bool bHasDestination;
	private ItemInfo itemInfo;
	private bool bNavigationOn;
	private GameObject HitObj;
	
	private bool	bUserInput	=	true;
	
	void Start () 
	{
		agent = GetComponent<NavMeshAgent>();
        // The agent does not turn the character: rotation comes from the animator's root rotation
        // in OnAnimatorMove.
        agent.updateRotation = false;
		animator = GetComponent<Animator>();
        locomotion = new Locomotion(animator);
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
			// While time is paused the tap is ignored, after the raycast has already run.
			if(Time.timeScale == 0f)
				return;
			// Any raycast hit removes the previous marker, even a hit on an object not tagged
			// "UFO".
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
				// The marker sits 0.7 units above the target and 0.2 units toward -z.
				pos.y += 0.7f;
				pos.z -= 0.2f;
				Quaternion q = Quaternion.identity;
				particleClone = Instantiate(particle, pos, q);
				
				agent.destination = hit.transform.position;
				bHasDestination = false;

				soundParticle.Play();
				HitObj = hit.transform.gameObject;
			}
		}
	}
	
	
    protected void SetupAgentLocomotion()
    {
		if (AgentDone() )
		{
			locomotion.Do(0, 0);
			
			// particleClone is set only by a "UFO" tap, so the arrival branch destroys it and
			// starts LookTarget once per tap.
			if (particleClone != null)
	        {
		        Destroy(particleClone);
				particleClone = null;
				LookTarget();
	    	}
		}
		else
		{
			float speed = agent.desiredVelocity.magnitude;
			
			// Turns the desired velocity into local space. Atan2(x, z) then gives the heading from
			// forward in degrees, so local (1,0,1) gives 45° and (-1,0,0) gives -90°.
			Vector3 velocity = Quaternion.Inverse(transform.rotation) * agent.desiredVelocity;
			float angle = Mathf.Atan2(velocity.x, velocity.z) * 180.0f / 3.14159f;

			locomotion.Do(speed, angle);
		}
    }
		
	
	void OnAnimatorMove()
	{
		if (animator != null && Time.deltaTime > 0)
		{
				
			// Root-motion displacement divided by frame time becomes the agent's velocity, so the
			// animation sets the walking speed. The deltaTime check avoids dividing by zero while
			// paused.
			agent.velocity = (animator.deltaPosition / Time.deltaTime);
			transform.rotation = animator.rootRotation;
			
		}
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
		
		if( acting == true )
		{
			// Grab is cleared once the current state carries the "action" tag, so the grab fires
			// once. acting ends after the animator leaves that state.
			if(animator.GetCurrentAnimatorStateInfo(0).IsTag( "action" ))
			{
				if( animator.GetBool("Grab") )
				{
					animator.SetBool("Grab", false);
					return;
				}
			}
			else
			{
				if( animator.GetBool("Grab") == false )
					acting = false;
			}
		}
		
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
			 
		// iTween calls PlayGrab on this object when the 0.5 s turn completes.
		iTween.LookTo( gameObject, iTween.Hash( "looktarget", HitObj.transform.position, "time", 0.5f, "oncomplete", "PlayGrab") );
	
    }

	
	public void PlayGrab()
	{
		acting = true;
		animator.SetBool("Grab", true);
		controller_Game.GetComponent<EP221_C2_GameManager>().FindTouchDuck( HitObj );
	}
	
	public void NavigationOn()
	{
		bNavigationOn = true;
	}
	
	public void NavigationOff()
	{
		bNavigationOn = false;
	}
}
