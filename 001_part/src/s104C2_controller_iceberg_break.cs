/*
 * Runs a find game in which each success reveals one successActionItem, picked at random without
 * repeats and placed at the itemTransform entry for the slot that was found. Start clears the
 * record of picks and fires the opening action. SetSuccessStep is called once per success.
 * TouchEvent only fires the touch action.
 */
using UnityEngine;
using System;

[Serializable]
public class s104C2_controller_iceberg_break : MonoBehaviour
{
	public GameObject[] successActionItem;
	public GameObject startActionItem, endActionItem, touchActionItem;
	public Transform[] itemTransform, uiTransform;
	
	private bool bGameEnd;
	private int keyFindCount, totalFindCount;
	private bool bFindBox;
	private int[] selectedIndexArr;
	
	virtual public void  Start (){
		// -1 marks an empty slot, since every real pick is an index of 0 or more.
		selectedIndexArr = new int[successActionItem.Length];
		for(int i = 0; i < selectedIndexArr.Length; i++)
			selectedIndexArr[i] = -1; 
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	virtual public void  Update (){
	}

	public virtual void  SetSuccessStep ( int index  ){
		if(bGameEnd) return;
		int selectIndex;
		// Draws again until an index not picked before comes up. selectedIndexArr fills in the
		// order of the picks, tracked by totalFindCount.
		while(true)
		{
			selectIndex = UnityEngine.Random.Range(0, successActionItem.Length);
			if(CheckSelectedIndex(selectIndex) == false)
				break;
		}
		
		selectedIndexArr[totalFindCount] = selectIndex;
		totalFindCount++;
		
		successActionItem[selectIndex].SendMessage("SetTransform", itemTransform[index], SendMessageOptions.DontRequireReceiver);
		successActionItem[selectIndex].BroadcastMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		
		// Picks 0 to 2 add to keyFindCount, and pick 3 sets bFindBox. The end action fires once
		// three of the first kind and pick 3 have all come up; after that, every call returns at
		// once.
		if(selectIndex < 3)
			keyFindCount++;
		else if(selectIndex == 3)
			bFindBox = true;
		
		if(keyFindCount >= 3 && bFindBox)
		{
			bGameEnd = true;
			endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void TouchEvent()
	{
		touchActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual bool CheckSelectedIndex(int index)
	{
		for(int i = 0; i < selectedIndexArr.Length; i++)
		{
			if(index == selectedIndexArr[i])
				return true;
		}
		return false;
	}
	
	public virtual void Main (){
	}
}
