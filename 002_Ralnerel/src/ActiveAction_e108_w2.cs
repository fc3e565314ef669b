/*
 * Plays a hop from the current position to a point one targetPointGap away, forward when isUp and
 * backward otherwise, through an apex raised above the landing point. ActiveActionStart saves the
 * position and rotation and computes both points. A coroutine then waits, plays the jump sound,
 * triggers ActorChar.Action and chains two iTween moves of moveTime/2 each. A backward hop turns
 * the object 180 degrees around y first and turns it back on landing; a forward hop restores the
 * saved rotation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActiveAction_e108_w2 : MonoBehaviour {
	public	int		idleIndex;
	
	public	int			ActionIndex = 1;		
	public	Vector3		targetPointGap = Vector3.zero;
	public	float		moveTime = 1.0f;
	public	float		delayTime = 0f;
	
	private	Vector3		posMove = Vector3.zero;
	private	Vector3		posMoveUp = Vector3.zero;
	private	Vector3		posPrev = Vector3.zero;
	private	Quaternion	rotationOrg;
	
	public	float		JUMP_Y = 0.1f;
	public	float		JUMP_X = 0.22f;
	
	public	AudioSource		sndJump;
	public	GameObject		effWaterFall;
	
	// Use this for initialization
	void Start () 
	{
		// Adds the jump offsets once, so with the defaults a zero gap becomes (0.22, 0.1, 0);
		// Start must have run before the first hop.
		targetPointGap.x += JUMP_X;
		targetPointGap.y += JUMP_Y;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public	void	ActiveActionStart(float delay, bool isUp)
	{
		posPrev = gameObject.transform.position;
		rotationOrg = transform.rotation;
		
		if(isUp)
		{
			// Example with gap (0.22, 0.1, 0) from the origin: posMove is (0.22, 0.1, 0) and the
			// apex is (0.11, 0.3, 0), halfway back in x and 0.2 higher.
			posMoveUp = posMove = posPrev + targetPointGap;
			posMoveUp.y += JUMP_Y * 2;
			posMoveUp.x -= JUMP_X / 2;
			
			StartCoroutine(ActionStartUp(delay));
		}
		else
		{
			posMoveUp = posMove = posPrev - targetPointGap;
			posMoveUp.y += JUMP_Y * 2;
			posMoveUp.x += JUMP_X / 2;
			
			StartCoroutine(ActionStartDown(delay));
		}
	}
	
	IEnumerator ActionStartUp(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		if(sndJump!=null)
		{
			sndJump.Play();
		}
		
		GetComponent<ActorChar>().Action(ActionIndex);
		iTween.MoveTo(gameObject ,iTween.Hash("position",posMoveUp, "time",(moveTime/2), "looptype",iTween.LoopType.none, "easetype",iTween.EaseType.linear));
		iTween.MoveTo(gameObject ,iTween.Hash("position",posMove, "time",(moveTime/2), "delay",moveTime/2, "looptype",iTween.LoopType.none, "easetype",iTween.EaseType.linear
											, "oncomplete","OnCompleteUp", "oncompletetarget",gameObject));
	}
	private void OnCompleteUp()
	{
		transform.rotation = rotationOrg;
	}
	
	IEnumerator ActionStartDown(float delay)
	{
		yield return new WaitForSeconds(delay);
		
		if(sndJump!=null)
		{
			sndJump.Play();
		}
		
		//Rotate y 180
		iTween.RotateTo(gameObject ,iTween.Hash("y",(transform.eulerAngles.y+180), "time",0.2f, "easetype", iTween.EaseType.linear));
		
		GetComponent<ActorChar>().Action(ActionIndex);
		
		// Both moves wait out the 0.2 s turn, so the object faces its new direction before it
		// travels.
		iTween.MoveTo(gameObject ,iTween.Hash("position",posMoveUp, "time",(moveTime/2), "delay",0.2f, "easetype",iTween.EaseType.linear));
		iTween.MoveTo(gameObject ,iTween.Hash("position",posMove, "time",(moveTime/2), "delay",0.2f+moveTime/2, "easetype",iTween.EaseType.linear
											, "oncomplete","OnCompleteDown", "oncompletetarget",gameObject));
		
	}
	
	private void OnCompleteDown()
	{
		//Rotate y 180
		iTween.RotateTo(gameObject ,iTween.Hash("y",gameObject.transform.eulerAngles.y-180, "time",0.1f, "looptype",iTween.LoopType.none, "easetype",iTween.EaseType.linear
											, "oncomplete","TheEndEvent", "oncompletetarget",gameObject));
	}
}
