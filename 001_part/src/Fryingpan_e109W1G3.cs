/*
 * Drives the frying pan: a pulsing scale loop, the reveal of food children by index, and the
 * activation of animation objects. SizeUp and SizeDown call each other through Invoke every myTime
 * seconds until CancleSizeUpDown cancels both, stops iTween and snaps back to baseScale, which
 * Start records.
 */
using UnityEngine;

[System.Serializable]
public class Fryingpan_e109W1G3 : MonoBehaviour {
	
	public Vector3 baseScale;
	private bool isSizeUp;
	/// <summary>
	/// Added to each axis by SizeUp. For example, 0.2 on a 1,1,1 pan grows it toward 1.2,1.2,1.2.
	/// </summary>
	public float myScale;
	public float myTime;
	
	public GameObject[] food;
	
	public GameObject idleAnimation;
	public GameObject shakeAnimation;
	public GameObject flyAnimation;
	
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
		
		gameObject.transform.localScale = baseScale;
	}
	
	public virtual void SetFood(int i)
	{
		food[i].SetActive(true);
	}
	
	public virtual void IdleAnimationStart()
	{
		idleAnimation.SetActive(true);
	}
	
	public virtual void ShakeAnimationStart()
	{
		// Shows the shake animation only while the Animator's layer 0 is in one particular state,
		// compared by hash. In any other state the call does nothing.
		if(((Animator)gameObject.GetComponent(typeof(Animator))).GetCurrentAnimatorStateInfo(0).nameHash == 1432961145)
			shakeAnimation.SetActive(true);
	}
		
	public virtual void FlyAnimationStart()
	{
		flyAnimation.SetActive(true);
	}
	//////////////////////////////////////////////////
	// 직접 작성 define //
	//////////////////////////////////////////////////

	public virtual void Main()
	{

	}

	//////////////////////////////////////////////////
}
