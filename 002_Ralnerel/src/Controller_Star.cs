/*
 * Moves a star with iTween toward a target and, the first time it arrives, sends it once more to a
 * random nearby point. MoveTo stores the target and starts CheckDistance, which polls every 0.2
 * seconds until the star is within 0.05 units of it. bRePositionMode then records that this hop
 * has been made, so later moves start no polling.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Controller_Star : MonoBehaviour {
	// GameObject.
	private GameObject myGameObject;
	public bool bRePositionMode;
	
	// Transform.
	private Vector3 posToGo;
	/// <summary>
	/// The random hop reaches up to 5 units either side of the target in x and y.
	/// </summary>
	private float range_RePosition = 5f;
	
	void Start () {
		myGameObject = gameObject;	
	}
	
	IEnumerator CheckDistance(){
		yield return new WaitForSeconds(0.2f);
		float distance = Mathf.Abs(Vector3.Distance(myGameObject.transform.position,posToGo));
		if(distance<0.05f){
			yield return new WaitForSeconds(0.5f);
			if(!bRePositionMode){
				RePositionStar(posToGo);
				bRePositionMode = true;
			}
			else {
				StopCoroutine("CheckDistance");
			}
			yield return null;
		}
		yield return StartCoroutine("CheckDistance");
	}
	

	void Update () {
	}
	
	public void MoveTo(Vector3 pos, float speed){
		iTween.Stop(myGameObject);
		posToGo = pos;
		iTween.EaseType easeType = iTween.EaseType.linear;
		Hashtable hash = iTween.Hash("position", posToGo, "speed", speed, "oncomplete", "OnITweenComplete", "oncompleteparams", CutsceneStep.Action.MoveTo);
		hash.Add("easetype", easeType);
		iTween.MoveTo(myGameObject, hash);
		if(!bRePositionMode){
			StartCoroutine("CheckDistance");
		}
	}
	
	void RePositionStar(Vector3 pos){
		float x = pos.x + UnityEngine.Random.Range(-range_RePosition,range_RePosition);
		float y = pos.y + UnityEngine.Random.Range(-range_RePosition,range_RePosition);
		// Speed is 5 plus a value from 0 to 3, rounded, so it comes out as 5, 6, 7 or 8.
		float speed = Mathf.Round(5 + UnityEngine.Random.Range(0f,3f));
		pos.x = x;
		pos.y = y;
		MoveTo(pos,speed);
	}
}
