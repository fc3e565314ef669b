/*
 * Scrolls the running scene toward negative z while isMoving is set. Each physics step moves every
 * background piece, the current quiz door and the game camera by moveSpeed. When the second
 * background piece reaches z -160, the scroll stops and the manager's DoorAppear takes over.
 * Slightly before that, the running camera is tweened to moveCameraTrans, held half a second, and
 * then moved to moveLaterTrans. SetNextMap puts the backgrounds and cameras back for the next
 * round.
 */
using UnityEngine;
using System.Collections;

public class MapController_ep115_c1 : MonoBehaviour {

	public GameObject[] map_background;
	private Vector3[] v_map_startPos;

	public Vector3 v_camera_Pos;

	public GameObject[] quizDoor;

	public float moveSpeed;
	private Vector3 v3_moveSpeed;

	public bool isMoving;
	public float maxPoint;

	public GameManager_ep115_c1 manager;
	private RaycastHit hit;

	private bool isCameraMove = false;
	public Transform moveCameraTrans;
	public Transform moveLaterTrans;
	private Vector3 originCameraPos;

	void Start () {
		// moveSpeed is read only here, so later changes have no effect, and the offset is applied
		// per physics step, not per second.
		v3_moveSpeed = new Vector3(0,0,-moveSpeed);
		SetStartPosition();
	}
	
	void FixedUpdate () {
		if(isMoving)
		{
			for(int i=0; i < map_background.Length; i++)
			{
				map_background[i].transform.position += v3_moveSpeed;
			}
			quizDoor[manager.m_gameStep].transform.position += v3_moveSpeed;
			manager.gameCamera.transform.position += v3_moveSpeed;
			// map_background needs at least two entries. Every step in the band from z -158 down
			// to -160 calls CameraMoving.
			if(map_background[1].transform.position.z <= -160)
			{
				Debug.Log("OnTriggerEnter");
				isMoving = false;
				manager.DoorAppear();
			}else if(map_background[1].transform.position.z <= -158)
			{
				CameraMoving();
			}
		}
	}

	public void SetNextMap()
	{
		// Only the first two background pieces are reset.
		map_background[0].transform.position = v_map_startPos[0];
		map_background[1].transform.position = v_map_startPos[1];
		if(manager.m_gameStep >= 2){
			// v_camera_Pos holds a value only after GameManager.StartGame stored it on step 1.
			manager.gameCamera.transform.position = v_camera_Pos;
		}
		// A zero-time tween snaps the running camera back to the position saved in
		// SetStartPosition.
		iTween.MoveTo(manager.runCamera,iTween.Hash("position",originCameraPos,"time",0f,"delay",0f,"easeType",iTween.EaseType.easeOutSine));
	}

	private void SetStartPosition()
	{
		v_map_startPos = new Vector3[map_background.Length];
		for(int i=0; i < map_background.Length; i++)
		{
			v_map_startPos[i] = map_background[i].transform.position;
		}
		// This needs manager and its runCamera assigned before this Start runs.
		originCameraPos = manager.runCamera.transform.position;
	}

	public void CameraMoving()
	{
		StartCoroutine(RunningCameraMoving());
	}

	IEnumerator RunningCameraMoving(){
		iTween.MoveTo(manager.runCamera, iTween.Hash("position",moveCameraTrans.position,
		                                             "time",1f,"delay",0f,
		                                             "easeType",iTween.EaseType.easeOutSine,
		                                             "oncomplete","CameraStay",
		                                             "oncompletetarget",this.gameObject));
		yield return new WaitForSeconds(0);
	}

	void CameraStay()
	{
		StartCoroutine(CameraStayASecond());
	}

	IEnumerator CameraStayASecond(){
		yield return new WaitForSeconds(0.5f);
		CameraMoveBack();
	}
	
	void CameraMoveBack()
	{
		iTween.MoveTo(manager.runCamera,iTween.Hash("position",moveLaterTrans,
		                                            "time",1f,"delay",0f,
		                                            "easeType",iTween.EaseType.easeOutSine,
		                                            "oncomplete","GoNextGame",
		                                            "oncompletetarget",this.gameObject));
	}
}
