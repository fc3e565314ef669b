/*
 * Runs a pick-the-right-character mini-game. After an intro, three selectNpc objects pulse and the
 * player taps one. A tap on the one whose name matches moveNpcObject plays a timed success
 * sequence; any other plays a failure cue and reopens input. Update only records which case
 * happened by setting startDelay, failDelay or successDelay and restarting TimeCheck, whose loop
 * plays the matching timeline. isTouchEnable gates both taps and the idle hint.
 */
using UnityEngine;
using System.Collections;

public class ep132_C3_game2Controller02 : MonoBehaviour {
	public GameObject moveNpcObject;
	public GameObject[] selectNpc;
	public GameObject guideSound;
	public GameObject changeSound;			
	public GameObject[] failSound;
	public GameObject waitSound;
	public GameObject endPritevioSound;

    public GameObject effAppearFx;
	public GameObject uiItemBack;	
	public GameObject cameraInAction;
	public GameObject cameraQusetAction;
	public GameObject endCameraAction;
	public GameObject effStarStamp;
	
	public Transform itemBackPos;
	public Transform wheelPos;
	public Transform endPos;

	public GameObject changeItem;
	public GameObject changedItem;

	public GameObject handEff;
	public GameObject buttonStart1;
	public GameObject miniGameShellFind;
	public GameObject uiFailTouch001;
	public GameObject uiIconPosition;
	public GameObject charSwiper_move_001;

	private Ray ray;
    private RaycastHit hit;
    GameObject hitObj;
	public Camera cam;
	
	public bool isTouchEnable;
	int selectNumber;
	bool startDelay;
	bool failDelay;
	bool successDelay;


	public float waitActionDelay;
	bool bWaitAction;
	bool bWaiting;
	/// <summary>
	/// Starts at float.MaxValue so the idle check in Update cannot pass before Start stores a real
	/// time.
	/// </summary>
	float checkTime = float.MaxValue;
	int waitCount;

	bool[] isCheckBool = new bool[3];

	Vector3[] originalNpcScale = new Vector3[3];

	void SetCheckTimeNow(){
		checkTime = Time.time;
	}

	void SetCheckTimeMax(){
		checkTime = float.MaxValue;
	}

