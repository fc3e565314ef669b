using UnityEngine;

[RequireComponent(typeof(NavMeshAgent))]
[RequireComponent(typeof(Animator))]
public class Eps203C3_AgentPritevio: MonoBehaviour
{
    public GameObject controller_Game;				// 아이템들에 얼음 타일을 덮기 위한 블록을 조작하기 위해 컨트롤러 참조

    public GameObject particle;                     // 터치 기능을 설정 해 주는 터치 이펙트
    public AudioSource soundParticle;               // 클릭 시 소리를 실행하기 위한 오디오 소스

    protected NavMeshAgent agent;			        // agent가 공통지점을 돌아	다니기 위한 NavMeshAgent 컴포넌트
    protected Animator animator;				    // 등장후 기다리는 동작을 하기 위한 Animator 컴포넌트
    protected Locomotion locomotion;			    // script for running in place animation

    protected Object particleClone;                 // 클릭 시 몬스터에 생성될 터치 이펙트

    private bool bNavigationOn = true;			    // navigation 기능을 온오프 할 때 사용하는 변수
    protected bool acting = false;                  // 이동 시 네비게이션의 또 다른 반응을 방지하기 위한 변수
    private bool bUserInput = true;			        // 입력할 수 있는지 없는지를 나타내는 변수

    private bool bHasDestination = false;		    // 목적지가 있는지를 나타내는 변수
    private ItemInfo itemInfo;			            // index 배열에 소속되는 객체 ItemInfo

    void Start()
    {
        // 컴포넌트 pickup
        agent = GetComponent<NavMeshAgent>();
        // Rotation comes from root motion in OnAnimatorMove, so the agent must not also turn the
        // transform.
        agent.updateRotation = false;			    // 공용지점간의 이동 시 방향 전환을 off

        animator = GetComponent<Animator>();
        locomotion = new Locomotion(animator);      // 이동 제어 컴포넌트 pickup

        particleClone = null;
    }

    // 현재 마우스의 위치를 감지하는 함수
    protected void SetDestination()
    {
        // While navigation is off, taps neither move the character nor spawn a touch effect.
        if (!bNavigationOn)
            return;

        // 터치 포인트의 좌표를 pickup
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();

        // 터치를 한 곳에 물체가 존재 하는 지 확인
        if (Physics.Raycast(ray, out hit) && hit.transform.tag == "CollisionBox")
        {
            // A paused game (timeScale 0) ignores taps that hit a CollisionBox, so no effect or
            // destination is set.
            if (Time.timeScale == 0)
                return;

            // 생성된 particle destory
            if (particleClone != null)
            {
                // Only one touch effect exists at a time; a new tap removes the previous one
                // first.
                Destroy(particleClone);
                particleClone = null;
            }

            Vector3 particlePos = hit.transform.position;	// Particle 생성될 기준 벡터 pickup
            // The effect is raised and pulled toward the camera by a per-object offset so it sits
            // on the visible part of the tapped object, e.g. 1.3 up and 0.5 back for "acorntree".
            if(hit.transform.name == "acorntree")
            {
                particlePos.y += 1.3f;
                particlePos.z -= 0.5f;
            }
            else if (hit.transform.name == "Benny")
            {
                particlePos.y += 0.65f;
                particlePos.z -= 0.1f;
            }
            else if (hit.transform.name == "CheckItem02_musicbox" || hit.transform.name == "CheckItem03_firetruck" || hit.transform.name == "InteractionItem01_balloon")
            {
                particlePos.y += 0.5f;
                particlePos.z -= 0.1f;
            }
            else if (hit.transform.name == "CheckItem01_guitar")
            {
                particlePos.y += 0.1f;
                particlePos.z -= 0.3f;
            }
            else
            {
                particlePos.y += 0.2f;
                particlePos.z -= 0.1f;
            }

            // The effect is spawned with the identity rotation.
            Quaternion particleRot = Quaternion.identity;

            particleClone = Instantiate(particle, particlePos, particleRot);// 터치 이펙트를 추가 해 주는 코드

            itemInfo = hit.transform.gameObject.GetComponent<ItemInfo>();

            // An ItemInfo with a pos_Destination sends the character to that point instead of the
            // raw hit point, so it stops beside the object rather than inside its collider.
            if(itemInfo != null && itemInfo.pos_Destination != null)
            {
                bHasDestination = true;

            }

            // 해당 위치의 목적지가 있는지 확인하는 부분
            if (bHasDestination)
            {
                agent.destination = itemInfo.pos_Destination.position;
                // The flag is cleared at once so the next tap on a plain object falls back to the
                // hit point.
                bHasDestination = false;
            }
            else
            {
                // 해당 위치로 이동 해 주는 코드
                agent.destination = hit.point;
            }

            soundParticle.Play();
        }
    }

    // 실질 캐릭터를 움직여 주는 스크립트
    protected void SetupAgentLocomotion()
    {
        // Arrival removes the touch effect, and only then tells the controller to retarget the
        // camera, so the camera message is sent once per tap.
        if (AgentDone())
        {
            // 해당 위치까지 도달했다면 정지
            locomotion.Do(0, 0);

            // 생성된 particle destory
            if (particleClone != null)
            {
                Destroy(particleClone);
                particleClone = null;
                controller_Game.SendMessage("SetTargetCamera", SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            float speed = agent.desiredVelocity.magnitude;
            // The desired velocity is turned into the character's local space, so the angle is
            // relative to where it is facing; 0 is straight ahead.
            Vector3 velocity = Quaternion.Inverse(transform.rotation) * agent.desiredVelocity;
            // Radians to degrees using 3.14159 in place of Mathf.PI.
            float angle = Mathf.Atan2(velocity.x, velocity.z) * 180.0f / 3.14159f;

            // 해당 위치까지 도달하지 못했다면 이동
            locomotion.Do(speed, angle);
        }
    }

    // 애니메이션이 작동할 시 캐릭터를 이동 시켜 주기 위한 코드
    void OnAnimatorMove()
    {
        // Skipped on a zero-delta frame (e.g. while paused) to avoid dividing by zero.
        if (Time.deltaTime > 0)
        {
            // The agent's velocity follows the animation's movement, so the animation drives speed
            // and the agent only steers.
            agent.velocity = animator.deltaPosition / Time.deltaTime;
            transform.rotation = animator.rootRotation;
        }
    }

    protected bool AgentDone()
    {
        // A path that is still being computed reports a remaining distance that cannot be trusted,
        // so it never counts as arrived.
        return !agent.pathPending && AgentStopping();
    }

    protected bool AgentStopping()
    {
        return agent.remainingDistance <= agent.stoppingDistance;
    }

    // Update is called once per frame
    void Update()
    {
        // 사용자로부터 입력이 들어 왔는지 감지 해 주는 코드
        if (Input.GetButtonDown("Fire1") && bUserInput)
            SetDestination();

        SetupAgentLocomotion();

        // if idle? action = false;
        if (acting)
        {
            if (animator.GetCurrentAnimatorStateInfo(0).IsTag("action"))
            {
                if (animator.GetBool("Grab"))
                {
                    animator.SetBool("Grab", false);
                }
            }

            else
            {
                if (!animator.GetBool("Grab"))     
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

    /// <summary>
    /// Sets acting first so Update starts watching for the "action" state that the Grab flag leads
    /// into.
    /// </summary>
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
