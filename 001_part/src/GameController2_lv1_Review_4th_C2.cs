/*
 * Judges where a dragged object tagged "UFO" is released, against a set of drop points. HitObject
 * starts per-frame scaling of the guide rings in Update, and ActionObject stops it and judges the
 * drop. On a match, that point's circle UI is hidden, its effect is shown and "End" is sent to the
 * object with the flag position. Otherwise a fail sound plays and the object is sent back with
 * "GotoBasePosition". The end dialog opens once completeCount reaches endCount.
 */
using UnityEngine;

[System.Serializable]
public class GameController2_lv1_Review_4th_C2 : MonoBehaviour
{
	public float DISTANCEVALUE;
	public int endCount;
	public Transform[] distancePoint;
	public Transform[] flagPoint;
	public GameObject[] circleUI;
	public GameObject[] successEffect;
	public GameObject soundFail;
	public GameObject endDialog;
	public GameObject[] guideCircleDotLine;
	/// <summary>
	/// Counts successful drops; it is compared with endCount after each success.
	/// </summary>
	int completeCount;
	bool isHit;
	Transform hitObject;
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if( isHit )
		ReactionAnimation();
	}

	public virtual void HitObject( Transform t )
	{
		hitObject = t;
		isHit = true;
	}

	public virtual void NULLHitObject()
	{
	}

	public virtual void DragObject( Transform t )
	{
	}

	public virtual void ActionObject( Transform t )
	{
		isHit = false;
		if( t.gameObject.tag == "UFO" )IsSuccess( t.transform );
	}

	/// <summary>
	/// The first point within DISTANCEVALUE wins. Sinking that point by 1000 on Y puts it out of
	/// reach, so each point takes one object. For example, with DISTANCEVALUE 0.5, a drop 0.3 away
	/// succeeds and the point moves from y 2 to y -998.
	/// </summary>
	public virtual void IsSuccess( Transform t )
	{
		bool isFail = true;
		for( int i = 0 ; i < distancePoint.Length ; i++ )
		if( Vector3.Distance( t.position, distancePoint[i].position ) <= DISTANCEVALUE )
		{
			isFail = false;
			completeCount++;
			ActionSuccess( t.transform, distancePoint[i].transform );
			Vector3 position = distancePoint[i].position;
			position.y = distancePoint[i].position.y - 1000;
			distancePoint[i].position = position;
			break;
		}
		if( isFail ) ActionFail( t );
	}

	public virtual void ReactionAnimation()
	{
		for( int i = 0 ; i < distancePoint.Length ; i++ )
		if( Vector3.Distance( hitObject.position, distancePoint[i].position ) <= DISTANCEVALUE ) ScaleCircleDotLine( distancePoint[i].transform, 1.2f );
		else ScaleCircleDotLine( distancePoint[i].transform, 1f );
	}

	public virtual void ActionSuccess( Transform target, Transform slot )
	{
		int index = 0;
		string slotName = slot.gameObject.name;
		// Slots are matched by name, and a name other than the three listed falls back to index 0.
		if( slotName == "_point01" )index = 0;
		else if( slotName == "_point02" )index = 1;
		else if( slotName == "_point03" )index = 2;
		circleUI[index].SetActive(false);
		successEffect[index].SetActive(true);
		target.gameObject.SendMessage( "End", flagPoint[index].position );
		if( completeCount >= endCount ) End();
	}

	public virtual void ActionFail( Transform target )
	{
		soundFail.SetActive(true);
		target.gameObject.SendMessage( "GotoBasePosition" );
	}

	/// <summary>
	/// A scale of 1.2 marks the ring the object is near and 1 resets the others; point names that
	/// are not listed are ignored.
	/// </summary>
	public virtual void ScaleCircleDotLine( Transform target, float v )
	{
		string pointName = target.gameObject.name;
		if( pointName == "_point01" )guideCircleDotLine[0].transform.localScale = new Vector3(v,v,v);
		else if( pointName == "_point02" )guideCircleDotLine[1].transform.localScale = new Vector3(v,v,v);
		else if( pointName == "_point03" )guideCircleDotLine[2].transform.localScale = new Vector3(v,v,v);
	}

	public virtual void End()
	{
		endDialog.SetActive(true);
	}

	public virtual void Main()
	{
	}

}
