/*
 * Runs a pick-the-right-character mini-game that ends by loading the next scene. After an intro,
 * three selectNpc objects pulse and the player taps one. The one whose name matches moveNpcObject
 * triggers a long success sequence; any other shows a failure cue and reopens input. Update only
 * sets startDelay, failDelay or successDelay and restarts TimeCheck, whose loop plays the matching
 * timeline. isTouchEnable gates taps and the idle hint, while WaitCheck plays the delayed hint
 * sound.
 */
using UnityEngine;
using System.Collections;

public class ep132_C3_game3Controller03 : MonoBehaviour {
	public GameObject moveNpcObject;
	public GameObject[] selectNpc;
	public GameObject pritevioObject;
	public GameObject guideSound;
	public GameObject changeSound;			
	public GameObject[] failSound;
	public GameObject waitSound;
	public GameObject endPritevioSound;

    public GameObject effAppearFx;
	public GameObject uiItemBack;	
	public GameObject cameraInAction;
	public GameObject cameraQusetAction;
    public GameObject cameraOutAction;
	public GameObject effStarStamp;
	public GameObject effStarStampMap;
	
	public Transform itemBackPos;
    public Transform housePos;
	public Transform endPos;

	public GameObject changeItem;
	public GameObject changedItem;

	public GameObject handEff;
	public GameObject loadScene;
	public GameObject buttonStart1;
	public GameObject miniGameShellFind;
	public GameObject uiFailTouch001;
	public GameObject uiIconPosition;
	public GameObject charSwiper_move_001;

	public GameObject eventNewEpisode;
	public GameObject camerPritevioAction;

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
	/// float.MaxValue keeps the idle check in Update from passing before Start stores a real time.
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
		// Needs at least three selectNpc entries; their scales are saved so PingPongStop can undo
		// the pulsing tween exactly.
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
			// Because checkTime is refreshed every frame while touch is off, the delay counts from
			// when touch reopens. With waitActionDelay 5 and touch on at 10 s, the hand appears
			// after 15 s, and waitSound follows about 1 s later.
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
			// Pulsing and the hand stop on any tap, before the ray is cast, so a tap on empty
			// space also ends them while touch stays enabled.
			PingPongStop();
			ray = cam.ScreenPointToRay(Input.mousePosition);
			handEff.SetActive(false);
			if(Physics.Raycast(ray, out hit, 100) == true ){
				hitObj = hit.transform.gameObject;
				Debug.Log("hitObj.name hitObj.name ::"+hitObj.name);
				for(int i = 0; i < 3; i++){
					// Matching is by name, so the three choices need distinct names; either
					// outcome turns touch off until TimeCheck reopens it.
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
		// receives an OnEnable message to rerun its enable logic without being toggled.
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
	/// Restarting by name keeps a single copy, and each pass handles at most one flag before
	/// yielding a frame. After a correct tap, loadScene turns on 18.2 s later (1 + 1 + 0.1 + 0.1 +
	/// 6 + 5 + 0.5 + 3 + 1.5).
	/// </summary>
	IEnumerator TimeCheck(){
		while(true){
			if(startDelay == true){
				startDelay = false;
				yield return new WaitForSeconds(1.0f);
				guideSound.SetActive(true);
				
				yield return new WaitForSeconds(8.0f);

				uiItemBack.SetActive(true);
				// The intro turns on the quest camera; cameraInAction waits for a correct pick.
				cameraQusetAction.SetActive(true);
				buttonStart1.SetActive(true);
				
				PingPongScaleBy();

				isTouchEnable = true;
				handEff.SetActive(true);
				
			}else if(failDelay == true){
				failDelay = false;
				uiFailTouch001.SetActive(true);
				yield return new WaitForSeconds(2.0f);
				uiFailTouch001.SetActive(false);

				// Touch reopens only after the 2 s failure UI, together with the pulsing.
				PingPongScaleBy();

				isTouchEnable = true;

				
			}else if(successDelay == true){
				successDelay = false;
				buttonStart1.SetActive(false);
				miniGameShellFind.SetActive(true);
				
				yield return new WaitForSeconds(1f);

				iTween.MoveTo(moveNpcObject, iTween.Hash("position", housePos.position, "time", 1f));	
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

				yield return new WaitForSeconds(6.0f);
				
				cameraOutAction.SetActive(true);
				charSwiper_move_001.SetActive(true);
				// The 2 s move to endPos finishes well inside the 5 s before the swiper hides.
				iTween.MoveTo(moveNpcObject, iTween.Hash("position", endPos.position, "time", 2f));

				//도라가 다시 나와서 보상받는 연출.
				yield return new WaitForSeconds(5.0f);
				charSwiper_move_001.SetActive(false);

				pritevioObject.SetActive(true);
				camerPritevioAction.SetActive(true);
				// pritevioObject and its camera appear first, and endPritevioSound follows half a
				// second later.
				yield return new WaitForSeconds(0.5f);
				endPritevioSound.SetActive(true);
				yield return new WaitForSeconds(3.0f);

				effStarStampMap.SetActive(true);
				eventNewEpisode.SetActive(true);

				yield return new WaitForSeconds(1.5f);
				// This is the last step of the timeline; this loop turns none of these objects
				// back off.
				loadScene.SetActive(true);				
			}

			yield return null;
		}
	}

	/// <summary>
	/// Started once per hint; after its one-second delay it idles until the next hint restarts it.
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
