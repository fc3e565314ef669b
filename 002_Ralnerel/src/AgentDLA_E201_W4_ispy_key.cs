/*
 * Moves a character to where the player clicks, using a NavMeshAgent for the path and the
 * animator's root motion for the actual movement. A click is handled only while touch is enabled
 * and navigation is on. It casts a camera ray, spawns a particle marker at the hit, and sends the
 * agent either to an ItemInfo's pos_Destination or to the hit point. Each frame
 * SetupAgentLocomotion passes the agent's speed and heading to Locomotion. On arrival the
 * character idles, turns toward hitObjPos, removes the marker and sends controller_Game
 * "SetTargetCamera". PlayGrab raises "Grab", and Update lowers it once an "action"-tagged state
 * starts.
 */
using UnityEngine;

public class AgentDLA_E201_W4_ispy_key : MonoBehaviour
{
    public GameObject controller_Game;
    public GameObject particle;
    public AudioSource soundParticle;

    protected UnityEngine.NavMeshAgent	agent;
    protected Animator					animator;
    protected Locomotion				locomotion;
    protected Object					particleClone;

    protected bool						acting;

    private bool bHasDestination;
    private ItemInfo itemInfo;
    private bool isTouchEnable;
    private Vector3 hitObjPos; // ray cast에서 return되는 태그가 CollisionBox인 객체의 현재 위치
    private bool bNavigationOn = true;	// navigation on/off

    // Use this for initialization
    void Start()
    {
        agent = GetComponent<UnityEngine.NavMeshAgent>();
        // The agent must not steer the rotation: OnAnimatorMove sets it from root motion, and
        // SetupAgentLocomotion turns the character on arrival.
        agent.updateRotation = false;
        animator = GetComponent<Animator>();
        locomotion = new Locomotion(animator);
        particleClone = null;
        // Starting at its own position makes the facing direction zero, so no turn happens before
        // the first click.
        hitObjPos = this.gameObject.transform.position;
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

            // Only one marker exists at a time; the old one is removed before a new one is placed.
            if (particleClone != null) 
            {
                Destroy (particleClone);
                particleClone = null;
            }

            if (cameraRayHit.transform.tag == "CollisionBox") 
            {
                Vector3 effectPosition = cameraRayHit.transform.position;

                // The offsets lift the marker above the clicked object and pull it toward -z. For
                // example, an acorntree at (2, 0, 3) gets its marker at (2, 1.3, 2.5).
                if (cameraRayHit.transform.name == "acorntree") {
                    effectPosition.y += 1.3f;
                    effectPosition.z -= 0.5f;
                } else if (cameraRayHit.transform.name == "Benny") {
                    effectPosition.y += 0.65f;
                    effectPosition.z -= 0.1f;
                } else if (cameraRayHit.transform.name == "CheckItem02_musicbox" || cameraRayHit.transform.name == "CheckItem03_firetruck" || cameraRayHit.transform.name == "InteractionItem01_balloon" || cameraRayHit.transform.name == "barricate") {
                    effectPosition.y += 0.5f;
                    effectPosition.z -= 0.1f;
                } else {
                    effectPosition.y += 0.2f;
                    effectPosition.z -= 0.1f;
                }

                Quaternion effectRotation = Quaternion.identity;

                particleClone = Instantiate(particle, effectPosition, effectRotation);

                itemInfo = cameraRayHit.transform.gameObject.GetComponent<ItemInfo> ();

                // The flag is read and reset below in the same call, so an item destination never
                // carries over to a later ground click.
                if (itemInfo != null && itemInfo.pos_Destination != null) {
                    bHasDestination = true;
                }

                hitObjPos = cameraRayHit.transform.gameObject.transform.position;

                // Clicked objects stop the agent 0.5 short of the target, while ground clicks use
                // 0 so the agent reaches the exact point.
                agent.stoppingDistance = 0.5f;
            }
            else
            {
                Quaternion effectRotation = Quaternion.identity;

                particleClone = Instantiate(particle, cameraRayHit.point, effectRotation);

                hitObjPos = cameraRayHit.point;

                agent.stoppingDistance = 0;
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

            // Zeroing y keeps the turn around the vertical axis. RotateTowards turns at most 5
            // radians per second, for example about 0.083 rad per frame at 60 fps.
            Vector3 dir = hitObjPos - this.gameObject.transform.position;
            dir.y = 0;
            if (dir != Vector3.zero) {
                Vector3 newDir = Vector3.RotateTowards(transform.forward, dir, Time.deltaTime * 5, 0.0f);

                transform.rotation = Quaternion.LookRotation(newDir);
            }

            // A live marker means this arrival has not been reported yet, so SetTargetCamera is
            // sent once per click.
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
            // The desired velocity is turned into local space and atan2(x, z) gives the heading in
            // degrees. Straight right of facing is 90, straight behind is 180.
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
        // remainingDistance is not valid while the path is still being computed, so a fresh
        // destination would otherwise count as already reached.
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
    /// Input is handled before locomotion, so a new destination affects the same frame's animation.
    /// </summary>
    void Update()
    {
        // 좌클릭(예전 버전 left mousePoint) 시 안넘어감.
        if(Input.GetButtonDown("Fire1") && isTouchEnable)
            SetDestination();

        SetupAgentLocomotion();

        // action이 끝났다고 체크해줌.
        if(acting)
        {
            // 애니메이션 경로에서 action이라는 tag 확인함.
            if (animator.GetCurrentAnimatorStateInfo(0).IsTag("action")) {
                // Grab is cleared as soon as the action state begins, so the action plays once.
                // acting stays true until the animator has left every "action" state and Grab is
                // false.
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
        // acting stays set until Update sees the action finish.
        acting = true;
        animator.SetBool ("Grab",true);
    }

    // navigation on/off
    public void NavigationOn() {
        bNavigationOn = true;
    }
    public void NavigationOff() {
        // While navigation is off, SetDestination returns before casting a ray.
        bNavigationOn = false;
    }
    public void SetIsTouchEnable() {
        // isTouchEnable starts false, so clicks are ignored until this is called.
        isTouchEnable = true;
    }
    public void SetIsTouchDisable() {
        isTouchEnable = false;
    }
}
