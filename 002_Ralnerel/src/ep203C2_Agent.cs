/*
 * Moves a character by click. On Fire1 it raycasts from the main camera, places a marker particle
 * at the target and sends the NavMeshAgent there, or to an item's own destination for CollisionBox
 * hits. The agent only plans the path: each frame, SetupAgentLocomotion feeds the desired speed
 * and turning angle to locomotion, and OnAnimatorMove turns the animator's root motion back into
 * agent velocity and character rotation. On arrival the marker is removed and controller_Game is
 * told to set the target camera. A repeating check sends the agent back to a return point when it
 * nears an endRoad object.
 */
using UnityEngine;
using System.Collections.Generic;

public class ep203C2_Agent : MonoBehaviour {
    public GameObject controller_Game;
    public GameObject particle;
    public AudioSource soundParticle;
    protected NavMeshAgent agent;
    protected Animator animator;
    protected Locomotion locomotion;
    protected Object particleClone;
    /// <summary>
    /// True from PlayGrab until the animator leaves the state tagged "action".
    /// </summary>
    protected bool acting;
    private bool bNavigationOn = true;
    private bool bUserInput = true;
    private bool bHasDestination;
    private ItemInfo itemInfo;
    public GameObject camController;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        // Rotation comes from root motion in OnAnimatorMove, so the agent must not turn the
        // transform itself.
        agent.updateRotation = false;
        animator = GetComponent<Animator>();
        locomotion = new Locomotion(animator);
        particleClone = null;
        // The first end-of-road check runs after 10 s and then every 5 s; after a turn-back the
        // schedule becomes 5 s, then every 3 s.
        InvokeRepeating("isEndRoad", 10.0f, 5.0f);
    }

    public bool bTouch = true;

    protected void SetDestination()
    {
        // NavigationOff blocks clicks here, while Disable_UserInput blocks them before this method
        // is called.
        if (!bNavigationOn)
        {
            return;
        }

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        hit = new RaycastHit();
        if (Physics.Raycast(ray, out hit))
        {
             // A paused game ignores the click, which leaves the old marker and destination
             // unchanged.
             if(Time.timeScale == 0)
            {
                return;
            }
            if (particleClone != null)
            {
                Destroy(particleClone);
                particleClone = null;
            }
            // Items tagged CollisionBox get a raised marker and their own stopping distance, e.g.
            // "InteractionItem11" puts the marker 1.25 up and 0.1 back in z and stops 1.6 units
            // away.
            if (hit.transform.tag == "CollisionBox")
            {
                Vector3 collider_position = hit.transform.position;
                switch (hit.transform.name)
                {
                    case "InteractionItem09":
                        collider_position.y += 0.5f;
                        agent.stoppingDistance = 1.2f;
                        break;
                    case "InteractionItem11":
                    case "InteractionItem13":
                        collider_position.y += 1.25f;
                        collider_position.z -= 0.1f;
                        agent.stoppingDistance = 1.6f;
                        break;
                    case "InteractionItem14":
                        collider_position.y += 0.2f;
                        agent.stoppingDistance = 1.5f;
                        break;
                    case "InteractionItem16":
                        collider_position.y += 0.3f;
                        agent.stoppingDistance = 1.5f;
                        break;
                    default:
                        collider_position.y += 0.2f;
                        collider_position.z -= 0.1f;
                        agent.stoppingDistance = 1.0f;
                        break;
                }

                Quaternion targetRotation = Quaternion.identity;
                particleClone = Instantiate(particle, collider_position, targetRotation);
                itemInfo = hit.transform.gameObject.GetComponent<ItemInfo>();
                // An ItemInfo with a pos_Destination makes the agent walk to that point instead of
                // the clicked one.
                if (itemInfo != null && itemInfo.pos_Destination != null)
                {
                    bHasDestination = true;
                }
            }
            else
            {
                Quaternion targetRotation = Quaternion.identity;
                particleClone = Instantiate(particle, hit.point, targetRotation);
            }

            if (bHasDestination)
            {
                agent.destination = itemInfo.pos_Destination.position;
                // Reset at once so that the next click on plain ground goes to its own hit point.
                bHasDestination = false;
            }
            else
            {
                agent.destination = hit.point;
            }

            soundParticle.Play();
        }
    }

    //Locomotion Animation
    protected void SetupAgentLocomotion()
    {
        // Done means no path is being computed and the remaining distance is within
        // stoppingDistance.
        if (AgentDone())
        {
            locomotion.Do(0, 0);

            if (particleClone != null)
            {
                Destroy(particleClone);
                particleClone = null;
                // The marker is nulled first, so SetTargetCamera is sent once per arrival;
                // DontRequireReceiver avoids an error if nothing handles it.
                controller_Game.SendMessage("SetTargetCamera", SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            float speed = agent.desiredVelocity.magnitude;
            // Desired velocity in the character's own frame; atan2(x, z) in degrees gives 0
            // straight ahead and 90 to the right, e.g. local (1,0,1) gives 45.
            Vector3 velocity = Quaternion.Inverse(transform.rotation) * agent.desiredVelocity;
            float angle = Mathf.Atan2(velocity.x, velocity.z) * 180.0f / 3.14159f;
            locomotion.Do(speed, angle);
        }
    }

    //Move Animation
    void OnAnimatorMove()
    {
        // Skips frames with zero deltaTime, as when paused, so there is no division by zero.
        if (Time.deltaTime > 0)
        {
            // Root motion per second becomes the agent velocity, so the animation drives the
            // actual movement speed.
            agent.velocity = animator.deltaPosition / Time.deltaTime;
            transform.rotation = animator.rootRotation;
        }
    }

    protected bool AgentDone()
    {
        return (!agent.pathPending && AgentStopping());
    }

    protected bool AgentStopping()
    {
        return agent.remainingDistance <= agent.stoppingDistance;
    }

    void Update()
    {
        if (Input.GetButtonDown("Fire1") && bUserInput)
        {
            SetDestination();
        }
        SetupAgentLocomotion();

        if (acting)
        {
            // Grab is cleared once the action state is entered so the animation doesn't restart;
            // acting ends after that state is left.
            if (animator.GetCurrentAnimatorStateInfo(0).IsTag("action"))
            {
                if (animator.GetBool("Grab"))
                {
                    animator.SetBool("Grab", false);
                }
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

    public GameObject[] endRoad;
    public GameObject[] returnPoint;
    private bool bEndRoad;
    private static Dictionary<string, int> blx;
	private static Dictionary<string, int> bly;
    void isEndRoad()
    {
        float distance = 0.0f;
        foreach (GameObject g in endRoad)
        {
            distance = Vector3.Distance(transform.position, g.transform.position);
            // Within 8 units of an object named endLoadNN, the agent heads to returnPoint[NN-1],
            // camController gets BootsBackClick and the check is rescheduled.
            if (distance <= 8)
            {
                switch (g.name)
                {
                    case "endLoad01":
                        Debug.Log("endLoad01");
                        // Cancelling first keeps the restart below from stacking a second
                        // repeating schedule.
                        CancelInvoke("isEndRoad");
                        agent.destination = returnPoint[0].transform.position;
                        camController.SendMessage("BootsBackClick");
                        InvokeRepeating("isEndRoad", 5.0f, 3.0f);
                        break;
                    case "endLoad02":
                        Debug.Log("endLoad02");
                        CancelInvoke("isEndRoad");
                        agent.destination = returnPoint[1].transform.position;
                        camController.SendMessage("BootsBackClick");
                        InvokeRepeating("isEndRoad", 5.0f, 3.0f);
                        break;
                    case "endLoad03":
                        Debug.Log("endLoad03");
                        CancelInvoke("isEndRoad");
                        agent.destination = returnPoint[2].transform.position;
                        camController.SendMessage("BootsBackClick");
                        InvokeRepeating("isEndRoad", 5.0f, 3.0f);
                        break;
                    case "endLoad04":
                        Debug.Log("endLoad04");
                        CancelInvoke("isEndRoad");
                        agent.destination = returnPoint[3].transform.position;
                        camController.SendMessage("BootsBackClick");
                        InvokeRepeating("isEndRoad", 5.0f, 3.0f);
                        break;
                    case "endLoad05":
                        Debug.Log("endLoad05");
                        CancelInvoke("isEndRoad");
                        agent.destination = returnPoint[4].transform.position;
                        camController.SendMessage("BootsBackClick");
                        InvokeRepeating("isEndRoad", 5.0f, 3.0f);
                        break;
                }
            }
        }
    }

    #region external condition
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
    #endregion
}
