/*
 * Forwards trigger enter and exit events involving collisionObj, and only that object, to gameMgr
 * under the configured message names. With requireReceiver set it passes its own GameObject as the
 * argument and uses SendMessage's default, which requires a receiver.
 */
using UnityEngine;

public class onTriggerEnter_138C2 : MonoBehaviour {

	public GameObject collisionObj;
	public GameObject gameMgr;
	public string stringMessageEnter;
	public string stringMessageExit;
	public bool requireReceiver;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == collisionObj)
		{
			if(!requireReceiver)
			{
				gameMgr.SendMessage (stringMessageEnter, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				gameMgr.SendMessage (stringMessageEnter, gameObject);
			}
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject == collisionObj)
		{
			if(!requireReceiver)
			{
				gameMgr.SendMessage (stringMessageExit, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				gameMgr.SendMessage (stringMessageExit, gameObject);
			}
		}
	}

}
