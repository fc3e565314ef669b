/*
 * Lays out three answer choices per round. Init puts the prefab at selectedIndex in a random slot,
 * fills the other slots with distinct random prefabs, then instantiates them at the
 * attachTransform points and flags the correct one. SetIndex must come before Init, and Start must
 * already have created the arrays.
 */
using UnityEngine;

public class Ep137C3_CheckItemManager : MonoBehaviour {

	public GameObject[] checkItem;
	
	public Transform[]	attachTransform;
	
	public Transform	attachParent;
	
	private int []		itemArrangeIndex;
	
	private int correctIndex;
	
	private int selectedIndex;

	private GameObject[] clone;
	
	// Use this for initialization
	void 	Start () {
		itemArrangeIndex = new int[3];
		
		clone = new GameObject[3];
	}
	
	void	SetIndex(int index)
	{
		selectedIndex = index;
	}
	
	void	Init()
	{
		SetArrayData();
		AttachCheckItem();
	}
	
	void	SetArrayData()
	{	
		// Slots become -1 so isUsableIndex sees no prefab yet, and the previous round's clones are
		// destroyed.
		ResetArrayData();
		
		correctIndex = Random.Range(0 , itemArrangeIndex.Length);
		
		itemArrangeIndex[correctIndex] = selectedIndex;		
		
		for(int i =0 ;i < itemArrangeIndex.Length; i++)
		{
			if(itemArrangeIndex[i] == selectedIndex)
				continue;
			
			while(true)
			{
				// Draws until it finds a prefab not already in a slot, so checkItem needs at least
				// three entries for this to finish.
				int randomIndex = Random.Range(0 , checkItem.Length);
				
				if(isUsableIndex(randomIndex))
				{
					itemArrangeIndex[i] = randomIndex;
					break;
				}
			}
		}
	}
	
	void	ResetArrayData()
	{
		for(int i = 0 ; i < itemArrangeIndex.Length; i++)
		{
			itemArrangeIndex[i] = -1;
		}
		
		for(int i =0 ; i < clone.Length; i++)
		{
			GameObject tmpClone = clone[i];
			clone[i] = null;
			
			if(tmpClone != null)
				Object.Destroy(tmpClone);
		}
	}
	
	bool	isUsableIndex(int index)
	{	
		bool result = true;
		
		// The result is true only when no slot holds index.
		for(int i = 0 ; i < itemArrangeIndex.Length; i++)
		{
			if(itemArrangeIndex[i] == index)
			{
				result = false;
				break;
			}
			else
			{
				result = true;
			}
		}
		
		return result;
	}
	
	void AttachCheckItem()
	{
		for(int i = 0; i < itemArrangeIndex.Length; i++)
		{
			clone[i] = Instantiate(checkItem[itemArrangeIndex[i]], attachTransform[i].position, attachTransform[i].rotation) as GameObject;
			clone[i].SetActive(true);
			clone[i].transform.parent = attachParent;
			
			if(itemArrangeIndex[i] == selectedIndex)
			{
				clone[i].GetComponent<Ep137C3_CheckItem>().bCorrect = true;
			}
		}
	}
	
	public GameObject GetCorrectClone()
	{
		return clone[correctIndex];
	}
	
	/// <summary>
	/// 첫 체험구간 자동 터치 가이드 재생.
	/// </summary>
	void	SetTouchGuide()
	{
		for(int i = 0; i < itemArrangeIndex.Length; i++)
		{
			clone[i].SendMessage("PlayTouchGuideAction",SendMessageOptions.DontRequireReceiver);
		}
	}
}
