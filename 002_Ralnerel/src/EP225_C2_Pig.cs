/*
 * Holds one pig's pose objects, which are its children, and shows one of them at a time. Awake
 * files the children by name into four action groups keyed 1 and 2. InitStage then takes the
 * stage's group as the correct poses and two other groups as the wrong poses. ShowDance shows
 * either the correct pose at an index or a random wrong one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EP225_C2_Pig : MonoBehaviour 
{
	Dictionary<int, GameObject> Happy_Dic = new Dictionary<int, GameObject>();
	Dictionary<int, GameObject> Hello_Dic = new Dictionary<int, GameObject>();
	Dictionary<int, GameObject> Dance01_Dic = new Dictionary<int, GameObject>();
	Dictionary<int, GameObject> Dance02_Dic = new Dictionary<int, GameObject>();

	List<GameObject> Action_List = new List<GameObject>();
	List<GameObject> WrongAction_List = new List<GameObject>();

	void Awake()
	{
		InitActionDictionary();
	}

	void Start () 
	{
	
	}
	
	void InitActionDictionary()
	{
		for(int i=0; i<this.transform.childCount; i++)
		{
			GameObject child = this.transform.GetChild(i).gameObject;
			if(child.name.Contains("happy"))
			{
				AddDictionary(child, Happy_Dic);
			}
			else if(child.name.Contains("hello"))
			{
				AddDictionary(child, Hello_Dic);
			}
			else if(child.name.Contains("dance_003"))
			{
				AddDictionary(child, Dance01_Dic);
			}
			else if(child.name.Contains("dance_004"))
			{
				AddDictionary(child, Dance02_Dic);
			}
		}
	}

	/// <summary>
	/// The key is 1 for "_01", 2 for "_02" and 0 otherwise; Dictionary.Add throws if two children
	/// of one group map to the same key.
	/// </summary>
	void AddDictionary(GameObject child, Dictionary<int,GameObject> dic)
	{
		int key = 0;
		if(child.name.Contains("_01"))
		{
			key = 1;
		}
		else if(child.name.Contains("_02"))
		{
			key = 2;
		}
		dic.Add(key, child);
	}

	public void InitStage(int nStageNum)
	{
		for(int i=0; i<this.transform.childCount; i++)
		{
			if(this.transform.GetChild(i).gameObject.activeSelf)
			{
				this.transform.GetChild(i).gameObject.SetActive(false);
			}
		}

		Action_List.Clear();
		switch(nStageNum)
		{
		case 1:
			AddList(Action_List, Happy_Dic);
			break;
		case 2:
			AddList(Action_List, Hello_Dic);
			break;
		case 3:
			AddList(Action_List, Dance01_Dic);
			break;
		case 4:
			AddList(Action_List, Dance02_Dic);
			break;
		default:
			Debug.Log("StageNumber Out Of Range");
			break;
		}

		WrongAction_List.Clear();
		// Stages 3 and 4 use the happy and hello poses as the wrong ones, and stages 1 and 2 use
		// the two dances.
		if(nStageNum > 2)
		{
			AddList(WrongAction_List, Happy_Dic);
			AddList(WrongAction_List, Hello_Dic);
		}
		else if(nStageNum < 3)
		{
			AddList(WrongAction_List, Dance01_Dic);
			AddList(WrongAction_List, Dance02_Dic);
		}

		// Throws if the stage matched no group or its group is empty.
		Action_List[0].SetActive(true);
	}

	void AddList(List<GameObject> list, Dictionary<int,GameObject> dic)
	{
		// Reads keys 1 through Count, so a group must hold consecutive keys starting at 1; a group
		// that has a key-0 entry makes the last lookup fail.
		for(int i=1; i<=dic.Count; i++)
		{
			list.Add(dic[i].gameObject);
		}
		return;
	}
	
	public void ShowDance(int nIndex, bool isRightAction)
	{
		foreach(GameObject child in Action_List)
		{
			if(child.activeSelf)
			{
				child.SetActive(false);
			}
		}

		foreach(GameObject child in WrongAction_List)
		{
			if(child.activeSelf)
			{
				child.SetActive(false);
			}
		}

		if(isRightAction)
		{
			// Callers pass nIndex as 0 or 1, which match keys 1 and 2.
			Action_List[nIndex].SetActive(true);
		}
		else
		{
			int wrongIndex = UnityEngine.Random.Range(0, WrongAction_List.Count);
			WrongAction_List[wrongIndex].SetActive(true);
		}
	}
}
