// The 202C1 review roulette: spins while auto rolling, or turns by amountRotate (in turns) over actionTime on ActionStart.
using UnityEngine;

public class LoopRotateObject : MonoBehaviour {

	/// <summary>
	/// Measured in whole turns per axis; Update scales it by 360 into degrees.
	/// </summary>
	public Vector3 amountRotate;
	public Vector3 autoRollingSpeed = new Vector3(0, 360, 0);
	public float actionTime = 1.0f;

	/// <summary>
	/// Auto rolling wins over an action in Update, so an action makes no progress while rolling.
	/// </summary>
	bool bAutoRolling;
	bool bAction;
	float actionElapsed;
	Vector3 startAngle;

	void Update () {
		if (bAutoRolling) {
			transform.Rotate(autoRollingSpeed * Time.deltaTime);
		} else if (bAction) {
			actionElapsed += Time.deltaTime;
			// The clamp lands the last frame exactly on the target; with actionTime 0 the ratio is
			// infinite, clamps to 1, and the turn ends in one frame.
			float rate = Mathf.Min(actionElapsed / actionTime, 1.0f);
			// Example: amountRotate (0, 2, 0) and actionTime 1 give startAngle + (0, 360, 0) after
			// half a second.
			transform.eulerAngles = startAngle + amountRotate * 360.0f * rate;
			if (rate >= 1.0f)
				bAction = false;
		}
	}

	public Vector3 GetCurRotate() {
		return transform.eulerAngles;
	}

	void SetAmountRotate(Vector3 amount) {
		amountRotate = amount;
	}

	void ActionStart() {
		// Captured here so the turn is relative to where the object stood when the action began.
		startAngle = transform.eulerAngles;
		actionElapsed = 0.0f;
		bAction = true;
	}

	void AutoRollingStart() {
		bAutoRolling = true;
	}

	void AutoRollingStop() {
		bAutoRolling = false;
	}
}
