/*
 * Runs a stepwise touch quiz: each step tells the check-item manager and the action player which
 * step index to show, then, while input is enabled, a touch on a CollisionBox object is compared
 * with the manager's correct clone. Success and failure are announced by messages to the touched
 * object and to the action player, and success advances curStep. Input is switched on and off by
 * ActionStart and ActionStop messages from elsewhere.
 */
using UnityEngine;

public class Ep137C3_ControllerGame : MonoBehaviour {
	
	public Camera cam;
	public GameObject actionItemPlayer;
	public GameObject checkItemManager;
	public int totalStep = 4;
	/// <summary>
	/// Zero-based index of the current step; GameStart ends the game once it reaches totalStep,
	/// e.g. totalStep 4 allows steps 0 to 3.
	/// </summary>
	private int curStep;
	
	private GameObject clone;
	private GameObject hitObj;
	
	private bool bActionStart;
	
	#region Main
	void Start () 
	{
		GameStart();
	}
	
	void Update () 
	{
		if(bActionStart == false)
		{
			return;	
		}
		
		if (Input.touchCount > 0)
		{
			// Only the most recently added touch is checked, and only on the frame it begins, so a
			// held finger is judged once.
			if (Input.GetTouch (Input.touchCount - 1).phase == TouchPhase.Began)
			{
				CheckProcess();		
			}
		}
	}
	#endregion
	
	#region CheckProcess
	void CheckProcess()
	{
		if(isItemClicked ())
		{
			// The correct clone is fetched only after a tagged hit, and isCorrectItem compares it
			// with the hit object by reference.
			clone = checkItemManager.GetComponent<Ep137C3_CheckItemManager>().GetCorrectClone();
			if(isCorrectItem())
			{
				SetSuccessStep();
			}
			else
			{
				SetFailStep();
			}
		}
	}
	
	bool isItemClicked()
	{
		Ray ray = cam.ScreenPointToRay (Input.GetTouch (Input.touchCount - 1).position);
		RaycastHit hit;
       	if(Physics.Raycast(ray, out hit, 10000))
		{
			if(hit.transform.tag == "CollisionBox")
			{
				hitObj = hit.transform.gameObject;
				return true;
			}
		}
		
		return false;
	}
	
	bool isCorrectItem()
	{
		bool bSuccess = false;
		
		if(clone == hitObj)
		{
			bSuccess = true;	
		}
		
		return bSuccess;
	}
	#endregion
	
	
	#region GameProcess
	void GameStart()
	{
		if(curStep >= totalStep)
		{
			GameEnd();	
			return;
		}
		checkItemManager.SendMessage("SetIndex", curStep, SendMessageOptions.DontRequireReceiver);
		checkItemManager.SendMessage("Init", SendMessageOptions.DontRequireReceiver);
		
		actionItemPlayer.SendMessage("SetIndex", curStep, SendMessageOptions.DontRequireReceiver);
		actionItemPlayer.SendMessage("GameStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void GameEnd()
	{
		actionItemPlayer.SendMessage("GameEnd", SendMessageOptions.DontRequireReceiver);
	}
	
	
	void SetSuccessStep()
	{
		hitObj.SendMessage("SuccessStep", SendMessageOptions.DontRequireReceiver);
		actionItemPlayer.SendMessage("SuccessStep", SendMessageOptions.DontRequireReceiver);
		curStep++;
	}
	
	void SetFailStep()
	{
		hitObj.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		actionItemPlayer.SendMessage("FailStep", SendMessageOptions.DontRequireReceiver);
	}
	#endregion
	
	#region ActionProcess
	void ActionStart()
	{
		bActionStart = true;
		actionItemPlayer.SendMessage ("TimerStart", SendMessageOptions.DontRequireReceiver);
		checkItemManager.SendMessage("SetTouchGuide", SendMessageOptions.DontRequireReceiver);
	}
	
	void ActionStop()
	{
		bActionStart = false;
		actionItemPlayer.SendMessage("TimerStop", SendMessageOptions.DontRequireReceiver);
	}
	#endregion
}
