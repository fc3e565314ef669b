/*
 * Turns a set of signs red while any collider tagged IncludeActor is inside this trigger and green
 * once none is, counting entries and exits. Each sign's child whose name contains "01" is its red
 * light and the other child is its green one. A crosswalk flag, set and read by other objects,
 * holds off the switch to red.
 */
using UnityEngine;
using System.Collections.Generic;
public class ep207C2_Controller_sign : MonoBehaviour {

	int count;
	public bool bGreenSign = true;

	bool bCrossWalk;
	public GameObject[] sign;
	
	List<GameObject> redSign = new List<GameObject>();
	List<GameObject> greenSign = new List<GameObject>();
	// Use this for initialization
	void Start () {
		
		for(int i=0;i<sign.Length;i++)
		{
			GameObject parent = sign[i];
			
			for(int j=0;j<parent.transform.childCount;j++)
			{
				GameObject child = parent.transform.GetChild(j).gameObject;
				
				// ChangeSignState indexes both lists by sign index, so each sign needs exactly one
				// red child and one green child.
				if(parent.transform.GetChild(j).name.Contains("01"))
				{
					redSign.Add(child);
				}
				else
				{	
					greenSign.Add(child);
				}
				
				
			}
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "IncludeActor")
		{
			
			count ++;
			
			CheckSignState();
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "IncludeActor")
		{
			count--;
	
			CheckSignState();
		}
		
	}
	
	void OnTriggerStay(Collider other)
	{		
		if(other.gameObject.tag == "IncludeActor")
		{	
			CheckSignState();
		}
	}
	
	void CheckSignState()
	{
		if(count > 0)
		{	
			
			bGreenSign = false;
			
			if(!bCrossWalk)
			{
			ChangeSignState(bGreenSign);
			}
		}
		else
		{
			// Clamps the count so that extra exits cannot leave it negative.
			count = 0;
			
			if(!bGreenSign)
			{
				bGreenSign = true;
				ChangeSignState(bGreenSign);
			}
		}
	}
	
	public void ChangeSignState(bool bGreenOn)
	{
		for(int i=0;i<sign.Length;i++)
		{
		if(bGreenOn)
		{
			greenSign[i].SetActive(true);
			redSign[i].SetActive(false);
		}
		else
		{
			greenSign[i].SetActive(false);
			redSign[i].SetActive(true);
		}
		}
		
	}
	
	
	public bool GetSignState()
	{
		// True only when no actor is inside and the first green light is showing.
		if(count <= 0 && greenSign[0].activeSelf)
		{
			return true;
		}
		return false;
	}
	
	public void SetCrossWalkState(bool bWalk)
	{
		bCrossWalk = bWalk;
	}
	
	public bool GetCrossWalkState()
	{
		return bCrossWalk;
	}
  
}
