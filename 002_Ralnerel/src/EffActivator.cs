/*
 * Activates each object in ActiveEff in array order, waiting a random time between minDelay and
 * maxDelay after each one. The run starts from Start when isStart is set, or from a call to
 * ActionStart.
 */
using UnityEngine;
using System.Collections;

public class EffActivator : MonoBehaviour {
	
	public GameObject[] ActiveEff;
	
	public float minDelay;
	public float maxDelay;
	
	public bool isStart;
	
	void Start () {
		if(isStart){
			ActionStart();
		}
	}
	
	void ActionStart () {
		StartCoroutine(Scheduler_Eff());
		
	}
	
		
	IEnumerator Scheduler_Eff() {
		for(int i=0; i < ActiveEff.Length; i++){
			ActiveEff[i].SetActive(true);
			float rndDelay = Random.Range (minDelay, maxDelay);
			yield return new WaitForSeconds(rndDelay);
		}
	}
}
