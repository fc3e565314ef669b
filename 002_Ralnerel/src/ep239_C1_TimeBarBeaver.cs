/*
 * Shakes a clock object with iTween punch rotations, and each ActionStart message makes the
 * shaking stronger.
 */
using UnityEngine;

public class ep239_C1_TimeBarBeaver : MonoBehaviour 
{
		public GameObject clock;
		
		public Vector3 rotationAmount;
		public Vector3 scaleAmount;
		
		private iTween.LoopType loopType;
		private int step;
		
		public int totalStep = 3;
		public float delayInvokeRepeat = 1.5f;
		
		private float shakeMotionPlayTime = 1.0f;
		
		void Start() 
		{
			// With no clock assigned, the component shakes its own object.
			if (clock == null) clock = gameObject;
			loopType = iTween.LoopType.none;
		}
	
	/// <summary>
	/// The first call shakes once and then repeats every delayInvokeRepeat seconds. The second
	/// doubles the rotation and replaces the repeat with one looping punch. Later calls only add a
	/// single shake.
	/// </summary>
	void ActionStart()
	{
			ShakeMotion();
			
			if (step == 0) {
				InvokeRepeating("ShakeMotion", 0, delayInvokeRepeat);
			} else if (step == 1) {
				loopType = iTween.LoopType.loop;
				rotationAmount = rotationAmount * 2.0f;
				CancelInvoke("ShakeMotion");
				Invoke("ShakeMotion", 0);
			}
			
			step++;
	}
	
		void ShakeMotion() {
			iTween.PunchRotation(
				clock,
				iTween.Hash(
					"x", rotationAmount.x, "y", rotationAmount.y, "z", rotationAmount.z,
					"time", shakeMotionPlayTime,
					"easetype", iTween.EaseType.linear,
					"looptype", loopType
				)
			);
		}
		
		void ScaleMotion() {
			iTween.PunchScale(
				clock,
				iTween.Hash("x", scaleAmount.x, "y", scaleAmount.y, "z", scaleAmount.z, "time", shakeMotionPlayTime)
			);
		}
}
