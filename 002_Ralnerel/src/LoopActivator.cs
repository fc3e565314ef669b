/*
 * Toggles ActivateTarget's active state every repeatTime seconds, adding frame time to stime. The
 * count resets to 0 after each toggle, so any time past the threshold is dropped.
 */
using UnityEngine;

public class LoopActivator : MonoBehaviour {
	
	public GameObject ActivateTarget;
		
	private bool isStop;
	private float stime;
	
	public float repeatTime;
		
	void OnEnable() {
		isStop = false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!isStop){
			stime += Time.deltaTime;
			if(stime >= repeatTime){
				if(ActivateTarget.activeSelf){
					ActivateTarget.SetActive(false);
				}else{
					ActivateTarget.SetActive(true);
				}
				stime = 0;
			}
		}
	}
}
