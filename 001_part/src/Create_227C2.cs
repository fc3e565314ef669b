/*
 * Spawns obstacles on a self-rescheduling timer. StartCreateObstacle arms one CreateObstacle call
 * after a random 1.5 to 3 seconds. Each call spawns a random prefab, plays its matching sound
 * object, tags the spawn "UFO" and sends it moveOn, then re-arms the timer until completeCount
 * spawns are made, when endingScene is activated instead. StopObstacleAll later finds that tag to
 * send moveOff to every spawned obstacle.
 */
using System;
using UnityEngine;

[Serializable]
public class Create_227C2 : MonoBehaviour
{
	public Transform startPoint;
	public Transform endPoint;

	public GameObject[] obstacle;
	public GameObject[] soundCreate;

	public GameObject endingScene;

	public int completeCount = 20;

	private int createCount;

	private float minTime = 1.5f;
	private float maxTime = 3;

	private float minY;
	private float maxY = 0.9f;

	private float _MOVESPEED = 7;

	public virtual void CreateObstacle ()
	{
		// The integer Range excludes its upper bound, so three prefabs give index 0, 1 or 2, and
		// soundCreate needs an entry for each index.
		var selectObstacle = UnityEngine.Random.Range(0, obstacle.Length);
		GameObject instance = null;
		switch( selectObstacle ){
		case 0:
			instance = (GameObject)Instantiate(obstacle[selectObstacle], new Vector3(startPoint.position.x, startPoint.position.y, startPoint.position.z), Quaternion.Euler(new Vector3(270, 0, 0)));
			soundCreate[selectObstacle].SetActive(true);
			break;
		case 1:
			// Prefab 1 spawns 2.3 units left of and 1 unit below startPoint.
			instance = (GameObject)Instantiate(obstacle[selectObstacle], new Vector3(startPoint.position.x - 2.3f, startPoint.position.y - 1, startPoint.position.z), Quaternion.Euler(new Vector3(270, 0, 0)));
			soundCreate[selectObstacle].SetActive(true);
			break;	
		case 2:
			instance = (GameObject)Instantiate(obstacle[selectObstacle], new Vector3(startPoint.position.x, startPoint.position.y, startPoint.position.z), Quaternion.Euler(new Vector3(270, 0, 0)));
			soundCreate[selectObstacle].SetActive(true);
			break;	
		}	

		createCount++;
		instance.gameObject.SendMessage("moveOn");
		instance.tag = "UFO";

		if ( createCount < completeCount )	{
			SetCreateTimer();
		} else {
			endingScene.SetActive(true);
		}
	} 

	public virtual void StartCreateObstacle ()
	{
		SetCreateTimer();
	}

	public virtual void StopCreateObstacle ()
	{
		if ( IsInvoking("CreateObstacle") )	CancelInvoke("CreateObstacle");
	}

	public virtual void SetCreateTimer ()
	{
		var createTimer = UnityEngine.Random.Range(minTime, maxTime);
		Invoke("CreateObstacle", createTimer);
	}

	public virtual void StopObstacleAll ()
	{
		var searchObstacle = GameObject.FindGameObjectsWithTag("UFO");

		foreach ( GameObject ufo in searchObstacle )	ufo.gameObject.SendMessage("moveOff");
	}
}
