/*
 * Runs a find-the-right-object touch game. On each click Update raycasts into touchObject: index 3
 * wins and the other indices start a fail reaction, and time without clicks triggers a pulsing
 * hint. Reactions only raise flags. A single TimeCheck coroutine, started through RunTimeCheck,
 * polls those flags every frame and plays the timed follow-up of the first one set, so any later
 * flag waits until that sequence has finished.
 */
using UnityEngine;
using System.Collections;

public class e124_Chapter3_game02_Controller : MonoBehaviour {

public GameObject[] touchObject;
public GameObject[] failEffectFx;
public GameObject ballCenter;
public GameObject successHat;
public GameObject successSound;
public GameObject successEffect;
public GameObject waitSecene;
public GameObject waitShakerObject;
public GameObject failSound;
public GameObject npcTico;
public GameObject ticoCutSceneAction;
public GameObject ticoCutSceneAction2;
public Transform ballMoveTransform;
public GameObject balloonPath;
public GameObject endObject;
public bool isTouchEnable;
public bool isTouchMove;
private Ray ray;
private RaycastHit hit;
private GameObject hitObj;
public Camera cam;
private int selectIndex;
private bool bGameSuccessDelay;

private bool bBalloonDelay;
private bool bTicoActionDelay;
private bool bTicoAction;
private bool bBalloonMove;
private bool bBallMove;
private bool bBookBool;
private bool bFireCarBool;
private bool bShoesBool;

public float waitActionDelay;
private bool bWaitAction;
public float waitActionTime;
private bool bWaitBool;
private bool bTimeCheckRunning;
/// <summary>
/// Starts at float.MaxValue so the idle test in Update cannot pass until Start stamps the current
/// time.
/// </summary>
private float checkTime = float.MaxValue;

private readonly Vector3[] originalScale = new Vector3[6];


