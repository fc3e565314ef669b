using UnityEngine;
using System.Collections;

/// <summary>
/// Swings the object's local y rotation back and forth to 30 degrees, one second per leg.
/// </summary>
public class Rotater_234C2G2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(Scheduler_RotateStart());
	}

	IEnumerator Scheduler_RotateStart()
	{
		// A zero wait defers the tween by one frame after Start.
		yield return new WaitForSeconds(0.0f);
			iTween.RotateTo(gameObject, iTween.Hash("y",30, "time", 1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"isLocal",true));
	}

	// Update is called once per frame
	void Update () {

	}
}
