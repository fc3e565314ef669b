/*
 * Keeps the list of downloaded category ids both in memory and in PlayerPrefs, as one
 * comma-separated string under "DownloadCategoryIdList". The text "Empty" there means nothing is
 * stored. Awake reloads the in-memory list from that string, and SetDownLoadCategoryId appends to
 * both copies. RecoveryDownLoadPlayerPrefs writes a per-category flag for each id held in memory.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyDownLoadContent : MonoBehaviour {

	public List<string> myDonwnLoadContentList = new List<string>();
	
	void Awake () 
	{
		Setup();	
	}
	
	public void Setup()
	{
		ParsingDownLoadList();
	}
	
	public void SetDownLoadCategoryId(string categoryId)
	{
		myDonwnLoadContentList.Add(categoryId);
		
		SetDownLoadCategoryIdList(categoryId);
	}
	
	private void SetDownLoadCategoryIdList(string newCategoryId)
	{
		string currentDownLoadCategoryIdList = PlayerPrefs.GetString("DownloadCategoryIdList", "Empty");
		
		PDebug.Log("currentDownLoadCategoryIdList : " + currentDownLoadCategoryIdList);
		
		// For example, a stored "Empty" plus "A" saves "A", and a following "B" saves "A,B".
		if(currentDownLoadCategoryIdList == "Empty")
		{
			currentDownLoadCategoryIdList = string.Empty;
			currentDownLoadCategoryIdList = newCategoryId;
		}
		else
		{
			currentDownLoadCategoryIdList = currentDownLoadCategoryIdList + "," + newCategoryId;
		}
		
		PDebug.Log("new currentDownLoadCategoryIdList : " + currentDownLoadCategoryIdList);
		
		PlayerPrefs.SetString("DownloadCategoryIdList", currentDownLoadCategoryIdList);
	}
	
	private void ParsingDownLoadList()
	{
		string currentDownLoadCategoryIdList = PlayerPrefs.GetString("DownloadCategoryIdList", "Empty");
		
		if(currentDownLoadCategoryIdList == "Empty")
		{
			PDebug.Log("MyDownLoadContent return 0");
			return;
		}
		
		if(currentDownLoadCategoryIdList.Contains(",") == true)
		{
			string[] tempDownLoadCategoryList = currentDownLoadCategoryIdList.Split(',');
			
			for(int i = 0; i < tempDownLoadCategoryList.Length; i++)
			{
				// Parsing stops at the first empty entry, so "A,,B" loads only "A".
				if (string.IsNullOrEmpty(tempDownLoadCategoryList[i]))
				{
					return;
				}
				
				myDonwnLoadContentList.Add(tempDownLoadCategoryList[i]);
			}
		}
		else
		{
			myDonwnLoadContentList.Add(currentDownLoadCategoryIdList);
		}
	}
	
	public void RecoveryDownLoadPlayerPrefs()
	{
		if(myDonwnLoadContentList.Count == 0)
		{
			Debug.Log("MyDownLoadContent return 2");
			return ;
		}
		
		for(int i = 0; i < myDonwnLoadContentList.Count; i++)
		{
			// As in parsing, the loop stops at the first empty id.
			if (string.IsNullOrEmpty(myDonwnLoadContentList[i]))
			{
				Debug.Log("MyDownLoadContent return 3");
				return ;
			}
			
			// Sets the "DownloadAssetBundle" plus id flag to 1, then appends the id to the stored
			// list through SetDownLoadCategoryIdList.
			PlayerPrefs.SetInt("DownloadAssetBundle" + myDonwnLoadContentList[i], 1);
			
			SetDownLoadCategoryIdList(myDonwnLoadContentList[i]);
		}
	}
}
