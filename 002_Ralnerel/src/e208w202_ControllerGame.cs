/*
 * Judges a click on an object tagged CollisionBox by the current ball's grade. BALL_OTHER or
 * BALL_SCREEN_OUT counts as a fail, and BALL_HIT or BALL_HOMERUN counts as a success. Clicks count
 * only after TouchActive and before GameEnd. A success disables touch, freezes the ball's grade
 * with Hit, starts the batter's hit action, and passes the grade to actionItemPlayer as the
 * success index. The ball is then made to fly half a second later through ballCreator.
 */
using UnityEngine;

public class e208w202_ControllerGame : MonoBehaviour
{
	public Camera		cam;
	public GameObject	actionItemPlayer;
	public GameObject	ballCreator;
	public GameObject	actorBehaviour;

	GameObject ball;

	bool	bActionStart;
	bool	bGameEnd;

	void Update()
	{
		if( bGameEnd )
			return;

		if( bActionStart == false )
			return;

		if( Input.GetMouseButtonDown( 0 ) && isItemClicked() )
		{
			ball = ballCreator.GetComponent< e208w202_BallCreator >().GetCloneBall();

			int step = ball.GetComponent< e208w202_Ball >().GetCurBallStep();

			if( step == e208w202_Ball.BALL_SCREEN_OUT || step == e208w202_Ball.BALL_OTHER )
			{
				FailStep();
			}
			else
			{
				SuccessStep();
			}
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
				return true;
			}
		}

		return false;
	}

	void TouchActive()
	{
		bActionStart = true;
	}

	void TouchDeactive()
	{
		bActionStart = false;
	}

	void GameStart()
	{
		actionItemPlayer.SendMessage( "GameStart", SendMessageOptions.DontRequireReceiver );
	}

	void GameEnd()
	{
		bGameEnd = true;

		actionItemPlayer.SendMessage( "GameEnd", SendMessageOptions.DontRequireReceiver );
	}

	void SuccessStep()
	{
		TouchDeactive();

		Invoke( "Fly", 0.5f );
		ball.SendMessage( "Hit", SendMessageOptions.DontRequireReceiver );

		actorBehaviour.SendMessage( "SetPlayAction", SendMessageOptions.DontRequireReceiver );

		// SetIndex is sent before SuccessStep because the player picks its success item from that
		// index.
		actionItemPlayer.SendMessage( "SetIndex", ball.GetComponent< e208w202_Ball >().GetCurBallStep(), SendMessageOptions.DontRequireReceiver );
		actionItemPlayer.SendMessage( "SuccessStep", SendMessageOptions.DontRequireReceiver );
	}

	void Fly()
	{
		ballCreator.SendMessage( "Fly", SendMessageOptions.DontRequireReceiver );
	}

	void FailStep()
	{
		actionItemPlayer.SendMessage( "FailStep", SendMessageOptions.DontRequireReceiver );
	}
}