	void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}

	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}

	private void RunTimeCheck()
	{
		// The flag keeps a second TimeCheck loop from starting; OnDisable clears it so that a
		// later call starts one again.
		if(!bTimeCheckRunning){
			bTimeCheckRunning = true;
			StartCoroutine ("TimeCheck");
		}
	}

	void OnDisable()
	{
		bTimeCheckRunning = false;
	}

	void Start () {
		isTouchEnable = true;
		SetCheckTimeNow();
	}
	
	void Update () {
		if(isTouchEnable){
			// With waitActionDelay 5, going more than 5 seconds without a click raises
			// bWaitAction, and re-stamping checkTime puts the next hint another 5 seconds away.
			if (Time.time > checkTime + waitActionDelay ){
				bWaitAction = true;
				RunTimeCheck();
				SetCheckTimeNow();
			}
		}else{
			SetCheckTimeNow();
		}

		if( Input.GetMouseButtonDown( 0 ) == true && isTouchEnable == true){
			SetCheckTimeNow();
			// A click during the hint stops the pulse at once and restores the scales; clearing
			// bWaitBool keeps TimeCheck from stopping it a second time.
			if(bWaitBool){
				bWaitBool = false;
				WaitActionStop();
			}
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100.0f)){
				hitObj = hit.transform.gameObject;
				Debug.Log ("hitObj.name hitObj.name ::" + hitObj.name);
				// Matching is by GameObject name, so any hit object that shares a touch object's
				// name triggers that object's reaction.
				for(int i = 0; i <touchObject.Length; i++){
					if(hitObj.name == touchObject[i].name){
						if(i==3){
							Debug.Log ("success success success");
							SuccessFunction();
						}else{
							selectIndex = i;
							FailFunction();
							Debug.Log ("fail fail fail fail");
						}
					}
				}
			}
		}
	}//end update


	void SuccessFunction(){
		successEffect.SetActive(true);
		successSound.SetActive(true);
		bGameSuccessDelay = true;
		RunTimeCheck();
	}
	void FailFunction(){
		Debug.Log ("FailFunction selectIndex ::" + selectIndex);
		// Each touch index has its own fail effect: index 0 shows effect 4 and starts the balloon
		// path, 1 shows 0, 2 shows 3 and rolls the ball, 4 shows 1 and 5 shows 2. Index 6 plays
		// one of two cutscenes and is ignored while one is still running.
		switch(selectIndex){
		case 0:
			failEffectFx[4].SetActive(true);
			BalloonMoveAction();
			break;
		case 2:
			failEffectFx[3].SetActive(true);
			IsaBallMove();
			break;
		case 1:
			failEffectFx[0].SetActive(true);
			bBookBool = true;
			RunTimeCheck();
			break;
		case 4:
			failEffectFx[1].SetActive(true);
			bShoesBool = true;
			RunTimeCheck();
			break;
		case 5:
			failEffectFx[2].SetActive(true);
			bFireCarBool = true;
			RunTimeCheck();
			break;
		case 6:
			if(bTicoAction==false){
				bTicoAction = true;
				// Integer Random.Range excludes its upper bound, so choice is 0 or 1 with equal
				// odds.
				int choice = Random.Range(0,2);
				if(choice==0){
					ticoCutSceneAction.SetActive(true);
				}else {
					ticoCutSceneAction2.SetActive(true);
				}
				bTicoActionDelay = true;
				RunTimeCheck();
			}
			break;
		}
	}
	void IsaBallMove(){
		touchObject[selectIndex].collider.enabled = false;
		iTween.RotateTo(ballCenter, iTween.Hash("z", 1240f, "easeType", iTween.EaseType.linear, "delay", 0f, "time", 4f));
		iTween.MoveTo(ballCenter, iTween.Hash("position", ballMoveTransform, "delay",0.2f, "time", 5f));
		bBallMove = true;
		RunTimeCheck();
	}
	void BalloonMoveAction(){
		touchObject[selectIndex].collider.enabled = false;
		//path move
		Transform[] pathTargets = new Transform[balloonPath.transform.childCount];
		for(int i = 0; i < pathTargets.Length; i++){
			pathTargets[i] = balloonPath.transform.GetChild(i);
		}
		iTween.MoveTo(touchObject[selectIndex], iTween.Hash("path", pathTargets, "time", 8f, "looptype", "loop", "easetype", "linear"));
		bBalloonDelay = true;
		RunTimeCheck();
	}
	void WaitAcitionFu(){
		waitSecene.SetActive(true);
		for(int i=0; i <6; i++){
			// Requires at least six touch objects; each scale is saved before ScaleBy so that
			// WaitActionStop restores the exact resting size.
			originalScale[i] = touchObject[i].transform.localScale;
			iTween.ScaleBy(touchObject[i],iTween.Hash("x",1.1f,"y",1.1f,"z",1.1f,"Time",0.4f,"LoopType","PingPong")); 
		}
	}
	void WaitActionStop(){
		for(int i=0; i <6; i++){
			iTween.Stop(touchObject[i]);
			touchObject[i].transform.localScale = originalScale[i];
		}
	}

	void EndAction(){
		endObject.SetActive(true);
	}

	IEnumerator TimeCheck() {
		while (true) {
			// On success, touch is disabled after 0.1 s, the hat appears 0.2 s later, and
			// EndAction runs 5.5 s after that, 5.8 s in all.
			if(bGameSuccessDelay){
				bGameSuccessDelay= false;
				yield return new WaitForSeconds(0.1f);
				isTouchEnable = false;
				// bBalloonMove is true only during the balloon's 2.8-second flight, so a balloon
				// still in the air is hidden here.
				if(bBalloonMove){
					touchObject[0].SetActive(false);
				}
				yield return new WaitForSeconds(0.2f);
				successHat.SetActive(true);
				yield return new WaitForSeconds(5.5f);
				EndAction();
			}else if(bTicoActionDelay){
				bTicoActionDelay = false;
				if(bBalloonMove){
					touchObject[0].SetActive(false);
				}
				yield return new WaitForSeconds(3.5f);
				bTicoAction = false;
				failSound.SetActive(false);
			}else if(bWaitAction){
				bWaitAction = false;
				bWaitBool = true;
				WaitAcitionFu();
				// The hint lasts waitActionTime plus 0.2 s unless a click has already ended it.
				yield return new WaitForSeconds(waitActionTime+0.2f);
				if(bWaitBool){
					bWaitBool = false;
					WaitActionStop ();
				}
			}else if(bBookBool){
				bBookBool = false;
				yield return new WaitForSeconds(0.3f);
				touchObject[1].SetActive(false);
			}else if(bShoesBool){
				bShoesBool= false;
				yield return new WaitForSeconds(0.3f);
				touchObject[4].SetActive(false);
			}else if(bFireCarBool){
				bFireCarBool = false;
				yield return new WaitForSeconds(0.3f);
				touchObject[5].SetActive(false);
			}else if(bBalloonDelay){
				bBalloonDelay = false;
				// Marks the in-flight window; the balloon is hidden 2.8 s after this point.
				bBalloonMove = true;
				yield return new WaitForSeconds(0.5f);
				failSound.SetActive(false);
				yield return new WaitForSeconds(2.3f);
				bBalloonMove = false;
				touchObject[0].SetActive(false);
			}else if(bBallMove){
				bBallMove = false;
				yield return new WaitForSeconds(0.5f);
				failSound.SetActive(false);
			}
			yield return null;
		}
	}
}
