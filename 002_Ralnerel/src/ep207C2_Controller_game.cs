/*
 * Once each frame a coroutine starts groups from a grid laid out in rows of three, picking first
 * among the cell in positionInfo and its neighbours. SetState records that cell and lets the next
 * pick through even when two or more groups are already running. StopAnimation lowers the running
 * count. A pick without a pending SetState starts one near group and one far group, while a
 * SetState pick starts only a near one.
 */
using UnityEngine;
using System.Collections;

public class ep207C2_Controller_game : MonoBehaviour {

	public GameObject[] ticoStartGroup;
	int[] ticoIndex;
	int curTicoGroupCount;
	int positionInfo;
	bool bStart;
	int selectIndex = -1;
	// Use this for initialization
	void Start () {
		ticoIndex = new int[ticoStartGroup.Length];
		ActionStart();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ActionStart()
	{
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	IEnumerator TimeCheck()
	{
		while(true)
		{
			AnimationStart();
			yield return new WaitForEndOfFrame();
		}
	}
	
	void AnimationStart()
	{
		
		int count = 0;
		
		if(curTicoGroupCount >= 2 && !bStart)
		{
			return;
		}
		
		
		ticoIndex[count] = positionInfo;
		count++;

		// Example: positionInfo 4 gives the near entries 4, 3, 5 and 1, so check is 4, and the
		// fill loop then appends 0 and 2 when there are six groups.
		if(positionInfo % 3 != 0)
		{
			ticoIndex[count] = positionInfo - 1;
			count++;
		}
		if((positionInfo + 1) % 3 != 0)
		{
			ticoIndex[count] = positionInfo + 1;
			count++;
		}
		if(positionInfo < 3)
		{
			ticoIndex[count] = positionInfo + 3;
			count++;
		}
		else
		{
			ticoIndex[count] = positionInfo - 3;
			count++;
		}
		
		
		int check = count;
		bool isPicked = false;
		
		for(int j=0;j<ticoIndex.Length;j++)
		{
			isPicked = false;
			 
			for(int i=0;i<count;i++)
			{
				if(ticoIndex[i] == j)
				{
					isPicked = true;
				}
			}
			
			
			 
			if(!isPicked && count < ticoIndex.Length)
			{
				ticoIndex[count] = j;
				
				count++;
			}
			
			
		}
		
		
		selectIndex = Random.Range(0,check);
		
		ticoStartGroup[ticoIndex[selectIndex]].SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
		
		curTicoGroupCount++;
		
		
			
		if(!bStart)
		{
		
			int temp = Random.Range(check,ticoIndex.Length);
			
			
			
			ticoStartGroup[ticoIndex[temp]].SendMessage("ActionStart",SendMessageOptions.DontRequireReceiver);
			
			curTicoGroupCount++;
			
			Debug.Log("temp : " + temp);
			
		}
		
		bStart = false;
	}
	
	void SetState(int value_index)
	{
		positionInfo = value_index;
		bStart = true;
		
	}
	void StopAnimation()
	{
		Debug.Log("stop");
		curTicoGroupCount--;
	}
}
