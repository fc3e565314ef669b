/*
 * Sends the configured message name to gameMgr whenever collisionObj enters or leaves this
 * trigger, so one full pass through sends it twice.
 */
using UnityEngine;

public class onTriggerEnter_121C2 : MonoBehaviour {
	
	public GameObject collisionObj;
	public GameObject gameMgr;

	public string stringMessage;

	private void OnTriggerEnter(Collider other){
		if(other.gameObject == collisionObj){
			gameMgr.SendMessage(stringMessage, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnTriggerExit(Collider other){
		if(other.gameObject == collisionObj){
			gameMgr.SendMessage(stringMessage, SendMessageOptions.DontRequireReceiver);
		}
	}
}
