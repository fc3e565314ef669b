/*
 * Spins one pinwheel for about Loop_MaxTime seconds after StartWheel: fLoop_Time climbs to half of
 * Loop_MaxTime while the spin speeds up, then counts back to zero while it slows. On each start it
 * notifies the main script through StartScaleUp, and during the spin it cross-fades the default
 * material into the mixed one and back.
 */
using UnityEngine;

public class ep219_c1_PinWheelScript : MonoBehaviour {
	
	public ep219_c1_MainScript GM;
	
	public GameObject PinWheel;
	public GameObject PinWheelDefault;
	public GameObject PinWheelMix;
	
	/// <summary>
	/// Read by ep219_c1_MainScript to decide whether a tap counts; it turns false when the
	/// slow-down reaches zero.
	/// </summary>
	public bool isStartRotation;
	
	private float fLoop_Time;
	public float Loop_MaxTime = 8.0f;
	
	private float fRotation_Time;
	public float Rotation_MaxSpeedTime = 2.0f;
	public float Rotation_Speed = 10.0f;
	
	private bool triggerSpeedUp = true;
	
	public float Mix_ChangeTime = 1.0f;
	public float Mix_StartTime = 2.0f;
	public float Mix_EndTime = 5.0f;
	private float fAngle;
	
	private float fShowAlphaValue = 0.0f;
	private float fHideAlphaValue = 0.0f;
	
	private Color ShowPinWheelColor;
	private Color HidePinWheelColor;
	private Color ShowMixColor;
	private Color HideMixColor;
	
	public GameObject StatTail;
	
	// Use this for initialization
	void Start () {
		// Caches opaque and fully transparent copies of each material colour so the fades only
		// change alpha.
		ShowPinWheelColor = new Color(PinWheelDefault.renderer.material.color.r, 
										PinWheelDefault.renderer.material.color.g,
										PinWheelDefault.renderer.material.color.b, 1.0f);
		HidePinWheelColor = new Color(PinWheelDefault.renderer.material.color.r, 
										PinWheelDefault.renderer.material.color.g,
										PinWheelDefault.renderer.material.color.b, 0.0f);
		
		ShowMixColor = new Color(PinWheelMix.renderer.material.color.r, 
										PinWheelMix.renderer.material.color.g,
										PinWheelMix.renderer.material.color.b, 1.0f);
		HideMixColor = new Color(PinWheelMix.renderer.material.color.r, 
										PinWheelMix.renderer.material.color.g,
										PinWheelMix.renderer.material.color.b, 0.0f);
		PinWheelDefault.renderer.material.SetColor("_Color",ShowPinWheelColor);
		PinWheelMix.renderer.material.SetColor("_Color",HideMixColor);
	}
	
	public void StartWheel() {
		// Repeated calls during a spin are ignored, so StartScaleUp fires once per spin.
		if (!isStartRotation) {
			isStartRotation = true;
			triggerSpeedUp = true;
			fLoop_Time = 0.0f;
			fRotation_Time = 0.0f;
			fShowAlphaValue = 0.0f;
			fHideAlphaValue = 0.0f;
			if (StatTail != null) {
				StatTail.SetActive(true);
			}
			if (GM != null) {
				GM.StartScaleUp();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (isStartRotation) {
			// The step is per frame, not per second: at the peak fLoop_Time = 4 with defaults, the
			// wheel turns 4 / 2 * 10 = 20 degrees each frame.
			float sLerp = fLoop_Time / Rotation_MaxSpeedTime;
			fAngle -= sLerp * Rotation_Speed;
			PinWheel.transform.rotation = Quaternion.Euler(0, 180, fAngle - 90);
			
			if (triggerSpeedUp) {
				fLoop_Time += Time.deltaTime;
				if (fLoop_Time >= Loop_MaxTime * 0.5f) {
					triggerSpeedUp = false;
				}
			} else {
				// Counting back down from the peak makes the slow-down mirror the speed-up, giving
				// 4 + 4 = 8 seconds with the defaults.
				fLoop_Time -= Time.deltaTime;
				if (fLoop_Time <= 0.0f) {
					isStartRotation = false;
					if (StatTail != null) {
						StatTail.SetActive(false);
					}
				}
			}
			
			if (triggerSpeedUp) {
				// With defaults, the mixed look fades in during the second half of the speed-up
				// (after 2 seconds) over one second.
				if (fLoop_Time > Mix_StartTime) {
					fShowAlphaValue += Time.deltaTime;
					float tLerp = fShowAlphaValue / Mix_ChangeTime;
					if (tLerp <= 1.0f) {
						PinWheelDefault.renderer.material.color = Color.Lerp(ShowPinWheelColor, HidePinWheelColor, tLerp);
						PinWheelMix.renderer.material.color = Color.Lerp(HideMixColor, ShowMixColor, tLerp);
					}
				}
			} else if (!triggerSpeedUp && fLoop_Time < Loop_MaxTime - Mix_EndTime) {
				fHideAlphaValue += Time.deltaTime;
				float tLerp = fHideAlphaValue / Mix_ChangeTime;
				if (tLerp <= 1.0f) {
					PinWheelDefault.renderer.material.color = Color.Lerp(HidePinWheelColor, ShowPinWheelColor, tLerp);
					PinWheelMix.renderer.material.color = Color.Lerp(ShowMixColor, HideMixColor, tLerp);
				}
			}
		} 
	}
}
