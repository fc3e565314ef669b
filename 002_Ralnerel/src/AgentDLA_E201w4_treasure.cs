/*
 * Clicks move a character with a NavMeshAgent and root motion. Navigation starts off, so clicks
 * are ignored until NavigationOn is called, and there is no separate touch gate. A click that hits
 * something hides handeff and replaces the particle marker. It sends the agent to an ItemInfo's
 * pos_Destination, or else to the hit point. A "CollisionBox" hit also sends "OnDisable" to
 * timechecker. On arrival the character idles, the marker is removed and controller_Game gets
 * "SetTargetCamera" once. PlayGrab raises "Grab", which Update lowers once an "action"-tagged
 * state starts.
 */
using UnityEngine;

public class AgentDLA_E201w4_treasure : MonoBehaviour
{
    public GameObject controller_Game;
    public GameObject particle;
    public AudioSource soundParticle;
    public GameObject timechecker;
    public GameObject handeff;
    protected UnityEngine.NavMeshAgent agent;
    protected Animator animator;
    protected Locomotion locomotion;
    protected Object particleClone;
    protected bool acting;
    
    private bool bHasDestination;
    private ItemInfo itemInfo;
    private bool bNavigationOn = false; // navigation on/off

    // Use this for initialization
    void Start()
    {
        agent = GetComponent<UnityEngine.NavMeshAgent>();
        // Rotation comes from root motion in OnAnimatorMove, so the agent must not rotate the
        // transform itself.
        agent.updateRotation = false;
        animator = GetComponent<Animator>();
        locomotion = new Locomotion(animator);
        particleClone = null;
    }

    // 이동 할 위치 설정
    protected void SetDestination()
    {
        if (!bNavigationOn) {
            return;
        }

        Ray cameraRay = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit cameraRayHit;
        cameraRayHit = new RaycastHit ();

        if (Physics.Raycast(cameraRay, out cameraRayHit))
        {
            // check timeScale
            // timeScale = 0 : pause
            if (Time.timeScale == 0) {
                return;
            }
            // Hidden on every click that hits something while not paused, including ground clicks.
            handeff.SetActive (false);
            if (particleClone != null) 
            {
                Destroy (particleClone);
                particleClone = null;
            }

            if (cameraRayHit.transform.tag == "CollisionBox") 
            {
                Vector3 effectPosition = cameraRayHit.transform.position;
                // Sent only for clicked objects. SendMessage calls any method named OnDisable on
                // timechecker's components and does nothing if none exists.
                timechecker.SendMessage("OnDisable", SendMessageOptions.DontRequireReceiver);
                // The default lift is 0.85. A bush_3D at (0, 0, 4) gets its marker at (0, 1.15,
                // 3.9).
                if (cameraRayHit.transform.name == "bush_3D") {
                    effectPosition.y += 1.15f;
                    effectPosition.z -= 0.1f;
                } else if (cameraRayHit.transform.name == "Benny") {
                    effectPosition.y += 0.65f;
                    effectPosition.z -= 0.1f;
                } else if (cameraRayHit.transform.name == "CheckItem02_musicbox" || cameraRayHit.transform.name == "CheckItem03_firetruck" || cameraRayHit.transform.name == "InteractionItem01_balloon") {
                    effectPosition.y += 0.5f;
                    effectPosition.z -= 0.1f;
                } else {
                    effectPosition.y += 0.85f;
                    effectPosition.z -= 0.1f;
                }

                Quaternion effectRotation = Quaternion.identity;

                particleClone = Instantiate(particle, effectPosition, effectRotation);

                itemInfo = cameraRayHit.transform.gameObject.GetComponent<ItemInfo> ();

                // Consumed and reset in the same call, so the item destination applies only to
                // this click.
                if (itemInfo != null && itemInfo.pos_Destination != null) {
                    bHasDestination = true;
                }
            }
            else
            {
                Quaternion effectRotation = Quaternion.identity;

                // Ground clicks leave stoppingDistance at whatever the agent already has.
                particleClone = Instantiate(particle, cameraRayHit.point, effectRotation);
            }

            if (bHasDestination) {
                agent.destination = itemInfo.pos_Destination.position;
                bHasDestination = false;
            } else {
                agent.destination = cameraRayHit.point;
            }

            soundParticle.Play ();
        }
    }

