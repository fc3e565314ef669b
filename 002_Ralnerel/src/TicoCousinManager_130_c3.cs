/*
 * Drives one walking character that GameController_130_c3 addresses by message. WalkForGame and
 * WalkOut each only activate a prepared scene object, moveScene or outScene, which carries the
 * actual movement. Start sets two preset rotations, facing 180 and 270 degrees about y. The
 * helpers wrap iTween moves and rotations with linear easing and an optional callback; the rotate
 * helpers pass x, y and z to RotateTo as target angles.
 */
using UnityEngine;

public class TicoCousinManager_130_c3 : MonoBehaviour {
	
	public GameController_130_c3 gameCon;
	public Transform gameTrans;
	public Transform outTrans;
	
	Vector3 originRot;
	Vector3 moveRot;
	
	public GameObject moveScene;
	public GameObject outScene;

	public float time_Rot = 0.5f;
	public float time_move = 2f;
	
	void Start () 
	{
		originRot = new Vector3(0,180,0);
		moveRot = new Vector3(0,270,0);
	}
	
	void Update () 
	{
	}
	
	void WalkForGame()
	{
		moveScene.SetActive(true);
	}
	
	void WalkOut()
	{
		outScene.SetActive(true);
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
	{
		iTween.MoveTo(v_obj, 
			iTween.Hash("position", v_pos, 
			"time", v_time, 
			"delay", v_delay, 
			"easeType", iTween.EaseType.linear, 
			"oncomplete",v_fName,
			"oncompletetarget",v_fTarget
			)
		);  
	}
	
	public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay)
	{
		iTween.MoveTo(v_obj, 
			iTween.Hash("position", v_pos, 
			"time", v_time, 
			"delay", v_delay, 
			"easeType", iTween.EaseType.linear
			)
		);  
	}
	
	public void ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay, string v_fName, GameObject v_fTarget)
	{
		iTween.RotateTo(v_obj,
			iTween.Hash("x", v_angle.x,
			"y", v_angle.y,
			"z", v_angle.z,				
			"easeType", iTween.EaseType.linear,
			"time", v_time,
			"delay", v_delay,
			"oncomplete", v_fName,
			"oncompletetarget", v_fTarget
			)
		);
	}
	
	public void ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay)
	{
		iTween.RotateTo(v_obj,
			iTween.Hash("x", v_angle.x,
			"y", v_angle.y,
			"z", v_angle.z,				
			"easeType", iTween.EaseType.linear,
			"time", v_time,
			"delay", v_delay
			)
		);
	}
	
}
