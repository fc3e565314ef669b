/*
 * Swings each vine back and forth on its local z axis without end. Even-indexed vines first turn
 * toward +angle and odd-indexed ones toward -angle, so neighbours move in opposite directions.
 */
using UnityEngine;
using System.Collections;

public class VineController_e209w4_G3 : MonoBehaviour {
	public GameObject[] Vines;
	public float angle;

	// Use this for initialization
	void Start () {
	
		for ( int i = 0; i < Vines.Length; i++) {
		
			if (i % 2 == 0){
				StartCoroutine(RoataeStart(angle, Vines[i]));
			} else {
				StartCoroutine(RoataeStart(-angle, Vines[i]));
			}
			
		}
		
	}
	
	void RotateVine (float angle){
	}
	
	/// <summary>
	/// One cycle lasts four seconds: out to angle, back to 0, out to the opposite angle, back to 0,
	/// each step taking one second. It then starts a new copy of itself, so the swing repeats for
	/// as long as the object runs coroutines.
	/// </summary>
	IEnumerator RoataeStart(float angle, GameObject target){
	
		iTween.RotateTo(target, iTween.Hash("z", angle, "time", 1f, "easeType", iTween.EaseType.easeOutQuad, "isLocal", true));
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(target, iTween.Hash("z", 0, "time", 1f, "easeType", iTween.EaseType.easeInQuad, "isLocal", true));
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(target, iTween.Hash("z", (angle*-1), "time", 1f, "easeType", iTween.EaseType.easeOutQuad, "isLocal", true));
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(target, iTween.Hash("z", 0, "time", 1f, "easeType", iTween.EaseType.easeInQuad, "isLocal", true));
		yield return new WaitForSeconds(1f);
		
		StartCoroutine(RoataeStart(angle, target));

	
	}

	
	// Update is called once per frame
	void Update () {
	
		
	}
}