    // Agent를 이용해서 이동
    protected void SetupAgentLocomotion()
    {
        if (AgentDone())						// target위치에 도달했다면
        {
            locomotion.Do(0, 0);					// idle 설정

            // A live marker marks an unreported arrival, so SetTargetCamera is sent once per
            // click.
            if (particleClone != null) {			// 만일 파티클이 있다면 삭제
                Destroy (particleClone);
                particleClone = null;

                controller_Game.SendMessage("SetTargetCamera",SendMessageOptions.DontRequireReceiver);
            }
        }
        else								// target으로 이동 중이라면
        {
            float speed = agent.desiredVelocity.magnitude;							// 현재 속력
            Vector3 velocity = Quaternion.Inverse(transform.rotation) * agent.desiredVelocity;		// 이동 direction
            // Heading in degrees relative to facing, from atan2 of the local velocity. For
            // example, local velocity (1, 0, 1) gives 45.
            float angle = Mathf.Atan2(velocity.x, velocity.z) * 180.0f / 3.14159f;	// 현재 이동 각도 구하기

            // walk anim 설정 시 방향 설정도 해줌
            locomotion.Do(speed, angle);							// walk_anim 설정(latest speed)
        }
    }

    // 상호작용 함수
    void OnAnimatorMove()
    {
        // deltaTime : 이전 업데이트 함수가 호출된 시간부터 지난 시간
        if (Time.deltaTime > 0)			
        {
            // animator의 deltaPosition -> navmeshagent.Velocity로 상호작용
            // animator의 rootRotation -> navmesh.transform.rotation로 상호작용
            agent.velocity = animator.deltaPosition / Time.deltaTime;
            this.transform.rotation = animator.rootRotation;
        }
    }

    // 이동 완료 확인 함수
    protected bool AgentDone()
    {
        // This waits for path computation, because remainingDistance is not meaningful until then.
        return !agent.pathPending && AgentStopping();
    }

    // 이동 중인지 확인하는 함수
    protected bool AgentStopping()
    {
        //  agent가 목적지까지 남은 거리와 stoppingDistance와 비교
        //  agent에서 계산된 path(경로)
        //  위 두 조건을 기준으로 boolean으로 return
        return agent.remainingDistance <= agent.stoppingDistance;
    }

    /// <summary>
    /// The click check runs before locomotion, so a new destination is used in the same frame.
    /// </summary>
    void Update()
    {
        // 좌클릭(예전 버전 left mousePoint)
        if(Input.GetButtonDown("Fire1") )
            SetDestination();

        SetupAgentLocomotion();

        // action이 끝났다고 체크해줌.
        if(acting)
        {
            // 애니메이션 경로에서 action이라는 tag 확인함.
            if (animator.GetCurrentAnimatorStateInfo(0).IsTag("action")) {
                // Grab is cleared once the action state begins, and acting clears only after the
                // animator has left the "action" states.
                if (animator.GetBool ("Grab")) {
                    animator.SetBool ("Grab", false);
                }
            } else if(!animator.GetBool("Grab"))	// action 끝난 상태면
                acting = false;
        }
    }

    // action끝남과 애니메이션 변경
    public void PlayGrab()
    {
        // acting remains true until Update sees the action finish.
        acting = true;
        animator.SetBool ("Grab",true);
    }

    // navigation on/off
    public void NavigationOn() {
        // Must be called before any click can move the character.
        bNavigationOn = true;
    }
    public void NavigationOff() {
        bNavigationOn = false;
    }
}
