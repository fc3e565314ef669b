/*
 * Runs one throw round at a time. ActionStart enables touch and spawns a fresh ball clone. A press
 * on that clone followed by a release turns the swipe into one of five lanes, and the ball is
 * thrown with a code built from the lane and that lane's glove data. GameStart picks a random
 * index from 0 to 2 and sends it to the glove creator, glove type maker and action item player.
 * Success and fail reports disable touch and tell the glove creator to reset the thrown lane.
 */
using UnityEngine;

public class e208w203_ControllerGame : MonoBehaviour
{
	public Camera 		cam;
	public GameObject	ball;
	
	public GameObject actionItemPlayer;
	public GameObject glovesCreator;
	public GameObject timebarController;
	public GameObject gloveTypeMaker;
	public GameObject guideEffect;

	int throwIndex;

	bool	bTouchEnable;

	bool	bDrag;

	int randomIndex;

	bool	bGameEnd;

	GameObject	hitObj;
	GameObject	cloneBall;

	Vector3		pressMousePos;
	e208w203_GloveCreator	creator;

	void Start()
	{
		creator = glovesCreator.GetComponent< e208w203_GloveCreator >();
	}

	void Update()
	{
		if( bTouchEnable == false )
			return;
		
		// A drag starts only when the press hits the current clone. The release is accepted
		// anywhere, as long as a drag was started.
		if( Input.GetMouseButtonDown( 0 ) && isItemClicked() )
		{
			bDrag = true;
			pressMousePos = Input.mousePosition;
		}
		else if( Input.GetMouseButtonUp( 0 ) && bDrag == true )
		{
			bDrag = false;
			
			throwIndex = GetDirection();

			int throwValue;

			if( creator.isCreateGloves( throwIndex ) )
			{
				// The units digit of the lane's glove data is compared with randomIndex, and on a
				// match that glove plays its animation. The tens digit then goes into the throw
				// code.
				if( creator.GetRandomArrayData()[ throwIndex ] % 10 == randomIndex )
				{
					creator.GetGloveClone( throwIndex ).SendMessage( "AnimationPlay", SendMessageOptions.DontRequireReceiver );
				}

				// For example, lane 3 with glove data 42 gives throwValue 34, while a lane without
				// gloves gives 30.
				throwValue = throwIndex * 10 + creator.GetRandomArrayData()[ throwIndex ] / 10;
			}
			else
			{
				throwValue = throwIndex * 10;
			}
			
			cloneBall.SendMessage( "Throw", throwValue, SendMessageOptions.DontRequireReceiver );
			guideEffect.SendMessage( "ActionStop", SendMessageOptions.DontRequireReceiver );
			guideEffect.SetActive( false );
		}
	}

	bool isItemClicked()
	{
		Ray ray = cam.ScreenPointToRay( Input.mousePosition );
		RaycastHit hit;

		if( Physics.Raycast( ray, out hit, 10000 ) )
		{
			if( hit.transform.gameObject == cloneBall )
			{
				return true;
			}
		}

		return false;
	}

	int GetDirection()
	{
		Vector3 swipe = Input.mousePosition - pressMousePos;

		swipe = swipe.normalized;

		// Atan of y/x ignores the sign of x, so left and right swipes with the same slope land in
		// the same lane. A vertical swipe gives ±90, which is lane 2. A zero-length swipe gives
		// NaN, which fails every test and ends in lane 4.
		float angle = Mathf.Atan( swipe.y / swipe.x );

		angle *= Mathf.Rad2Deg;

		int type;

		// For example angle = -60 gives type 1; angle = 80 or -80 gives type 2.
		if( angle >= -45.0f && angle < 0.0f ) type = 0;
		else if( angle >= -75.0f && angle < -45.0f ) type = 1;
		else if( angle >= 75.0f || angle < -75.0f ) type = 2;
		else if( angle >= 40.0f && angle < 75.0f ) type = 3;
		else type = 4;

		return type;
	}

	void GameStart()
	{
		randomIndex = Random.Range( 0, 3 );

		glovesCreator.SendMessage( "SetIndex", randomIndex, SendMessageOptions.DontRequireReceiver );
		gloveTypeMaker.SendMessage( "SetIndex", randomIndex, SendMessageOptions.DontRequireReceiver );

		actionItemPlayer.SendMessage( "SetIndex", randomIndex, SendMessageOptions.DontRequireReceiver );
		actionItemPlayer.SendMessage( "GameStart", SendMessageOptions.DontRequireReceiver );
	}

	void GameEnd()
	{
		bGameEnd = true;

		actionItemPlayer.SendMessage( "GameEnd", SendMessageOptions.DontRequireReceiver );

		if( cloneBall != null )
			Destroy( cloneBall );
	}

	void SetSuccessStep()
	{
		TouchDeactivate();

		Debug.Log( "controller success step" );

		glovesCreator.SendMessage( "ResetThrowIndex", throwIndex, SendMessageOptions.DontRequireReceiver );
		actionItemPlayer.SendMessage( "SuccessStep", SendMessageOptions.DontRequireReceiver );
	}

	void SetFailStep()
	{
		TouchDeactivate();

		glovesCreator.SendMessage( "ResetThrowIndex", throwIndex, SendMessageOptions.DontRequireReceiver );
		actionItemPlayer.SendMessage( "FailStep", SendMessageOptions.DontRequireReceiver );
	}

	void ActionStart()
	{
		if( bGameEnd )
			return;

		TouchActivate();

		CreateBall();
	}

	void TouchActivate()
	{
		bTouchEnable = true;
	}

	void TouchDeactivate()
	{
		bTouchEnable = false;
	}

	void CreateBall()
	{
		cloneBall = Instantiate( ball, ball.transform.position, ball.transform.rotation ) as GameObject;
		cloneBall.SetActive( true );
	}
}
