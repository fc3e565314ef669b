/*
 * Spins a gear with iTween and spreads the spin through nearGears. StartSpin turns this gear by
 * amountZVal around z, positive or negative by isRightSpin, then starts each active, idle,
 * spinnable neighbour, which recurses in turn. isSpin marks gears already reached, so the spread
 * does not loop back. StopSpin clears isSpin here and on spinning neighbours; EndSpin gives a
 * final half-degree turn the same way.
 */
using UnityEngine;
using System.Collections;

public class GearSpiner : MonoBehaviour {
	public GearSpiner[] nearGears;
	public bool isRightSpin;
	public bool isSpinAble;
	public bool isSpin;
	public bool manualSpin;
	public float amountZVal = .25f;
	
	void Start () {	
		
	}
	
	// Update is called once per frame
    void Update() {
		if (isSpin) {
		}
    }
	public void StartSpin() {
		isSpin = true;
		float time=2f;
		// A full 360 turn runs over 1600 seconds instead of 2, and is copied to neighbours below.
		if(amountZVal==360){
			time=1600f;	
		}
		if(isRightSpin){
			iTween.Stop(gameObject);
			iTween.RotateBy(gameObject, iTween.Hash(
			"amount", new Vector3(0,0,amountZVal),
			"time",time,
			"delay", 0.0f, 
			"easeType", iTween.EaseType.linear,
			"oncomplete", "StopSpin",
			"oncompletetarget", gameObject));
		}else{
			iTween.Stop(gameObject);
			iTween.RotateBy(gameObject, iTween.Hash(
			"amount", new Vector3(0,0,-amountZVal),
			"time",time,
			"delay", 0.0f, 
			"easeType", iTween.EaseType.linear,
			"oncomplete", "StopSpin",
			"oncompletetarget", gameObject));
		}
		
		// With manualSpin set, only this gear turns.
		if(!manualSpin){
		for (int i=0; i<nearGears.Length; i++) {
			if (nearGears[i].gameObject.activeSelf && !nearGears[i].isSpin && nearGears[i].isSpinAble) {
				if(amountZVal==360)
					nearGears[i].amountZVal=amountZVal;
				nearGears[i].StartSpin();
			}
		}
		}
	}
	IEnumerator StopTimer()
	{
		yield return new WaitForSeconds(2f);
		StopSpin();
	}
	
	public void StopSpin(){
		isSpin = false;
		for (int i=0; i<nearGears.Length; i++) {
				if (nearGears[i].isSpin) {
					nearGears[i].StopSpin();
				}
			}
	}
	
	public void EndSpin(){
		StopSpin();
		// StopSpin cleared the flag here and on neighbours; setting it again keeps the EndSpin
		// spread below from coming back to this gear.
		isSpin = true;
		if(isRightSpin){
			iTween.Stop(gameObject);
			iTween.RotateBy(gameObject, iTween.Hash(
			"amount", new Vector3(0,0,0.5f),
			"time", 2f,
			"delay", 0.0f, 
			"easeType", iTween.EaseType.linear,
			"oncomplete", "StopSpin",
			"oncompletetarget", gameObject));
		}else{
			iTween.Stop(gameObject);
			iTween.RotateBy(gameObject, iTween.Hash(
			"amount", new Vector3(0,0,-0.5f),
			"time", 2f,
			"delay", 0.0f, 
			"easeType", iTween.EaseType.linear,
			"oncomplete", "StopSpin",
			"oncompletetarget", gameObject));
		}
		
		for (int i=0; i<nearGears.Length; i++) {
			if (nearGears[i].gameObject.activeSelf && !nearGears[i].isSpin && nearGears[i].isSpinAble) {	
				nearGears[i].EndSpin();
			}
		}
	}
}
