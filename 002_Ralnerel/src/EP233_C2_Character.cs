/*
 * Drives a character's Animator and turns the character toward a target. `JumpAction` sets the
 * action-type float to 40 and restarts the "Action" state. `JumpCoroutine` holds the bool on while
 * it steps through `JumpActionType`. `LookAction` sets `isLook`, and `Update` then calls
 * `LookCamera` every frame until `LookActionTime` has passed or `StopLookAction` clears it.
 */
using UnityEngine;
using System.Collections;
using Shared;

public class EP233_C2_Character : MonoBehaviour {
	public GameObject JumpObj;
	public string strPlayAction = "Action";
	public string strPlayActionType = "ActionType";

	public float[] JumpActionType = {109.0f, 110.0f, 111.0f};
	public float[] JumpActionTime = {0.4f, 1.0f, 0.5f};

	public GameObject LookTargetObject;
	public bool isLook;
	public float LookActionTime = 1.0f;

	public GameObject SE_Jump;

	public float PlayTimeGap = 1.0f;

	public bool isLoop;
	private float CheckLookActionTime;

	void Start () {
		
	}

	public void JumpAction () {
		if( SE_Jump != null ) {
			SE_Jump.SetActive(true);
		}
		JumpObj.GetComponent<Animator>().SetFloat(strPlayActionType, 40);
		// Layer -1 with normalized time 0 restarts the state from its beginning. The state name is
		// the literal "Action", while `strPlayAction` names a bool parameter.
		JumpObj.GetComponent<Animator>().Play("Action", -1, 0.0f);
	}

	IEnumerator JumpCoroutine () {
		JumpObj.GetComponent<Animator>().SetBool(strPlayAction, true);
		// With the defaults, the type is 109 for 0.4 s, 110 for 1.0 s and 111 for 0.5 s, and the
		// bool turns off after 1.9 s. `JumpActionTime` needs at least as many entries as
		// `JumpActionType`.
		for( int i = 0; i < JumpActionType.Length; i ++ ) {
			JumpObj.GetComponent<Animator>().SetFloat(strPlayActionType, JumpActionType[i]);
			yield return new WaitForSeconds(JumpActionTime[i]);
		}
		JumpObj.GetComponent<Animator>().SetBool(strPlayAction, false);
	}

	public void LookAction(GameObject LookObj) {
		LookTargetObject = LookObj;
		LookAction ();
	}

	public void LookAction() {
		isLook = true;
	}

	public void StopLookAction() {
		isLook = false;
	}

	void Update () {
		if(isLook == true) {
			// A negative `LookActionTime` never times out. `StopLookAction` does not reset
			// `CheckLookActionTime`, so the next look gets only the time that remains.
			if(LookActionTime >= 0.0f ) {
				CheckLookActionTime += Time.deltaTime;
				if(CheckLookActionTime >= LookActionTime ) {
					CheckLookActionTime = 0.0f;
					isLook = false;
				}
			}
			LookCamera();
		}
	}

	public void LookCamera() {
		Vector3 ObjPos = gameObject.transform.position;
		Vector3 TargetPos = LookTargetObject.transform.position;
		// `Atan2(dx, dz)` gives yaw in degrees from +z toward +x, which matches a y rotation. A
		// target straight along +x gives 90. Results fall between -180 and 180, and the loop below
		// adds 360 to negatives, so -90 becomes 270. `count` caps the loop at 100 passes.
		float x = TargetPos.z - ObjPos.z;
		float z = TargetPos.x - ObjPos.x;
		float angle = Mathf.Atan2(z, x)*Mathf.Rad2Deg;

		int count = 100;
		while( angle < 0.0f || angle > 360.0f || count > 0 ) {
			count --;
			if( angle < 0.0f ) {
				angle = angle + 360;
			}
			else if( angle > 360.0f ) {
				angle = angle - 360;
			}
			else {
				break;
			}
		}
		// Called every frame while looking, so each call starts a fresh 0.5 s rotation toward the
		// latest angle.
		iTween.RotateTo(gameObject, new Vector3(0, angle, 0), 0.5f);
	}
}
