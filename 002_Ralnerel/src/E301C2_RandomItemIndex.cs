/*
 * At Start, chooses one random item index per room and hands it out by room number. It also
 * returns a fixed room name for each number. KITCHEN keeps its default of 0, so rooms 0 to 3 index
 * every array.
 */
using UnityEngine;

public class E301C2_RandomItemIndex : MonoBehaviour {
	
	public static int KITCHEN;
	public static int LIVINGROOM = 1;
	public static int BEDROOM = 2;
	public static int BATHROOM = 3;
	public int[] itemTotalCount;

	int[] randomIndex;
	string[] itemName;

	// Use this for initialization
	void Start () {
		Init();

		SetRandomIndex();
	}


	void Init()
	{
		// itemTotalCount needs at least four entries, because SetRandomIndex writes slots 0 to 3.
		randomIndex = new int[itemTotalCount.Length];
		itemName = new string[]{"Kitchen", "Livingroom", "Bedroom", "Bathroom"};
	}

	void SetRandomIndex()
	{
		// The upper bound is exclusive, so a room with 3 items gets 0, 1 or 2.
		randomIndex[KITCHEN] = Random.Range(0, itemTotalCount[KITCHEN]);
		randomIndex[LIVINGROOM] = Random.Range(0, itemTotalCount[LIVINGROOM]);
		randomIndex[BEDROOM] = Random.Range(0, itemTotalCount[BEDROOM]);
		randomIndex[BATHROOM] = Random.Range(0, itemTotalCount[BATHROOM]);
	}

	public int GetItemIndexOf(int index)
	{
		return randomIndex[index];
	}

	public string GetThemeNameIndexOf(int index)
	{
		return itemName[index];
	}
}
