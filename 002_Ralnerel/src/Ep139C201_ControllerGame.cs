/*
 * Runs a tap-the-right-item round. GameStart asks the data manager for a random target index,
 * forwards it to the action player and starts its intro, and TouchActive then enables touch
 * checking. Each new touch is raycast. Hitting a "CollisionBox" object compares its item index
 * with the data manager's current index and reports success or failure to the action player.
 * curStep counts successes, and once it reaches totalGameCount, GameStart plays the end action
 * instead of a new round.
 */
using UnityEngine;

public class Ep139C201_ControllerGame : MonoBehaviour {

	public Camera cam;
	public GameObject actionItemPlayer;
	public GameObject gameDataManager;

	GameObject hitObj;

	/// <summary>
	/// Incremented by each success and compared against totalGameCount in GameStart.
	/// </summary>
	int curStep = 0;

	bool bActionStart = false;
	/// <summary>
	/// Set on success so TouchActive refuses to reopen input until GameStart clears it again.
	/// </summary>
	bool bGameEnd = false;


	void Start () {
		Invoke( "GameStart", 0f );
	}
	
	void Update () {
		if( !bActionStart )
		{
			return;
		}

		// Only the most recently added touch (index touchCount - 1) is checked, and only in the
		// frame its phase is Began, so holding a finger down does not repeat the check.
		if ( Input.touchCount > 0 )
		{
			// 터치가 처음으로 시작되는지 확인합니다.
			if ( Input.GetTouch( Input.touchCount-1 ).phase == TouchPhase.Began )
			{
				// 터치가 시작되면 터치의 정보가 넘어옵니다.
					CheckProcess();
			}
			
		}
	}

	void CheckProcess()
	{
		if( isItemClicked() )
		{
			if( hitObj.GetComponent<Ep139C201_GameItem>().itemIndex == gameDataManager.GetComponent<Ep139C201_GameDataManager>().GetCurIndex() )
			{
				SuccessStep();
			}
			else
			{
				FailStep();
			}
		}
	}

	bool isItemClicked()
	{
		Ray ray = cam.ScreenPointToRay( Input.GetTouch ( Input.touchCount - 1 ).position );
		RaycastHit hit;
		
		// Ray length is 10000 units. Only objects tagged "CollisionBox" count, and hitObj changes
		// only when one is hit.
		if (Physics.Raycast (ray, out hit, 10000.0f)) {
			if ( hit.transform.tag == "CollisionBox" ) {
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
		if( curStep >= gameDataManager.GetComponent<Ep139C201_GameDataManager>().totalGameCount )
		{
			GameEnd();
			return;
		}

		bGameEnd = false;
		gameDataManager.SendMessage( "SetRandomIndex", SendMessageOptions.DontRequireReceiver );
		actionItemPlayer.SendMessage( "SetIndex", gameDataManager.GetComponent<Ep139C201_GameDataManager>().GetCurIndex(), SendMessageOptions.DontRequireReceiver );
		actionItemPlayer.SendMessage( "GameStart", SendMessageOptions.DontRequireReceiver );
	}

	void GameEnd()
	{
		actionItemPlayer.SendMessage( "GameEnd", SendMessageOptions.DontRequireReceiver );
	}

	void SuccessStep()
	{
		// Only TouchActive reads bGameEnd; input that is already enabled stays on until
		// TouchDeactive arrives.
		bGameEnd = true;
		curStep++;
		gameDataManager.SendMessage( "GuideDeactivate", SendMessageOptions.DontRequireReceiver );
		hitObj.SendMessage( "SetSuccessStep", SendMessageOptions.DontRequireReceiver );
		// SetTarget must precede SuccessStep because the player forwards its stored target as soon
		// as SuccessStep arrives.
		actionItemPlayer.SendMessage( "SetTarget", hitObj, SendMessageOptions.DontRequireReceiver );
		actionItemPlayer.SendMessage( "SuccessStep", SendMessageOptions.DontRequireReceiver );
	}

	void FailStep()
	{
		hitObj.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );

		// Tells the player which way the miss went: 0 when the tapped index is greater than the
		// target index, 1 when it is smaller. Equal indices never reach here.
		if( hitObj.GetComponent<Ep139C201_GameItem>().itemIndex > gameDataManager.GetComponent<Ep139C201_GameDataManager>().GetCurIndex() )
		{
			actionItemPlayer.SendMessage( "FailStep", 0, SendMessageOptions.DontRequireReceiver );
		}
		else
		{
			actionItemPlayer.SendMessage( "FailStep", 1, SendMessageOptions.DontRequireReceiver );
		}
	}

	void TouchActive()
	{
		if( bGameEnd )
			return;

		bActionStart = true;
		actionItemPlayer.SendMessage( "TimerStart", SendMessageOptions.DontRequireReceiver );
	}

	void TouchDeactive()
	{
		bActionStart = false;
		actionItemPlayer.SendMessage( "TimerStop", SendMessageOptions.DontRequireReceiver );
	}
}
