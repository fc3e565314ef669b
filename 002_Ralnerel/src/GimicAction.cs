/*
 * Loops a small idle animation on a leaf or a flower. A leaf swings by LeafAngle around the axis
 * named after the underscore in its object name, wobbles in a ping-pong tween, then rotates back
 * to its start angle. A flower grows by FlowerMaxScale, pulses, then shrinks back to its starting
 * scale. Each pass ends in repeat, which waits actionDelay seconds and starts the next pass.
 * countCheck fires at each ping-pong end and uses the shared count field to decide when the wobble
 * or pulse stops.
 */
using UnityEngine;
using System.Collections;

public class GimicAction : MonoBehaviour {

	public enum GimicType{
		
		LeafType = 0,
		FlowerType = 1
	}

	public GimicType type;

	//setting
	public float actionDelay;

	//LeafSetting
	public float LeafAngle;
	public int LeafReactionAmount;
	public float LeafMaxDelay;

	private Quaternion originRot;
	private float myRotationVal;

 	/// <summary>
 	/// Holds the text after the first underscore of the object name and is used directly as the
 	/// iTween axis key. For a leaf named without an underscore, Split returns one element and Start
 	/// throws.
 	/// </summary>
 	private string pivotIndex;

	//Setting
	private int count = 0;

	//FlowerSetting
	private Vector3 FlowerOriginScale;
	public int FlowerReactionAmount;
	public float FlowerMaxDelay;
	public float FlowerMaxScale;
	public float FlowerReturnTime;
	public float FloweRetainTime;
	public iTween.EaseType FlowerReturnEaseType;


	
	// Use this for initialization
	void Start () {

		//Type-LeafSetting
		if (type == GimicType.LeafType) {

			//find pivot index(parsing)
			pivotIndex = this.gameObject.name.Split('_')[1];
			// The pivot is known here, so the matching branch records originAngle.
			originRot = gameObject.transform.localRotation;
			if(pivotIndex == "x"){
				originAngle = gameObject.transform.localEulerAngles.x;
			}else if(pivotIndex == "z"){
				originAngle = gameObject.transform.localEulerAngles.z;
			}
			LeafFirstAction();

		} 
		//Type-FlowerSetting
		else if (type == GimicType.FlowerType) {

			FlowerOriginScale = gameObject.transform.localScale;
			FlowerFirstAction();

		}

	}
	
	//LeafFirstAction
	private void LeafFirstAction(){

		// The float Range picks a delay between 0 and LeafMaxDelay, which staggers leaves that
		// share the same settings.
		float randDelay = Random.Range(0,LeafMaxDelay);
		
		// myRotationVal is read again on each pass, so the swing is relative to the angle the leaf
		// holds when the pass starts. countCheck returns the leaf to originAngle before every new
		// pass.
		if(pivotIndex == "x"){
			myRotationVal = gameObject.transform.localEulerAngles.x;
		}else if(pivotIndex == "z"){
			myRotationVal = gameObject.transform.localEulerAngles.z;
		}

		iTween.RotateTo(gameObject, iTween.Hash(pivotIndex,myRotationVal +LeafAngle
		             ,"delay",randDelay
		             ,"time",0.3f
		             ,"looptype",iTween.LoopType.none
		             ,"easetype",iTween.EaseType.linear
		             ,"oncomplete","LeafSecondAction"
		             ,"oncompletetarget",gameObject
		             ));
	}
	
	private void LeafSecondAction(){
		
		// The tween named "loop" ping-pongs back to the angle held before the swing, so countCheck
		// runs at the end of every swing until countCheck stops it by name.
		iTween.RotateTo(gameObject, iTween.Hash("name","loop"
		             ,pivotIndex,myRotationVal
		             ,"time",0.1f
		             ,"looptype",iTween.LoopType.pingPong
		             ,"easetype",iTween.EaseType.linear
		             ,"oncomplete","countCheck"
		                       ,"oncompletetarget",gameObject
		             ));
			
	}
	
