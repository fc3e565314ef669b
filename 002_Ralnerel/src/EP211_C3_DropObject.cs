/*
 * Animates a dropped object's DropObj. In ping-pong mode, two RotateBy tweens chain through their
 * oncomplete callbacks, turning by vPingPongAngle and back again repeatedly. Rotation mode runs
 * one looping spin instead. DropAction starts the animation, either from Start when isLoopAction
 * is set or via SendMessage. ClearObj stops the tweens and destroys DropObj.
 */
using UnityEngine;

public class EP211_C3_DropObject : MonoBehaviour {
	public GameObject DropObj;
	public bool isLoopAction = false;

	public bool isPingPong = false;
	public float fPingPongTime = 2f;
	public Vector3 vPingPongAngle = Vector3.zero;
	public string strPingPongEaseType = "easeInOutQuad";
	public string strPingPongLoopType = "pingPong";

	public bool isRotation = false;
	public float fRotationTime = 2f;
	public Vector3 vRotateAngle = Vector3.zero;
	public string strRotateEaseType = "linear";
	public string strRotateLoopType = "loop";

	// Use this for initialization
	void Start () {
		if(isLoopAction)
		{
			DropAction();
		}
	}
	
	public void DropAction()
	{
		if(isPingPong)
		{
			// Angles are in whole turns, and the callback is sent to this GameObject so
			// PingPongActionComplete on this component receives it.
			iTween.RotateBy(DropObj, iTween.Hash("amount", vPingPongAngle, "time", fPingPongTime, "easetype", strPingPongEaseType, "oncomplete", "PingPongActionComplete", "oncompletetarget", this.gameObject));
		}else if(isRotation)
		{
			iTween.RotateBy(DropObj, iTween.Hash("amount", vRotateAngle, "time", fRotationTime, "easetype", strRotateEaseType, "looptype", strRotateLoopType));
		}
	}
	
	void PingPongActionComplete()
	{
		// Rotating by the negated angle undoes the swing, then calls DropAction to start the next
		// cycle.
		iTween.RotateBy(DropObj, iTween.Hash("amount", -vPingPongAngle, "time", fPingPongTime, "easetype", strPingPongEaseType, "oncomplete", "DropAction", "oncompletetarget", this.gameObject));
	}

	public void ClearObj()
	{
		// The tweens are stopped before DropObj is destroyed.
		iTween.Stop(DropObj);
		Destroy(DropObj);
	}
}
