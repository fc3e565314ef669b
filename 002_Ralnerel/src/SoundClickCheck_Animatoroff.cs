/*
 * Waits for either a microphone sound or a tap on myCollider, then disables obj's Animator and
 * broadcasts ActionStart through successActionItem's hierarchy. Start begins sensing on the
 * MicComponent of the QuickMenu-tagged object. Sound counts only while flag is set between
 * startListener and stopListener. Once a sound or a matching tap sets bInputCheck, Update stops
 * all checks. Until then timeCHK reopens dialog every 10 s since oldTime, and autoPlay can trigger
 * the action after delayTime.
 */
using UnityEngine;

public class SoundClickCheck_Animatoroff : MonoBehaviour {

	public GameObject pluginObj;
	public GameObject MoveWhale;
	public GameObject successActionItem;
	public GameObject dialog;

	private float time;
	public float oldTime;

	public bool flag = false;

	Ray ray;
	RaycastHit hit;

	public Camera cam;
	public GameObject myCollider;
	public bool autoPlay;
	public float delayTime;

	public bool replayMode;
	public GameObject obj;
	private Animator ani;

	MicComponent micCom;
	public bool bInputCheck = false;

	private bool bActionStart = true;
	private float limitTime = 30f;

	// Use this for initialization
	void Start () {
		GameObject tempObj = GameObject.FindGameObjectWithTag ("QuickMenu");
		micCom = tempObj.GetComponent<MicComponent> ();
		micCom.StartSoundSenser (1, 100f);
		oldTime = Time.time;
	}

	void Update(){
		if (bInputCheck)		return;

		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
			SoundCheck ();

			ClickCheck();

			timeCHK ();
		} else {
			SoundCheck ();

			ClickCheck();

			timeCHK ();
		}
	}	
	
	public void SoundCheck(){
		if (flag == true) {
			if(micCom.isSounded){
				flag = false;
				bInputCheck = true;
				
				Debug.Log("++++++++++ Go Go ++++++++++");
				oldTime = Time.time;
				ActionPlay();
			}
		}
		else {
			return;
		}
	}

	public void ClickCheck(){
		if (bActionStart == false)
			return;

		// AutoPlay가 On 되어 있으면 Delay 후 터치이벤트 실행
		if (autoPlay) {
			// Unless replayMode is set, ActionPlay clears bActionStart, so the countdown fires the
			// action once.
			delayTime -= Time.deltaTime;
			if (delayTime < 0.0f){
			ActionPlay ();
			}
		}
		
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
 			if (Input.touchCount > 0) {
      			// Mobile path: the first touch ending or being cancelled is raycast up to 100
      			// units, and it is ignored while Time.timeScale is 0.
      			if (Input.touches [0].phase == TouchPhase.Ended||Input.touches [0].phase == TouchPhase.Canceled){
					ray = cam.ScreenPointToRay (Input.touches [0].position);
					
					
					if( Physics.Raycast(ray, out hit, 100)){
						if(Time.timeScale == 0.0f)
							return;
						CheckProcess( hit );

					}
      			}
      		}
		} else	if (Input.GetMouseButtonUp(0)) {
			// Every mouse release resets the idle timer, even if nothing is hit.
			oldTime = Time.time;
			ray = cam.ScreenPointToRay (Input.mousePosition);

			if( Physics.Raycast(ray, out hit, 100)){
				
				if(Time.timeScale == 0.0f)
					return;
				CheckProcess( hit );

			}
		}
	}

	public void CheckProcess(RaycastHit hit){
		Debug.Log("input : "+ Input.mousePosition +", hit object : " + hit.transform.gameObject);
		if(hit.transform.gameObject == myCollider){
			ActionPlay();
			bInputCheck = true;
		}
	}

	public void ActionPlay(){
		if(replayMode == false)
			bActionStart = false;
		ani = obj.GetComponent<Animator>();
		ani.enabled = false;
		
		
		successActionItem.BroadcastMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
		
	}
	private void timeCHK(){
		if(oldTime + 10 <= Time.time){
			oldTime = Time.time;
			dialog.SetActive(true);	
		}
		
	}
	public void startListener(){
		// Clears any earlier detection so stale sound does not trigger as soon as listening
		// starts.
		if (micCom != null) micCom.isSounded = false;
		flag = true;
		Debug.Log("start++");
	}
	
	public void stopListener(){
		flag = false;
		Debug.Log("end++");
	}
}