	//FlowerFirstAction
	private void FlowerFirstAction(){

		float randDelay = Random.Range(0,FlowerMaxDelay);

		// Targets are multiplied from the current scale. That scale equals FlowerOriginScale at
		// the start of each pass, because Start records it and FlowerReturnAction restores it
		// before repeat.
		iTween.ScaleTo(gameObject,iTween.Hash("x",gameObject.transform.localScale.x * FlowerMaxScale
		               ,"y",gameObject.transform.localScale.y * FlowerMaxScale
		               ,"z",gameObject.transform.localScale.z * FlowerMaxScale
		               ,"delay",randDelay
		               ,"time",1f
		               ,"looptype",iTween.LoopType.none
		               ,"easetype",iTween.EaseType.easeOutExpo
		               ,"oncomplete","FlowerSecondAction"
		               ,"oncompletetarget",gameObject
		               )
		               );

	}


	
	private void FlowerSecondAction(){
		
		// With FlowerReactionAmount at 0 the pulse is skipped and the flower goes straight to its
		// hold-and-return step.
		if (FlowerReactionAmount != 0) {
			
			// The pulse ping-pongs every 0.1 s between the grown size and that size divided by
			// 1.05, about 4.8 percent smaller. It is named loop so that FlowerReturnAction can
			// stop it.
			iTween.ScaleTo (gameObject, iTween.Hash("name","loop" ,"x", gameObject.transform.localScale.x / 1.05f, "y", gameObject.transform.localScale.y / 1.05f, "z", gameObject.transform.localScale.z / 1.05f, "time", 0.1f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear, "oncomplete", "countCheck", "oncompletetarget", gameObject));

			
		} else {
			
			FlowerReturnAction ();
			
		}
		
	}
	
	/// <summary>
	/// count is shared by both types and increments on every call, including right after a reset,
	/// so later passes start at 1. With LeafReactionAmount 3, the first pass stops on the fourth
	/// call and each later pass on the third.
	/// </summary>
	private void countCheck(){
		
		if (count >= LeafReactionAmount && type == GimicType.LeafType) {
			
			count = 0;
			iTween.StopByName(gameObject, "loop");
			iTween.RotateTo(gameObject, iTween.Hash(pivotIndex,originAngle
			                                        ,"time",1f
			                                        ,"looptype",iTween.LoopType.none
			                                        ,"easetype",iTween.EaseType.linear
			                                        ,"oncomplete","repeat"
			                                        ,"oncompletetarget",gameObject
			                                        ));
		}
		
		
		else if(count >= FlowerReactionAmount && type == GimicType.FlowerType){
			
			count = 0;
			FlowerReturnAction();
			
		}
		
		count ++;
	}
	
	/// <summary>
	/// Stops the loop pulse, holds the current size for FloweRetainTime seconds, then eases back to
	/// FlowerOriginScale over FlowerReturnTime and calls repeat.
	/// </summary>
	private void FlowerReturnAction(){
		
		iTween.StopByName (gameObject, "loop");
		
		iTween.ScaleTo (gameObject, iTween.Hash ("delay", FloweRetainTime, "x", FlowerOriginScale.x
		                                         , "y",FlowerOriginScale.y
		                                         , "z",FlowerOriginScale.z
		                                         , "time",FlowerReturnTime
		                                         , "looptype",iTween.LoopType.none
		                                         , "easetype",FlowerReturnEaseType
		                                         , "oncomplete", "repeat"
		                                         , "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// iTween calls this on completion of either return tween. The coroutine waits actionDelay
	/// seconds before starting the next pass of the matching type.
	/// </summary>
	private void repeat(){
		
		StartCoroutine (delayAfterRestart (actionDelay));
		
	}
	
	/// <summary>
	/// The leaf's rest angle on its pivot axis, recorded once in Start. countCheck uses it as the
	/// return target, so each pass begins from the same angle.
	/// </summary>
	private float originAngle;
	
	IEnumerator delayAfterRestart(float delay){
		
		yield return new WaitForSeconds (delay);
		
		if (type == GimicType.FlowerType) {
			FlowerFirstAction();
		} else if (type == GimicType.LeafType) {
			
			LeafFirstAction ();
			
			
		}
		
	}


	
}
