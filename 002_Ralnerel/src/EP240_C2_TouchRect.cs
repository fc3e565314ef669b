/*
 * After a touch, turns off TouchObj's collider for fTouchDelayTime seconds so rapid repeat taps
 * are ignored until the coroutine turns it back on.
 */
using UnityEngine;
using System.Collections;

public class EP240_C2_TouchRect : MonoBehaviour {

	public GameObject TouchObj = null;
	public float fTouchDelayTime = 0.2f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void TouchedRect() 
	{
		// A delay of zero or less leaves the collider on.
		if(fTouchDelayTime > 0) 
		{
			TouchObj.collider.enabled = false;
			StartCoroutine("TouchDelayCoroutine");
		}
	}
	
	private IEnumerator TouchDelayCoroutine() 
	{
		yield return new WaitForSeconds(fTouchDelayTime);
		
		TouchObj.collider.enabled = true;
	
	}
}
