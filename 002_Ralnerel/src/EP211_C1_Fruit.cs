/*
 * Drives a draggable fruit through a sequence of state objects: each CrashFruit shows the next
 * state and spawns a crash effect, or a success effect on reaching the last state. While isDrag is
 * set, Update casts a ray from the camera through the fruit on the TransparentFX layer and sends
 * OnOver and OffOver to objects whose name contains strCheckObjName. GiveFruit casts the same kind
 * of ray on the Floor2 layer. The fruit is eaten only in its final state, which sends SuccessEat
 * and the callback message; otherwise it tweens back to its recorded default position. ChangeScale
 * and DefaultScale enlarge and restore ScaleObj.
 */
using UnityEngine;
using System.Collections;

public class EP211_C1_Fruit : MonoBehaviour {

	/**********************
	 * TouchFoodObj
	 **********************/
	public 	string strCheckObjName = "parrot";
	public 	GameObject TouchCamera;
	public 	Vector3  vDefaultPosition = Vector3.zero;
	public GameObject FruitObj;	
	public float fMoveTime = 0.3f;
	public string strMoveEaseType = "easeInQuad";
	
	public GameObject[] FruitStateObjs;
	public int nStateIndex;
	
	public GameObject Eff_Crash;
	public GameObject Eff_Success;
	public GameObject SE_Fail;
	
	public GameObject HitObj;
	public float fResetColliderTime = 0.5f;
	public float fMoveDelayTime = 0;
	
	
	public Vector3 vDefaultScale = Vector3.one;
	public float fMaxScaleRate = 1.1f;
	public float fScaleTime = 0.3f;
	public string strScaleEaseType = "easeInQuad";
	public bool isDrag;
	public bool isScale;
	public GameObject ScaleObj;
	public GameObject SE_Scale;
	
	//call back function 
	public GameObject CallBackObject;
	public string CallBackFunctionName = "CallBackCheckStep";
	
	// Use this for initialization
	void Start () {
		// Start records the scale and return position used later; ResetDefaultPosition can record
		// the position again.
		vDefaultScale = ScaleObj.transform.localScale;
		vDefaultPosition = FruitObj.transform.position;
		
		// All states are hidden, then only nStateIndex is shown, so nStateIndex must be a valid
		// index into FruitStateObjs.
		for(int i=0; i<FruitStateObjs.Length; i++ ){
			FruitStateObjs[i].SetActive(false);
		}
		FruitStateObjs[nStateIndex].SetActive(true);
	}

	public void ResetDefaultPosition(){
		vDefaultPosition = FruitObj.transform.position;	
	}
	// Update is called once per frame
	void Update () {
		if(isDrag){
		    // The ray runs from the camera toward the fruit and reports the first collider on that
		    // one layer along that line.
		    RaycastHit hitInfo = new RaycastHit();
			// LayerMask.NameToLayer gives a layer number, which is shifted into a mask.
			if (Physics.Raycast(TouchCamera.transform.position, FruitObj.transform.position - TouchCamera.transform.position, out hitInfo,Mathf.Infinity,1 << LayerMask.NameToLayer("TransparentFX"))) {
	   	    	Debug.Log("HitCollisionBox.name : " + hitInfo.collider.gameObject.name );
				if(hitInfo.collider.gameObject.name.Contains(strCheckObjName) == true) {
		           
					hitInfo.collider.gameObject.SendMessage("OnOver", SendMessageOptions.DontRequireReceiver);
					// OnOver is sent on every frame a matching object is hit; OffOver goes to the
					// previous object only when a different one is hit.
					if(HitObj != hitInfo.collider.gameObject	){
						if(HitObj != null) HitObj.SendMessage("OffOver", SendMessageOptions.DontRequireReceiver);
						HitObj = hitInfo.collider.gameObject;
					}
				}else{
					// HitObj is not cleared here, so OffOver is sent to it again on each frame
					// nothing matching is hit.
					if(HitObj != null) HitObj.SendMessage("OffOver", SendMessageOptions.DontRequireReceiver);
				}
			}else{
					if(HitObj != null) HitObj.SendMessage("OffOver", SendMessageOptions.DontRequireReceiver);
			}	
	
		}
		
	}


	/********************************
     * 제자리로 돌아옴
     ********************************/
	
