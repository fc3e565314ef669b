/*
 * Swings the shaker object back and forth about one axis with iTween until stopped, then snaps it
 * back to the angles it had in Start. ActionStart makes a half swing from rest. Each tween's
 * completion callback only raises a flag, and Update turns that flag into the next full swing in
 * the other direction. ActionStop clears every flag and restores the cached rotation.
 */
using UnityEngine;

public class e124_game02_Wait_shaker : MonoBehaviour {
	
	public GameObject shaker;
	public float rotateValue;
	public float cycleTime;
	/// <summary>
	/// Passed to iTween as the name of the rotated property, while every target value is computed
	/// from the current eulerAngles.z.
	/// </summary>
	public string Axis;	//회전축 Z/ X

	
	Vector3 originRotate;

	string ITWEEN_NAME = "shakeAnimation";
	bool bActionStart;
	bool bRightActionPlay;
	bool bLeftActionPlay;

	void Start () {
		originRotate = shaker.transform.eulerAngles;
	}

	void Update () {
		// The completion flags are consumed only while started, so a flag raised after ActionStop
		// is never acted on.
		if(!bActionStart) return;

		if(bRightActionPlay)	{
			bRightActionPlay = false;
			iTween.RotateTo(shaker, iTween.Hash("name", ITWEEN_NAME, 
			                                    Axis, (shaker.transform.eulerAngles.z + rotateValue * 2), 
			                                    "time", cycleTime,
			                                    "oncomplete", "OnCompleteRight",
			                                    "oncompletetarget", gameObject,
			                                    "easetype", iTween.EaseType.linear));
		}
		
		if(bLeftActionPlay)	{
			bLeftActionPlay = false;
			iTween.RotateTo(shaker, iTween.Hash("name", ITWEEN_NAME, 
			                                    Axis, (shaker.transform.eulerAngles.z - rotateValue * 2), 
			                                    "time", cycleTime,
			                                    "oncomplete", "OnCompleteLeft",
			                                    "oncompletetarget", gameObject,
			                                    "easetype", iTween.EaseType.linear));
		}
	}

	void ActionStart()	{
		bActionStart = true;
		// A half swing taking half the cycle time, so the later full swings of 2 × rotateValue
		// centre on the rest angle: rest 0 and rotateValue 10 gives +10, then −10, then +10.
		iTween.RotateTo(shaker, iTween.Hash("name", ITWEEN_NAME, 
		                                    Axis, (shaker.transform.eulerAngles.z + rotateValue), 
		                                    "time", cycleTime / 2f,
		                                    "oncomplete", "OnCompleteRight",
		                                    "oncompletetarget", gameObject,
		                                    "easetype", iTween.EaseType.linear));
	}

	void OnCompleteRight()	{
		bLeftActionPlay = true;
	}


	void OnCompleteLeft()	{
		bRightActionPlay = true;
	}

	void ActionStop()	{
		bActionStart = false;
		bRightActionPlay = false;
		bLeftActionPlay = false;

		// The swing tween on shaker is stopped first, so it cannot override the snap-back below.
		iTween.StopByName(shaker, ITWEEN_NAME);
		shaker.transform.eulerAngles = originRotate;
	}



}
