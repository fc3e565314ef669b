/*
 * Turns clicks on objects tagged CollisionBox into left or right move commands, and relays game
 * start, end, success and fail events to other objects by message. Clicks are read only after
 * ActionStart sets the flag, and ActionStop clears it again. GameStart starts the thrower through
 * throwActionController, and GameEnd stops it.
 */
using UnityEngine;

public class e208w201_ControllerGame : MonoBehaviour
{
	[SerializeField]
	public Camera			cam;
	public GameObject[]		checkItem;
	public AudioSource		buttonClickSound;

	public GameObject actionItemPlayer;
	public GameObject actorMoveController;
	public GameObject ballCreator;
	public GameObject throwActionController;
	public GameObject timebarController;

	bool	bActionStart;
	GameObject	hitObj;

	void Start()
	{
	}

	void Update()
	{
		if( bActionStart == false )
			return;

		// isItemClicked runs only when the button went down this frame. It also stores the hit
		// object in hitObj, which GetDirection reads next, so this order matters.
		if( Input.GetMouseButtonDown( 0 ) && isItemClicked() )
		{
			buttonClickSound.Play();
			
			actorMoveController.SendMessage( "Move", GetDirection() );
		}
	}

	bool isItemClicked()
	{
		Ray ray = cam.ScreenPointToRay( Input.mousePosition );
		RaycastHit hit;
		
		if( Physics.Raycast(ray, out hit, 10000 ) )
		{
			if( hit.transform.tag == "CollisionBox" )
			{
				hitObj = hit.transform.gameObject;
				return true;
			}
		}
		
		return false;
	}

	int GetDirection()
	{
		// Index 0 of checkItem maps to 1 and index 1 maps to -1. A hit object that is not in
		// either of the first two slots leaves 0, and that 0 is still sent to Move.
		int type = 0;
		for( int i = 0; i < checkItem.Length; i++ )
		{
			if( checkItem[ i ] == hitObj )
			{
				if( i == 0 ) type = 1;
				else if( i == 1 ) type = -1;
			}
		}

		return type;
	}

	void GameStart()
	{
		actionItemPlayer.SendMessage( "GameStart", SendMessageOptions.DontRequireReceiver );
		throwActionController.SendMessage( "ActionStart", SendMessageOptions.DontRequireReceiver );
	}

	void GameEnd()
	{
		actionItemPlayer.SendMessage( "GameEnd", SendMessageOptions.DontRequireReceiver );
		throwActionController.SendMessage( "ActionStop", SendMessageOptions.DontRequireReceiver );
	}

	void SuccessStep()
	{
		actionItemPlayer.SendMessage( "SuccessStep", SendMessageOptions.DontRequireReceiver );
	}
	
	void FailStep()
	{
		actionItemPlayer.SendMessage( "FailStep", SendMessageOptions.DontRequireReceiver );
	}

	void ActionStart()
	{
		bActionStart = true;
	}

	void ActionStop()
	{
		bActionStart = false;
	}
	

}
