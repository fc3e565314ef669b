/*
 * Spins the object about Axis with iTween: endlessly, as one eased turn, or as a final slowing
 * turn, and it can snap back to its starting rotation. The Test booleans act as one-shot triggers.
 * Update clears each one as it runs the matching action, so ticking one in the Inspector fires it
 * once.
 */
using UnityEngine;

public class ObjectSpin : MonoBehaviour {

	public float speed;
	public Vector3 Axis;
	public bool AwakePlay;
	public bool TestRotationPlay;
	public bool TestRotationStop;
	public bool TestAmountAction;

	public bool TestReset;
	Vector3 originRotation;

	public bool TestSmoothStop;

	/// <summary>
	/// Records whether a spin was started, so a play request restarts a running spin rather than
	/// stacking a second tween on it.
	/// </summary>
	bool isRotate;
	// Use this for initialization
	void Start () {
		originRotation = this.transform.eulerAngles;

		if(AwakePlay)
			StartAction();
	}

	void StartAction()
	{
		isRotate = true;
		// Ending any current tween first leaves only one rotation tween on the object.
		iTween.Stop(this.gameObject);
		iTween.RotateBy(this.gameObject,iTween.Hash(
			"x",Axis.x,
			"y",Axis.y,
			"z",Axis.z,
			"speed",speed,
			"easeType",iTween.EaseType.linear,
			"looptype",iTween.LoopType.loop));
	}

	void AmountAction()
	{
		isRotate = true;
		iTween.Stop(this.gameObject);
		iTween.RotateBy(this.gameObject,iTween.Hash(
			"x",Axis.x,
			"y",Axis.y,
			"z",Axis.z,
			"speed",speed,
			"easeType",iTween.EaseType.easeOutSine,
			"looptype",iTween.LoopType.none));
	}
	
	void StopAction()
	{
		isRotate = false;
		iTween.Stop(this.gameObject);
	}

	/// <summary>
	/// Takes the time of the attached iTween, or 0 if there is none, and stops the spin. It then
	/// makes one last turn by Axis over that time, slowing with easeOutQuad.
	/// </summary>
	void SmoothStopAction()
	{
		float time = 0;

		if(this.gameObject.GetComponent<iTween>() != null)
			time = this.gameObject.GetComponent<iTween>().time;

		Vector3 Amount = new Vector3(Axis.x,
		                             Axis.y,
		                             Axis.z);
		                              

		StopAction();
		iTween.RotateBy(this.gameObject,iTween.Hash(
			"amount",Amount,
			"time",time,
			"easeType",iTween.EaseType.easeOutQuad,
			"looptype",iTween.LoopType.none));
	}

	void ResetAction(){
		StopAction();
		// The tween is stopped before the angles from Start are restored, so it cannot turn the
		// object away again.
		this.transform.eulerAngles = originRotation;
		
	}

	void Update () {
		
		if(TestRotationPlay && !isRotate)
		{
			TestRotationPlay = false;
			StartAction();
		}
		else if(TestRotationPlay && isRotate)
		{
			TestRotationPlay = false;
			StopAction();
			StartAction();
		}

		if(TestRotationStop && isRotate){
			TestRotationStop = false;
			StopAction();
		}else if(TestRotationStop && !isRotate)
			TestRotationStop = false;

		if(TestReset){
			TestReset = false;
			ResetAction();
		}

		if(TestSmoothStop){
			TestSmoothStop = false;
			SmoothStopAction();
		}

		if(TestAmountAction){
			TestAmountAction = false;
			AmountAction();
		}
	}
}
