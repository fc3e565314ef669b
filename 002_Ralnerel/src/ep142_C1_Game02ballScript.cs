/*
 * Moves this object along the curve of the scene's "BezierCurve" manager by elapsed time; a
 * collision with an object named like hitObject freezes it, shows fx_appear and 0.1 seconds later
 * deactivates it, which activates appearObject.
 */
using UnityEngine;
using System.Collections;

public class ep142_C1_Game02ballScript : MonoBehaviour {
	
	private IBezierCurveManager bezierCurveManager;


	public float Speed = 5.0f;
	
	public GameObject hitObject;
	public GameObject appearObject;
	public GameObject fx_appear;

	private bool startDelayBool;

	public float TimeAhead;
	
	private bool stop;
	
	void Awake (){
		bezierCurveManager = GameObject.Find ("BezierCurve").GetComponent(typeof (IBezierCurveManager)) as IBezierCurveManager;
		
		stop = true;
	}
	
	void Update () {
		
		// While stop is true the object keeps following the curve; a matching collision sets it
		// false.
		if(!stop){
			return;
		}
		
		
		// Example: Speed 5 at Time.time 2 with TimeAhead 0.5 samples the curve at 10.5.
		float timeAhead = Time.time * Speed;
		
	    transform.position = this.bezierCurveManager.GetPositionAtTime (timeAhead + TimeAhead);
	}
	
	
	void OnDisable (){
		appearObject.SetActive(true);
	}
	
	void OnTriggerEnter (Collider obj){
	}
	
	void OnCollisionEnter (Collision obj){
		if(hitObject.name==obj.gameObject.name){
			stop = false;
			startDelayBool = true;
			
			StopCoroutine("BallAppear");
			StartCoroutine("BallAppear");
		}
	}
	
		IEnumerator BallAppear(){
		while(true){			
			
			if(startDelayBool){
				startDelayBool = false;
				
				fx_appear.SetActive(true);
				yield return new WaitForSeconds(0.1f);
				
				gameObject.SetActive(false);
				
			}						
			yield return null;
		}
	}
		
}
