using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook;

public class EP225_C3_1_GameManager : MonoBehaviour
{
	//sound manger
	public EP225_C3_1_SEManager SEManager;
	
	//frame move
	public GameObject Pritevio;
	public GameObject Boots;
	GameObject CurrentActor;
	public GameObject[] FramePositions;
	public GameObject[] PritevioFrame_Array;
	public GameObject[] BootsFrame_Array;
	GameObject[] CurrentFrame_Array;
	
	public Camera UICam;
	
	//Raycast hit the GameObject we need
	GameObject HitObj;
	
	//see if enable to get the raycast hit;
	bool isTouchEnable = false;
	
	int nStep = 0;
	
	float fWait_Time = 0f;
	public EP225_C3_1_SaveFrameNumber SaveFrameNumber;
	
	List<int> nFrame_List = new List<int>();
	void Start()
	{
		StartStep();
	}
	
	void Update()
	{
		//when touch is enabled
		if(isTouchEnable)
		{
			//detect if player has touch the frame
			if(Input.GetMouseButtonDown(0))
			{
				
				Ray ray = UICam.ScreenPointToRay(Input.mousePosition);
				HitObj = null;
				RaycastHit hit;
				if(Physics.Raycast(ray,out hit,Mathf.Infinity))
				{
					// Any ray hit resets the idle timer, even if it is not on a frame.
					fWait_Time = 0f;
					//detect if player has touch the frame
					if(hit.collider.gameObject.name.Contains("frame"))
					{
						HitObj = hit.collider.gameObject;
						SelectFrame(HitObj);
						return;
					}
				}
				
			}
			//wait too long,show hint
			fWait_Time += Time.deltaTime;
			// Every 10 seconds without a hit, a hint for the current step plays and the timer
			// starts again.
			if(fWait_Time >= 10f)
			{
				fWait_Time = 0f;
				SEManager.PlayHint(nStep);
			}
		}
	}
	
	//move frame and clear identity
	public void StartStep()
	{
		// Step 1 is Pritevio, step 2 is Boots, and step 3 means both picks are done.
		nStep++;
		
		//game clear, no more frame to touch
		if(nStep >=3)
		{
			Debug.Log("clear");
			// nFrame_List holds the Pritevio pick at index 0 and the Boots pick at index 1, which the
			// frame readers rely on.
			SaveFrameNumber.SaveFrameNumArray(nFrame_List);
			
			SEManager.NextScene();	
			return;
		}
		
		CurrentFrame_Array = (nStep == 1)?(PritevioFrame_Array):(BootsFrame_Array);
		CurrentActor = (nStep == 1)?(Pritevio):(Boots);
		StartCoroutine("StepCoroutine");
	}
	
	IEnumerator StepCoroutine()
	{
		//open current frames
		foreach(GameObject child in CurrentFrame_Array)
		{
			child.SetActive(true);
			// The frames slide in from 5 units above, while the actor rises from 5 units below.
			iTween.MoveFrom(child, iTween.Hash("y",child.transform.position.y+5, "time", 1f));
		}
		CurrentActor.SetActive(true);
		iTween.MoveFrom(CurrentActor,iTween.Hash("y",CurrentActor.transform.position.y-5,"time",1f));
		yield return new WaitForSeconds(0.5f);	
		SEManager.PlayAppear();
		yield return new WaitForSeconds(0.5f);
		//Open CutScene Guide
		yield return StartCoroutine("WaitCoroutine",SEManager.PlayGuide(nStep-1));
		SEManager.StartEffTouch(CurrentFrame_Array);
		isTouchEnable = true;
	}
	
	void SelectFrame(GameObject FrameObj)
	{
		isTouchEnable = false;
		SEManager.StopEffTouch();
		// A frame that is not in the current set is ignored, but touch stays disabled.
		for(int i = 0; i < CurrentFrame_Array.Length; i++)
		{
			if(FrameObj == CurrentFrame_Array[i])
			{
				StartCoroutine("SelectCoroutine",i);
				return;
			}
		}	
	}
	
	IEnumerator SelectCoroutine(int nIndex)
	{
		nFrame_List.Add(nIndex);
		
		//show selected PotoFrame
		for(int i = 0; i < CurrentFrame_Array.Length; i++)
		{
			// The chosen frame moves to the middle slot. The others slide 10 units away from it,
			// off to the left or right, depending on which side they sit.
			if(i == nIndex)
				iTween.MoveTo(CurrentFrame_Array[i],FramePositions[1].transform.position,1f);
			else
			{
				switch(nIndex)
				{
				case 0:
					iTween.MoveTo(CurrentFrame_Array[i],(CurrentFrame_Array[i].transform.position + new Vector3(10,0,0)),1f);
					break;
				case 1:
					if(i == 0)
						iTween.MoveTo(CurrentFrame_Array[i],(CurrentFrame_Array[i].transform.position - new Vector3(10,0,0)),1f);
					else if(i == 2)
						iTween.MoveTo(CurrentFrame_Array[i],(CurrentFrame_Array[i].transform.position + new Vector3(10,0,0)),1f);
					break;
				case 2:
					iTween.MoveTo(CurrentFrame_Array[i],(CurrentFrame_Array[i].transform.position - new Vector3(10,0,0)),1f);
					break;
				}
			}
		}
		yield return new WaitForSeconds(1f);	
		//Play CutScene select photo
		yield return StartCoroutine("WaitCoroutine",SEManager.PlaySelect(nStep));
		
		//Play CutScene Clear
		yield return new WaitForSeconds(0.5f);
		yield return StartCoroutine("WaitCoroutine",SEManager.PlayClear(nStep-1));
		//Close Selected Frame
		yield return new WaitForSeconds(0.5f);
		SEManager.PlayAway();
		iTween.MoveTo(CurrentFrame_Array[nIndex],(CurrentFrame_Array[nIndex].transform.position - new Vector3(0,10,0)),1f);
		iTween.MoveAdd(CurrentActor,(-new Vector3(0,10,0)),1f);
		yield return new WaitForSeconds(1f);
		// Moves on to the next step, which ends the game after step 2.
		StartStep();
	}
	
	IEnumerator WaitCoroutine(GameObject Cut)
	{
		// Waits until the cutscene deactivates itself. If it never does, the coroutine never
		// resumes.
		while(Cut.activeSelf)
			yield return null;
	}
}
