/*
 * Runs the scarf-sorting game. Touch or mouse input drags tagged objects, and releasing one asks
 * the matching scarf to check whether it lies over a basket. Basket results come back through
 * CallBackDefaultPositionComplete, which counts successes; CallBackResetScarf sends a failed scarf
 * home and advances the stage once nSuccessCount is reached. Dialog requests go to SEManager. A
 * guide routine moves a demo scarf to its goal before play, and an idle timer shows a hint after
 * fHintWaitTime seconds without a raycast hit.
 */
using UnityEngine;

public class EP241_C1_Game01_GameManager : MonoBehaviour {

	public GameObject SEManager;
	public GameObject[] BasketObjs;
	public GameObject[] ScarfObjs;
	public GameObject TouchHand;
	public GameObject[] GuideHand;
	public GameObject[] GuideTargetObj;
	public GameObject[] GuideGoalObj;
	public float fGuideMoveTime = 1f;
	public float fGuideDelayTime = 0.5f;
	public string strEaseType = "linear";
	private int nCheckSuccessCount;
	public int nSuccessCount = 10;
	public bool isClear;
	/// <summary>
	/// Indexes GuideHand, GuideTargetObj and GuideGoalObj, and grows by one each time a stage
	/// reaches its success count.
	/// </summary>
	private int nStageNumber;

	public GameObject SE_Success;
	public GameObject SE_Fail;
	
	public string o___________o2 = "------------------------";
	public float fHintWaitTime = 10f;
	
	public Camera TouchCamera;
	private GameObject HitObj;
	public string strTouchObjTag = "TouchAble";
	public bool isTouchEnable;
	private Vector3 scrSpace;
    private Vector3 offset;
    private Vector3 LastPosition;
	private Touch CurrentTouch;
    private bool isDrag;
	public GameObject TouchPlane;
	public Vector3 vMinViewPort = Vector3.zero;
	public Vector3 vMaxViewPort = Vector3.one;
	
	/// <summary>
	/// Seconds since the last touch that hit any collider; it counts only while no drag is in
	/// progress.
	/// </summary>
	private float fWait_Time = 0.1f;
	// Use this for initialization
	void Start () {		
	}
	
	public void GuideStart(){
		GuideHand[nStageNumber].SetActive(true);
		GuideTargetObj[nStageNumber].SendMessage("ScaleUp", SendMessageOptions.DontRequireReceiver);
		// After fGuideDelayTime the demo object slides to the goal over fGuideMoveTime. On
		// completion, play starts and the same release check as a player's drop runs.
		iTween.MoveTo(GuideTargetObj[nStageNumber], iTween.Hash (
			"position", GuideGoalObj[nStageNumber].transform,
			"time", fGuideMoveTime,
			"easetype", strEaseType,
			"delay", fGuideDelayTime,
			"oncomplete","GuideComplete",
			"oncompletetarget", this.gameObject));
	}
	
	private void GuideComplete(){
		GameStart();
		GuideTargetObj[nStageNumber].SendMessage("CheckBasketColliderObj", SendMessageOptions.DontRequireReceiver);
	}
	
	public void GameStart(){
		Debug.Log("GameStart");
		isTouchEnable = true;
		isDrag = false;
        HitObj = null;
		isClear = false;
	}
	
	public void ShowTouchHand(){
		TouchHand.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		if(isTouchEnable){
            if(!isDrag){
				//                Touch Phase (void Ver)
                if(!Application.isEditor && 0 < Input.touchCount){
                    // Only the newest touch can start a drag, and only on the frame it begins.
                    if(Input.touches[Input.touchCount - 1].phase.Equals(TouchPhase.Began)){ 
                        TouchCheck((Vector3)Input.touches[Input.touchCount - 1].position);
                    }
                }else if (Application.isEditor && Input.GetMouseButtonDown(0)){
                    TouchCheck(Input.mousePosition);
                }
				// With the defaults the hint appears about 10 s after the last hit; resetting to
				// 0.1 rather than 0 brings the next hint 0.1 s sooner.
				if(fWait_Time >= fHintWaitTime){
					fWait_Time = 0.1f;
					SEManager.SendMessage("Play_CS_Hints", SendMessageOptions.DontRequireReceiver);
					TouchHand.SetActive(true);
				}
				fWait_Time += Time.deltaTime;
            }
            if(isDrag){
				//                Touch Phase (void Ver)
                if(Application.isEditor && Input.GetMouseButton(0)){
                    TouchDrag(Input.mousePosition);
                }else if(!Application.isEditor){
	                for (var i = 0; i < Input.touchCount; i++) {
						if(Input.touches[i].fingerId == CurrentTouch.fingerId){
		                    if(Input.touches[i].phase.Equals(TouchPhase.Moved)){
		                        TouchDrag((Vector3)Input.touches[i].position);
			                }
							break;
		                }
					}
                }
            }
			
            // Release is checked every frame, even on the frame a drag starts; on devices only the
            // finger that began the drag can end it.
            if(!Application.isEditor){
                for (var i = 0; i < Input.touchCount; i++) {
					if(Input.touches[i].fingerId == CurrentTouch.fingerId){
	                    if(Input.touches[i].phase.Equals(TouchPhase.Ended) || Input.touches[i].phase.Equals(TouchPhase.Canceled)){
	                        TouchEnd();
	                    }
						break;
					}
				}
            }else if(Application.isEditor && Input.GetMouseButtonUp(0)){
				TouchEnd();
			}
		}
	}
	
