using System;
using UnityEngine;
using Facebook;
using UnityEngine.SocialPlatforms;

public class EP225_C3_PritevioFrame : MonoBehaviour
{
	public GameObject[]  BeforePoto_Array;
	public GameObject[] AfterPoto_Array;
	
	void Start()
	{
		SetFrameNumber();
	}
	
	 void SetFrameNumber()
	{
		int number = 0;
		GameObject FindObj = GameObject.Find("SaveFrameNumber");
		if(FindObj != null)
		{
			EP225_C3_1_SaveFrameNumber SaveManager = FindObj.GetComponent<EP225_C3_1_SaveFrameNumber>();
			// Pritevio frames are named 1 to 3, so a saved index of 0 becomes 1. Index 0 is the first
			// pick, made for Pritevio.
			number = SaveManager.GetFrameNumArray()[0] + 1;  //0 stand for PritevioFrame;1 stand for BootsFrame
		}
		
		for(int i = 0; i < transform.childCount; i++)
		{
			if(transform.GetChild(i).name.Contains(number.ToString()))
			{
				transform.GetChild(i).gameObject.SetActive(true);
				break;
			}
		}
	}
	
	void SetPotoSize(GameObject potoObj)
	{
		float Scale_Ratio = (float)Screen.height/(float)Screen.width;
		potoObj.transform.localScale = new Vector3(potoObj.transform.localScale.x,potoObj.transform.localScale.y,potoObj.transform.localScale.x*Scale_Ratio);
		
	}
}
