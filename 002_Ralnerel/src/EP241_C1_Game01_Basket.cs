/*
 * A basket collects scarves that enter its trigger, grows while a scarf is over it, and judges a
 * scarf when asked by name. A scarf whose name contains the current condition name is tweened into
 * the next wash slot and counted as "success"; any other scarf shakes and counts as "fail". Each
 * judgement is reported to CallBackObject, and the scarf leaves the candidate list.
 */
using UnityEngine;
using System.Collections.Generic;

public class EP241_C1_Game01_Basket : MonoBehaviour {

	public string o___________o1 = "------------------------";
	public GameObject[] WashScarfPositions;
	/// <summary>
	/// Next free slot in WashScarfPositions, clamped to the last one, so with three slots the
	/// fourth and later successes all move to slot 2.
	/// </summary>
	public int nWashScarfIndex;
	public string strCheckObjName = "scarf";
	public string strCheckConditionObjName = "mark";
	public GameObject CallBackObject;
	public string strCallBackFunction = "CallBackDefaultPositionComplete";
	public string strCheckSuccess = "fail";
	public float fMoveTime = 0.5f;
	public string strEaseType = "easeInOutQuad";
	public GameObject Eff_Success;
	
	public GameObject SE_Scale;
	
	public string o___________o2 = "------------------------";
	public GameObject ScaleObj;
	public float fScaleTime = 0.5f;
	public float fMaxScale = 1.2f;
	public string strScaleEaseType = "easeInOutQuad";
	private Vector3 vDefaultScale = Vector3.one;
	
	public Vector3 vShakeDistance = Vector3.zero;
	public float fShakeTime = 0.5f;
	
	public List<GameObject> ColliderObjs_List = new List<GameObject>();
	
	
	

	// Use this for initialization
	void Start () {
		vDefaultScale = transform.localScale;
	}
	
	public void ReSetBasket(string strConditionObjName = "mark"){
		// An empty string keeps the previous condition name; only the slot index and the result
		// are reset.
		if(strConditionObjName.Length> 0){
			strCheckConditionObjName = strConditionObjName;
		}
		nWashScarfIndex = 0;
		strCheckSuccess = "fail";
	}
	
	public void SetConditionObjName(string strIndex){
		strCheckConditionObjName = strIndex;
	}
	
	public void CheckBasketColliderObj(string strObjName){
		GameObject hitObj = null;
		// Takes the first listed object whose name contains the given name, so a scarf is judged
		// only while inside the trigger; with no match nothing is reported.
		foreach(GameObject ChildObj in ColliderObjs_List){
			if(ChildObj.name.Contains(strObjName)){
				hitObj = ChildObj;
				break;
			}
		}
		if(hitObj != null){
			if(hitObj.name.Contains(strCheckConditionObjName)){		
				// Turning off the collider keeps a placed scarf from being picked by a touch
				// raycast or entering triggers again.
				hitObj.collider.enabled = false;
				iTween.MoveTo(hitObj, iTween.Hash("position", WashScarfPositions[nWashScarfIndex].transform.position, "time", fMoveTime, "easetype", strEaseType, "oncomplete","CheckBasketColliderObjComplete", "oncompletetarget", this.gameObject));
				
				nWashScarfIndex++;
				if(nWashScarfIndex >= WashScarfPositions.Length){
					nWashScarfIndex = WashScarfPositions.Length - 1;	
				}
				strCheckSuccess = "success";
				
				GameObject Effect = Instantiate(Eff_Success, Eff_Success.transform.position, Eff_Success.transform.rotation) as GameObject;
				Effect.SetActive(true);
			}else{
				iTween.ShakePosition(hitObj, iTween.Hash("amount", vShakeDistance, "time", fShakeTime));
			}
			if(CallBackObject != null){
				CallBackObject.SendMessage(strCallBackFunction, strCheckSuccess, SendMessageOptions.DontRequireReceiver);
			}
			// Reset right after the report, so the next judgement counts as a failure unless it
			// matches.
			strCheckSuccess = "fail";
			DefaultScale();	
			ColliderObjs_List.Remove(hitObj);
		}
	}
	
	public void ScaleUp(){
		SE_Scale.audio.Play();
		iTween.Stop(ScaleObj);
		iTween.ScaleTo(ScaleObj, iTween.Hash("scale", (vDefaultScale * fMaxScale), "time", fScaleTime, "easetype", strScaleEaseType));
	}
	
	public void DefaultScale(){
		iTween.Stop(ScaleObj);
		iTween.ScaleTo(ScaleObj, iTween.Hash("scale", vDefaultScale, "time", fScaleTime, "easetype", strScaleEaseType));
	}
	
	private void CheckBasketColliderObjComplete(){
		
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.name.Contains(strCheckObjName)){
            if(!ColliderObjs_List.Contains(other.gameObject)){
				ColliderObjs_List.Add(other.gameObject);
			}
			ScaleUp();
        }
	}
	 
	void OnTriggerStay(Collider other) {
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.name.Contains(strCheckObjName)){
			if(ColliderObjs_List.Contains(other.gameObject)){
				ColliderObjs_List.Remove(other.gameObject);
			}
			DefaultScale();	
        }
	}
}
