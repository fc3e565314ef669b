/*
 * Animates one map decoration by motionType, mostly through iTween moves whose oncomplete
 * callbacks name the next method, so each motion is a chain of steps. One-shot types set isMotion
 * while running and FinishMotion clears it, which makes StartMotion ignore repeat calls. The
 * looping types chain back to their first step with no end. Offsets are taken from defaultPos, the
 * local position captured in Awake. Disabling the object stops its tweens and snaps it back there.
 */
using UnityEngine;
using System.Collections;

public class MapMotion : MonoBehaviour
{
	public MapMotionType motionType;

	public GameObject[] wayPoint; // 경유지
	public GameObject destination; // 도착지
	public GameObject[] effect;

	[SerializeField]
	float motionTime1 = 0.5f; // 모션을 작동하기위해 필요한 시간.
	[SerializeField]
	float motionTime2 = 0.5f; // 모션이 종료되기 직전 모션.
	
	[SerializeField]
	float delayTime1 = 0; // 움직이는 모션 텀.
	[SerializeField]
	float delayTime2; // 움직이지 않거나, 원위치하는 텀.

	[SerializeField]
	iTween.EaseType easeType1;
	[SerializeField]
	iTween.EaseType easeType2 = iTween.EaseType.easeOutQuad;

	[SerializeField]
	float minValue; // 최소치
	[SerializeField]
	float maxValue; // 최대치
	
	[SerializeField]
	float moveSpeed = 1;
	[SerializeField]
	int moveDistance = 30;

	GameObject motionTarget; // 모션 적용 오브젝트.

	Vector3 defaultPos = Vector3.zero;
	bool isMotion;

	Vector3[] path;
	float scaleRate = 1;

	void Awake()
	{
		// No other code assigns motionTarget, so it is always this object.
		if( motionTarget == null )
		{
			motionTarget = this.gameObject;
		}

		// Rest position is captured once; every move offsets from it or returns to it.
		if( motionType == MapMotionType.Once_BallonFly )
		{
			defaultPos = motionTarget.transform.localPosition;
		}
		else
		{
			defaultPos = motionTarget.transform.localPosition;
		}
	}

	void OnDisable()
	{
		// Stopping tweens and resetting on disable lets the object restart from rest when shown
		// again; DefaultPos also clears isMotion.
		iTween.Stop( motionTarget );
		DefaultPos();
	}

	public void StartMotion()
	{
		// Set only by one-shot types. The scale loop, continuous moves and loop types never set
		// it, so they are not guarded.
		if( isMotion )
		{
			return;
		}

		if( motionType == MapMotionType.Once_ScaleMoveLoop )
		{
			// A random 0–2 s start delay keeps several scale loops from pulsing in step.
			Invoke( "ScaleDownMotion", Random.Range( 0f, 2f ) );
		}
		else if( motionType == MapMotionType.Once_HorizontalMove )
		{
			MoveToRight();
		}
		else if( motionType == MapMotionType.Once_VerticalMove )
		{
			MoveToUp();
		}
		else if( motionType == MapMotionType.Once_BallonFly )
		{
			FlyMotion();
		}
		else if( motionType == MapMotionType.Once_Alpha )
		{
			StartCoroutine( AlphaCoroutine() );
		}
		else if( motionType == MapMotionType.Once_ContinuousMove )
		{
			MoveContinous();
		}
		else if( motionType == MapMotionType.Loop_ContinuousMove )
		{
			MoveContinousLoop();
		}
		else if( motionType == MapMotionType.Loop_AllMove )
		{
			MoveToTarget();
		}
		else if( motionType == MapMotionType.Loop_VerticalMove )
		{
			Invoke( "LoopMoveUp", Random.Range( 0f, 2f ) );
		}
	}

	void ScaleDownMotion()
	{
		// Ping-pongs the y scale between minValue and maxValue, each leg taking motionTime1, with
		// no end.
		iTween.ScaleTo( motionTarget
		               , iTween.Hash( "y", minValue
		             , "time", motionTime1
		             , "easetype", easeType1
		             , "oncomplete", "ScaleUpMotion"
		             , "oncompletetarget", this.gameObject ) );
	}

	void ScaleUpMotion()
	{
		iTween.ScaleTo( motionTarget
		               , iTween.Hash( "y", maxValue
		             , "time", motionTime1
		             , "easetype", easeType2
		             , "oncomplete", "ScaleDownMotion"
		             , "oncompletetarget", this.gameObject ) );
	}

	void MoveToRight()
	{
		isMotion = true;
		iTween.Stop( motionTarget );
		iTween.MoveTo( motionTarget
		              , iTween.Hash( "x", defaultPos.x + moveDistance
		            ,"time", motionTime1
		            ,"delay", delayTime1
		            ,"easetype", easeType1
		            ,"oncomplete", "MoveToLeft"
		            ,"oncompletetarget", this.gameObject
		            , "isLocal", true ) );
	}
	
