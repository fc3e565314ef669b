/*
 * A rain drop the cloud can collect. Touching the Player collects it through GM, while UFO contact
 * shrinks it and lowers the growth it will give.
 */
using UnityEngine;

public class ep219_c3_1_RainDrop : MonoBehaviour {
	public ep219_c3_1_MainScript GM;
	
	//[Scale]
	public float MaxScale = 0.7f;
	public float MinScale = 0.2f;
	public float ScaleGap = 0.5f;
	public float CurrentScaleRate = 1.0f;
	public float MaxCollision_Time = 5.0f;
	private float fCollision_Time;

	public void ShowRainDrop() {
		this.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f) * MaxScale;
		fCollision_Time = 0;
		CurrentScaleRate = 1.0f;
	}
	
	public void CatchRainDrop() {
		GM.CatchRainDrop(this.gameObject);
		HideRainDrop();
	}
	
	public void ScaleDown() {
		fCollision_Time+=Time.deltaTime;
		// Shrinks over cumulative UFO contact time, not per touch. After 2.5 s of 5 the scale is
		// 0.45, giving rate (0.45-0.2)/0.5 = 0.5. At MinScale the drop hides.
		float delta = fCollision_Time / MaxCollision_Time;
		this.transform.localScale = Vector3.Lerp(new Vector3(1.0f, 1.0f, 1.0f) * MaxScale, new Vector3(1.0f, 1.0f, 1.0f) * MinScale, delta);
		CurrentScaleRate = (this.transform.localScale.x - MinScale) / ScaleGap;
		if(CurrentScaleRate <= 0) {
			CurrentScaleRate = 0;
		}else if(CurrentScaleRate >= 1) {
			CurrentScaleRate = 1;
		}
		if(this.transform.localScale.x <= MinScale) {
			HideRainDrop();
		}
	}

	public void HideRainDrop() {
		CurrentScaleRate = 0;
		fCollision_Time = 0;
		this.gameObject.SetActive(false);
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player") {
			CatchRainDrop();
		}
	}
	
	void OnTriggerStay(Collider other) {
		if(other.tag == "UFO") {
			ScaleDown();
		}
	}
}
