// The 220C2 game's three nests: which holds an egg, which chicken sits on which, and how many eggs were taken.
using UnityEngine;

public class NestController_220C2 : MonoBehaviour {

	public const int NO_OWNER = 3;

	public bool[] isInEgg = new bool[3];
	public GameObject[] Eggs;
	public int getEggCount;

	int[] nestOwner = new int[] { NO_OWNER, NO_OWNER, NO_OWNER };

	public int targetNestOwner(int nest)
	{
		return nestOwner[nest];
	}

	public void SitOnNest(int nest, int chicken)
	{
		nestOwner[nest] = chicken;
	}

	public void LeaveNest(int nest)
	{
		nestOwner[nest] = NO_OWNER;
	}

	public void LayEgg(int nest)
	{
		isInEgg[nest] = true;
		Eggs[nest].SetActive(true);
	}

	public void GetEgg(int nest)
	{
		GetEggTurorial(nest);
		getEggCount++;
	}

	public void GetEggTurorial(int nest)
	{
		isInEgg[nest] = false;
		Eggs[nest].SetActive(false);
	}
}