	private void TouchCheck(Vector3 TouchPos){
		Ray touch = TouchCamera.ScreenPointToRay(TouchPos);
		RaycastHit hit;
		HitObj = null;
		if (Physics.Raycast(touch, out hit, float.PositiveInfinity)){
			fWait_Time = 0f;
			if(hit.collider.gameObject.tag == strTouchObjTag){
				isDrag = true;
				if(!Application.isEditor){
				CurrentTouch = Input.touches[Input.touchCount - 1];
				}
				HitObj = hit.collider.gameObject;
				// Moves the object onto the touch plane's depth first, so the screen depth and the
				// offset below match where it will be dragged.
				HitObj.transform.position = new Vector3(HitObj.transform.position.x, HitObj.transform.position.y, TouchPlane.transform.position.z);
				scrSpace = TouchCamera.WorldToScreenPoint(HitObj.transform.position) + new Vector3(0f, 0f, -0.5f);
				// The offset is the gap between the object and the touch point at this depth, so
				// the object keeps its grab point under the finger instead of snapping its centre
				// to it.
				offset = HitObj.transform.position - TouchCamera.ScreenToWorldPoint(new Vector3(TouchPos.x, TouchPos.y,scrSpace.z));
				HitObj.SendMessage("ScaleUp", SendMessageOptions.DontRequireReceiver);	
			}
		}
	}
	
	void TouchDrag(Vector3 touchPos){
		Vector3 currentScreenSpace = new Vector3(touchPos.x, touchPos.y, scrSpace.z);

		Vector3 vpos = TouchCamera.ScreenToWorldPoint (currentScreenSpace) + offset;
		// Crossing a viewport edge restores the last allowed coordinate. Left and right restore x,
		// and bottom and top restore y.
		if(TouchCamera.WorldToViewportPoint (new Vector3(vpos.x, vpos.y, vpos.z)).x<=vMinViewPort.x){ 
			Debug.Log ("left");
			vpos = new Vector3(LastPosition.x, vpos.y, vpos.z);
		}
		if(TouchCamera.WorldToViewportPoint (new Vector3(vpos.x, vpos.y, vpos.z)).x>=vMaxViewPort.x) {
			Debug.Log ("right");
			vpos = new Vector3(LastPosition.x, vpos.y, vpos.z);
		}
		if(TouchCamera.WorldToViewportPoint (new Vector3(vpos.x, vpos.y, vpos.z)).y<=vMinViewPort.y){ 
			Debug.Log ("bottom");
			vpos = new Vector3( vpos.x, LastPosition.y, vpos.z);
		}
		if(TouchCamera.WorldToViewportPoint (new Vector3(vpos.x, vpos.y, vpos.z)).y>=vMaxViewPort.y) {
			Debug.Log ("top");
			vpos = new Vector3(vpos.x, LastPosition.y, vpos.z);
		}
		HitObj.transform.position = new Vector3 (vpos.x, vpos.y, vpos.z);
        // The last allowed position, which edge crossings fall back to on the next move.
        LastPosition = HitObj.transform.position;
	}
	
	void TouchEnd(){
		isDrag = false;
		if(HitObj != null){
			foreach(GameObject childObj in ScarfObjs){
				// The dragged object's name must contain a scarf's name; the first such scarf in
				// ScarfObjs gets the check.
				if(HitObj.name.Contains(childObj.name)){
					childObj.SendMessage("CheckBasketColliderObj", SendMessageOptions.DontRequireReceiver);
					break;
				}
			}
		}
	}
	
	public void CallBackDefaultPositionComplete(string strIndex){
		// Only a success clears HitObj, so CallBackResetScarf later sends only a failed scarf
		// home; a fail also stops touch input.
		if(strIndex == "success"){
			SE_Success.audio.Play();
			HitObj = null;
			nCheckSuccessCount++;
			SEManager.SendMessage("Play_CS_Success", SendMessageOptions.DontRequireReceiver);
		}else{
			isTouchEnable = false;
			SE_Fail.audio.Play();
			SEManager.SendMessage("Play_CS_Fail", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void CallBackResetScarf(){
		if(isClear == false){
			if(HitObj != null){
				HitObj.SendMessage("GoDefaultPosition", SendMessageOptions.DontRequireReceiver);
			}
			
			// The first stage to finish sets isClear, which blocks further resets, and requests
			// the guide; the second requests the clear dialog.
			if(nCheckSuccessCount >= nSuccessCount){
				isTouchEnable = false;
				nStageNumber++;
				if(nStageNumber >= 2){
					SEManager.SendMessage("Play_CS_Clear", SendMessageOptions.DontRequireReceiver);
				}else{
					isClear = true;
					SEManager.SendMessage("Play_CS_Guide", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	
	public void ReSetGame(){
		fWait_Time = 0f;
		isClear = false;
		nCheckSuccessCount = 0;
		foreach(GameObject childObj in ScarfObjs){	
			childObj.SendMessage("GoDefaultPosition", SendMessageOptions.DontRequireReceiver);
		}
		// Sets the names the baskets compare scarf names against: "blue" for basket 0 and "yellow"
		// for basket 1.
		BasketObjs[0].SendMessage("ReSetBasket", "blue", SendMessageOptions.DontRequireReceiver);
		BasketObjs[1].SendMessage("ReSetBasket", "yellow", SendMessageOptions.DontRequireReceiver);
	}
}
