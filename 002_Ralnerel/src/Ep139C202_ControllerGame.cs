/*
 * Turns touches into xylophone key presses. A new touch on a "CollisionBox" key sends it KeyPress
 * and reports success, any other new touch reports failure, and dragging onto a different key
 * sends KeyDrag. Input is read only between TouchActive and TouchDeactive, which also start and
 * stop the action player's idle timer.
 */
using UnityEngine;

public class Ep139C202_ControllerGame : MonoBehaviour {

	public Camera cam;
	public GameObject actionItemPlayer;

	GameObject hitObj;

	bool bActionStart = false;

	void Start () {
		GameStart();
	}
	
	void Update () {
		if( !bActionStart )
		{
			return;
		}

		if ( Input.touchCount > 0 )
		{
			// 터치가 처음으로 시작되는지 확인합니다.
			if ( Input.GetTouch( Input.touchCount-1 ).phase == TouchPhase.Began )
			{
				// 터치가 시작되면 터치의 정보가 넘어옵니다.
					MouseDown();
			}
			
			else if ( Input.GetTouch( Input.touchCount-1 ).phase == TouchPhase.Moved )
			{
					MouseDrag();
			}
		}
	}

	void MouseDown()
	{
		// Cleared first so that tapping the same key twice in a row still registers, because
		// isItemClicked rejects the object already stored in hitObj.
		hitObj = null;

		if( isItemClicked() )
		{
			hitObj.SendMessage( "KeyPress", SendMessageOptions.DontRequireReceiver );
			SuccessStep();
		}
		else
		{
			FailStep();
		}
	}

	void MouseDrag()
	{
		if( isItemClicked() )
		{
			hitObj.SendMessage( "KeyDrag", SendMessageOptions.DontRequireReceiver );
		}

		// Every moved touch restarts the idle countdown, whether or not a key was hit.
		actionItemPlayer.SendMessage( "TimerReset", SendMessageOptions.DontRequireReceiver );
	}

	bool isItemClicked()
	{
		Ray ray = cam.ScreenPointToRay( Input.GetTouch ( Input.touchCount - 1 ).position );
		RaycastHit hit;
		
		if (Physics.Raycast (ray, out hit, 10000.0f)) {
			if ( hit.transform.tag == "CollisionBox" ) {
				// Rejecting the key already stored means a drag sends KeyDrag once on entering a
				// key, not on every frame. A miss leaves hitObj unchanged, so sliding off and back
				// onto the same key sends nothing.
				if( hit.transform.gameObject == hitObj )
					return false;
				hitObj = hit.transform.gameObject;
				return true;
			} else {
				return false;
			}
		}
		return false;
	}

	void GameStart()
	{
		actionItemPlayer.SendMessage( "GameStart", SendMessageOptions.DontRequireReceiver );
	}

	void GameEnd()
	{
		actionItemPlayer.SendMessage( "GameEnd", SendMessageOptions.DontRequireReceiver );
	}

	void SuccessStep()
	{
		actionItemPlayer.SendMessage( "SuccessStep", SendMessageOptions.DontRequireReceiver );
	}

	void FailStep()
	{
		actionItemPlayer.SendMessage( "FailStep", SendMessageOptions.DontRequireReceiver );
	}

	void TouchActive()
	{
		bActionStart = true;
		actionItemPlayer.SendMessage( "TimerStart", SendMessageOptions.DontRequireReceiver );
	}
	
	void TouchDeactive()
	{
		bActionStart = false;
		actionItemPlayer.SendMessage( "TimerStop", SendMessageOptions.DontRequireReceiver );
	}
	
}