	void MoveToLeft()
	{
		// The return leg uses the second time, delay and ease, then FinishMotion clears isMotion.
		iTween.MoveTo( motionTarget
		              , iTween.Hash( "x", defaultPos.x
		            ,"time", motionTime2
		            ,"delay", delayTime2
		            ,"easetype", easeType2
		            ,"oncomplete", "FinishMotion"
		            ,"oncompletetarget", this.gameObject
		            , "isLocal", true ) );
	}

	void MoveToUp()
	{
		isMotion = true;
		iTween.Stop( motionTarget );
		iTween.MoveTo( motionTarget
		            , iTween.Hash( "y", defaultPos.y + moveDistance
		              ,"time", motionTime1
		              ,"delay", delayTime1
		              ,"easetype", easeType1
		              ,"oncomplete", "MoveToDown"
		              ,"oncompletetarget", this.gameObject
		              , "isLocal", true ) );
	}
	
	void MoveToDown()
	{
		// With linear ease the object overshoots to moveDistance below rest and then returns.
		// Otherwise it returns straight to rest after delayTime2.
		if( easeType2 == iTween.EaseType.linear )
		{
			iTween.MoveTo( motionTarget
			              , iTween.Hash( "y", defaultPos.y - moveDistance
			              ,"time", motionTime2
			              ,"easetype", easeType2
			              ,"oncomplete", "MoveToDefaultPos"
			              ,"oncompletetarget", this.gameObject
			              , "isLocal", true ) );
		}
		else
		{
			iTween.MoveTo( motionTarget
			              , iTween.Hash( "y", defaultPos.y  
			              ,"time", motionTime2
			              ,"delay", delayTime2
			              ,"easetype", easeType2
			              ,"oncomplete", "FinishMotion"
			              ,"oncompletetarget", this.gameObject
			              , "isLocal", true ) );
		}
	}

	void MoveToDefaultPos()
	{
		iTween.MoveTo( motionTarget
		              , iTween.Hash( "y", defaultPos.y
		            ,"time", motionTime1
		            ,"easetype", easeType1
		            , "isLocal", true ) );

		// FinishMotion is called right after the return tween starts, so isMotion clears while the
		// object is still moving.
		FinishMotion();
	}

	public void FlyMotion()
	{
		isMotion = true;
		scaleRate = 1.0f;
		if( path == null )
		{
			// The path is built once from rest, wayPoint[0], wayPoint[1] and destination, so at
			// least two waypoints must be assigned.
			path = new Vector3[4]{ defaultPos, wayPoint[0].transform.localPosition, wayPoint[1].transform.localPosition, destination.transform.localPosition };
		}
		
		// Snaps back to rest so a new flight starts at the path's first point.
		motionTarget.transform.localPosition = defaultPos;
		
		PathAction();
	}
	
	void PathAction()
	{
		iTween.Stop( motionTarget );
		iTween.MoveTo( motionTarget
		              , iTween.Hash( "path", path
		              ,"time", motionTime1
		              ,"easetype", easeType1
		              ,"onupdate", "UpdateScaleUp"
		              ,"onupdatetarget", this.gameObject
		              ,"oncomplete", "DefaultPos"
		              ,"oncompletetarget", this.gameObject
		              , "isLocal", true ) );
	}
	
	void UpdateScaleUp()
	{
		// Scale grows with elapsed flight time: with minValue 0.5, after 2 s scaleRate is 3 and
		// the scale is 1.5. DefaultPos resets it to minValue on arrival.
		scaleRate += Time.deltaTime;
		motionTarget.transform.localScale = Vector3.one * minValue * scaleRate;
	}
	
	void DefaultPos()
	{
		if( motionType == MapMotionType.Once_BallonFly )
		{
			motionTarget.transform.localScale = Vector3.one * minValue;
		}

		motionTarget.transform.localPosition = defaultPos;
		FinishMotion();
	}

	IEnumerator AlphaCoroutine()
	{
		isMotion = true;


		// Fades to maxValue and waits motionTime1 + delayTime1, then turns on the effects 0.05 s
		// apart. It then fades to minValue and turns the effects off.
		TweenAlpha.Begin( motionTarget, motionTime1, maxValue );
		yield return new WaitForSeconds( motionTime1 + delayTime1);

		for( int i = 0; i < effect.Length; i++ )
		{
			effect[ i ].SetActive( true );
			yield return new WaitForSeconds( 0.05f );
		}

		TweenAlpha.Begin( motionTarget, motionTime2, minValue );
		yield return new WaitForSeconds( motionTime2 );

		for( int i = 0; i < effect.Length; i++ )
		{
			effect[ i ].SetActive( false );
		}
		FinishMotion();
	}

