/*
 * Turns a left mouse release over this script's checkItem into an item selection for the classify
 * game. Update raycasts from cam up to 100 units, and CheckProcess compares the hit object with
 * checkItem. On a match, CheckProcess removes an existing Particle(Clone) object and spawns an
 * arrow under particleParent. It then plays touchSound and passes index to
 * minigameMgr.SetSelectItemIndex.
 */
using System.Diagnostics;

using System;

using UnityEngine;

[System.Serializable]

public class Check_item_S202_C1 : MonoBehaviour {

	public Controller_classify_game	minigameMgr;
	public int						index;
	public GameObject				checkItem;
	public Camera					cam;
	public GameObject				arrow;
	public GameObject				particleParent;
	public GameObject				particlePoint;

	public AudioSource				touchSound;
	
	private string 					bennyItem="Object_benny";
	private	string					trash = "Object_trash";
	private Ray    					ray;
	private RaycastHit 				hit;
	private GameObject             	particleClone;
	
	public void Start () {
	
	}
	
	public void Update () {
		
		if( Input.GetMouseButtonUp(0) )
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if( Physics.Raycast(ray,out hit, 100) )
			{
				UnityEngine.Debug.Log("test111111 S202 C1 game : "+hit.transform.gameObject.name);
				// The raycast runs first, but while time scale is 0 the hit is ignored, so clicks
				// during a pause select nothing.
				if(Time.timeScale == 0)	return;
				CheckProcess(hit);
			}
		}
	}
	
	public void CheckProcess( RaycastHit hit )
	{
		UnityEngine.Debug.Log("test222222 S202 C1 game : "+hit.transform.gameObject.name);
		if(hit.transform.gameObject == checkItem)
		{
			UnityEngine.Debug.Log("test333333 S202 C1 game : "+hit.transform.gameObject.name);
			RemoveParticle();
			Quaternion rot = new Quaternion(0,0,0,0);
			Vector3 position = checkItem.transform.position;
			particleClone = (GameObject) Instantiate(arrow, particlePoint.transform.position, rot);
			
			// Only the Y euler angle is forced after instantiation; X and Z stay as instantiated.
			float rotationY =335.2708f;
		    Vector3 tempRot = particleClone.transform.eulerAngles;
		    tempRot.y = rotationY;
		    particleClone.transform.eulerAngles = tempRot;		    
			// Parenting after placement keeps the arrow at particlePoint's world position.
			particleClone.transform.parent = particleParent.transform;
			
			touchSound.Play();
			
			minigameMgr.SetSelectItemIndex(index);
		}
	}
	
	public void RemoveParticle(){
		// Instantiate names copies "<prefab>(Clone)", so this finds a copy of a prefab named
		// Particle; GameObject.Find returns only one active match, so one is removed per call.
		GameObject found = GameObject.Find("Particle(Clone)");
		if(found != null)
 			Destroy(found);
	}
}
