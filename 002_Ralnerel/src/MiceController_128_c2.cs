/*
 * Drives one mouse that crosses between matching left and right spawn points held by the
 * controller, carrying an accessory. SetPos picks the direction and starts the walk. If the walk
 * finishes uncaught, showInvisivle drops the accessory back under the controller's accParent,
 * reports CheckEnd and destroys the mouse. CatchedMice interrupts the walk with a timed sequence
 * that zooms the camera, moves the accessory along a path, scores it through IsAcc and plays a
 * reaction. It then resumes the walk to the same goal through MoveLast.
 */
using UnityEngine;
using System.Collections;

public class MiceController_128_c2 : MonoBehaviour {
	public GameController_128_c2 gameCon;//GameController
	public Vector3 leftRot;
	public Vector3 rightRot;
	Transform createPos;
	Transform goalPos;
	Transform[] leftPos = new Transform[3];
	Transform[] rightPos = new Transform[3];
	public Vector3 actionRot;
	float accMoveTime = 1.0f;
	float accMoveDelay = 1.0f;
	public float moveTime;
	public Vector3 moveRot;
	/// <summary>
	/// Selects the walk direction in SetPos; any value other than 0 is treated as right.
	/// </summary>
	public int dir;//0:좌 1:우
	public int pos;
	Animator ani;
	
	public Vector3 leftPathRot;
	public Vector3 rightPathRot;
	
	public Transform zoomTrans;
	public Transform zoomPos_left;
	public Transform zoomPos_right;
	
	public Transform accPos;
	public GameObject my_Acc;
	public bool isAcc;
	public bool isCatch;
	
	public GameObject child;
	public GameObject childChild;
	public Animator childChildAni;
	
	public int[] ani_isAcc;
	public int[] ani_isNotAcc;
	
	/// <summary>
	/// Set while a reaction animation plays; Update clears it once the animation passes 90 percent.
	/// </summary>
	bool bActing;
	
	public GameObject moveOutSound;
	
	public GameObject path;
	Transform[] pathArray;
		
	void Start () {
		Init ();
	}
	
	/// <summary>
	/// Copies three spawn points per side from the controller and builds pathArray from path
	/// children named "0", "1" and so on in order. SetPos calls it again, so it can run more than
	/// once.
	/// </summary>
	void Init(){
		child = this.gameObject.transform.GetChild(0).gameObject;
		ani = child.transform.GetComponentInChildren<Animator>();
		for (int i=0; i<leftPos.Length; i++){
			leftPos[i] = ((GameController_128_c2)gameCon.GetComponent<GameController_128_c2>()).createMice_L[i];
			rightPos[i] = ((GameController_128_c2)gameCon.GetComponent<GameController_128_c2>()).createMice_R[i];	
		}		 
		actionRot = new Vector3(0,180f,0);	
		if(path){
			pathArray = new Transform[path.transform.childCount];	
			for(int i=0;i<pathArray.Length;i++){			
				pathArray[i] = path.transform.FindChild("" + i);
			}
		}
	}
	
	void Update () {
		if(bActing){
			// Only states tagged "action" end the reaction; the 0.9 threshold triggers the
			// turn-back slightly before the clip ends.
			if(ani.GetCurrentAnimatorStateInfo(0).IsTag("action")){
				if(ani.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.9f){
					Debug.Log("AniEnd");
					bActing = false;
					ani.SetBool("Action", false);
					RotateMice();
					if(!isAcc){
						// The camera is returned here only for a non-scoring accessory; other
						// paths leave the camera to the controller.
						gameCon.SendMessage("MoveCamera_Origin");
					}
				}
			}
		}
	}	
	
	/// <summary>
	/// The same index num picks both endpoints, so a left mouse at 1 walks from leftPos[1] to
	/// rightPos[1].
	/// </summary>
	void SetPos (int num ){
		Init ();
		pos = num;
		if(dir == 0){//L
			createPos = leftPos[num];
			goalPos = rightPos[num];
			child.transform.rotation = Quaternion.Euler(leftRot);
			moveRot = leftRot;
			zoomTrans = zoomPos_left;
		}else{//R
			createPos = rightPos[num];
			goalPos = leftPos[num];
			child.transform.rotation = Quaternion.Euler(rightRot);
			moveRot = rightRot;
			zoomTrans = zoomPos_right;
		}		
		
		ITweenMoveTo(child, goalPos.position, moveTime, 0, "showInvisivle", this.gameObject);
		Move();
		
		if(my_Acc != null){
			my_Acc.transform.parent = child.transform;
			my_Acc.transform.position = accPos.position;
		}
	}	
	
	
	void showInvisivle(){//Move End
		Idle();
		
		// An uncaught accessory is detached before the mouse is destroyed, so the accessory
		// survives it.
		if(!isCatch && my_Acc != null){
			my_Acc.transform.parent = gameCon.accParent.transform;
			my_Acc.transform.position = Vector3.zero;	
		}
		if(!gameCon.GetComponent<GameController_128_c2>().isGameEnd){			
			gameCon.SendMessage("CheckEnd", pos);
		}
		this.gameObject.SetActive(false);
		GameObject.Destroy(this.gameObject);
	}	
	
