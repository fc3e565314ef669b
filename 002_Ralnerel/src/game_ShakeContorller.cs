/*
 * Rocks a target by its rotation offsets in steps spaced speed seconds apart. The steps are driven
 * by a TimeCheck coroutine that OnEnable resets and starts. Start doubles shakeCount so that each
 * configured shake is one swing each way, and Update calls OnDisable once the step budget in
 * totalcheckCount runs out.
 */
using UnityEngine;
using System.Collections;

public class game_ShakeContorller : MonoBehaviour {

public GameObject obj_Target;
public float speed = 0.15f;
private bool bSpeedCheck;
private int totalcheckCount;
public float rotationY = 0.3f;
public float rotationX;
public float rotationZ;
public float delayTime = 2f;
public float startDelayTime;
public int shakeCount = 3;
private bool bDelayTime=true;
private bool bStartAction;
private bool isAlreadyDone;
private int count;
public GameObject sound;

	void OnEnable()
	{
		bStartAction = true;
		bDelayTime =true;
		bSpeedCheck = false;
		count = 0;
		totalcheckCount = shakeCount;
		isAlreadyDone = false;
		if (sound != null) {
			sound.SetActive (true);
		}
		StopCoroutine ("TimeCheck");
		StartCoroutine ("TimeCheck");
	}

	void OnDisable()
	{
		if (sound != null) {
			sound.SetActive (false);
		}
		StopCoroutine ("TimeCheck");
	}
	// Use this for initialization

	void Start () {
		if (obj_Target == null)
		  obj_Target = this.gameObject;
		StopCoroutine ("TimeCheck");
		shakeCount = shakeCount *2;
		totalcheckCount = shakeCount;
	}
	
	// Update is called once per frame
	void Update () {
		if ((isAlreadyDone == false) && (totalcheckCount <= 0)) {
			totalcheckCount = 0;
			isAlreadyDone = true;
			OnDisable();
		}
	}//end update

	void SetOrigin(){
		obj_Target.transform.Rotate (-rotationX, -rotationY, -rotationZ);
	}

	void UpdateMotion(){
		if(!bSpeedCheck || bDelayTime){
			return;
		}

		// Example with rotationY 0.3 and shakeCount 6: step 0 turns to -0.3, each odd step swings
		// +0.6 to reach +0.3, and each even step swings -0.6 back to -0.3.
		if (count == 0) {
			obj_Target.transform.Rotate (-rotationX, -rotationY, -rotationZ);
		}else if(count%2 ==0) {
			obj_Target.transform.Rotate (-rotationX*2, -rotationY*2, -rotationZ*2);
		}else {
			obj_Target.transform.Rotate (rotationX*2, rotationY*2, rotationZ*2);
		}
		// When count reaches shakeCount, the extra turn cancels the last swing, count restarts at
		// 0 and bDelayTime pauses stepping.
		if (shakeCount <= count) {
			obj_Target.transform.Rotate (rotationX, rotationY, rotationZ);
			count =-1;
			bDelayTime = true;
		}
		totalcheckCount--;
		count ++;
		// The budget equals an even shakeCount, so the last step is odd and ends at +r;
		// SetOrigin's -r turn returns the target to rest.
		if (totalcheckCount <= 0) {
			SetOrigin();
		}
	}

	IEnumerator TimeCheck() {
		while (true) {
			if(bStartAction){
				yield return new WaitForSeconds(startDelayTime);
				bStartAction = false;
			}else if(!bDelayTime){
				yield return new WaitForSeconds(speed);
				bSpeedCheck = true;
				UpdateMotion();
			}else{
				if(isAlreadyDone){
					yield return new WaitForSeconds(delayTime);
				}
				bDelayTime = false;
			}
			yield return 0;
		}
	}	

}
