/*
 * This car can be clicked to start it. A click counts only when time is not paused, the manager
 * reports that touch is enabled, and the car is neither complete nor already moving. The click
 * then disables the manager's touch, stops the car's tweens, clears its roll, and sends StartCar
 * with myNumber. Once the car passes z 925, it marks itself complete and deactivates. Play_Shake
 * wobbles the car around z and keeps onShake true until the last tween completes.
 */
using System;
using UnityEngine;

// 차량 오브젝트
[Serializable]
public class e201w3g2_Car : MonoBehaviour
{
	/// <summary>
	/// onComplect and onMove only ever change from false to true. onShake is the only flag that
	/// gets cleared.
	/// </summary>
	private bool onComplect;
	private bool onMove;
	private bool onShake;
	
	public int myNumber;
	
	public GameObject GameManager;
	
	public virtual void Start() {
	}
	
	public virtual void Update() {
		if(this.gameObject.transform.position.z > 925) {
			Set_OnComplect();
			this.gameObject.SetActive(false);
		}
	}
	
	#region Class = Get/Set
	public virtual void Set_OnComplect() {onComplect = true;}
	public virtual bool Get_OnComplect() {return onComplect;}
	
	public virtual void Set_OnMove() {onMove = true;}
	public virtual bool Get_OnMove() {return onMove;}
	
	public virtual void Set_OnShake() {onShake = true;}
	public virtual bool Get_OnShake() {return onShake;}
	#endregion
	
	public virtual void Play_Shake()
	{
		onShake = true;
		// These six tweens are scheduled with staggered delays to form one wobble. The last one
		// starts at 1.2 seconds and runs for 0.15, so the wobble ends about 1.35 seconds in.
		iTween.RotateTo(this.gameObject, iTween.Hash("z", 2.5f, "time", 0.15f, "delay", 0f));
		iTween.RotateTo(this.gameObject, iTween.Hash("z", -2.5f, "time", 0.3f, "delay", 0.15f));
		iTween.RotateTo(this.gameObject, iTween.Hash("z", 2.5f, "time", 0.3f, "delay", 0.45f));
		iTween.RotateTo(this.gameObject, iTween.Hash("z", -2.5f, "time", 0.3f, "delay", 0.75f));
		iTween.RotateTo(this.gameObject, iTween.Hash("z", 2.5f, "time", 0.3f, "delay", 1.05f));
		iTween.RotateTo(this.gameObject, iTween.Hash("z", 0f, "time", 0.15f, "delay", 1.2f, 
		"oncomplete", "Complete_Shake", 
		"oncompletetarget", this.gameObject));
	}
	
	public virtual void Complete_Shake()
	{
		onShake = false;
	}
	
	public virtual void OnMouseDown() {
		if(Time.timeScale == 0) return;
		if(this.GameManager.GetComponent<e201w3g2_GameManager>().Get_Touch() == true) {
			if(!onComplect && !onMove) {
				this.GameManager.SendMessage("Set_Touch_Disable");
				// Stopping the tweens also drops the pending Complete_Shake callback, so onShake
				// may stay true. The manager marks the car as moving in any case.
				iTween.Stop(this.gameObject);
				
				// 각도 조정
				Quaternion q = this.gameObject.transform.rotation;        
       			// This zeroes the quaternion's raw z component, not an angle in degrees, which
       			// removes the shake's roll before the car starts.
       			q.z = 0;  
        		this.gameObject.transform.rotation = q;
				
				this.GameManager.SendMessage("StartCar", myNumber);
			}
		}
	}
}
