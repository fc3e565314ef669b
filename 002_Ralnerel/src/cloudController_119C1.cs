/*
 * Makes a star-like object pop out and settle when enabled. After 0.4 s it tweens 0.2 units out on
 * each axis and then back to starOriginPos, playing appearSE on each leg, and re-enables its
 * collider at the end. ActionStart plays the cloud animation for offDelay seconds and then hides
 * it, but only while bClick is set.
 */
using UnityEngine;
using System.Collections;

public class cloudController_119C1 : MonoBehaviour {
	
	public GameObject cloudAniParticle;
	public GameObject cloudObj;
	public float offDelay = 2f;
	public Transform starOriginPos;
	public float objSpeed = 1f;
	public AudioSource appearSE;
	public bool bClick = true;

	private bool bDown;
	private float limitTime;
	private Vector3 limiPos;
	private Vector3 targetPos;

	void OnEnable()
	{
		StartCoroutine("AppearStar");
	}

	
	// Update is called once per frame
	void Update () {
		// Once AppearStar has set bDown, starOriginPos sinks by objSpeed units per second every
		// frame, so ReturnStar's target is wherever it has reached.
		if(bDown)
		{
			starOriginPos.position -= new Vector3 (0,
			                                       objSpeed*Time.deltaTime, 0);
		}
	}

	IEnumerator ActionStart()
	{	if(bClick)
		{
		cloudAniParticle.active = true;
		cloudObj.animation.Play ();
		yield return new WaitForSeconds (offDelay);
		cloudObj.animation.Stop ();
		cloudAniParticle.active = false;
		cloudObj.SetActive (false);
		}
	}

	IEnumerator AppearStar ()
	{
		yield return new WaitForSeconds (0.4f);
		bDown = true;
		targetPos = gameObject.transform.position;
		targetPos += new Vector3 (0.2f,0.2f,0.2f);
		appearSE.Play ();
		iTween.MoveTo (gameObject, iTween.Hash("position",targetPos,
		                                          "time", .2f,
		                                          "easeType", iTween.EaseType.linear,
		                                          "oncomplete", "ReturnStar",
		                                          "oncompletetarget", gameObject));
	}

	void ReturnStar()
	{
		appearSE.Play ();
		iTween.MoveTo (gameObject, iTween.Hash("position",starOriginPos.position,
		                                          "time", .2f,
		                                          "easeType", iTween.EaseType.linear,
		                                       "oncomplete","ColliderEnable",
		                                       "oncompletetarget",gameObject));
	}

	void ColliderEnable()
	{
		gameObject.collider.enabled = true;
	}

	void ClickEnable()
	{
		bClick = true;
	}

	void ClickDisable()
	{
		bClick = false;
	}
}
