using System;
using System.Collections.Generic;
using UnityEngine;
using Facebook;

public class EP225_C3_BootsFrame : MonoBehaviour
{
	public GameObject[] Poto_Array;
	public GameObject[] PotoPosition_Array;
	
	
	void Start()
	{
		SetFrameNumber();
		SetPotoTex();
	}
	
	 void SetFrameNumber()
	{
		int number = 0;
		GameObject FindObj = GameObject.Find("SaveFrameNumber");
		if(FindObj != null)
		{
			EP225_C3_1_SaveFrameNumber SaveManager = FindObj.GetComponent<EP225_C3_1_SaveFrameNumber>();
			// Boots frames are named with numbers after Pritevio's three, so a saved index of 0 to 2
			// maps to 4 to 6. Index 1 of the saved list is the second pick, made for Boots.
			number = SaveManager.GetFrameNumArray()[1] + 1 + 3;  //0 stand for PritevioFrame;1 stand for BootsFrame
		}
		
		// Only the first child whose name contains the number is shown. With no saved object the
		// number stays 0 and matches only a name containing "0".
		for(int i = 0; i < transform.childCount; i++)
		{
			if(transform.GetChild(i).name.Contains(number.ToString()))
			{
				transform.GetChild(i).gameObject.SetActive(true);
				break;
			}
		}
	}
	
	/// <summary>
	/// The saved photo order decides placement: the i-th chosen photo goes to the i-th slot, so
	/// PotoPosition_Array needs at least as many entries as picks.
	/// </summary>
	void SetPotoTex()
	{
		GameObject FindObj = GameObject.Find("SaveFrameNumber");
		if(FindObj != null)
		{
			EP225_C3_1_SaveFrameNumber SaveManager = FindObj.GetComponent<EP225_C3_1_SaveFrameNumber>();
			List<int> Selected_List = SaveManager.GetPotoNumArray();
			for(int i = 0; i < Selected_List.Count; i++)
			{
				int k = Selected_List[i];
				Debug.Log(k);
				Poto_Array[k].gameObject.SetActive(true);
				Poto_Array[k].transform.position = PotoPosition_Array[i].transform.position;
			}		
		}
	}
	void SetPotoSize(GameObject potoObj)
	{
		// Sets z scale to x times height/width; for example, 1920x1080 gives 0.5625.
		float Scale_Ratio = (float)Screen.height/(float)Screen.width;
		potoObj.transform.localScale = new Vector3(potoObj.transform.localScale.x,potoObj.transform.localScale.y,potoObj.transform.localScale.x*Scale_Ratio);
		
	}
}
