/*
 * Runs the touch rounds of the room-item game. Start has the attacher place items and the action
 * player start. ActionStart enables input, shows the current room name and starts the idle timer.
 * A touch on a "CollisionBox" is judged against the current step. A touch on a "TargetPoint" plays
 * the guide for guidePlayTime seconds with input blocked. On success the cart moves toward the
 * item. Its callbacks then call ContainHitObject, the item later calls MoveCart, and the cart's
 * next stop calls ActionStart again. hitObj is shared by these callbacks.
 */
using UnityEngine;

public class E301C2_GameController : MonoBehaviour {

	public Camera cam;

	public GameObject actionItemPlayer;
	public GameObject guideManager;
	public GameObject gameItemAttacher;
	public GameObject textfield;
	public GameObject shoppingcart;
	public float guidePlayTime = 3f;
	
	public E301C2_RandomItemIndex randomItemIndex;

	bool bActionStart;
	/// <summary>
	/// curStepIndex is the room number (0 to 3) the player must pick from now.
	/// </summary>
	int curStepIndex;

	int hitObjIndex;
	GameObject hitObj;
	RaycastHit hit;

	bool bGuideMode;
	
	// Use this for initialization
	void Start () {
	
		GameStart();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!bActionStart || bGuideMode)
			return;
		
		if(Input.touchCount > 0)
		{
			// Only the newest touch is checked, and only on the frame it begins.
			if(Input.GetTouch(Input.touchCount -1).phase == TouchPhase.Began)
			{
				CheckProcess();
			}
		}
	}

	void CheckProcess()
	{
		if(isItemClicked())
		{
			if(hit.transform.CompareTag("CollisionBox"))
			{
				// The collision box is a child, so the item and its index sit on the parent.
				hitObj = hit.transform.parent.gameObject;
				hitObjIndex = hitObj.GetComponent<E301C2_CheckItem>().index;
				// GetTotalCount(k) sums itemTotalCount[0..k-1], so item indexes count room by
				// room. With counts {4,3,3,2} at step 1, indexes 4 to 6 succeed (4 ≤ i < 7).
				if(hitObjIndex >= GetTotalCount(curStepIndex) && hitObjIndex < GetTotalCount(curStepIndex + 1))
				{
					SetSuccessStep();
				}
				else
				{
					SetFailStep();
				}
			}
			else if (hit.transform.CompareTag("TargetPoint")) {
				//THis fuction, Start Guide Mode, at Guide section
				GuideStart();
				
			}
		}
	}

	int GetTotalCount(int index)
	{
		int returnValue = 0;
		for(int i=0; i<index; i++)
		{
			returnValue += randomItemIndex.itemTotalCount[i];
		}

		return returnValue;
	}

	bool isItemClicked()
	{
		// The hit is written to the hit field, which CheckProcess reads afterwards. The ray
		// reaches up to 10000 units.
		Ray ray = cam.ScreenPointToRay(Input.GetTouch(Input.touchCount -1).position);
		if(Physics.Raycast(ray, out hit, 10000))
		{
			return true;
		}
		
		return false;
	}

	void GuideStart()
	{
		bGuideMode = true;
		guideManager.SendMessage("GuideStart", SendMessageOptions.DontRequireReceiver);
		// Update ignores touches until this scheduled GuideStop clears bGuideMode.
		Invoke("GuideStop", guidePlayTime);
	}

	void GuideStop()
	{
		bGuideMode = false;
		guideManager.SendMessage("GuideStop", SendMessageOptions.DontRequireReceiver);
	}

	void GameStart()
	{
		gameItemAttacher.SendMessage("SetRandomItem", SendMessageOptions.DontRequireReceiver);
		actionItemPlayer.SendMessage("GameStart", SendMessageOptions.DontRequireReceiver);
	}

	void GameEnd()
	{
		actionItemPlayer.SendMessage("GameEnd", SendMessageOptions.DontRequireReceiver);
	}

	void SetSuccessStep()
	{
		actionItemPlayer.SendMessage("SetIndex", hitObj.GetComponent<E301C2_CheckItem>().index, SendMessageOptions.DontRequireReceiver);
		actionItemPlayer.SendMessage("SetSuccessStep", SendMessageOptions.DontRequireReceiver);

		Vector3 movePosition = shoppingcart.GetComponent<E301C2_ShoppingCart>().cart.transform.position;
		// The cart keeps its own y and z; only x is moved, to 2.7 units left of the picked item.
		movePosition.x = hitObj.transform.position.x - 2.7f;
		shoppingcart.SendMessage("Move", movePosition, SendMessageOptions.DontRequireReceiver);

		curStepIndex ++;
		// There are four steps, one per room, so the fourth success ends the game.
		if(curStepIndex >= 4)
		{
			GameEnd();
		}
	}
	
	void ContainHitObject()
	{
		hitObj.SendMessage("SetSuccess", SendMessageOptions.DontRequireReceiver);
	}

	void MoveCart()
	{
		shoppingcart.SendMessage("MoveNextPosition", SendMessageOptions.DontRequireReceiver);
		hitObj.SendMessage("MoveScreenOut", SendMessageOptions.DontRequireReceiver);
	}

	void SetFailStep()
	{
		// The idle countdown is refilled, so the wait prompt does not fire straight after a wrong
		// touch.
		actionItemPlayer.SendMessage("TimerReset", SendMessageOptions.DontRequireReceiver);
		actionItemPlayer.SendMessage("SetFailStep", SendMessageOptions.DontRequireReceiver);

		hitObj.SendMessage("SetFail", SendMessageOptions.DontRequireReceiver);
	}

	void ActionStart()
	{
		bActionStart = true;
		textfield.SendMessage("SetTextField", curStepIndex, SendMessageOptions.DontRequireReceiver);
		textfield.SendMessage("MoveDown", SendMessageOptions.DontRequireReceiver);
		actionItemPlayer.SendMessage("TimerStart", SendMessageOptions.DontRequireReceiver);
	}

	void ActionStop()
	{
		bActionStart = false;
		textfield.SendMessage("MoveUp", SendMessageOptions.DontRequireReceiver);
		actionItemPlayer.SendMessage("TimerStop", SendMessageOptions.DontRequireReceiver);
	}
}