	// Use this for initialization
	void Start () {
		// Assumes selectNpc has at least three entries; their scales are saved so PingPongStop can
		// restore them exactly after the pulsing tween.
		for(int i=0; i<3; i++){
			isCheckBool[i] = false;
			originalNpcScale[i] = selectNpc[i].transform.localScale;
		}

		SetCheckTimeNow();

		startDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	// Update is called once per frame
	void Update () {
		if(isTouchEnable){
			// While touch is off, checkTime is refreshed every frame, so the delay counts from
			// when touch reopens. With waitActionDelay 5 and touch reopened at 10 s, the hand
			// shows after 15 s. WaitCheck then plays waitSound about a second later and refreshes
			// checkTime again.
			if(Time.time > checkTime + waitActionDelay){
				bWaitAction = true;
				handEff.SetActive(true);
				SetCheckTimeNow();
				StopCoroutine("WaitCheck");
				StartCoroutine("WaitCheck");
			}
		}else{
			SetCheckTimeNow();
		}


		
		if(Input.GetMouseButtonDown(0) && isTouchEnable == true){
			ray = cam.ScreenPointToRay(Input.mousePosition);
			// Rays reach 100 units. Any hit stops the pulsing and hides the hand, even one outside
			// the three choices, and touch then stays enabled.
			if(Physics.Raycast(ray, out hit, 100) == true ){
				hitObj = hit.transform.gameObject;
				Debug.Log("hitObj.name hitObj.name ::"+hitObj.name);
				PingPongStop();

				handEff.SetActive(false);				
				
				for(int i = 0; i < 3; i++){
					// Objects are matched by name, so the three choices need distinct names.
					// Either outcome disables touch until TimeCheck reopens it.
					if(selectNpc[i].name == hitObj.name){						
						if(selectNpc[i].name == moveNpcObject.name){
							SuccessAction();
							isTouchEnable = false;
							effStarStamp.SetActive(true);
						}else{
							selectNumber = i;					
							FailAction();
							isTouchEnable = false;					
						}
					}
				}				
			}

		}
	}

	void PingPongScaleBy(){
				uiIconPosition.SetActive(true);
				for(int i = 0; i < 3; i++){						
					iTween.ScaleBy(selectNpc[i], iTween.Hash("x", 1.1f, "y", 1.1f, "z", 1.1f, "Time", 0.4f, "LoopType", "PingPong"));					
				}
	}

	void PingPongStop(){
				uiIconPosition.SetActive(false);
				for(int i = 0; i < 3; i++){
					iTween.Stop(selectNpc[i]);
					selectNpc[i].transform.localScale = originalNpcScale[i];					
				}
	}



	void SuccessAction(){		
		Debug.Log("SuccessAction SuccessAction");

		successDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void FailAction(){
		Debug.Log("FailAction FailAction");

		// Integer Random.Range excludes 3, so failSound needs three entries. The wrong pick
		// receives an OnEnable message, which reruns its enable logic without toggling the object.
		int randomInt = Random.Range(0, 3); 
		selectNpc[selectNumber].SendMessage("OnEnable");
		failSound[randomInt].SetActive(true);

		failDelay = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void ItemBackAction(){
		iTween.MoveTo(uiItemBack, iTween.Hash("position", itemBackPos.position, "time", 3f));		
	}

	/// <summary>
	/// Restarting by name leaves only one copy running, and each pass handles at most one flag
	/// before yielding a frame. After a correct tap, endCameraAction comes on 12.2 s later (1 + 1 +
	/// 0.1 + 0.1 + 3 + 3 + 4).
	/// </summary>
	IEnumerator TimeCheck(){
		while(true){
			if(startDelay == true){
				startDelay = false;
				yield return new WaitForSeconds(1.0f);
				guideSound.SetActive(true);
				
				yield return new WaitForSeconds(8.0f);

				uiItemBack.SetActive(true);
				cameraInAction.SetActive(true);
				buttonStart1.SetActive(true);
				
				PingPongScaleBy();

				isTouchEnable = true;
				handEff.SetActive(true);
				
			}else if(failDelay == true){
				failDelay = false;
				uiFailTouch001.SetActive(true);
				yield return new WaitForSeconds(2.0f);
				uiFailTouch001.SetActive(false);

				// Touch reopens only after the 2 s failure UI, and the pulsing restarts with it.
				PingPongScaleBy();

				isTouchEnable = true;

				
			}else if(successDelay == true){
				successDelay = false;
				buttonStart1.SetActive(false);
				miniGameShellFind.SetActive(true);
				
				yield return new WaitForSeconds(1f);

				// The character reaches wheelPos in 1 s, but uiItemBack slides for 3 s, so it is
				// still moving when the item swap plays.
				iTween.MoveTo(moveNpcObject, iTween.Hash("position", wheelPos.position, "time", 1f));	
				ItemBackAction();

				miniGameShellFind.SetActive(false);
				cameraInAction.SetActive(true);

                //새로운 아이템 나타나는 연출
				yield return new WaitForSeconds(1f);
				changeSound.SetActive(true);
				yield return new WaitForSeconds(0.1f);
                effAppearFx.SetActive(true);
				changeItem.SetActive(false);
				yield return new WaitForSeconds(0.1f);
				changedItem.SetActive(true);

				yield return new WaitForSeconds(3.0f);

				charSwiper_move_001.SetActive(true);
				// The 6 s move to endPos finishes a second before endCameraAction turns on, 3 + 4
				// s later.
				iTween.MoveTo(moveNpcObject, iTween.Hash("position", endPos.position, "time", 6f));
				cameraQusetAction.SetActive(true);

				yield return new WaitForSeconds(3.0f);
				charSwiper_move_001.SetActive(false);
				
				yield return new WaitForSeconds(4.0f);

				endCameraAction.SetActive(true);
			}

			yield return null;
		}
	}

	/// <summary>
	/// Started once per hint; after its one-second delay it loops doing nothing until the next hint
	/// restarts it.
	/// </summary>
	IEnumerator WaitCheck(){
		while(true){
			if(bWaitAction == true){
				bWaitAction = false;
				yield return new WaitForSeconds(1.0f);
				waitSound.SetActive(true);
				SetCheckTimeNow();
			}			
			yield return null;
		}
	}

}
