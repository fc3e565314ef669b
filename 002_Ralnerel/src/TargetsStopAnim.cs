using UnityEngine;

public class TargetsStopAnim : myTouchController {

	public override void touchRelease(GameObject touchTarget)
	{
		Debug.Log("release");
		// Each release switches the touched object's Animator on or off.
		Animator tmp =	touchTarget.GetComponent<Animator>(); //해당 객체의 Animator 컴포넌트 가져오기
		if(tmp.enabled){
			tmp.enabled = false; //Animator가 켜져있을 때
		}
		else{
			tmp.enabled = true; //Animator가 꺼져있을 때
		}
	}
	
}
