/*
 * Throws an object along an arc. After delayTime, core rises by lobHeight along the axis named by
 * rotationAxis and then falls back, each half taking lobTime/2. The fall is delayed by that same
 * half, so it begins as the rise ends. Meanwhile parentObject moves linearly to targetPosition
 * over the whole lobTime. With lobTime 0.7, the peak comes at 0.35 seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class parabolaMove_s105c1 : MonoBehaviour
{
		public GameObject parentObject, core, targetPosition;
		public float lobHeight = 1;
		public float lobTime = 0.7f;
		public string rotationAxis = "y";
		public float delayTime;

		public virtual IEnumerator ActionStart ()
		{
				yield return new WaitForSeconds (delayTime);
				iTween.MoveBy (core, iTween.Hash (rotationAxis, lobHeight, "time", lobTime / 2, "easeType", iTween.EaseType.easeOutQuad));
				iTween.MoveBy (core, iTween.Hash (rotationAxis, -lobHeight, "time", lobTime / 2, "delay", lobTime / 2, "easeType", iTween.EaseType.easeInCubic));
				iTween.MoveTo (parentObject, iTween.Hash ("position", targetPosition.transform.position, "time", lobTime, "easeType", iTween.EaseType.linear));
		}

		public virtual void Main ()
		{
		}
}
