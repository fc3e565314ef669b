/*
 * Runs a conveyor sorting game. While bMove is set, FixedUpdate shifts every object in allObj
 * along x. Clicking a "UFO"-tagged object stops the belt, input and countdown, then starts a chain
 * of iTween moves where each tween's oncomplete names the next method on this GameObject. The arm
 * moves to the object in x, goes down, closes its claws and rises with the object parented to it.
 * Objects found in successObj continue to the box, are dropped and deactivated, and bump turnCnt;
 * for others, MoveToCenterPos starts no further tween. When turnCnt reaches successObj.Length the
 * complete dialog shows; otherwise the arm returns and MoveEnable restarts the belt and input.
 */
using UnityEngine;

public class gameManager_214C2 : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	private bool bTime;
	private bool bMove;
	private bool bSuccess;
	private float limitTime;
	/// <summary>
	/// Index of the clicked object within successObj or failObj, matching the dialog index shown.
	/// </summary>
	private int hitNum;
	/// <summary>
	/// Number of correct objects dropped into the box; compared with successObj.Length to finish.
	/// </summary>
	private int turnCnt;
	private Vector3 hitOriginPos;
	private Vector3 touchPos;
	private GameObject hitObj;

	public Camera cam;
	public bool bStart;
	public float waitTime = 5f;
	/// <summary>
	/// Units added to x per physics step. At a 0.02 s fixed step, 0.5 gives 25 units per second.
	/// </summary>
	public float objSpeed = 0.5f;
	public float robotArmSpeed = 1f;

	public GameObject camObj;
	public GameObject[] allObj;
	public GameObject[] successObj;
	public GameObject[] failObj;
	public GameObject conveyor;
	public GameObject robotArm;
	public GameObject robotArm_L;
	public GameObject robotArm_R;
	public GameObject boxObj;
	public GameObject objParents;
	public GameObject robotDownPos;
	public GameObject robotCenterPos;
	public GameObject[] robotArmPos;
	public GameObject boxTopPos;
	public GameObject camMoveOriginScene;
	public GameObject successEff;
	public GameObject waitHandEff;
	public GameObject[] successDialog;
	public GameObject[] failDialog;
	public GameObject[] waitDialog;
	public GameObject completeDialog;

	public AudioSource clickSE;
	public AudioSource conveyorSE;
	public AudioSource robotArmSE;
	public AudioSource objDownSE;

	void Start () {
		limitTime = waitTime;
	}

	void Update () {
		if(bStart){
			InputListener();
		}
		if(bTime){
			TimeCheck();
		}
	}

	void FixedUpdate () {
		if(bMove){
			MoveObject();
		}
	}

	void MoveObject () {
		for(int i = 0; i < allObj.Length; i++){
			allObj[i].transform.position += new Vector3(objSpeed, 0, 0);
		}
	}

	void InputListener(){
		if(Input.GetMouseButtonDown(0)){
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100)){
				if(hit.transform.gameObject.tag == "UFO"){
					bMove = false;
					limitTime = waitTime;
					clickSE.Play();
					// Pause rather than Stop, so the belt sound can pick up again when play
					// resumes.
					conveyorSE.Pause();
					conveyor.animation.enabled = false;
					waitHandEff.SetActive(false);
					hitObj = hit.transform.gameObject;
					hitOriginPos = hitObj.transform.position;
					robotArmSE.Play();
					// Only x is tweened here; MoveDownRobotArm continues the chain when this tween
					// completes.
					iTween.MoveTo(robotArm, iTween.Hash("x" , hitObj.transform.position.x, "time", robotArmSpeed, "easeType", "easeOutQuad", "oncomplete", "MoveDownRobotArm", "oncompletetarget", gameObject));
					for(int i = 0; i < successObj.Length; i++){
						if(hit.transform.gameObject == successObj[i]){
							bSuccess = true;
							// Only correct objects lose their collider, so they cannot be clicked
							// again while being carried or after.
							hitObj.collider.enabled = false;
							hitNum = i;
							successDialog[i].SetActive(true);
						}
					}
					for(int i = 0; i < failObj.Length; i++){
						if(hit.transform.gameObject == failObj[i]){
							hitNum = i;
							failDialog[i].SetActive(true);
						}
					}
					// Input and hint countdown stay off until MoveEnable runs at the end of the
					// chain.
					ClickDisable();
				}
			}
		}
	}

	void MoveDownRobotArm () {
		robotArmSE.Play();
		iTween.MoveTo(robotArm, iTween.Hash("y", robotDownPos.transform.position.y, "time", robotArmSpeed, "easeType", "linear", "oncomplete", "PickUpArm", "oncompletetarget", gameObject));
	}

	void PickUpArm () {
		iTween.MoveTo(robotArm_L, iTween.Hash("x", robotArm_L.transform.position.x + 0.1f, "time", robotArmSpeed, "easeType", "linear"));
		// Both claw tweens run together. Only the right claw's tween continues the chain, so the
		// claws must share robotArmSpeed to finish together.
		iTween.MoveTo(robotArm_R, iTween.Hash("x", robotArm_R.transform.position.x - 0.1f, "time", robotArmSpeed, "easeType", "linear", "oncomplete", "MoveUpRobotArm", "oncompletetarget", gameObject));
	}

	void MoveUpRobotArm () {
		robotArmSE.Play();
		// Parenting makes the grabbed object follow every later arm move.
		hitObj.transform.parent = robotArm.transform;
		iTween.MoveTo(robotArm, iTween.Hash("y", robotCenterPos.transform.position.y, "time", robotArmSpeed, "easeType", "linear", "oncomplete", "MoveToCenterPos", "oncompletetarget", gameObject));
	}

	void MoveToCenterPos () {
		robotArmSE.Play();
		// Only correct objects continue to the box. ActionStart is sent to the held object in
		// either case, without needing a receiver.
		if(bSuccess){
			iTween.MoveTo(robotArm, iTween.Hash("position", robotCenterPos.transform.position, "time", robotArmSpeed, "easeType", "linear", "oncomplete", "MoveToBoxPos", "oncompletetarget", gameObject));
		}
		hitObj.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}

	void MoveToBoxPos () {
		robotArmSE.Play();
		// The camera rides along with the arm to the box and is handed back to objParents before
		// the descent.
		camObj.transform.parent = robotArm.transform;
		iTween.MoveTo(robotArm, iTween.Hash("position", boxTopPos.transform.position, "time", robotArmSpeed, "easeType", "linear", "oncomplete", "MoveDownBoxPos", "oncompletetarget", gameObject));
	}

	void MoveDownBoxPos () {
		robotArmSE.Play();
		camObj.transform.parent = objParents.transform;
		iTween.MoveTo(robotArm, iTween.Hash("y", robotDownPos.transform.position.y, "time", robotArmSpeed, "easeType", "linear", "oncomplete", "DropRightObj", "oncompletetarget", gameObject));
	}

	void DropRightObj () {
		objDownSE.Play();
		hitObj.transform.parent = boxObj.transform;
		// Drops the object onto the box's y in 0.2 s; DeActive then hides it and sends the arm
		// home.
		iTween.MoveTo(hitObj, iTween.Hash("y", boxObj.transform.position.y, "time", 0.2f, "easeType", "easeInCubic", "oncomplete", "DeActive", "oncompletetarget", gameObject));
		turnCnt++;
	}

	void DropWrongObj () {
		objDownSE.Play();
		hitObj.transform.parent = objParents.transform;
		// Puts the object back at the height where it was picked, then sends the arm home.
		iTween.MoveTo(hitObj, iTween.Hash("y", hitOriginPos.y, "time", 0.2f, "easeType", "easeInCubic", "oncomplete", "MoveRobotOriginPos", "oncompletetarget", gameObject));
	}

	void DeActive () {
		hitObj.SetActive(false);
		MoveRobotOriginPos();
	}

	void MoveRobotOriginPos () {
		camMoveOriginScene.SetActive(true);
		// For example, with three success objects the third drop makes turnCnt 3 and shows the
		// complete dialog. MoveEnable is then never reached, so the belt stays stopped.
		if(turnCnt == successObj.Length){
			completeDialog.SetActive(true);
		}
		else{
			robotArmSE.Play();
			iTween.MoveTo(robotArm, iTween.Hash("position", robotCenterPos.transform.position, "time", robotArmSpeed, "easeType", "linear", "oncomplete", "MoveRobotArmOriginPos", "oncompletetarget", gameObject));
		}
	}

	void MoveRobotArmOriginPos () {
		// Requires robotArmPos to hold at least two entries: the left and the right claw's rest x.
		iTween.MoveTo(robotArm_L, iTween.Hash("x", robotArmPos[0].transform.position.x, "time", robotArmSpeed, "easeType", "linear"));
		iTween.MoveTo(robotArm_R, iTween.Hash("x", robotArmPos[1].transform.position.x, "time", robotArmSpeed, "easeType", "linear", "oncomplete", "MoveEnable", "oncompletetarget", gameObject));
	}

	void TimeCheck () {
		limitTime -= Time.deltaTime;
		if(bTime && limitTime < 0){
			limitTime = waitTime;
			waitHandEff.SetActive(true);
			// Random.Range with ints excludes the upper bound, so any waitDialog index can be
			// chosen.
			waitDialog[Random.Range(0, waitDialog.Length)].SetActive(true);
		}
	}

	/// <summary>
	/// Unlike MoveStart, this also clears bSuccess for the next pick and re-enables input and the
	/// hint countdown.
	/// </summary>
	void MoveEnable () {
		bSuccess = false;
		bStart = true;
		bTime = true;
		bMove = true;
		conveyor.animation.enabled = true;
		conveyorSE.Play();
	}

	void MoveStart () {
		bMove = true;
		conveyor.animation.enabled = true;
		conveyorSE.Play();
	}

	void MoveDisable () {
		bMove = false;
		conveyor.animation.enabled = false;
		// Stop, unlike the Pause used on click, rewinds the belt sound.
		conveyorSE.Stop();
	}

	void ClickEnable () {
		bStart = true;
		bTime = true;
	}

	void ClickDisable () {
		bStart = false;
		bTime = false;
	}
}
