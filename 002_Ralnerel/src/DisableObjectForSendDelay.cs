/*
 * When ActionStart arrives by message, a coroutine waits time_delay seconds, then deactivates this
 * object and, if bDestroy is set, also destroys it.
 */
using UnityEngine;
using System.Collections;

public class DisableObjectForSendDelay : MonoBehaviour
{
	public bool bDestroy;
	
	public float time_delay = 1.0f;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void ActionStart()
	{
		if (this.gameObject == null)
			return;
		
		StartCoroutine("DisableStart");
	}
	
	IEnumerator DisableStart()
	{
		yield return new WaitForSeconds(time_delay);
		
		this.gameObject.SetActive(false);
		
		if(bDestroy)
		{
			Object.Destroy(this.gameObject);
		}
	}
}