	public void GoDefaultPosition(){
		SE_Fail.audio.Play();
		FruitObj.collider.enabled = false;
		// The collider stays off for the return tween and is turned back on by
		// GoDefaultPositionComplete, which oncompletetarget looks up on this object.
		iTween.MoveTo(FruitObj, iTween.Hash("position",vDefaultPosition, "time",fMoveTime, "delay" , fMoveDelayTime,"easetype",strMoveEaseType,
												 "oncomplete", "GoDefaultPositionComplete","oncompletetarget",gameObject));
	}
	void GoDefaultPositionComplete(){
		FruitObj.collider.enabled = true;
	}

	public void DragUpdate(string strBool){
		// strBool must parse as a bool ("true" or "false", in any case); other text throws.
		isDrag = bool.Parse(strBool);
	}
			
	/********************************
     * 과일 부수기
     ********************************/
	public void CrashFruit(){
		FruitObj.collider.enabled = false;
		
		// At the last state only the collider reset happens. Example with three states, starting
		// at 0: the first crash shows state 1 with Eff_Crash, and the second shows state 2 with
		// Eff_Success.
		if(nStateIndex < FruitStateObjs.Length - 1 ){
			FruitStateObjs[nStateIndex].SetActive(false);
			nStateIndex++;
			FruitStateObjs[nStateIndex].SetActive(true);
			
			GameObject effect;
			if(nStateIndex < FruitStateObjs.Length - 1){
				effect = Instantiate(Eff_Crash) as GameObject;
			}else{
				effect = Instantiate(Eff_Success) as GameObject;
			}
			
			effect.transform.position = FruitObj.transform.position;
			effect.SetActive(true);
		}

			// The collider stays off for fResetColliderTime seconds after each crash, which spaces
			// crashes out.
			StartCoroutine("ResetCollider");

		
		
	}
	IEnumerator  ResetCollider() {
		yield return new WaitForSeconds(fResetColliderTime);
		FruitObj.collider.enabled = true;
	}
	/************************************************
     * 캐릭터에게 과일 주기
     **********************************************/
	public void GiveFruit(){
		RaycastHit hitInfo = new RaycastHit();
		
		// Same camera-to-fruit ray as in Update, but on the Floor2 layer.
		if (Physics.Raycast(TouchCamera.transform.position, FruitObj.transform.position - TouchCamera.transform.position, out hitInfo,Mathf.Infinity,1 << LayerMask.NameToLayer("Floor2"))) {
   	        Debug.Log("HitCollisionBox.name : " + hitInfo.collider.gameObject.name );
			 if(hitInfo.collider.gameObject.name.Contains(strCheckObjName) == true) {
				HitObj = hitInfo.collider.gameObject;
				 // Only the final state counts as ready; any earlier state sends FailEat and
				 // returns the fruit.
				 if(nStateIndex == FruitStateObjs.Length -1){
					FruitObj.collider.enabled = false; // 리턴 되는 경우가 있으니 
					HitObj.SendMessage("SuccessEat", SendMessageOptions.DontRequireReceiver);
					
					if(CallBackObject != null){
					CallBackObject.SendMessage(CallBackFunctionName, SendMessageOptions.DontRequireReceiver);
					}
					// Hides the final state object, so no state stays shown after eating.
					FruitStateObjs[FruitStateObjs.Length - 1].SetActive(false);
					
				}else{
					HitObj.SendMessage("FailEat", SendMessageOptions.DontRequireReceiver);
					GoDefaultPosition();
				}
			}else{
					GoDefaultPosition();
			}
		}else{
			GoDefaultPosition();
		}
		
		
		
	}
	
	/// <summary>
	/// Trigger contacts also set HitObj, and exit clears it, apart from the raycasts.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject.name.Contains(strCheckObjName) == true) {
		     HitObj = 	other.gameObject;
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.name.Contains(strCheckObjName) == true) {
			HitObj = null;
		}
	}
	
	
	
	
	/**********************************
     * CachCircle에 과일 스케일 조절
     ***********************************/
	public void ChangeScale(){
		// isScale turns repeat calls into no-ops until DefaultScale runs; with vDefaultScale
		// (1,1,1) and fMaxScaleRate 1.1, ScaleObj tweens to (1.1,1.1,1.1).
		if(!isScale){
			isScale = true;
			if(SE_Scale != null)SE_Scale.audio.Play();

			iTween.ScaleTo(ScaleObj, iTween.Hash("scale", vDefaultScale * fMaxScaleRate,"time",fScaleTime,"easetype",strScaleEaseType));
		}
	}
	
	public void DefaultScale(){
		if(isScale){
			isScale = false;
			iTween.ScaleTo(ScaleObj, iTween.Hash("scale", vDefaultScale,"time",fScaleTime,"easetype",strScaleEaseType));
		}
	}
}
