/*
 * Each time this object is enabled, it waits delayTime seconds and then sends string_Message once
 * to obj_Target with SendMessage. Disabling the object before the wait ends cancels the send.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MessageSender : MonoBehaviour {

	public float delayTime;
	
	private bool bActionStart = true;
	
	public string string_Message = string.Empty;
	public GameObject obj_Target;
	
	public virtual void OnEnable ()
	{
		bActionStart = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	public virtual void OnDisable ()
	{
		bActionStart = false;
		StopCoroutine("TimeCheck");
	}
	
    public IEnumerator TimeCheck ()
    {
        for (; ; )
        {
            if (bActionStart == true)
            {
                yield return new WaitForSeconds(delayTime);
				ActionPlay();
				// Clearing the flag limits the coroutine to one message per enable, while it keeps
				// idling until OnDisable.
				bActionStart = false;
            }
            yield return null;
        }
    }

	public virtual void ActionPlay()
	{
		obj_Target.SendMessage(string_Message, SendMessageOptions.DontRequireReceiver);
	}
}
