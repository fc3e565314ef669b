/*
 * Handles the choice step. After ActionStart enables it, each click is raycast into the scene. If
 * the ray lands on one of checkItem, that entry's index goes to the controller as CheckUISelect
 * and to successActionItem for its feedback.
 */
using UnityEngine;

public class ep205C1_Manager_ui_select : MonoBehaviour 
{
	public Camera cam;
	public GameObject[] checkItem;
	public GameObject startActionItem;
	public GameObject successActionItem;
	public GameObject controller;

	private Ray ray;
	private RaycastHit hit;
	
	private int correctIndex = 0;

	private bool bCheckStart = false;

	private void Start () 
	{
		
	}

	private void Update () 
	{
		if(bCheckStart ==false)
			return;
		
		if(Input.GetMouseButtonDown(0))	
		{				
			ray = cam.ScreenPointToRay(Input.mousePosition);
						
			if(Physics.Raycast(ray, out hit, 1000.0f))
			{
				// A click made while paused, with timeScale 0, is dropped.
				if(Time.timeScale == 0)
					return;
				//레이캐스트이기에 체크발생시키기
				CheckProcess(hit);
			}
		}
	}

	private void CheckProcess(RaycastHit hit)
	{

		GameObject temp = hit.transform.gameObject;

		// The position in checkItem is the answer compared against pattern and is also the bullets
		// index chosen for the cannon, so the two arrays share an order.
		for(int i = 0; i < checkItem.Length; i++)
		{
			if(temp == checkItem[i])
			{
				//result에 따른 f이벤트 발생
				controller.SendMessage("CheckUISelect", i, SendMessageOptions.DontRequireReceiver);		
				successActionItem.SendMessage("SetIndex", i, SendMessageOptions.DontRequireReceiver);				
				successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);						
			}
		}
	}

	private void ActionStart()
	{
		bCheckStart = true;
		startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);	
	}
}