	public void ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay, string v_fName, GameObject v_fTarget){
		iTween.RotateTo(v_obj,iTween.Hash(
			"x", v_angle.x, "y", v_angle.y, "z", v_angle.z, 
			"easeType", iTween.EaseType.easeInSine, 
			"time", v_time,
			"delay", v_delay, 
			"oncomplete", v_fName, "oncompletetarget", v_fTarget
			));
	}
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay){
		iTween.MoveTo(v_obj, iTween.Hash(
			"position", v_pos,
			"time", v_time,
			"delay", v_delay,
			"easeType", iTween.EaseType.easeInSine
			));
	}
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget){
		iTween.MoveTo(v_obj, iTween.Hash(
			"position", v_pos,
			"time", v_time,
			"delay", v_delay,
			"easeType", iTween.EaseType.easeInSine,
			"oncomplete", v_fName, "oncompletetarget", v_fTarget
			));
	}
	
	void Move(){
		ani.SetFloat("Speed", 4);
		if(childChildAni) childChildAni.SetFloat("Speed", 4);
	}
	void Idle(){
		ani.SetFloat("Speed", 0);
		if(childChildAni) childChildAni.SetFloat("Speed", 0);
	}
	
	void AccessoryMove(){
		if(pathArray != null){
			my_Acc.SendMessage("ActiveAcc");
			iTween.MoveTo(my_Acc, iTween.Hash(
				"path", pathArray, 
				"time", accMoveTime,
				"delay", accMoveDelay,
				"easetype", "linear",
				"oncomplete", "MoveEnd", "oncompletetarget", this.gameObject        				
        			));
     		 }			
	}
	void MoveEnd(){//MiceController.AccessoryMove()
		iTween.Stop(my_Acc);
	}	
	
	void CatchedMice(){
		Debug.Log("CatchedMice");
		// Stopping both tweens prevents showInvisivle from firing at the old goal mid-catch.
		iTween.Stop(child);
		if(childChild) iTween.Stop(childChild);
		Idle();
		// Without childChild, the mouse first turns to face actionRot (y = 180) over 0.5 s, and
		// CatchProcess runs as that rotation's completion callback.
		if(!childChild) ITweenRotate(child, actionRot, 0.5f, 0,"CatchProcess", this.gameObject);		
		else CatchProcess();		
	}	
	
	void IsAcc(){
		// Codes 0 and 1 score and 2 and 3 do not; any other code leaves isAcc as it was.
		switch(my_Acc.GetComponent<AccessoryController_128_c2>().AccCode){
		case 0:
		case 1:
			isAcc = true;
			break;
		case 2:
		case 3:
			isAcc = false;
			break;
		}
		
		if(isAcc){
			isCatch = true;
			gameCon.SendMessage("Count");
		}		
	}
	void CatchProcess(){ // delay
		StartCoroutine("StartCatchProcess");
	}
	IEnumerator StartCatchProcess(){
		yield return new WaitForSeconds(0.4f);
		// Variants with childChild get a different zoom message, an extra 0.5 s wait and ShowEff.
		// They skip the random reaction and go straight to MoveUp and MoveLast.
		if(!childChild) gameCon.SendMessage("MoveCamera_Zoom", zoomTrans);
		else gameCon.SendMessage("MoveCamera_Zoom_HavingChild", zoomTrans);
		yield return new WaitForSeconds(0.5f);
		if(childChild) {
			yield return new WaitForSeconds(0.5f);
			my_Acc.SendMessage("ShowEff");
		}
		my_Acc.transform.parent = my_Acc.GetComponent<AccessoryController_128_c2>().finalPos.parent;		
		AccessoryMove();
		
		IsAcc();
		gameCon.SendMessage("MoveCameraParent");
		if(!childChild)yield return new WaitForSeconds(1.0f);
		my_Acc.SendMessage("ShowCatchScene");	
		if(!childChild) AniAction();
		else{
			yield return new WaitForSeconds(1.0f);
			my_Acc.SendMessage("MoveUp");	
			yield return new WaitForSeconds(0.5f);
			MoveLast();
		}
	}
	
	void RotateMice(){
		my_Acc.SendMessage("MoveUp");		
		ITweenRotate(child, moveRot, 0.5f, 0, "MoveLast", this.gameObject);
	
	}
	void MoveLast(){
		moveOutSound.SendMessage("ActionStart");
		ITweenMoveTo(child, goalPos.position, 0.8f, 0, "showInvisivle", this.gameObject);
		Move();
	}	
	
	void AniAction(){
		if(isAcc) Ani_IsAcc();
		else Ani_IsNotAcc();	
	}
	void Ani_IsAcc(){
		
		// Random.Range with ints excludes the upper bound, so this picks index 0 or 1, and
		// ani_isAcc needs at least two entries.
		int rand = Random.Range(0, 2);
		ani.SetBool("Action", true);
		ani.SetFloat("ActionType", ani_isAcc[rand]);
		bActing = true;		
	}
	void Ani_IsNotAcc(){
		// This picks index 0, 1 or 2, so ani_isNotAcc needs at least three entries.
		int rand = Random.Range(0, 3); // (0~2)
		ani.SetBool("Action", true);
		ani.SetFloat("ActionType", ani_isNotAcc[rand]);
		bActing = true;
	}
}
