/*
 * Scrolls a looping background. While bBackgroundChange is set, each physics step moves
 * backgroundParent 0.1 back along local z. When it passes a threshold, the next child is moved
 * 277.2 forward so the strip continues. AnimationStart and AnimationStop switch the scrolling and
 * its moving sound together.
 */
using UnityEngine;
using System;

[Serializable]
public class s104C3_background_manager : MonoBehaviour
{
	public float delayTime;
	public GameObject backgroundParent;
	public GameObject[] backgroundChild;
	public GameObject endActionItem;
	
	public AudioSource se_moving;
	public bool bBackgroundChange;
	
	private GameObject backgroundFirst, backgroundSecond;
	private int changeCount;
	private int touchDownCount;
	/// <summary>
	/// The cast truncates -45.6 to -45. Each recycle lowers this limit by 40, to -85, then -125,
	/// while changeCount walks through backgroundChild in order and wraps around.
	/// </summary>
	private int limitPosition = (int) ((-45.6f) );
	
	virtual public void Start(){
		if(bBackgroundChange)
			se_moving.Play();
	}
	
	virtual public void FixedUpdate(){
		if(bBackgroundChange)
		{
			Vector3 parentPosition = backgroundParent.transform.localPosition;
			parentPosition.z -= 0.1f;
			backgroundParent.transform.localPosition = parentPosition;
			if(backgroundParent.transform.localPosition.z < limitPosition)
			{
				Transform childTransform = backgroundChild[changeCount % backgroundChild.Length].transform;
				Vector3 childPosition = childTransform.localPosition;
				childPosition.z += 277.2f;
				childTransform.localPosition = childPosition;
				changeCount++;
				limitPosition -= 40;
			}
		}
	}
	
	public virtual void AnimationStart()
	{
		se_moving.Play();
		bBackgroundChange = true;
	}
	
	public virtual void AnimationStop()
	{
		se_moving.Stop();
		bBackgroundChange = false;
	}
	
	virtual public void Main (){
	}
}
