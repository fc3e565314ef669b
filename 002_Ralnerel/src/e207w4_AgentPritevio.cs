/*
 * Moves a NavMeshAgent character to clicked points while driving its Animator through Locomotion
 * and feeding root motion back to the agent. Update routes a Fire1 press to SetDestination when
 * user input is on, then passes speed and turning angle to Locomotion each frame. A click spawns a
 * particle marker at the target and plays a sound; on arrival the marker is removed and
 * controller_Game is asked to move the camera. NavigationOn/Off and Enable/Disable_UserInput gate
 * clicks separately, and PlayGrab starts a grab animation that Update later clears.
 */
using UnityEngine;

public class e207w4_AgentPritevio : MonoBehaviour{

    public  GameObject          controller_Game;
    public GameObject particle;
	public AudioSource soundParticle;
	
	protected UnityEngine.NavMeshAgent agent;
	protected Animator animator;
	protected Locomotion locomotion;
	protected Object particleClone;
    protected bool acting;

    private bool            bHasDestination;
    private ItemInfo        itemInfo;
    private bool            bNavigationOn = true;
    private bool            bUserInput = true;

	
	// This script handles everything associated with the agent:
	
	private void Start(){
        agent = base.GetComponent<UnityEngine.NavMeshAgent>();
        // Rotation comes from root motion in OnAnimatorMove, so the agent must not turn the
        // transform itself.
        agent.updateRotation = false;

        animator = base.GetComponent<Animator>();
        locomotion = new Locomotion(animator);

        particleClone = null;
    }

	// Setting the agent's destination in response to mouse clicks:
	protected void SetDestination(){

        if(!bNavigationOn) return;

        Ray ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();

        // A miss, paused time, or a click on the character itself ends the handler before any old
        // marker is destroyed; a Player click only plays the sound.
        if (!Physics.Raycast(ray, out hit)) 		return;
        if (Time.timeScale == 0)					return;
        if (hit.transform.tag == "Player")
        {
            soundParticle.Play();
            return;
        }

        if (particleClone != null)
        {
            Destroy(particleClone);
            particleClone = null;
        }


        if (hit.transform.tag == "CollisionBox")
        {
            // The marker sits slightly above and in front of the clicked box; CheckItem02_b gets a
            // larger offset.
            Vector3 vTemp = hit.transform.position;
            if (hit.transform.gameObject.name == "CheckItem02_b")
            {
                vTemp.y += 0.3f;
                vTemp.z -= 0.3f;
            }
            else
            {
                vTemp.y += 0.2f;
                vTemp.z -= 0.1f;
            }
            Quaternion rotation = Quaternion.identity;
            particleClone = Instantiate(particle, vTemp, rotation);
            ///////////////////////  for run position     ////////////////////
            itemInfo = hit.transform.gameObject.GetComponent<ItemInfo>();
            // When the item has a destination Transform, the agent walks there instead of to the
            // hit point; bHasDestination is cleared right after use.
            if (itemInfo != null)
            {
                if (itemInfo.pos_Destination != null)
                    bHasDestination = true;
            }
        }
        else
        {
            Quaternion rotation = Quaternion.identity;
            particleClone = Instantiate(particle, hit.point, rotation);
        }


        if (bHasDestination)
        {
            agent.destination = itemInfo.pos_Destination.position;
            bHasDestination = false;
        }
        else
        {
            agent.destination = hit.point;
        }
        soundParticle.Play();
    }




	// Passing the speed and angle of the agent to the Locomotion script:
	protected void SetupAgentLocomotion(){
		if(AgentDone()){
            locomotion.Do(0, 0);

            // A marker still existing means this is the first arrival frame after a click, so
            // SetTargetCamera is sent once per trip.
            if (particleClone != null)
            {
                Destroy(particleClone);
                particleClone = null;

                // set move camera
                controller_Game.SendMessage("SetTargetCamera", SendMessageOptions.DontRequireReceiver);
            }
		}else{
			float speed = agent.desiredVelocity.magnitude;
			Vector3 velocity = Quaternion.Inverse(transform.rotation) * agent.desiredVelocity;
			// Converts desired velocity into the character's local frame and takes its heading in
			// degrees; a velocity straight to the character's right (x 1, z 0) gives 90.
			float angle = Mathf.Atan2(velocity.x, velocity.z) * 180.0f / 3.14159f;
			
			locomotion.Do(speed, angle);
		}
	}

	// Control the agent through the animator and synchronize it's position with the root motion:

	void OnAnimatorMove(){
		if(Time.deltaTime > 0){
			// Root-motion displacement over the frame becomes the agent's velocity, so the
			// animation decides how far the agent moves; the check avoids dividing by zero while
			// paused.
			agent.velocity = animator.deltaPosition / Time.deltaTime;
			transform.rotation = animator.rootRotation;
		}
	}
	
	// Systems to determine whether the agent has reached it's destination:
	
	protected bool AgentDone(){
		return !agent.pathPending && AgentStopping();
	}
	
	protected bool AgentStopping(){
		return agent.remainingDistance <= agent.stoppingDistance;
	}

    void Update()
    {
        if (Input.GetButtonDown("Fire1") && bUserInput) SetDestination();
          
        SetupAgentLocomotion();

        if (acting)
        {
            // While an action-tagged state plays, the Grab flag is cleared so it does not
            // retrigger; once that state ends with Grab off, acting ends.
            if (animator.GetCurrentAnimatorStateInfo(0).IsTag("action"))
            {      
                if (animator.GetBool("Grab"))
                    animator.SetBool("Grab", false);
            }
            else
            {
                if (animator.GetBool("Grab") == false)
                {
                    acting = false;
                }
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


    public void PlayGrab()
    {
        acting = true;
        animator.SetBool("Grab", true);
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
