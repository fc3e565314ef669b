/*
 * A draggable scarf remembers which basket trigger it last entered. When checked, it hands its own
 * name to that basket for judging, or tweens back to its start position and calls CallBackObject.
 * Its collider is off while it returns home.
 */
using UnityEngine;

public class EP241_C1_Game01_Scarf : MonoBehaviour {

	public GameObject ColliderObj;
	public string strCheckObjName = "basket";
	
	public GameObject CallBackObject;
	public string strCallBackFunction = "GameStart";
	
	public GameObject SE_Scale;
	
	private Vector3 vDefaultPosition = Vector3.zero;
	public float fMoveTime = 0.5f;
	public string strEaseType = "easeInOutQuad";
	
	public float fScaleTime = 0.5f;
	public float fMaxScale = 1.2f;
	public string strScaleEaseType = "easeInOutQuad";
	private Vector3 vDefaultScale = Vector3.one;
		
	
	// Use this for initialization
	void Start () {
		vDefaultScale = transform.localScale;
		vDefaultPosition = transform.position;
	}
	
	/// <summary>
	/// The scarf always shrinks back to its start scale. ColliderObj is cleared afterwards, so a
	/// later check needs a fresh trigger entry.
	/// </summary>
	public void CheckBasketColliderObj(){		
		DefaultScale();
		if(ColliderObj != null){
			ColliderObj.SendMessage("CheckBasketColliderObj", this.name, SendMessageOptions.DontRequireReceiver);	
		}else{
			GoDefaultPosition();
			if(CallBackObject != null){
				CallBackObject.SendMessage(strCallBackFunction, SendMessageOptions.DontRequireReceiver);
			}
		}
		ColliderObj = null;
	}
	
	public void GoDefaultPosition(){
		// Disabled during the return tween so the scarf cannot be touched or trigger a basket on
		// the way; GoDefaultPositionComplete turns it back on.
		this.gameObject.collider.enabled = false;
		iTween.MoveTo(this.gameObject, iTween.Hash("position", vDefaultPosition, "time", fMoveTime, "easetype", strEaseType, "oncomplete","GoDefaultPositionComplete", "oncompletetarget", this.gameObject));
	}
	
	private void GoDefaultPositionComplete(){
		this.gameObject.collider.enabled = true;
	}
	
	public void ScaleUp(){
		SE_Scale.audio.Play();
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale", (vDefaultScale * fMaxScale), "time", fScaleTime, "easetype", strScaleEaseType));
	}
	
	public void DefaultScale(){
		iTween.ScaleTo(this.gameObject, iTween.Hash("scale", vDefaultScale, "time", fScaleTime, "easetype", strScaleEaseType));
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.name.Contains(strCheckObjName)){
			ColliderObj = other.gameObject;
        }
	}
	
	void OnTriggerStay(Collider other) {	
	}
	
	/// <summary>
	/// Leaving any basket clears the reference, even if another basket is still overlapped.
	/// </summary>
	void OnTriggerExit(Collider other) {
		if(other.gameObject.name.Contains(strCheckObjName)){
			ColliderObj = null;
        }
	}
}
