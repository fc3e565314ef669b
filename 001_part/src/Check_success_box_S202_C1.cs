/*
 * Reports a tap or click on this box to the classify game. On Android and iPhone it reacts when
 * the first touch ends or is cancelled; elsewhere it reacts to a left mouse release. Both paths
 * raycast from cam up to 100 units and ignore hits while time scale is 0. A hit on checkItem
 * passes index to minigameMgr.SetSelectBoxIndex.
 */
using System.Diagnostics;

using System;

using UnityEngine;

[System.Serializable]
public class Check_success_box_S202_C1 : MonoBehaviour {

	public Controller_classify_game	minigameMgr;
	public int						index;
	public GameObject				checkItem;
	public Camera					cam;
	
	private string 					bennyItem="Object_benny";
	private	string					trash = "Object_trash";
	private Ray    					ray;
	private RaycastHit 				hit;
	private GameObject             	particleClone;
	
	public void Start () {
	
	}
	
	public void Update () {
		
		if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer )
		{
			// Only touches[0] is checked, so other fingers are ignored.
			if(Input.touchCount > 0)
			if(Input.touches[0].phase ==  TouchPhase.Ended || Input.touches[0].phase ==  TouchPhase.Canceled )
			{
				ray = cam.ScreenPointToRay(Input.touches[0].position);
				if( Physics.Raycast(ray,out hit, 100) )
				{
					if(Time.timeScale == 0)	return;
					CheckProcess(hit);
				}
			}
		}
		else 
		{
			if( Input.GetMouseButtonUp(0) )
			{
				ray = cam.ScreenPointToRay(Input.mousePosition);
				if( Physics.Raycast(ray,out hit, 100) )
				{
					if(Time.timeScale == 0)	return;
					CheckProcess(hit);
				}
			}
		}
	}
	
	public void CheckProcess( RaycastHit hit )
	{
		UnityEngine.Debug.Log("hit. : "+hit.transform.gameObject);
		if(hit.transform.gameObject == checkItem)
		{
			minigameMgr.SetSelectBoxIndex(index);
		}
	}
}
