/*
 * Counts deliveries to an animal house and swaps each delivered animal's parent object for an
 * activation object. Moles go through ActivateAnimation, bees through ActivateBeeAnimation and
 * birds through ActivateBirdAnimation, each sent from the animal's MoveSuccess.
 */
using UnityEngine;

public class AnimalHouseCon_118_c1 : MonoBehaviour {

	public GameObject[] obj_ActMole;
	public GameObject obj_ActBee;
	
	public GameObject[] obj_kidsBird;
	
	public int count_mole;
	public int count_bee;
	public int count_bird;
	
	// Use this for initialization
	void Start () 
	{
		count_mole = 0;
		count_bee = 0;
		count_bird = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}



	private void ActivateAnimation(GameObject gameObj)
	{
		// count_mole indexes obj_ActMole, so the first delivery activates element 0. Calls past
		// five do nothing, and the array needs at least five entries.
		if(count_mole < 5)
		{
			gameObj.transform.parent.gameObject.SetActive(false);
			if(obj_ActMole[count_mole] != null)
			{
				obj_ActMole[count_mole].SetActive(true);
			}
			count_mole++;
		}
	}
	
	private void ActivateBeeAnimation(GameObject gameObj)
	{
		if(count_bee < 5)
		{
			gameObj.transform.parent.gameObject.SetActive(false);
			if(obj_ActBee != null)
			{
				obj_ActBee.SetActive(true);
			}
			count_bee++;
		}
		else
		{
			Debug.Log("ActivateBeeAnimation - over5!!!!");
		}
	}
	
	private void ActivateBirdAnimation(GameObject gameObj)
	{
		Debug.Log("activate");
		// Birds stop after three deliveries, and obj_kidsBird is indexed the same way as
		// obj_ActMole.
		if(count_bird < 3)
		{
			gameObj.transform.parent.gameObject.SetActive(false);
			if(obj_kidsBird[count_bird] != null)
			{
				Debug.Log("(obj_kidsBird[count_bird] != null)\t");
				obj_kidsBird[count_bird].SetActive(true);
			}
			count_bird++;
		}
		else
		{
			Debug.Log("ActivateBirdAnimation - over3!!!!");
		}
	}
}
