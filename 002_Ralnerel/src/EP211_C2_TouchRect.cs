/*
 * Debounces drum taps: CheckNode sends HitDrum to DrumObj, then ignores calls until
 * TouchDelayCoroutine clears isTouched after fTouchDelay seconds.
 */
using UnityEngine;
using System.Collections;

public class EP211_C2_TouchRect : MonoBehaviour {
	public GameObject DrumObj;
	public bool isTouched;
	public GameObject HitEff;
	public float fTouchDelay = 0.2f;
	public Vector3 vShakeAmount = Vector3.zero;

	// Use this for initialization
	void Start () {
	
	}

	public void CheckNode()
	{
		if( !(isTouched) )
		{
			isTouched = true;
			DrumObj.SendMessage("HitDrum", SendMessageOptions.DontRequireReceiver);
			StartCoroutine("TouchDelayCoroutine");
		}
	}

	IEnumerator TouchDelayCoroutine()
	{
		yield return new WaitForSeconds(fTouchDelay);
		isTouched = false;
	}
}
