/*
 * Main starts an endless linear iTween spin about z: rotate per myTime seconds, looping.
 */
using UnityEngine;

public class RotateObject_242C3_2 : MonoBehaviour 
{
	public float rotate;
	public float myTime;

	public virtual void Main()
	{
		iTween.RotateBy(gameObject, iTween.Hash("z", rotate, "time", myTime, "easetype",iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
	}
}
