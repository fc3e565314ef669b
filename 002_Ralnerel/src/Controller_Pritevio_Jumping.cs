using UnityEngine;
using System.Collections;

public class Controller_Pritevio_Jumping : MonoBehaviour {
	
 
//  캐릭터(액터)
  public ActorBase Pritevio;

  public float jumpPos_z;
  public float speed;
  public float delayTime;

	private float startJumpingTime;
	
	

	IEnumerator ActionStart(){
	
		// Started by name as a coroutine, so the jump comes delayTime seconds after ActionStart is
		// called.
		yield return new WaitForSeconds(delayTime);
		
		JumpAction();
		
		
	}
	
	void JumpAction(){
		Vector3 jumpPos;
		
		jumpPos = Pritevio.transform.position;		//** 도라 기준 점프..
		// The jump goes forward along z from Pritevio's current position, not along x as in the
		// chapter game.
		jumpPos.z += jumpPos_z;
	
	
		startJumpingTime = Time.time;
	
		Pritevio.JumpTo(jumpPos, speed);
		
	}


}
