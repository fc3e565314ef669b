/*
 * Drives one fish: while caught it jitters around its start position, on release it swims to a
 * camera point, and later it swims out to an exit point and reports back. Each movement is an
 * iTween MoveTo whose oncomplete message chains the next step (TrapMoveEnd, ShowName, MoveEnd).
 * FishManager sets camTrans and goOutTrans in its Start and sends FishActionStart or
 * LobsterActionStart; MoveEnd sends EndMove back to it. The traped and released flags, shared by
 * Update, TrapMoveEnd and the start methods, decide whether jittering continues.
 */
using UnityEngine;

public class Fish_120_c1 : MonoBehaviour
{
	public FishManager_120_c1	fishCon;
	public Transform			camTrans;
	public Transform			goOutTrans;
	public GameObject			cutScene;	
	public float				t_cam;
	public float				t_goOut;
	public float				t_wait;
	bool	isEndScene;
	
	public int 		num_move;
	public int 		num_idle;
	public bool		isAni;
	Animator		fish;
	
	public GameObject	goOutSound;
	
	public GameObject[] bro;
	public bool			traped;
	bool				released;
	float				t_trapMove = 0.2f;
	public GameObject 	fishGroup;
	Vector3				groupOriginPos;
	
	void Start () {
		Init();
	}
	
	void Init(){
		// fish stays null when isAni is false, so Move and Idle check isAni before using it.
		if(isAni){ fish = gameObject.GetComponent<Animator>(); }
		// traped doubles as a one-shot latch: Update clears it and starts one jitter, and
		// TrapMoveEnd sets it again until release, so only one jitter tween runs at a time.
		traped = true;
		// Each jitter is measured from this captured position, so the fish strays at most 0.03 on
		// each axis instead of drifting.
		groupOriginPos = gameObject.transform.position;
		Idle();
	}
	
	void Update () {
		if(traped){
			traped = false;
			TrapMove();
		}
	}
	
	void FishActionStart(){
		// Clearing the latch and marking released stops new jitters once the release sequence
		// starts, even when a jitter still in flight completes.
		traped = false;
		released = true;
		Move();
		if(cutScene != null){
			// Waits t_wait seconds, then takes t_cam seconds to reach the camera point; ShowName
			// runs on arrival only when a cutscene is assigned, since it activates that cutscene.
			ITweenMoveTo(gameObject, camTrans.position, t_cam, t_wait, "ShowName", gameObject);
		}else{
			ITweenMoveTo(gameObject, camTrans.position, t_cam, t_wait);
		}
	}
	
	void ShowName(){
		gameObject.SendMessage("OnEnableShake");
		if(bro!=null){
			for(int i=0;i<bro.Length;i++){
				bro[i].SendMessage("OnEnableShake");
			}
		}
		cutScene.SetActive(true);
	}
	
	void LobsterActionStart(){
		traped = false;
		released = true;
		// The lobster only shows its cutscene here; LobsterMove moves it to the camera point
		// separately.
		cutScene.SetActive(true);
	}
	
	void LobsterMove(){
		Move();
		ITweenMoveTo(gameObject, camTrans.position, t_cam, t_wait);
	}
	
	void GoOut(){
		traped = false;
		Move();
		goOutSound.SendMessage("ActionStart");
		// The exit takes a third of t_goOut, e.g. t_goOut 3 gives 1 second; MoveEnd then reports
		// the finish.
		ITweenMoveTo(gameObject, goOutTrans.position, t_goOut/3f, 0f, "MoveEnd", gameObject);
	}
	
	void MoveEnd(){
		Idle();
		fishCon.SendMessage("EndMove");
	}
	
	/// <summary>
	/// Move and Idle differ only in the LoopActionType value fed to the Animator.
	/// </summary>
	void Move(){
		if(isAni){ 
			fish.SetBool("LoopAction", true);
			fish.SetBool("Action", false);
			fish.SetFloat("LoopActionType", num_move); 
		}
	}
	void Idle(){
		if(isAni){ 
			fish.SetBool("LoopAction", true);
			fish.SetBool("Action", false);
			fish.SetFloat("LoopActionType", num_idle); 
		}
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay){
		iTween.MoveTo(v_obj, iTween.Hash("position",v_pos, "time",v_time, "delay",v_delay,"easeType",iTween.EaseType.linear));
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget){
		iTween.MoveTo(v_obj, iTween.Hash("position",v_pos, "time",v_time, "delay",v_delay,"easeType",iTween.EaseType.linear, 
											"oncomplete",v_fName, "oncompletetarget",v_fTarget));
	}
	
	public void TrapMove(){
		// Each int Random.Range(0,3) yields 0, 1 or 2, mapped below to -0.03, 0 or +0.03.
		int r_w = Random.Range(0,3);
		int r_h = Random.Range(0,3);
		
		float r_w_move = 0f;
		float r_h_move = 0f;
		
		switch(r_w){
			case 0: r_w_move = -0.03f; break;
			case 1: r_w_move = 0f; break;
			case 2: r_w_move = 0.03f; break;
			default: Debug.Log("r_w : " + r_w); break;
		}
		
		switch(r_h){
			case 0: r_h_move = -0.03f; break;
			case 1: r_h_move = 0f; break;
			case 2: r_h_move = 0.03f; break;
			default: Debug.Log("r_h : " + r_h); break;
		}
		
		// e.g. r_w 2 and r_h 0 give origin + (0.03, -0.03, 0); there are nine targets in all, each
		// reached in 0.2 seconds.
		Vector3 tempPos = new Vector3(groupOriginPos.x + r_w_move, groupOriginPos.y + r_h_move, groupOriginPos.z);
		
		ITweenMoveTo(gameObject, tempPos, t_trapMove, 0f, "TrapMoveEnd", gameObject);
	}
	
	void TrapMoveEnd(){
		// Re-arms the latch so Update starts the next jitter on the next frame, unless a release
		// has already happened.
		if(!released){ traped = true; }
	}
}
