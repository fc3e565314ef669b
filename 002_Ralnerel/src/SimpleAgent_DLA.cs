/*
 * Walks a character with a NavMeshAgent to the tapped point and drives the animator's speed from
 * the agent's desired velocity. On arrival it faces any tapped CollisionBox and reports that box
 * to ReciveMessageTarget. Update sets a destination on Fire1 when touch is enabled, then updates
 * locomotion every frame. target and particleClone carry state from the tap to the arrival. An
 * ActorChar on the same object is switched off while the character walks and back on when it
 * stops.
 */
using UnityEngine;

public class SimpleAgent_DLA : MonoBehaviour {
	/// <summary>
	/// Touch Effect
	/// </summary>
	public GameObject particle;
	/// <summary>
	/// Nav
	/// </summary>
	protected NavMeshAgent agent;
	/// <summary>
	/// 말단 Animator
	/// </summary>
	protected Animator animator;
	/// <summary>
	/// 애니메이션 그룹
	/// </summary>
	protected SimpleLoco_DLA SimipleLoco;
	protected Object particleClone;
	/// <summary>
	/// 이동중인지 판별
	/// </summary>
	public bool isAgentMove;
	/// <summary>
	/// 타겟 물체
	/// </summary>
	public GameObject target;
	public GameObject ReciveMessageTarget;
	/// <summary>
	/// 터치 사운드
	/// </summary>
	public AudioSource touchSound;
	/// <summary>
	/// 터치 활성화
	/// </summary>
	public bool isTouchEnable=true;
	void Start () {
		//Character Component
		agent=GetComponent<NavMeshAgent>();
		// Rotation is left to OnAnimatorMove, which takes the animator's root rotation, rather
		// than to the agent.
		agent.updateRotation=false;
		animator=GetComponent<Animator>();
		SimipleLoco=new SimpleLoco_DLA(animator);
		
		particleClone=null;
	}
	protected void SetDestination(){
		Ray TouchRay=Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		hit=new RaycastHit();
		if(Physics.Raycast(TouchRay,out hit)){
			if(Time.timeScale==0){return;}
			//터치 에니메이션 효과
			if(particleClone!=null){
					Destroy(particleClone);
					particleClone=null;
			}
			Quaternion rt=Quaternion.identity;
			if(particle!=null){
				Vector3 pos;
				if(hit.transform.tag.Equals("CollisionBox")){
					Debug.Log("Target CollisionBox");
					pos=hit.transform.position;
					// For a CollisionBox the marker sits half the collider's height above the
					// box's transform position. For anything else it sits at the hit point.
					pos.y+=hit.transform.GetComponent<BoxCollider>().bounds.size.y/2;
				}else{
					pos=hit.point;
				}
				particleClone=Instantiate(particle, pos, rt);
				if(touchSound!=null){
					touchSound.Play();
				}
			}
			ActorChar Char=gameObject.GetComponent(typeof(ActorChar)) as ActorChar;
			if(Char!=null&&Char.enabled==true){
				Char.enabled=false;
			}
			agent.destination=hit.point;
			if(hit.transform.tag.Equals("CollisionBox")){
				target=hit.transform.gameObject;
			}else{
				target=null;
			}
		}
	}
	protected void SetupAgentLocomotion(){
		//에이전트 감속 테스트
		if(AgentDone()){
			isAgentMove=false;
			SimipleLoco.Do(0,0);

			if(particleClone!=null){
					Destroy(particleClone);
					particleClone=null;
			}
			ActorChar Char=gameObject.GetComponent(typeof(ActorChar)) as ActorChar;
			if(Char!=null&&Char.enabled==false){
				Char.enabled=true;
			}
			if(target!=null){
				transform.LookAt(new Vector3(target.transform.position.x,transform.position.y,target.transform.position.z));
			}
			if(ReciveMessageTarget!=null&&target!=null){
				ReciveMessageTarget.SendMessage("ReciveMessage",target);
				target=null;
			}
		}else{
			isAgentMove=true;
			float speed=agent.desiredVelocity.magnitude;
			
			// The desired velocity is put into local space, and atan2(x,z) turns it into degrees
			// from straight ahead. A local velocity of (1,0,1) gives 45.
			Vector3 velocity=Quaternion.Inverse(transform.rotation)*agent.desiredVelocity;
			
			float angle=Mathf.Atan2(velocity.x,velocity.z)*180/3.14159f;
			
			SimipleLoco.Do(speed,angle);
		}


	}
	void OnAnimatorMove(){
		transform.LookAt(transform.position+agent.velocity);
		transform.rotation=animator.rootRotation;
	}
	protected bool AgentDone(){
		return !agent.pathPending&&AgentStopping();
	}
	protected bool AgentStopping(){
		return agent.remainingDistance<=agent.stoppingDistance;
	}
	void Update () {
		if(Input.GetButtonDown("Fire1")){
			if(isTouchEnable){
				SetDestination();
			}
		}
		SetupAgentLocomotion();
	}
}
