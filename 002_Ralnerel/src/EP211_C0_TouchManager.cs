/*
 * Collects taps while enabled: a touch or, in the editor, a mouse click. It raycasts each one
 * through TouchCamera and counts hits on objects whose tag contains strCollisionTag. Each hit
 * sends TouchComplete to the hit object, and once the count reaches the number of FoodObjs, input
 * stops and CS_GameClear is shown. TouchStart must be called first to enable input and pass
 * TouchStart on to each food object. A timer shows CS_Hint after fHintWaitTime seconds without a
 * hit.
 */
using UnityEngine;

public class EP211_C0_TouchManager : MonoBehaviour {

	
	/**********************
	 * Touch.
	 **********************/
	public  GameObject[] FoodObjs;
	public 	GameObject CS_GameClear;
	public  GameObject CS_Hint;
	public  int  		   nTouchCount;
	public  Camera 		   TouchCamera;
	public GameObject HitObj;
	public bool							isTouchEnable;

	public string o___________o1 = "------------------------";
	float fWait_Time = 0.1f;
	public float fHintWaitTime =10;
	public string strCollisionTag = "TouchAble";
	// Use this for initialization
	void Start () {
	
	}
	
	
	/********************************
	 * EpisodeSceneScript.cs에서 터치 가능 판단
	 ***********************************/
	public void TouchStart(){
		isTouchEnable = true;
		
		foreach(GameObject cs in FoodObjs){
			cs.SendMessage("TouchStart", SendMessageOptions.DontRequireReceiver );
		}
		

	}

	// Update is called once per frame
	void Update () {
		if(isTouchEnable){
			
			if(0<Input.touchCount){
				// Only the newest touch is read, and only in the frame it begins.
				Touch TouchInfo = Input.touches[Input.touchCount-1];
				if(TouchInfo.phase == TouchPhase.Began){
					
					TouchCheck(TouchInfo.position);
				}
			}
			
			if(Application.isEditor) {
				if(Input.GetMouseButtonDown(0)){
					TouchCheck(Input.mousePosition);
				}	
			}
			
			if(CS_Hint!=null){
				// The timer runs only while touch is enabled and CS_Hint is set; with
				// fHintWaitTime 10, the hint is shown again roughly every 10 seconds without a
				// hit, since the timer restarts at 0.1.
				if(fWait_Time >= fHintWaitTime){
					fWait_Time = 0.1f;
					CS_Hint.SetActive(true);
				}
				fWait_Time += Time.deltaTime;
			}
		}
	}

	void TouchCheck(Vector3 touchPos){

		Ray ray = TouchCamera.ScreenPointToRay(touchPos);
		HitObj = null;
		RaycastHit hitinfo;
		if(Physics.Raycast(ray, out hitinfo, Mathf.Infinity)){
			Debug.Log("ObjName : " + hitinfo.collider.gameObject.name);
			if(hitinfo.collider.gameObject.tag.Contains(strCollisionTag)){
				fWait_Time = 0;
				hitinfo.collider.gameObject.SendMessage("TouchComplete", SendMessageOptions.DontRequireReceiver);
				nTouchCount++;
				// Hits are counted, not distinct objects; with three FoodObjs the third counted
				// hit ends input.
				if(nTouchCount >= FoodObjs.Length){
					isTouchEnable = false;
					if(	CS_GameClear!=null)CS_GameClear.SetActive(true);
				}
			}
		}
	}
}
