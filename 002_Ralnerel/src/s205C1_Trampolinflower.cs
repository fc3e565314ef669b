/*
 * Animates one flower's height as a random walk over discrete scale steps and exposes the current
 * step through GetStatus. Move picks a new step different from status, plays a head animation
 * chosen by the change of direction, and tweens the y scale. The tween calls OnScaleUpdate each
 * frame and OnScaleComplete at the end, which calls Move again, so the cycle runs until Success
 * sets bCheckComplete and stops it. Success then settles the flower at step index, while Fail only
 * plays animations and leaves the cycle running.
 */
using UnityEngine;
using System.Collections;

public class s205C1_Trampolinflower : MonoBehaviour 
{
	/// <summary>
	/// Step this flower settles at after Success; also used as the iTween name.
	/// </summary>
	public int index;
	public GameObject head;

	/// <summary>
	/// Difference in y scale between neighbouring steps.
	/// </summary>
	public float changeScale =0.2f;
	public float changeSpeed =0.5f;
	public float rangeOfError =0.15f;
	public int randomMinStatus;
	/// <summary>
	/// Random.Range with ints excludes the maximum, so the defaults give steps 0 to 4.
	/// </summary>
	public int randomMaxStatus=5;
	public int totalStatus = 5;
	
	private float minScale;
	
	private int randomStatus;
	/// <summary>
	/// Starts at the step that matches the initial scale; with totalStatus 5, Start places the
	/// initial scale at step 2.
	/// </summary>
	private int status=2;
	
	private float rangeMinScale;
	private float rangeMaxScale;
	/// <summary>
	/// Sign of the last step change; it is 0 before the first move.
	/// </summary>
	private int preDirection;
	/// <summary>
	/// Once set, Move returns at once, so the chain of tweens ends.
	/// </summary>
	private bool bCheckComplete;
	
	
	void Start () 
	{
		// Integer division: totalStatus 5 gives 2, so y 1 with changeScale 0.2 gives minScale 0.6
		// and steps 0.6 to 1.4.
		minScale = gameObject.transform.localScale.y - changeScale *(totalStatus/2);
		
		rangeMinScale = minScale + index* changeScale - rangeOfError;
		rangeMinScale = minScale + index* changeScale + rangeOfError;
		
		if(rangeMinScale < minScale)  rangeMinScale =minScale;
		
		
		else if(rangeMaxScale > minScale + index* totalStatus)  rangeMaxScale = minScale + index* totalStatus;
	}
	
	
	void Update () 
	{
	
	}
	
	void Move()
	{
		if(bCheckComplete== true) return;
		
		// Redraws until the step differs; [randomMinStatus, randomMaxStatus) must hold some value
		// other than status, or the loop does not exit.
		while(true)
		{	
			randomStatus = Random.Range(randomMinStatus,randomMaxStatus);
		
		if( randomStatus != status) break;
		}
		
		
		// Going down plays head action 4 if the previous move went up and 1 otherwise; going up
		// plays 3 after a downward move and 2 otherwise.
		if(randomStatus -status <0 )
		{
			if(preDirection !=0 && preDirection > 0)
				head.transform.GetChild(0).GetComponent<ActorChar>().UniqueAction("Head", 4);
			else
				head.transform.GetChild(0).GetComponent<ActorChar>().UniqueAction("Head", 1);
		}
		else
		{
			if(preDirection !=0 && preDirection < 0)
				head.transform.GetChild(0).GetComponent<ActorChar>().UniqueAction("Head", 3);
			else
				head.transform.GetChild(0).GetComponent<ActorChar>().UniqueAction("Head", 2);	
		}
		
		// Moving from step 2 to step 4 stores 2.
		preDirection =randomStatus -status;
		
		
		
		// The target height is minScale + changeScale*randomStatus, so step 4 gives 0.6 + 0.8 =
		// 1.4.
		iTween.ScaleTo(gameObject, iTween.Hash("name", "" + index, 
													 "y", minScale + changeScale*randomStatus, 
													 "time", changeSpeed,
													 "easetype",iTween.EaseType.easeOutSine,
													 "onupdate", "OnScaleUpdate", "onupdatetarget", gameObject,
													 "oncomplete", "OnScaleComplete", "oncompletetarget", gameObject ));
	}
	
	void OnScaleUpdate()
	{
		// Status is the nearest step to the height, from minScale and changeScale. It updates every
		// tween frame, so status matches the height at the moment of the tap.
		status = Mathf.Clamp(Mathf.RoundToInt((gameObject.transform.localScale.y - minScale) / changeScale), 0, totalStatus - 1);
	
		
		// The head's y scale is set to the reciprocal of the flower's, offsetting the stretch if
		// the head is a child; at 1.4 the head gets about 0.714.
		head.transform.localScale = new Vector3(head.transform.localScale.x, 
											 1/gameObject.transform.localScale.y,
											 head.transform.localScale.z);
		
		
	}
	
	void OnScaleComplete()
	{
		// Chaining Move here keeps the flower moving without a pause.
		Move();
	}
	
	//플레이어 터치
	public void Fail()
	{
		head.transform.GetChild(0).GetComponent<ActorChar>().UniqueAction("Head", 0);
		
		head.transform.GetChild(0).GetComponent<ActorChar>().Action(ActorChar.ACTOR_MAIN_ACTION.TAP_COMPLETE, false);
		transform.GetChild(0).GetComponent<ActorChar>().Action(ActorChar.ACTOR_MAIN_ACTION.FAIL, false);
	}
	
	IEnumerator TimeCheck_HeadDown()
	{
		yield return new WaitForSeconds(0.1f);
		head.transform.GetChild(0).GetComponent<ActorChar>().UniqueAction("Head", 1);	
	}
	
	IEnumerator TimeCheck_HeadUp()
	{
		yield return new WaitForSeconds(0.1f);
		head.transform.GetChild(0).GetComponent<ActorChar>().UniqueAction("Head", 2);
	}
	
	public void Success()
	{
		// The flag is set first so that any later Move call returns.
		bCheckComplete = true;
		
		// Stops the running scale tween and its callbacks, so status keeps the value it had when
		// the tap was matched.
		iTween.Stop(gameObject);
		
		head.transform.GetChild(0).GetComponent<ActorChar>().UniqueAction("Head", 0);
		
		head.transform.GetChild(0).GetComponent<Animator>().SetBool("NextLoopAction", true);
		head.transform.GetChild(0).GetComponent<Animator>().SetBool("LoopAction",false);
		head.transform.GetChild(0).GetComponent<Animator>().SetBool("Action",true);
		
		transform.GetChild(0).GetComponent<Animator>().SetBool("NextLoopAction", true);
		transform.GetChild(0).GetComponent<Animator>().SetBool("LoopAction",false);
		transform.GetChild(0).GetComponent<Animator>().SetBool("Action",true);
		
		
		head.transform.GetChild(0).GetComponent<ActorChar>().Action(ActorChar.ACTOR_MAIN_ACTION.SUCCESS) ;
		transform.GetChild(0).GetComponent<ActorChar>().Action(ActorChar.ACTOR_MAIN_ACTION.SUCCESS) ;
		
		
		// This tween has no onupdate, so GetStatus keeps returning the matched step while the
		// flower settles.
		iTween.ScaleTo(gameObject, iTween.Hash("name", "" + index, 
													 "y", minScale + changeScale*index, 
													 "time", changeSpeed,
													 "easetype",iTween.EaseType.easeOutBack));
	}
	
	public int GetStatus()
	{
		return status;
	}
}
