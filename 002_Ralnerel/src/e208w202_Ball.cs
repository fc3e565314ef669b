/*
 * Moves a thrown ball toward arrivalTransform with iTween, while its core child swings sideways
 * and back along a random arc. Each update grades the timing by the ball's distance to the arrival
 * point. curStep starts as BALL_OTHER, becomes BALL_HIT or BALL_HOMERUN near the arrival point,
 * and becomes BALL_SCREEN_OUT if the move ends without a hit. Hit freezes the grade. Fly stops
 * both tweens and hands the core over to physics.
 */
using UnityEngine;

public class e208w202_Ball : MonoBehaviour
{
	public GameObject controller;
	public GameObject core;
	public	float	shotPower = 10;
	public	float	minThrowTime;
	public	float	maxThrowTime;
	public	Transform createTransform;
	public	Transform	arrivalTransform;
	public	Transform	endTransform;
	public	Transform	shotDirTransform;
	public	Vector2	minRangeArc;
	public	Vector2	maxRangeArc;
	public	GameObject guideEffect;
	public	GameObject[] hitEffect;
	/// <summary>
	/// The array is indexed by the BALL_HIT and BALL_HOMERUN constants. Index 0 is the wider hit
	/// and guide radius, and index 1 is the narrower homerun radius.
	/// </summary>
	public	float[]		accuracyStep = new float[] { 0.05f, 0.02f };

	Vector3 prePos = Vector3.zero;

	public	static int BALL_HIT = 0;
	public	static int BALL_HOMERUN = 1;
	public 	static int BALL_OTHER = 2;
	public	static int BALL_SCREEN_OUT = 3;

	int		curStep;
	bool	bStateUpdate;
	bool	bHitBall;

	Vector3[] path;
	float	distance;

	Vector2 curv;

	void Init()
	{
		transform.position = createTransform.position;
		bStateUpdate = false;

		curStep = BALL_OTHER;
	}

	void Throw()
	{
		Init();

		curv.x = Random.Range( minRangeArc.x, maxRangeArc.x );
		curv.y = Random.Range( minRangeArc.y, maxRangeArc.y );

		float time = Random.Range( minThrowTime, maxThrowTime );
		
		iTween.MoveTo(
			gameObject,
			iTween.Hash(
			"position", arrivalTransform.position,
			"time", time,
			"easetype", iTween.EaseType.easeOutCirc,
			"onupdate", "ThrowUpdate",
			"onupdatetarget", gameObject,
			"oncomplete", "ScreenOut",
			"oncompletetarget", gameObject )
			);
		
		
		// The core moves out by curv over the first quarter of the throw and back by the same
		// offset over the last three quarters. For example, a time of 2 s gives 0.5 s out and 1.5
		// s back.
		iTween.MoveBy( core,
		              iTween.Hash( "x", curv.x, "y", curv.y, "time", time / 4.0f, "easetype", iTween.EaseType.linear ) );
		
		iTween.MoveBy( core,
		              iTween.Hash( "x", -curv.x, "y", -curv.y, "time", time / 4.0f * 3.0f, "delay", time / 4.0f, "easetype", iTween.EaseType.linear ) );
	}

	void ThrowUpdate()
	{
		if( bHitBall )
			return;

		distance = Vector3.Distance( transform.position, arrivalTransform.position );

		if( bStateUpdate == false && distance < accuracyStep[ BALL_HIT ] )
		{
			bStateUpdate = true;

			guideEffect.SetActive( true );
		}

		// A grade can still change while the distance shrinks. Moving back out of the hit radius
		// never resets it to BALL_OTHER.
		if( distance < accuracyStep[ BALL_HOMERUN ] )
		{
			curStep = BALL_HOMERUN;
		}
		else if( distance < accuracyStep[ BALL_HIT ] )
		{
			curStep = BALL_HIT;
		}
	}

	void LookAtForward()
	{
		if( prePos == Vector3.zero )
		{
			prePos = core.transform.position;
			return;
		}

		Vector3 dir = core.transform.position - prePos;
		dir = dir.normalized;

		Quaternion quat = Quaternion.LookRotation( dir );

		core.transform.rotation = quat;

		prePos = core.transform.position;
	}

	void ScreenOut()
	{
		if( bHitBall )
			return;

		curStep = BALL_SCREEN_OUT;

		guideEffect.SetActive( false );

		iTween.MoveTo(
			gameObject,
			iTween.Hash(
			"position", endTransform.position + endTransform.right * -curv.x * 2,
			"time", 1.0f,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "ScreenOutComplete",
			"oncompletetarget", gameObject )
			);

	}

	void ScreenOutComplete()
	{
		controller.SendMessage( "GameStart", SendMessageOptions.DontRequireReceiver );
	}

	void Fly()
	{
		iTween.Stop( gameObject );
		iTween.Stop( core );

		SetEffect();
		SetPhysics();
	}

	void SetEffect()
	{
		guideEffect.SetActive( false );

		if( curStep == BALL_HIT )
		{
			hitEffect[ BALL_HIT ].SetActive( true );
		}
		else
		{
			hitEffect[ BALL_HOMERUN ].SetActive( true );
		}

	}

	void SetPhysics()
	{
		core.GetComponent< SphereCollider >().isTrigger = false;
		core.rigidbody.useGravity = true;
		core.rigidbody.isKinematic = false;

		// The force aims from the ball at a point up to 2 units to either side of shotDirTransform
		// and is scaled by 1 + curStep. A homerun (1) therefore pushes twice as hard as a hit (0).
		core.rigidbody.AddForce( ( ( shotDirTransform.position + Random.Range( -2.0f, 2.0f ) * shotDirTransform.right ) - transform.position ) * shotPower * ( 1 + curStep ) );
	}

	void Hit()
	{
		bHitBall = true;
	}

	public int GetCurBallStep()
	{
		return curStep;
	}

	void OnCollisionEnter( Collision col )
	{
		core.transform.GetChild( 0 ).SendMessage( "ActionStop", SendMessageOptions.DontRequireReceiver );
	}
}
