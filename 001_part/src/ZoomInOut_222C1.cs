/*
 * Pulses its object's scale up by the scale factor and back to the scale captured in Start, number
 * times, each half taking time seconds. It does this by queueing iTween ScaleTo calls with growing
 * delays.
 */
using UnityEngine;
[System.Serializable]
public class ZoomInOut_222C1 : MonoBehaviour {
	
	public int number=1;
	public float scale=1.2f;
	public float time=0.15f;
	
	private Vector3 myScale;
	
	// Use this for initialization
	public void Start () {
		// Captured once in Start, so each pulse returns to the original scale even if Action is
		// called during a pulse.
		myScale=transform.localScale;
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
	
	public void Action ()
	{
		float myDelay=0;
		int delayCount=0;
		for(int i=0;i<number;i++)
		{
			// With number 1 and time 0.15, the grow starts at delay 0 and the shrink at 0.15;
			// number 2 adds a grow at 0.3 and a shrink at 0.45.
			myDelay=time*(delayCount++);
			iTween.ScaleTo(gameObject, iTween.Hash("scale",new Vector3(myScale.x*scale,myScale.y*scale,myScale.z*scale), "time",time, "delay",myDelay,"easetype",iTween.EaseType.easeInElastic));
			myDelay=time*(delayCount++);
			iTween.ScaleTo(gameObject, iTween.Hash("scale",new Vector3(myScale.x,myScale.y,myScale.z), "time",time, "delay",myDelay,"easetype",iTween.EaseType.easeOutElastic));
			Debug.Log("========="+"myDelay: "+myDelay+" ====== "+"time : "+time);
		}
	}
}
