/*
 * Pulses the pie's scale while something is over it. SizeUp adds myScale on every axis and
 * schedules SizeDown after myTime. SizeDown tweens back to baseScale and schedules SizeUp again.
 * CancleSizeUpDown cancels both pending calls, stops iTween on the object and restores the
 * baseScale recorded in Start.
 */
using UnityEngine;

[System.Serializable]
public class pie_E109W1G2 : MonoBehaviour {
	
	public Vector3 baseScale;
	private bool isSizeUp;
	public float myScale;
	public float myTime;
	
	void Start () {
		baseScale = transform.localScale;
	}
	
	void Update () {
		
	}
	
	public virtual void SizeUp()
	{
		iTween.ScaleAdd(gameObject, new Vector3(myScale, myScale, myScale), myTime);
		Invoke("SizeDown",myTime);
	}
	
	public virtual void SizeDown()
	{
		iTween.ScaleTo(gameObject, baseScale, myTime);
		Invoke("SizeUp",myTime);
	}
	
	public virtual void CancleSizeUpDown()
	{
		if(IsInvoking("SizeDown"))
			CancelInvoke("SizeDown");
		if(IsInvoking("SizeUp"))
			CancelInvoke("SizeUp");
			
		iTween.Stop(gameObject);
		
		// Snaps to the base size even if a tween was cut off midway.
		gameObject.transform.localScale = baseScale;
	}
	//////////////////////////////////////////////////
	// 직접 작성 define //
	//////////////////////////////////////////////////

	public virtual void Main()
	{

	}

	//////////////////////////////////////////////////
}
