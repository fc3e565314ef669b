/*
 * Keeps a net wobbling in an endless four-step loop: left, up, right and down of its start
 * position, each step a tween of t_trapMove seconds. Update starts a step only when isMove is
 * false, and the tween's MoveEnd clears the flag, so one step runs at a time.
 */
using UnityEngine;

public class NetManager_120_c1 : MonoBehaviour
{
	Vector3 originNetPos;
	Vector3[] movePos = new Vector3[4];
	bool isMove;
	public float t_trapMove = 1f;
	int moveState;
	
	void Start () {
		Init();
	}
	
	void Init(){
		originNetPos = gameObject.transform.position;
		moveState = 0;
		movePos[0] = new Vector3(originNetPos.x - 0.03f, originNetPos.y, originNetPos.z);
		movePos[1] = new Vector3(originNetPos.x, originNetPos.y + 0.02f, originNetPos.z);
		movePos[2] = new Vector3(originNetPos.x + 0.03f, originNetPos.y, originNetPos.z);
		movePos[3] = new Vector3(originNetPos.x, originNetPos.y - 0.02f, originNetPos.z);
		isMove = false; 
	}
	
	void Update () {
		if(!isMove){
			isMove = true;
			TrapMove(moveState);
		}
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget){
		iTween.MoveTo(v_obj, iTween.Hash("position",v_pos, "time",v_time, "delay",v_delay,"easeType",iTween.EaseType.linear,
											"oncomplete",v_fName, "oncompletetarget",v_fTarget));
	}
	
	public void TrapMove(int num){
		ITweenMoveTo(gameObject, movePos[num], t_trapMove, 0f, "MoveEnd", gameObject);
		moveState ++;
		// Wraps 4 back to 0, so the steps go 0, 1, 2, 3, 0.
		if(moveState > 3){ 
			moveState = 0;
		}
	}
	
	void MoveEnd(){
		isMove = false;
	}
}
