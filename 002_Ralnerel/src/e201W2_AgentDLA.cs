using UnityEngine;

public class e201W2_AgentDLA : MonoBehaviour
{
    public GameObject controller_Game;
    public GameObject particle;
    public AudioSource soundTouch;
    // 터치를 유도하는 이펙트
    public GameObject waitEffect;

    protected UnityEngine.NavMeshAgent	agent;
    protected Animator					animator;
    protected Locomotion				locomotion;
    protected GameObject				particleClone;
    protected bool						acting;

    private bool bHasDestination;
    private ItemInfo itemInfo;
    private GameObject hitTarget;
    public bool bNavigationOn = true;	// navigation on/off

    // Use this for initialization
    void Start()
    {
        agent = GetComponent<UnityEngine.NavMeshAgent>();
        // Rotation is driven by the animator root rotation in OnAnimatorMove, not by the agent.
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

        // Any tap while navigation is on hides the touch hint, even if the ray hits nothing.
        waitEffect.SetActive (false);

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

            if (particleClone != null) 
            {
                Destroy (particleClone);
                particleClone = null;
            }

            // Kept so SetupAgentLocomotion can pass the tapped object to the controller on
            // arrival.
            hitTarget = cameraRayHit.transform.gameObject;

            if (cameraRayHit.transform.tag == "CollisionBox") 
            {
              soundTouch.Play();
                Vector3 effectPosition = cameraRayHit.transform.position;
                Quaternion effectRotation = new Quaternion(0, 0, 180, 0);

                // Raises the effect 0.6 units above a target's pivot, against 0.3 above the hit
                // point for ground taps.
                effectPosition.y += 0.6f;

                particleClone = Instantiate(particle, effectPosition, effectRotation)as GameObject;

                itemInfo = cameraRayHit.transform.gameObject.GetComponent<ItemInfo> ();

                if (itemInfo != null && itemInfo.pos_Destination != null) {
                    bHasDestination = true;
                }

                // The controller is told which object was tapped; navigation then stays off until
                // NavigationOn is called.
                controller_Game.SendMessage ("SetSuccess", cameraRayHit.transform.gameObject, SendMessageOptions.DontRequireReceiver);

                NavigationOff ();
            } else {
                Quaternion effectRotation = new Quaternion(0, 0, 180, 0);

                Vector3 effectPosition = cameraRayHit.point;

                effectPosition.y += 0.3f;

                particleClone = Instantiate(particle, effectPosition, effectRotation)as GameObject;
            }

            // Targets with an ItemInfo destination send the agent to that point instead of the
            // tapped point.
            if (bHasDestination) {
                agent.destination = itemInfo.pos_Destination.position;
                bHasDestination = false;
            } else {
                agent.destination = cameraRayHit.point;
            }

            // Runs after both branches, which each create a clone, so particleClone is set here.
            particleClone.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
        }
    }

    // Agent를 이용해서 이동
    protected void SetupAgentLocomotion()
    {
        if (AgentDone())						// target위치에 도달했다면
        {
            locomotion.Do(0, 0);					// idle 설정

            if (particleClone != null) {			// 만일 파티클이 있다면 삭제
                Debug.Log("settarget camera");
                Destroy (particleClone);
                particleClone = null;

                // Sent only once per tap, because the clone is cleared on arrival.
                controller_Game.SendMessage("SetTargetCamera",hitTarget,SendMessageOptions.DontRequireReceiver);
            }
        }
        else								// target으로 이동 중이라면
        {
            float speed = agent.desiredVelocity.magnitude;							// 현재 속력
            Vector3 velocity = Quaternion.Inverse(transform.rotation) * agent.desiredVelocity;		// 이동 direction
            // Converts radians to degrees, about 57.3 per radian; for example velocity (1,0,1) in
            // local space gives 45.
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
            // Guards against dividing by zero when the game is paused and deltaTime is 0.
            this.transform.rotation = animator.rootRotation;
        }
    }

    // 이동 완료 확인 함수
    protected bool AgentDone()
    {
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
                // The flag is cleared once the action state is entered so the animation does not
                // retrigger.
                if (animator.GetBool ("ActGift")) {
                    animator.SetBool ("ActGift", false);
                }
            } else if(!animator.GetBool("ActGift"))	// action 끝난 상태면
                acting = false;
        }
    }

    // action끝남과 애니메이션 변경
    public void PlayGrab()
    {
        acting = true;
        animator.SetBool ("ActGift",true);
    }

    // navigation on/off
    public void NavigationOn() {
        bNavigationOn = true;
    }
    public void NavigationOff() {
        bNavigationOn = false;
    }
}
