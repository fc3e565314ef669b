/*
 * Animates a drum hit by showing the hit sprite, spawning an effect and shaking the drum.
 */
using UnityEngine;

public class EP211_C2_Drum : MonoBehaviour {
	public GameObject DrumObj;
	public GameObject HitDrumObj;
	public GameObject HitEff;
	
	public float fHitDelay = 0.2f;

	public Vector3 vDefaultAmount = Vector3.zero;
	public Vector3 vShakeAmount = Vector3.zero;
	
	/// <summary>
	/// Records the resting rotation that HitComplete restores.
	/// </summary>
	void Start () {
		vDefaultAmount = DrumObj.transform.eulerAngles;
		HitDrumObj.SetActive(false);
	}
	
	public void HitDrum () {
		// Ending any shake still running first lets rapid hits restart cleanly from the resting
		// rotation.
		HitComplete ();
		
		HitDrumObj.SetActive(true);
		
		GameObject EffObj =  (GameObject)Instantiate(HitEff, HitEff.transform.position, HitEff.transform.rotation);
		EffObj.SetActive(true);

		// After fHintWaitTime...
		iTween.ShakeRotation(DrumObj, iTween.Hash ("amount", vShakeAmount, "time", fHitDelay, "oncomplete", "HitComplete", "oncompletetarget", gameObject));
	}
	
	void HitComplete () {			
		iTween.Stop (DrumObj);
		
		DrumObj.transform.eulerAngles = vDefaultAmount;
		
		HitDrumObj.SetActive(false);
	}
}
