/*
 * Spins the PinWheel grandchild under each direct child at a speed that ramps up over
 * Rotation_MaxSpeedTime after StartPinWheel, ramps down after StopPinWheel, and stops at zero.
 */
using UnityEngine;

public class ep219_c1_ChildPinWheelRotationScript : MonoBehaviour
{
	// pinwheel(array)
	private GameObject[] PinWheelArray;
	// 회전 속도(speed)
	public float Rotation_Speed = 20.0f;
	// 회전 최대속도에 도달하는 시간(time)
	public float Rotation_MaxSpeedTime = 1.0f;
	private float fRotation_Time = 0f;
	// timer(float) ( 초당 각도 = speed * (timer / max) );
	private float fAngle = 0.0f;
	// 회전 토글(check)
	private bool isRotation = false;
	// 가속/감속 토글(check)
	private bool isSpeedUp = false;

	void Update()
	{
		if (isRotation)
		{
			if (isSpeedUp)
			{
				fRotation_Time += Time.deltaTime;
				if (fRotation_Time >= Rotation_MaxSpeedTime)
				{
					fRotation_Time = Rotation_MaxSpeedTime;
				}
			}
			else
			{
				fRotation_Time -= Time.deltaTime;
				if (fRotation_Time <= 0.0f)
				{
					fRotation_Time = 0.0f;
					isRotation = false;
				}
			}

			// Scale runs from 0 to 1, and fAngle changes by scale * Rotation_Speed each frame, not
			// each second; with speed 20 and a max time of 1, half a second in gives 10 degrees
			// per frame. Rotation_MaxSpeedTime must be above zero for this ratio.
			float scale = fRotation_Time / Rotation_MaxSpeedTime;

			fAngle -= scale * Rotation_Speed;
			// 각 날개별 회전
			foreach (Transform child in this.transform)
			{
				Transform found = child.transform.FindChild("PinWheel");
				GameObject go = found != null ? found.gameObject : null;
				if (go != null)
				{
					// The rotation is set absolutely, so every pinwheel shows the same angle.
					go.transform.rotation = Quaternion.Euler(0, 180, fAngle - 90);
				}
			}
		}
	}

	public void StartPinWheel()
	{
		// Restarting resets the ramp to zero even if the wheel is still slowing down.
		fRotation_Time = 0.0f;
		isRotation = true;
		isSpeedUp = true;
	}

	public void StopPinWheel()
	{
		isSpeedUp = false;
	}
}
