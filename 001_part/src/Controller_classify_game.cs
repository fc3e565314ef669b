/*
 * Runs the sorting game by judging item and box choices. The first correct pair only plays the
 * tutorial follow-up. After that, an item index below 5 must go to TOY_BOX (1) and 5 or above to
 * WASTE_BASKET (0). Choices are ignored until GameStart sets bStart. A success clears the selected
 * item, while a fail keeps it so another box can be tried.
 */
using System.Diagnostics;

using System;

using UnityEngine;

[System.Serializable]
public class Controller_classify_game : MonoBehaviour {

	private int		selectItemIndex=-1;
	private int		selectBoxIndex=-1;	
	private int		successCount;
	
	private	int		WASTE_BASKET=0;
	private	int		TOY_BOX=1;
	
	private int[]	item_random_index;
	
	private	bool	bStart;
	private bool	bTutorialMode=true;
	
	public GameObject	[]tutorialActionItem;
	public GameObject	[]successActionItem;
	public GameObject	[]failActionItem;
	public GameObject	startActionItem;
	public GameObject	endActionItem;
	
	public GameObject	touchWait;
	
	public GameObject	[]item;
	public GameObject	[]box_item;

	public void Awake () 
	{
		SetRandomItem();
	}
	
	public void GameStart()
	{
		bStart = true;
		startActionItem.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
	}
	
	public void SetRandomItem()
	{
		// The array has a fixed size of 10, so successActionItem may hold at most 10 entries.
		item_random_index = new int[10];
		
		for (int i=0; i < successActionItem.Length; i=i+1)
		{
			// The integer Range excludes its maximum, so this is 0 or 1. It picks one of the pair
			// item[i*2] and item[i*2+1]; for example, i=3 with a roll of 1 activates item[7].
			item_random_index[i] = UnityEngine.Random.Range(0,2);
			item[i*2+item_random_index[i]].SetActive(true);
		}
	}
	
	public void SetSelectItemIndex( int num )
	{
		if(!bStart)	return;
		
		// In tutorial mode the selection starts the first tutorial action instead of showing
		// touchWait.
		if(bTutorialMode)
		{
			selectItemIndex = num;
			tutorialActionItem[0].BroadcastMessage("ActionStart",SendMessageOptions.RequireReceiver);
		}
		else
		{
			selectItemIndex = num;
			touchWait.SetActive(true);
		}
	}
	public void SetSelectBoxIndex( int num )
	{
		if(!bStart)	return;
		// A box choice before any item is selected (index -1) is dropped.
		if(selectItemIndex < 0)	return;
		
		selectBoxIndex = num;
		CheckCorrectBox();
	}
	public void SuccessStep()
	{
		Destroy(GameObject.Find("Particle(Clone)"));
		touchWait.SetActive(false);	
		
		if(bTutorialMode)
		{	
			tutorialActionItem[1].BroadcastMessage("ActionStart",SendMessageOptions.RequireReceiver);
			// The tutorial pair does not count toward successCount.
			bTutorialMode = false;
		}
		else
		{
			successActionItem[selectItemIndex].BroadcastMessage("ActionStart",SendMessageOptions.RequireReceiver);
			
			// Only items below 5 get a box object. The same pair formula as SetRandomItem applies:
			// index 2 with a roll of 0 passes box_item[4].
			if(selectItemIndex < 5)
				successActionItem[selectItemIndex].SendMessage("SetObject", box_item[selectItemIndex*2+item_random_index[selectItemIndex]],SendMessageOptions.RequireReceiver);
			successCount++;
			
			if(successCount >= successActionItem.Length)
			{
				endActionItem.SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
			}
		}
		
		selectItemIndex = -1;
	}
	
	public void FailStep()
	{
		// The fail reaction is chosen by the box index, not by the item.
		failActionItem[selectBoxIndex].SendMessage("ActionStart",SendMessageOptions.RequireReceiver);
	}
	
	public void CheckCorrectBox()
	{
		UnityEngine.Debug.Log("selectIndex : "+selectItemIndex +", selectBoxIndex : "+selectBoxIndex);
		// && binds tighter than ||, so this reads as (item < 5 and toy box) or (item >= 5 and
		// waste basket).
		if(selectItemIndex < 5 && selectBoxIndex == TOY_BOX || selectItemIndex >= 5 && selectBoxIndex == WASTE_BASKET)
			SuccessStep();
		else
			FailStep();
	}
}
