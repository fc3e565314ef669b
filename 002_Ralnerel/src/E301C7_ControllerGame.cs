/*
 * Runs a tap-driven step sequence. Each new touch raycasts from cam, and a hit on a "CollisionBox"
 * object counts only if its E301C7_GameItem index equals curIndex. It is then a success when
 * bCorrect is set and a fail otherwise. Results, the step index and timer commands are forwarded
 * to actionItemPlayer by SendMessage. Taps are ignored until ActionStart is received.
 */
using UnityEngine;

public class E301C7_ControllerGame : MonoBehaviour
{
	public Camera cam;

	public GameObject actionItemPlayer;
	public int totalGameCount=6;

	private bool bActionStart;

	RaycastHit hit;
	GameObject hitObj;

	private int curIndex;

	// Use this for initialization
	void Start ()
	{
		GameStart ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!bActionStart)
			return;

		if(Input.touchCount > 0)
		{
			// Only the newest touch is checked, and only on the frame it begins.
			if(Input.GetTouch(Input.touchCount-1).phase == TouchPhase.Began)
			{
				CheckProcess();
			}
		}
	}

	void CheckProcess()
	{		
		// isItemClicked fills the shared hit field, and && short-circuits, so hit.transform is
		// read only after a raycast actually hit.
		if(isItemClicked() && hit.transform.CompareTag("CollisionBox"))
		{
			hitObj = hit.transform.gameObject;
			
			E301C7_GameItem ci = hitObj.GetComponent<E301C7_GameItem>();
			
			// Items for other steps are ignored, e.g. with curIndex 2 a tap on an index-3 item
			// does nothing.
			if(ci.index == curIndex)
			{
				if(ci.bCorrect)
				{
					SetSuccessStep();
				}
				else
				{
					SetFailStep();
				}
			}
		}
	}

	private bool isItemClicked()
	{
		Ray ray = cam.ScreenPointToRay(Input.GetTouch(Input.touchCount-1).position);			
		
		if(Physics.Raycast(ray, out hit, 10000))
		{
			return true;
		}
		
		return false;
	}

	void GameStart()
	{
		// With the default totalGameCount of 6, indices 0 to 5 start a step and index 6 ends the
		// game instead.
		if(curIndex >= totalGameCount)
		{
			GameEnd();
			return;
		}

		actionItemPlayer.SendMessage ("SetIndex", curIndex, SendMessageOptions.DontRequireReceiver);
		actionItemPlayer.SendMessage ("GameStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void GameEnd()
	{
		actionItemPlayer.SendMessage ("GameEnd", SendMessageOptions.DontRequireReceiver);
	}

	void SetSuccessStep()
	{
		// Advancing curIndex first means later taps match only the next step's items.
		curIndex++;
		hitObj.SendMessage ("SetSuccessStep", SendMessageOptions.DontRequireReceiver);
		actionItemPlayer.SendMessage ("SetSuccessStep", SendMessageOptions.DontRequireReceiver);
		actionItemPlayer.SendMessage ("TimerStop", SendMessageOptions.DontRequireReceiver);
	}
	void SetFailStep()
	{
		actionItemPlayer.SendMessage ("SetFailStep", SendMessageOptions.DontRequireReceiver);
		actionItemPlayer.SendMessage ("TimerReset", SendMessageOptions.RequireReceiver);
	}

	void ActionStart()
	{
		bActionStart = true;

		actionItemPlayer.SendMessage ("TimerStart", SendMessageOptions.DontRequireReceiver);
	}
	void ActionStop()
	{
		bActionStart = false;

		actionItemPlayer.SendMessage ("TimerStop", SendMessageOptions.DontRequireReceiver);
	}
}
