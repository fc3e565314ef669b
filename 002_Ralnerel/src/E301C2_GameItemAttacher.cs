/*
 * Picks and places a round's items. SetRandomItem fills a pool with fixed numbers of items per
 * room. It takes each room's item and UI icon at the index from randomMag, and drops the picked
 * items from the pool. AttachUIItem places the icons. AttachGameItem deals the picked items and
 * pool fillers into slot groups. randomMag must already have chosen its indices.
 */
using UnityEngine;
using System.Collections.Generic;

public class E301C2_GameItemAttacher : MonoBehaviour {
	
	int[] selectedIndex = new int[4];
	GameObject[] selectedGameItem = new GameObject[4];
	GameObject[] selectedUIItem = new GameObject[4];

	List<GameObject> unselectedGameItem = new List<GameObject>();

	public E301C2_RandomItemIndex randomMag;
	
	public GameObject[] itemBathroom;
	public GameObject[] itemBedroom;
	public GameObject[] itemKitchen;
	public GameObject[] itemLivingroom;

	public Transform[] kitAreaTran;
	public Transform[] livAreaTran;
	public Transform[] bedAreaTran;
	public Transform[] bathAreaTran;

	public Transform[] gameItemTransform;
	
	public GameObject[] uiBathroom;
	public GameObject[] uiBedroom;
	public GameObject[] uiKitchen;
	public GameObject[] uiLivingroom;
	public Transform[] uiTransform;
	
	void SetRandomItem()
	{
		// The counts are fixed (kitchen 4, living room 3, bedroom 3, bathroom 2), so each array
		// must hold at least that many entries.
		for(int i=0; i<4; i++)
		{
			unselectedGameItem.Add(itemKitchen[i]);
		}
		for(int i=0; i<3; i++)
		{
			unselectedGameItem.Add(itemLivingroom[i]);
		}
		for(int i=0; i<3; i++)
		{
			unselectedGameItem.Add(itemBedroom[i]);
		}
		for(int i=0; i<2; i++)
		{
			unselectedGameItem.Add(itemBathroom[i]);
		}

		for(int i=0; i<selectedIndex.Length; i++)
		{
			selectedIndex[i] = randomMag.GetItemIndexOf(i);
			// Loop position i is the room number: 0 kitchen, 1 living room, 2 bedroom, 3 bathroom.
			// The same position is used for the UI slot and the slot group.
			switch(i)
			{
			case 0:
				selectedGameItem[i] = itemKitchen[selectedIndex[i]];
				selectedUIItem[i] = uiKitchen[selectedIndex[i]];
				break;
			case 1:
				selectedGameItem[i] = itemLivingroom[selectedIndex[i]];
				selectedUIItem[i] = uiLivingroom[selectedIndex[i]];
				break;
			case 2:
				selectedGameItem[i] = itemBedroom[selectedIndex[i]];
				selectedUIItem[i] = uiBedroom[selectedIndex[i]];
				break;
			case 3:
				selectedGameItem[i] = itemBathroom[selectedIndex[i]];
				selectedUIItem[i] = uiBathroom[selectedIndex[i]];
				break;
			}

			unselectedGameItem.Remove(selectedGameItem[i]);
		}

		AttachAllItem();
	}

	void AttachAllItem()
	{
		AttachUIItem();
		AttachGameItem();
	}

	void AttachUIItem()
	{
		for(int i=0; i<selectedIndex.Length; i++)
		{
			// Each icon takes its slot's position and rotation before being parented, so it lands
			// exactly on the slot.
			selectedUIItem[i].transform.position = uiTransform[i].position;
			selectedUIItem[i].transform.eulerAngles = uiTransform[i].eulerAngles;
			selectedUIItem[i].transform.parent = uiTransform[i];
			selectedUIItem[i].SetActive(true);
		}
	}

	void AttachGameItem()
	{
		int randomIndex;
		int start;
		int end;

		int count = 0;
		GameObject tempObj = new GameObject();

		while(true)
		{
			// Each group starts at count*3 and spans gameItemTransform.Length/4 slots. With 12
			// slots, groups are 0–2, 3–5, 6–8 and 9–11. At count 4, end is 15, which is over 12,
			// so the loop stops.
			start = count * 3;
			end = start + gameItemTransform.Length / 4;
			randomIndex = Random.Range(start,end);
			
			if(end > gameItemTransform.Length)
				break;

			for(int j=start; j<end; j++)
			{
				// One random slot per group gets that room's picked item; every other slot gets a
				// filler from the pool.
				if(randomIndex == j)
				{
					selectedGameItem[count].transform.position = gameItemTransform[j].position;
					selectedGameItem[count].SetActive(true);
				}
				else
				{
					while(true)
					{
						int index = Random.Range(0,unselectedGameItem.Count);
						// A pool entry is rejected if its list position falls inside the current
						// group's slot range, or if it is already active. So each filler is placed
						// once.
						if(index >= start && index <  end)
							continue;
						if(unselectedGameItem[index].activeSelf)
							continue;
						
						unselectedGameItem[index].transform.position = gameItemTransform[j].position;
						unselectedGameItem[index].SetActive(true);

						break;
					}
				}
			}
			count ++;
		}
	}
}
