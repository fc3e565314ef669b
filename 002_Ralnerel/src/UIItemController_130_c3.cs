/*
 * Keeps the state of one choice item: the bubble that opens when it is chosen and the
 * isAlreadyDraw flag GameController_130_c3 sets on selection. ReInit, sent at each new round,
 * clears the flag, restores position and collider, reactivates all children and sends Init to each
 * child of the bubble.
 */
using UnityEngine;

public class UIItemController_130_c3 : MonoBehaviour {
	
	/// <summary>
	/// Fixed position ReInit returns the item to; UIGameSetting then moves it to its display slot.
	/// </summary>
	Vector3 startPosition = new Vector3(-0.36f, 0.12f, -1.73f);
	public GameObject bubbleGameItem;
	
	public bool isAlreadyDraw = false;
	
	void Start () 
	{
		Init();
	}
	
	void Init()
	{
		isAlreadyDraw = false;
	}
	
	void ReInit()
	{
		isAlreadyDraw = false;
		
		transform.position = startPosition;
		this.gameObject.collider.enabled = true;
		
		bubbleGameItem.SetActive(true);
		// The bubble goes back to the world origin; SelectItem moves it to the chosen item when it
		// opens.
		bubbleGameItem.transform.position = Vector3.zero;
		
		for(int i=0; i<this.gameObject.transform.childCount; i++)
		{
			gameObject.transform.GetChild(i).gameObject.SetActive(true);
		}
		
		for(int i=0; i<bubbleGameItem.transform.childCount; i++)
		{
			bubbleGameItem.transform.GetChild(i).gameObject.SetActive(true);
			bubbleGameItem.transform.GetChild(i).gameObject.SendMessage("Init");
		}
	}
	
	void Update () 
	{
	
	}
}
