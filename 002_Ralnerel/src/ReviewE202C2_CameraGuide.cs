/*
 * Flies moveObj along the maze controller's path for actor 1, minus its first three points, with
 * the camera riding on follwingTarget. Start copies the path and places moveObj at its start;
 * ActionStart snaps the camera to follwingTarget, parents it there, activates it and starts the
 * iTween move. Each tween update turns moveObj toward its direction of travel, and when the move
 * completes, follwingTarget tweens to closeTarget's position and rotation.
 */
using UnityEngine;

public class ReviewE202C2_CameraGuide : MonoBehaviour
{
	public Camera camera;
	public ReviewE202C2_MazeEscapeGameCon mazeMakeCon;
	public GameObject moveObj;
	public GameObject follwingTarget;
	public GameObject closeTarget;
	public float moveSpeed;
	public iTween.EaseType easetype;	
	
	LcPath movePath;
	LcPath charactorPath;
	
	Vector3 prePos;
	
	bool bActionStart;
	
	// Use this for initialization
	void Start ()
	{
		// The controller builds this path in its own Start, so that Start must have run before
		// this line.
		charactorPath = mazeMakeCon.GetCharactorPath(1);
		
		SetMovePath();
		
		moveObj.transform.position = movePath.forms[0].position;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void ActionStart()
	{
		bActionStart = true;
		camera.transform.position = follwingTarget.transform.position;
		camera.transform.rotation = follwingTarget.transform.rotation;
		camera.transform.parent = follwingTarget.transform;
		camera.gameObject.SetActive(true);
		
		MoveStart();
	}
	
	void MoveStart()
	{
	    iTween.MoveTo(moveObj, iTween.Hash("path", movePath.forms, "speed", moveSpeed, "easetype", easetype, "onupdate", "MoveUpdate", "onupdatetarget", gameObject, "oncomplete", "MoveComplete", "oncompletetarget", gameObject));
	}
	
	void MoveComplete()
	{
		iTween.MoveTo(follwingTarget, iTween.Hash("position", closeTarget.transform.position));
		// Passes closeTarget's Euler angles, in degrees.
		iTween.RotateTo(follwingTarget, iTween.Hash("islocal", true, "x", closeTarget.transform.eulerAngles.x, "y", closeTarget.transform.eulerAngles.y, "z", closeTarget.transform.eulerAngles.z));
	}
	
	void MoveUpdate()
	{
		// prePos starts at zero, so the first update only records the position.
		if(prePos == Vector3.zero)
		{
			prePos = moveObj.transform.position;
			return;
		}
		
		Vector3 newLook = moveObj.transform.position - prePos;
		newLook = newLook.normalized;
		var newRot = Quaternion.LookRotation(newLook);		
		moveObj.transform.rotation = newRot;
		
		prePos = moveObj.transform.position;
	}
	
	void SetMovePath()
	{
		movePath = new LcPath();
		// Skips three points, so a 40-point path gives 37 points, which are forms 3 to 39.
		movePath.forms = new Transform[charactorPath.forms.Length-3];	
		
		for(int i=0; i<movePath.forms.Length; i++)
		{
			movePath.forms[i] = charactorPath.forms[i+3];
		}
		
	}
}
