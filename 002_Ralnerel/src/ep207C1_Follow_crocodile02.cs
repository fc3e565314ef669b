/*
 * Moves this object along x so it trails followingTarget by a gap, interval, that drifts randomly
 * each physics step between a lower and an upper bound, and plays a touch animation and effect
 * while the gap is near its low end. Start derives both bounds from the starting gap. Nothing
 * moves until StartFollowing or CrocAcionStart sets bActionStart. Move tweens the first child's z
 * to change lane and resizes the upper bound, while OnUpdate and OnComplete keep that child's x
 * and y on this object.
 */
using UnityEngine;

public class ep207C1_Follow_crocodile02 : MonoBehaviour {
	
	
	public Transform followingTarget;
	int index = 1;
	
	float minInterval;
	float maxInterval;
	float changeInterval;
	float interval;
		
	Vector3 originPos;
	Vector3 movePos;
	GameObject horizontalMoveTarget;
		
	bool bActionStart;
	public bool bClose = false;
	public ActorChar actor;
	float minRange;
	float maxRange;
	public GameObject eff_touch_E;

	// Use this for initialization
	void Start () {
		horizontalMoveTarget = transform.GetChild(0).gameObject;
		originPos = this.gameObject.transform.position;
		movePos = originPos;
		// Example: target at x 10 and this object at x 4 give interval 6, minInterval 5.5 and
		// maxInterval 8.5.
		interval = followingTarget.position.x - originPos.x;
		minInterval = interval - 0.5f;
		maxInterval = minInterval + 3f;
		
		minRange = 0.002f;
		maxRange = 0.005f;
		
		actor.LoopAction(3,false);
		
	}
	
	void FixedUpdate () {
			
		if(bActionStart == false)
		{
			return;
		}
		
		// Only crossing a bound flips the drift direction, and between the bounds bClose keeps its
		// last value. The last else restores action 3 and hides the effect once the gap is at
		// least half a unit above minInterval.
		if(interval > maxInterval)
		{
			bClose = true;
		}
		else if(interval < minInterval)
		{
			bClose = false;
			minRange = 0.002f;
			maxRange = 0.005f;
			
		}else if(interval < minInterval + 0.5f)
		{
			actor.LoopAction(7,false);
			eff_touch_E.SetActive(true);
		}
		else
		{
			actor.LoopAction(3,false);
			eff_touch_E.SetActive(false);
		}
		
		if(bClose == true)
		{
			interval -= Random.Range(minRange,maxRange);
		}
		else
		{
			interval += Random.Range(minRange,maxRange);
		}
				
		movePos.x = followingTarget.position.x - interval;
			
		this.gameObject.transform.position = movePos;
		
	}
	
	
	public void Move(int moveIndex)
	{
		
		// moveIndex 0 puts the upper bound 4 above minInterval, 1 puts it 3 above and 2 puts it 2
		// above. The child moves 2 units of z per lane step, so going from lane 1 to lane 2 moves
		// it by -2.
		maxInterval = minInterval + 3f + (1 - moveIndex);
		iTween.MoveTo(horizontalMoveTarget,iTween.Hash("z",horizontalMoveTarget.transform.position.z + (index - moveIndex) * 2,
													"time",1f,
													"onupdate","OnUpdate",
													"onupdatetarget",this.gameObject,
													"oncomplete","OnComplete",
													"oncompletetarget",this.gameObject));

		
		
		index = moveIndex;
	}
	
	public void OnUpdate()
	{
		
		horizontalMoveTarget.transform.position = new Vector3 (
							    this.gameObject.transform.position.x, 
								this.gameObject.transform.position.y,
								horizontalMoveTarget.transform.position.z
								);
		
		
	}
	
	public void OnComplete()
	{
		
		horizontalMoveTarget.transform.position = new Vector3 (
							    this.gameObject.transform.position.x, 
								this.gameObject.transform.position.y,
								horizontalMoveTarget.transform.position.z
								);	
	}

	public void ChangePosition(int state)
	{
		if(state == 1)
		{
			bClose = true;
			minRange = 0.01f;
			maxRange = 0.025f;
		}
	}

	public void StartFollowing(bool bStart)
	{
		bActionStart = bStart;
		if(bStart == true)
		{
			interval = maxInterval;
		}
	}

	public void StartMoveFrom()
	{
		iTween.MoveFrom(this.gameObject,iTween.Hash("x",this.gameObject.transform.position.x - interval,"time",2f, "easetype", iTween.EaseType.linear));
		
	}
	
	
	public void CrocAcionStart()
	{
		bActionStart = true;
	}
 	public void CrocActionStop()
	{
		bActionStart = false;
	}
	
	public void GameEnd()
	{
		StartFollowing(false);
	}
	
}
