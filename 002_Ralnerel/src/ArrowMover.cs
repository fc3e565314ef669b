/*
 * Bobs this object forever, moving 0.03 units along local y and back at a steady linear speed.
 */
using UnityEngine;

public class ArrowMover : MonoBehaviour {
		 
	private Vector3 originPos;
	
	void Start()
	{
		originPos = transform.position;
		
		iTween.MoveBy(gameObject, iTween.Hash(
			"y", 0.03, 
			"speed", 0.05f,
			"looptype", iTween.LoopType.pingPong,
			"easetype",iTween.EaseType.linear,
			"isLocal", true
		));
	
	}
	
}
