/*
 * Moves a sun light along its local z by a given distance and then back, timed by values the
 * caller passes in.
 */
using UnityEngine;
using System.Collections;

public class ep219_c3_1_SunLightScript : MonoBehaviour {
	private float fMove_Time;
	private float fMove_Distance;
	private float fWait_Time;

	public void StartMove(float Move_Time, float Move_Distance, float Wait_Time) {
		fMove_Time = Move_Time;
		fMove_Distance = Move_Distance;
		fWait_Time = Wait_Time;
		StartCoroutine("MoveSchedule");
	}

	IEnumerator MoveSchedule() {
		iTween.MoveBy(this.gameObject, iTween.Hash("islocal", true, "z", -fMove_Distance, "easetype", iTween.EaseType.easeInOutSine, "time", fMove_Time));
		// Waiting move time plus wait time holds the light at its moved position for fWait_Time
		// before it returns.
		yield return new WaitForSeconds(fMove_Time+fWait_Time);
		iTween.MoveBy(this.gameObject, iTween.Hash("islocal", true, "z", fMove_Distance, "easetype", iTween.EaseType.easeInOutSine, "time", fMove_Time));
	}
}
