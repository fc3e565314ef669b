/*
 * Keeps the target's actor in its hold loop. On SetPlayAction it plays the hit action once and
 * returns to holding after actionPlayTime seconds.
 */
using UnityEngine;

public class e208w202_ActorBehaviour : MonoBehaviour
{
	public GameObject	target;
	public int			holdActionIndex;
	public int			hitActionIndex;
	public float		actionPlayTime = 1.0f;

	ActorChar actor;

	void Start ()
	{
		actor = target.GetComponent< ActorChar >();
		
		SetHoldAction();
	}

	void SetPlayAction()
	{
		actor.Action( hitActionIndex );
		actor.NextLoopAction( true );
		
		Invoke( "SetHoldAction", actionPlayTime );
	}

	void SetHoldAction()
	{
		actor.LoopAction( holdActionIndex );
		actor.NextLoopAction( false );
	}
}
