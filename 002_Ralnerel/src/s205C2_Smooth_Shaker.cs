/*
 * Rocks shaker back and forth around its start angle with chained iTween rotations. ActionStart
 * turns it +rotateValue in half a cycle. Each completion sets a flag that Update uses to start a
 * swing of 2*rotateValue the other way, so the angle alternates between start+rotateValue and
 * start-rotateValue every cycleTime. ActionStop stops the tweens and restores the saved start
 * angle.
 */
using UnityEngine;

public class s205C2_Smooth_Shaker : MonoBehaviour 
{
	public GameObject shaker;
	public float rotateValue;
	public float cycleTime;
	/// <summary>
	/// iTween hash key for the rotated axis; the target value is always computed from the current z
	/// angle.
	/// </summary>
	public string Axis;
	
	private Vector3 originRotate;
	
	private bool bActionStart;
	private bool bRightActionPlay;
	private bool bLeftActionPlay;
	
	private string ITWEEN_NAME = "shakeAnimation";

	void Start ()
	{
		originRotate = shaker.transform.eulerAngles;
	}
	
	void Update ()
	{
		if(bActionStart == false) return;
		
		// Flags set by the completion callbacks are cleared before use, so each completion starts
		// exactly one new swing.
		if(bRightActionPlay ==true)
		{
			bRightActionPlay =false;
			
			// With start 0 and rotateValue 10, the swings go to 10, then -10, then 10.
			iTween.RotateTo(shaker, iTween.Hash("name", ITWEEN_NAME, Axis, shaker.transform.eulerAngles.z+rotateValue*2 , "time", cycleTime,"oncomplete", "OnCompleteRight", "oncompletetarget", gameObject,"easetype",iTween.EaseType.linear));
		}
		
		if(bLeftActionPlay ==true)
		{
			bLeftActionPlay =false;
			
			iTween.RotateTo(shaker, iTween.Hash("name", ITWEEN_NAME, Axis, shaker.transform.eulerAngles.z-rotateValue*2 , "time", cycleTime,"oncomplete", "OnCompleteLeft", "oncompletetarget", gameObject,"easetype",iTween.EaseType.linear));
		}
	}
	
	void ActionStart()
	{
		bActionStart =true;

		iTween.RotateTo(shaker, iTween.Hash("name", ITWEEN_NAME, Axis, shaker.transform.eulerAngles.z+rotateValue , "time", cycleTime/2,"oncomplete", "OnCompleteRight", "oncompletetarget", gameObject,"easetype",iTween.EaseType.linear));
	}
	
	void OnCompleteRight()
	{
		bLeftActionPlay = true;
	}
	
	void OnCompleteLeft()
	{
		bRightActionPlay = true;
	}
	
	void ActionStop()
	{
		// Clearing the flag stops Update from starting new swings.
		bActionStart =false;
		iTween.Stop(shaker);
		shaker.transform.eulerAngles = originRotate;
	}
	
	
	
}
