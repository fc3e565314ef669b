/*
 * Makes a rubbish piece react once to the hoover check cube: on entering the trigger it slides to
 * trashMovePos while shrinking to 0.01 over 2.5 seconds, then TimeCheck plays the hoover sound,
 * hides the effects, calls ActionEndCamerAction on the main controller and destroys the piece.
 */
using UnityEngine;
using System.Collections;

public class ep236_C1_RubbishScaleMove : MonoBehaviour {
	
	public GameObject checkHooverCube;
	public GameObject objectSound;
	public GameObject hooverSound;
	public GameObject trashMovePos;
	public GameObject effClenaUp;
	public GameObject mainController;
	public GameObject effBoxPush;
	
	private bool scaleDelayBool;
	private bool checkBool;
	
	void OnTriggerEnter(Collider obj){
	
		if(obj.name == checkHooverCube.name){
			
			// checkBool keeps a second trigger from restarting the animation.
			if(checkBool){return;}
			
			checkBool = true;
			
			effClenaUp.SetActive(true);
			
			iTween.MoveTo(this.gameObject,iTween.Hash("position",trashMovePos.transform.position,"time",2.5f,"easetype", iTween.EaseType.linear));
			iTween.ScaleTo(this.gameObject,iTween.Hash("x",0.01f,"y",0.01f,"z",0.01f,"time",2.5f));
			scaleDelayBool = true;
			
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");
		}
	}
	
	void Start () {
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// Timing: box effect off after 0.6 s, sound and clean-up effect off 2 s later, the controller
	/// is notified after 0.1 s, and the piece is destroyed 0.5 s after that, 3.2 s after the
	/// trigger.
	/// </summary>
	IEnumerator TimeCheck() {

    	while(true){
			
			if(scaleDelayBool){
				scaleDelayBool = false;
				
				hooverSound.SetActive(true);
				
				yield return new WaitForSeconds(0.6f);	
				effBoxPush.SetActive(false);
				yield return new WaitForSeconds(2.0f);
				
				hooverSound.SetActive(false);
				effClenaUp.SetActive(false);
				
				yield return new WaitForSeconds(0.1f);	
				mainController.SendMessage("ActionEndCamerAction",SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds(0.5f);	
				Destroy(this.gameObject);
			}
        
        	yield return null;
    	}
    }
	
}