	void MoveContinous()
	{
		// Duration scales with distance and overwrites the serialized motionTime1: maxValue 600,
		// rest x 200 and moveSpeed 1 give 400 * 0.0025 = 1 s.
		motionTime1 = ( maxValue - defaultPos.x ) * ( 0.0025f * moveSpeed );
		
		iTween.Stop( motionTarget );
		iTween.MoveTo( motionTarget
		              , iTween.Hash( "x", maxValue
		              ,"time", motionTime1
		              ,"easetype", easeType1
		              ,"oncomplete", "ContinueMove"
		              ,"oncompletetarget", this.gameObject
		              , "isLocal", true ) );
	}

	void ContinueMove()
	{
		// Wraps to x = minValue and slides back to rest; rest x 200 and minValue -200 give 400 *
		// 0.0025 = 1 s. This path ends in FinishMotion.
		motionTime2 = ( defaultPos.x - minValue ) * ( 0.0025f * moveSpeed );
		
		Vector3 vec = defaultPos;
		vec.x = minValue;
		motionTarget.transform.localPosition = vec;
		
		iTween.MoveTo( motionTarget
		              , iTween.Hash( "x", defaultPos.x
		              ,"time", motionTime2
		              ,"easetype", easeType2
		              ,"oncomplete", "FinishMotion"
		              ,"oncompletetarget", this.gameObject
		              , "isLocal", true ) );
	}

	void MoveContinousLoop()
	{
		// Same duration rule as MoveContinous but without stopping tweens. ContinueMoveLoop chains
		// back here, so the object keeps wrapping from maxValue to minValue.
		motionTime1 = ( maxValue - defaultPos.x ) * ( 0.0025f * moveSpeed );
		
		iTween.MoveTo( motionTarget
		              , iTween.Hash( "x", maxValue
		              ,"time", motionTime1
		              ,"easetype", easeType1
		              ,"oncomplete", "ContinueMoveLoop"
		              ,"oncompletetarget", this.gameObject
		              , "isLocal", true ) );
	}

	void ContinueMoveLoop()
	{
		motionTime2 = ( defaultPos.x - minValue ) * ( 0.0025f * moveSpeed );
		
		Vector3 vec = defaultPos;
		vec.x = minValue;
		motionTarget.transform.localPosition = vec;
		
		iTween.MoveTo( motionTarget
		              , iTween.Hash( "x", defaultPos.x
		              ,"time", motionTime2
		              ,"easetype", easeType2
		              ,"oncomplete", "MoveContinousLoop"
		              ,"oncompletetarget", this.gameObject
		              , "isLocal", true ) );
	}

	void MoveToTarget()
	{
		// Loops between destination's local position and rest, with delayTime1 before the outbound
		// leg and delayTime2 before the return.
		iTween.MoveTo( motionTarget
		              , iTween.Hash( "position", destination.transform.localPosition
		            ,"time", motionTime1
		            ,"delay", delayTime1
		            ,"easetype", easeType1
		            ,"oncomplete", "MoveToBack"
		            ,"oncompletetarget", this.gameObject
		            , "isLocal", true ) );
	}

	void MoveToBack()
	{
		iTween.MoveTo( motionTarget
		              , iTween.Hash( "position", defaultPos
		            ,"time", motionTime2
		            ,"delay", delayTime2
		            ,"easetype", easeType2
		            ,"oncomplete", "MoveToTarget"
		            ,"oncompletetarget", this.gameObject
		            , "isLocal", true ) );
	}

	void LoopMoveUp()
	{
		iTween.Stop( motionTarget );
		// Oscillates between moveDistance above and below rest with no end, after the random delay
		// set in StartMotion.
		iTween.MoveTo( motionTarget
		              , iTween.Hash( "y", defaultPos.y + moveDistance
		              ,"time", motionTime1
		              ,"easetype", easeType1
		              ,"oncomplete", "LoopMoveDown"
		              ,"oncompletetarget", this.gameObject
		              , "isLocal", true ) );
	}

	void LoopMoveDown()
	{
		iTween.MoveTo( motionTarget
		              , iTween.Hash( "y", defaultPos.y - moveDistance
		              ,"time", motionTime2
		              ,"easetype", easeType2
		              ,"oncomplete", "LoopMoveUp"
		              ,"oncompletetarget", this.gameObject
		              , "isLocal", true ) );
	}

	void FinishMotion()
	{
		// The only place isMotion is reset; DefaultPos, OnDisable and the end of each one-shot
		// chain reach it.
		isMotion = false;
	}
}
