/*
 * An AnimalBehavior that can be picked up and dropped. Catch stops its behavior, plays a looping
 * catch animation, lifts it 0.7 units and spawns a copy of the guide hand. SetPosition then takes
 * drag positions. Trigger boxes tagged CollisionBox are told to Show and Hide, and entering
 * triggerBoundary sets bTriggerEnter. MoveSuccess drops the animal at its original height, locks
 * bSuccess and assigns triggerBoundary to the inherited boundary. MoveFail returns it to where it
 * was caught. Both restore speed and restart the behavior.
 */
using UnityEngine;

public class ep209C2_Animal : AnimalBehavior {

	public GameObject guideHand;
	public Transform guidePos;
	public float catchActionIndex;
	public GameObject triggerBoundary;
	GameObject cloneGuide;
	Animator target;
	Vector3 originPos;
	public bool bSuccess = false;
	public bool bTriggerEnter = false;
	public AudioSource soundCatch;
	GameObject triggerObj;

	// Use this for initialization
	protected override void Start () {
		base.Start();
		target = GetComponent<Animator>();
	}

	public void Catch(){
		soundCatch.Play();
		originPos = target.transform.position;
		BehaviorStop();
		SetSpeed(0.0f);
		LoopAction(catchActionIndex);

		Vector3 tempPos = originPos;
		tempPos.y += 0.7f;
		target.transform.position = tempPos;

		cloneGuide = Instantiate(guideHand, guidePos.transform.position, new Quaternion(0,0,0,0)) as GameObject;
		cloneGuide.SetActive(true);

		tempPos = cloneGuide.transform.position;
		tempPos.y += 0.3f;
		tempPos.z -= 0.2f;
		cloneGuide.transform.position = tempPos;
	}

	void LoopAction(float index){
		target.SetBool("Action", false);
		target.SetBool("LoopAction", true);
		target.SetFloat("LoopActionType", index);
	}
	
	void SetSpeed(float speed){
		target.SetBool("Action", false);
		target.SetBool("LoopAction", false);
		target.SetFloat("Speed", speed);
	}

	void SetPosition(Vector3 pos){
		target.transform.position = pos;
		Vector3 tempPos = guidePos.transform.position;
		tempPos.y += 0.3f;
		tempPos.z -= 0.2f;
		// The guide's z is capped at -16, the same limit the drag code applies to the animal.
		tempPos.z = Mathf.Min(-16.0f, tempPos.z);
		cloneGuide.transform.position = tempPos;
	}

	void MoveSuccess(){
		bSuccess = true;
		triggerBoundary.SendMessage("Hide",SendMessageOptions.DontRequireReceiver);
		soundCatch.Stop();
		// Catch must run before this and MoveFail, since both destroy cloneGuide and use
		// originPos.
		Destroy(cloneGuide);
		boundary = triggerBoundary;
		Vector3 tempPos = target.transform.position;
		tempPos.y = originPos.y;
		target.transform.position = tempPos;

		// speed is not declared here, so it comes from AnimalBehavior.
		SetSpeed(speed);
		BehaviorStart();
	}

	void MoveFail(){
		bTriggerEnter = false;
		soundCatch.Stop();
		Destroy(cloneGuide);
		SetSpeed(speed);
		SetPosition(originPos);
		BehaviorStart();
	}

	void OnTriggerEnter(Collider col){
		// Once bSuccess is set, triggers are ignored, so boundary guides are no longer shown or
		// hidden.
		if(bSuccess) return;
		if(col.gameObject.tag == "CollisionBox") {
			col.gameObject.SendMessage("Show",SendMessageOptions.DontRequireReceiver);
			if(col.gameObject == triggerBoundary){
				bTriggerEnter = true;
			}
		}
	}

	void OnTriggerExit(Collider col){
		if(bSuccess) return;
		if(col.gameObject.tag == "CollisionBox") {
			if(col.gameObject == triggerBoundary){
				bTriggerEnter = false;
			}
			col.gameObject.SendMessage("Hide",SendMessageOptions.DontRequireReceiver);
		}
	}
}
