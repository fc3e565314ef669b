/*
 * Runs the Boots photo-placing round. Start shows the Boots frame picked earlier, then
 * StartBootsGame slides the pieces in, plays two cut scenes and pulses the first slot. While touch
 * is on, Update lets the player drag an object tagged CollisionBox. Releasing it hands off to
 * SelectHitObj, which snaps the photo into the current slot, records its index and advances nStep.
 * After four placements the indices go to the saved-picks object and the clear cut scene plays.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook;

public class EP225_C3_2_BootsGameManager : MonoBehaviour
{
	GameObject HitObj;
	//see if enable to get the raycast hit;
	bool isTouchEnable = false;
	float fWait_Time = 0f;
	bool isDrag = false;
	Vector3 scrSpace;
	Vector3 offset;
	Vector3 LastPosition;
	public Camera UICamera;
	public EP225_C3_2_SEManager SEManager;
	public GameObject Boots;
	public GameObject BootsSelectFrame;
	public GameObject[] BootsPotoSelectedPositions_Array;
	
	public GameObject[] BootsPoto_Array;
	
	int nSelectBootsPotoNum;
	
	int nStep;
	List<int> nBootsPotoNumber_List = new List<int>();
	
	void Start()
	{
		SetFrameNumber();
		StartCoroutine("StartBootsGame");
	}
	
	void SetFrameNumber()
	{
		int number = 0;
		GameObject FindObj = GameObject.Find("SaveFrameNumber");
		if(FindObj != null)
		{
			EP225_C3_1_SaveFrameNumber SaveManager = FindObj.GetComponent<EP225_C3_1_SaveFrameNumber>();
			// A saved Boots pick of 0 to 2 becomes 4 to 6, e.g. pick 2 activates the first child
			// whose name contains "6". With no saved-picks object, number stays 0 and a child
			// containing "0" is looked for.
			number = SaveManager.GetFrameNumArray()[1] + 4;  //0 stand for PritevioFrame;1 stand for BootsFrame
		}
		
		for(int i = 0; i < BootsSelectFrame.transform.childCount; i++)
		{
			if(BootsSelectFrame.transform.GetChild(i).name.Contains(number.ToString()))
			{
				BootsSelectFrame.transform.GetChild(i).gameObject.SetActive(true);
				break;
			}
		}
	}
	
	void SetPotoSize(GameObject potoObj)
	{
		float Scale_Ratio = (float)Screen.height/(float)Screen.width;
		potoObj.transform.localScale = new Vector3(potoObj.transform.localScale.x,potoObj.transform.localScale.y,potoObj.transform.localScale.x*Scale_Ratio);
		
	}
	IEnumerator StartBootsGame()
	{
		//open Boots frame
		SEManager.PlaySEAppear();
		Boots.SetActive(true);
		// MoveFrom starts at the offset point and ends at the current position, so Boots rises 5
		// units into place over 1 second.
		iTween.MoveFrom(Boots,Boots.transform.position-new Vector3(0,5,0),1);
		
		BootsSelectFrame.SetActive(true);
		iTween.MoveFrom(BootsSelectFrame,BootsSelectFrame.transform.position+new Vector3(0,5,0),1);
		// Each slot is paired with the photo at the same index, so BootsPoto_Array needs at least
		// as many entries as there are slots.
		for(int i = 0; i < BootsPotoSelectedPositions_Array.Length; i++)
		{
			BootsPotoSelectedPositions_Array[i].SetActive(true);
			iTween.MoveFrom(BootsPotoSelectedPositions_Array[i],BootsPotoSelectedPositions_Array[i].transform.position+new Vector3(0,5,0),1);
			BootsPoto_Array[i].SetActive(true);
			iTween.MoveFrom(BootsPoto_Array[i],BootsPoto_Array[i].transform.position-new Vector3(0,5,0),1);
		}
		
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine("WaitCoroutine",SEManager.PlayBootsGuide());
		yield return StartCoroutine("WaitCoroutine",SEManager.PlayBootsStart());
		SEManager.PlaySEHighLight();
		// nStep is still 0 here, so the first slot pulses.
		BootsPotoSelectedPositions_Array[nStep].SendMessage("StartEff");
		SEManager.StartEffBootsTouch();
		isTouchEnable = true;
		
	}
	
	// Update is called once per frame
	void Update()
	{
		//when player release the mouse button;
		if(isTouchEnable)
		{
			if(Input.GetMouseButtonDown(0) &&!isDrag)
			{
				Ray ray = UICamera.ScreenPointToRay(Input.mousePosition);
				HitObj = null;
				RaycastHit hit;
				if(Physics.Raycast(ray,out hit,Mathf.Infinity))
				{
					fWait_Time = 0f;
					if(hit.collider.gameObject.tag.Contains("CollisionBox"))
					{
						HitObj = hit.collider.gameObject;
						// Screen depth of the touched object, moved 0.5 units toward the camera;
						// later drag frames map the pointer back to world space at this depth.
						scrSpace = UICamera.WorldToScreenPoint(HitObj.transform.position) + new Vector3(0,0,-0.5f);
						isDrag = true;
						
						for(int i = 0; i <  BootsPoto_Array.Length; i++)
						{
							if(HitObj == BootsPoto_Array[i])
							{
								nSelectBootsPotoNum = i;
								SEManager.StopEffBootsTouch(i);
							}
						}
						return;
					}
				}
			}
			
			if(Input.GetMouseButton(0) && isDrag)
			{
				Vector3 curScreenSpace = new Vector3(Input.mousePosition.x,Input.mousePosition.y,scrSpace.z);
				Vector3 curPosition = UICamera.ScreenToWorldPoint(curScreenSpace) + offset;
				
				// Each axis whose viewport coordinate leaves the 0 to 1 range falls back to the
				// previous frame's value, keeping the photo on screen. E.g. a viewport x of 1.02
				// keeps the last x but still takes the new y.
				if(UICamera.WorldToViewportPoint(new Vector3(curPosition.x,curPosition.y,curPosition.z)).x <= 0f)
				{
					curPosition = new Vector3(LastPosition.x,curPosition.y,curPosition.z);
				}
				if(UICamera.WorldToViewportPoint(new Vector3(curPosition.x,curPosition.y,curPosition.z)).x >= 1f)
				{
					curPosition = new Vector3(LastPosition.x,curPosition.y,curPosition.z);
				}
				if(UICamera.WorldToViewportPoint(new Vector3(curPosition.x,curPosition.y,curPosition.z)).y <= 0f)
				{
					curPosition = new Vector3(curPosition.x,LastPosition.y,curPosition.z);
				}
				if(UICamera.WorldToViewportPoint(new Vector3(curPosition.x,curPosition.y,curPosition.z)).y >= 1f)
				{
					curPosition = new Vector3(curPosition.x,LastPosition.y,curPosition.z);
				}
				HitObj.transform.position = curPosition;
				LastPosition = HitObj.transform.position;
			}
			
			// Touch stays off until SelectHitObj finishes, so no second photo can be grabbed
			// meanwhile.
			if(Input.GetMouseButtonUp(0))
			{
				isDrag = false;
				if(HitObj != null)
				{
					isTouchEnable = false;
					//wait for a while then move to touchPhoto position
					StartCoroutine("SelectHitObj");
				}
			}
			
			//wait too long,show hint
			fWait_Time += Time.deltaTime;
			// The timer grows every frame touch is on and resets only on a click that hits a
			// collider, so 10 idle seconds trigger a hint and restart the count.
			if(fWait_Time >= 10f)
			{
				fWait_Time = 0f;
				SEManager.PlayBootsHints();
			}
		}
	}
	IEnumerator SelectHitObj()
	{
		// With its collider off, a placed photo can no longer be hit by the raycast.
		HitObj.collider.enabled = false;
		SEManager.PlaySEAway();
		nBootsPotoNumber_List.Add(nSelectBootsPotoNum);
		BootsPotoSelectedPositions_Array[nStep].SendMessage("StopEff");
		iTween.MoveTo(HitObj,BootsPotoSelectedPositions_Array[nStep].transform.position+new Vector3(0,0,-0.1f),1);
		yield return new WaitForSeconds(1f);
		
		SEManager.PlayEffSuccess(BootsPotoSelectedPositions_Array[nStep].transform.position);
		SEManager.PlaySESuccessPoto();
		BootsPotoSelectedPositions_Array[nStep].SetActive(false);
		yield return new WaitForSeconds(0.5f);
		
		yield return StartCoroutine("WaitCoroutine",SEManager.PlayBootsSelect());
		HitObj = null;
		nStep++;
		// nStep runs 0 to 3, so the round ends after the fourth placement and the slot array needs
		// four entries.
		if(nStep > 3)
		{
			
			Debug.Log("clear");
			GameObject FindObj = GameObject.Find("SaveFrameNumber");
			if(FindObj != null)
			{
				EP225_C3_1_SaveFrameNumber SaveManager = FindObj.GetComponent<EP225_C3_1_SaveFrameNumber>();
				SaveManager.SavePotoNumArray(nBootsPotoNumber_List);
			}
			
			isTouchEnable = false;
			SEManager.PlayClear(1);
		}
		else
		{
			SEManager.PlaySEHighLight();
			BootsPotoSelectedPositions_Array[nStep].SendMessage("StartEff");
			isTouchEnable = true;
		}

	}
	
	IEnumerator WaitCoroutine(GameObject Cut)
	{
		// Waits until the cut scene deactivates itself; if it never does, the caller never
		// resumes.
		while(Cut.activeSelf)
			yield return null;
	}
}
