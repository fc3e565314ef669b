/*
 * Blinks a slot's dot mesh while a dragged brick is close: StartFlicker begins a hide/show loop,
 * StopFlicker ends it with the mesh left visible, and isPlay records whether the loop is running.
 */
using UnityEngine;

[System.Serializable]
public class DotLineObject_242C3 : MonoBehaviour {

	public GameObject dotMesh;

	private bool isPlay;

	public virtual void Start() {
	
	}

	public virtual void Update() {
	
	}

	public virtual void StartFlicker() {
		if(!isPlay) {
			// SetDisable and SetEnable reschedule each other every 0.25 s, so one hide/show cycle
			// lasts 0.5 s.
			Invoke("SetDisable" , 0f);
			isPlay = true;
		}
	
	}

	public virtual void StopFlicker() {
		if(isPlay) {
			if(IsInvoking("SetDisable")) CancelInvoke("SetDisable");
			if(IsInvoking("SetEnable")) CancelInvoke("SetEnable");
			dotMesh.gameObject.SetActive(true);
			isPlay = false;
		}
	}

	public virtual void SetEnable() {
		dotMesh.gameObject.SetActive(true);
		Invoke("SetDisable" , 0.25f);	
	
	}

	public virtual void SetDisable() {
		dotMesh.gameObject.SetActive(false);
		Invoke("SetEnable" , 0.25f);	
	}

	public virtual bool GetIsPlayBoolean() {
		return isPlay;	
	}
}
