/*
 * Runs the touch round. It shows the planes not yet cut, turns a tap on a MiniGameItem into a cut,
 * and waits for the fish to finish before allowing the next tap. ObjectTouch marks the plane,
 * tells FishManager which index was hit, and sends the lobster to that plane's net point. The
 * plane's CuttedAction sends NextStep, which raises count. When the fish report back, CheckEnd
 * compares count with touchObjectLength to either end the round or show the remaining planes
 * again.
 */
using UnityEngine;

public class GameManager_120_c1 : MonoBehaviour
{
	public Camera			cam;
	public int				touchObjectLength;
	public GameObject[]		touchObject;
	public Transform[]		net_pos;
	public Transform		start_pos;
	public GameObject		lobster;
		
	bool			isBroSaved;
	
	public GameObject	startActionItem;
	public GameObject	successActionItem;
	public GameObject	endActionItem;
	public GameObject	waitActionItem;
	public float		waitDelayTime;
	float				limitTime;
		
	Ray				ray;
	RaycastHit		hit;
	
	bool			bActionStart;
	public int 		count;
	public GameObject clickSound;
	public GameObject lastCutscene;
	public GameObject guide;
	
	public GameObject touchEff;
	
	int 	state;
	
	public FishManager_120_c1 fishCon;
	
	void Start () {
		Init();
	}
	
	void Init(){
		count = 0;
		limitTime = waitDelayTime;
		
		if(startActionItem != null){
			startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
		
		// The lobster starts at start_pos; each cut later moves it to a net point.
		lobster.transform.position = start_pos.position;
	}
	
	void ActionStart(){
		bActionStart = true;
		ShowPlanes();
		StartEffect();
	}
	
	void ShowPlanes(){
		for(int i=0;i<touchObjectLength;i++){
			// Planes already cut stay hidden, so each plane can be tapped once.
			if(!touchObject[i].GetComponent<PlaneManager_120_c1>().isSuccess){
				touchObject[i].SetActive(true);
			} 
		}
		
		guide.SetActive(true);
	}
	
	void InvisiblePlanes(){
		for(int i=0;i<touchObjectLength;i++){
			touchObject[i].SetActive(false);
		}
	}

	void Update () {
		// Touch input and the idle timer both stop while bActionStart is false, i.e. between a tap
		// and CheckEnd.
		if(!bActionStart){ return; }
		if(Input.touchCount > 0){
			for(int i=0; i<Input.touchCount; i++){
				Touch touchSingle = Input.GetTouch(i);
				if(touchSingle.phase == TouchPhase.Began)
				{
					Ray source = cam.ScreenPointToRay(touchSingle.position);
					if(Physics.Raycast(source, out hit)){
						// While paused (timeScale 0), hits are ignored and the frame returns
						// before reaching the idle timer.
						if(Time.timeScale==0) { return; }
						if(hit.transform.gameObject.tag == "MiniGameItem"){
							clickSound.SendMessage("ActionStart");
							ObjectTouch(hit.transform.gameObject);
							DisableTouch();
						}
					}
				}
			}
		}
		// The countdown keeps its remaining time across taps and restarts only when it expires;
		// e.g. waitDelayTime 5 repeats the wait prompt every 5 seconds of enabled touch.
		limitTime -= Time.deltaTime;
		if(limitTime < 0f){
			limitTime = waitDelayTime;
			waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	void ObjectTouch(GameObject obj){
		Debug.Log("ObjectTouch : "+obj);
		for(int i=0;i<touchObjectLength;i++){
			if(obj == touchObject[i]){
				// The plane index doubles as the fish state, so touchObject order must match the
				// cases in FishManager_120_c1.FishManagerActionStart.
				fishCon.SendMessage("SetNowState", i);
				touchObject[i].GetComponent<PlaneManager_120_c1>().isSuccess = true;
				touchObject[i].SendMessage("CuttedAction");
				ShowFx(i);
				InvisiblePlanes();	
				state = i;
				// net_pos[i] holds the lobster's path points for plane i, so net_pos must be at
				// least as long as touchObject.
				lobster.SendMessage("SettingNet",net_pos[i]);
				return;
			}
		}
	}
	
	void DragGameEnd(){
		endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void EnableTouch(){
		bActionStart = true;
		ShowPlanes();
	}
	void DisableTouch(){
		bActionStart = false;
		guide.SetActive(false);
	}
	
	void CheckEnd(){
		// Same as count >= touchObjectLength; count rises only through NextStep.
		if(count - touchObjectLength >= 0){
			DisableTouch();
			if(endActionItem != null){
				DragGameEnd();
			}
		}else{
			EnableTouch();
		}
	}
	
	void StartEffect(){
		for(int i=0; i<touchObjectLength; i++){
			touchObject[i].SendMessage("StartEffect");
		}
	}
	
	void StopEffect(){
		for(int i=0; i<touchObjectLength; i++){
			touchObject[i].SendMessage("StopEffect");
		}
	}
	
	void NextStep(){
		count++;
	}
	
	void ShowFx(int num){
		GameObject effInstance;
        // Clones the touchEff template under the template's parent and shows the copy at the
        // plane; the template itself is left as it is.
        effInstance = Instantiate(touchEff) as GameObject;
        effInstance.transform.parent = touchEff.transform.parent;
        effInstance.SetActive(true);
        effInstance.transform.position = touchObject[num].transform.position;
	}
}
