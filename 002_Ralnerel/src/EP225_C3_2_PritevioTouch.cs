/*
 * Pulses the object's scale between its Awake size and 1.1 times it, 0.5 seconds each way; StopEff
 * halts every tween on it and restores the size.
 */
using UnityEngine;
using Facebook;

public class EP225_C3_2_PritevioTouch : MonoBehaviour
{
	Vector3 DefaultScale;
	
	void Awake()
	{
		DefaultScale = transform.localScale;
	}
	
	public void StartEff()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("scale",DefaultScale*1.1f,"time",0.5f,"easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
	
	public void StopEff()
	{
		iTween.Stop(gameObject);
		transform.localScale = DefaultScale;
	}
}
