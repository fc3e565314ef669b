/*
 * Runs a four-round pick-the-right-clothes minigame driven by one looping coroutine. Start, a
 * correct or wrong tap, and a long idle each set one flag and restart TimeCheck, which plays the
 * matching timed sequence. The sequences are: round intro, success, fail recovery, or a hint
 * animation. Update handles taps through a raycast against the clothes icons and counts idle time
 * while touch is enabled. gameCount indexes every per-round array and rises only at the end of a
 * success sequence. After round four an end object is shown instead of another round.
 */
using UnityEngine;
using System.Collections;

public class ep124_C3_game1_Controller : MonoBehaviour {

	public GameObject []cloudIconArrary;
	public GameObject []imaginationCloud;
	public GameObject eff_fleecyCloud;
	public GameObject eff_CloudSound;
	public GameObject openMusicbox;
	public GameObject new_episode;
	public GameObject boots;
	public GameObject buble_down;
	public Transform uiStartPos;
	public Transform uiEndPos;
	public Transform bootsStartPos;
	public Transform bootsEndPos;



	/// <summary>
	/// Read only on the first wrong tap of a round: 0 hides the right touch-wait effect, anything
	/// else the left, so round 0 hides the left one and rounds 1 to 3 the right.
	/// </summary>
	[SerializeField]private int[] correctIndex = new int[4] {1, 0, 0, 0};	

	public GameObject touchWaitEffLeft;
	public GameObject touchWaitEffRight;
	public GameObject uiTouchActive;
	public GameObject starstampEffLeft;
	public GameObject starstampEffRight01;
	public GameObject starstampEffRight02;
	public GameObject starstampEffRight03;
	public GameObject minigameShellFind;
	public GameObject []fxAppear;
	public GameObject []ticoCousin;
	public GameObject []ticoCousinCloth;
	public GameObject []cameraZoomUp;
	public GameObject []cameraZoomOut;
	public GameObject []clothes_icon;	//양말 신발 조끼 바지
	public GameObject []correct_icon; //양발신발바지셔츠
	public GameObject ui_ItemBack;

	public GameObject []questionSound01;
	public GameObject []questionSound02;
	public GameObject []successSound01;
	public GameObject []successSound02;
	public GameObject []failSound;
	public GameObject waitSound;
	public GameObject pingPongSound;
	public GameObject ui_touchFail;
	public GameObject endScene;

	private int gameCount;
	private bool bZoomUp;
	private bool bSuccess;
	private bool bCorrect;
	private bool bFail;

	private Vector3 originalScale;
	private Vector3 exampleScale01;
	private Vector3 exampleScale02;
	Ray ray;
	RaycastHit hit;
	GameObject hitObj;

	public Camera cam;
	public bool isTouchEnable;

	public float waitActionDelay;
	bool bWaitAction;
	bool bWaiting;
	/// <summary>
	/// float.MaxValue keeps the idle test in Update false until a real time is stored.
	/// </summary>
	private float checkTime = float.MaxValue;


	void SetCheckTimeNow(){
		
		checkTime = Time.time;
	}
	void SetCheckTimeMax(){
		
		checkTime = float.MaxValue;
	}

	void Start () {

		ZoomUpStart();
		SetCheckTimeNow();
	}
	void ZoomUpStart(){

		cameraZoomUp[gameCount].SetActive(true);
		bZoomUp = true;

		// Stopping by name first keeps a single TimeCheck running; restarting abandons whatever
		// timed sequence the previous run was in the middle of.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void ZoomOut(){

		cameraZoomOut[gameCount].SetActive(true);
	}

	void BgIconGameCount(bool trueAndFalse){

		cloudIconArrary[gameCount].SetActive(trueAndFalse);
	}

	void BgScaleIconPingPong(){
		// The scale is cached before the looping pulse so BgScalePingPongStop can put it back
		// after iTween.Stop leaves the icon mid-pulse.
		originalScale = cloudIconArrary[gameCount].transform.localScale;
		iTween.ScaleBy(cloudIconArrary[gameCount],iTween.Hash("x",1.05,"y",1.05,"z",1.05,"Time",0.4f,"LoopType","PingPong"));
		pingPongSound.SetActive(true);
	}



	void BgScalePingPongStop(){
		iTween.Stop(cloudIconArrary[gameCount]);
		cloudIconArrary[gameCount].transform.localScale = originalScale;
		pingPongSound.SetActive(false);
	}

	void MoveClothesIcon(){

		iTween.MoveTo(ui_ItemBack,iTween.Hash("position",uiStartPos, "time", 1.1f));
		buble_down.SetActive(true);
		// Each round hides the previous round's pair and shows its own: round 0 uses correct_icon
		// 0 with clothes_icon 3, round 1 uses 1 with 4, round 2 uses 2 with 0, round 3 uses 3 with
		// 1. FailFunction, WaitAction and WaitActionBack repeat this mapping, so all four must
		// change together.
		switch(gameCount){
		case 0:
			correct_icon[0].SetActive(true);
			clothes_icon[3].SetActive(true);
			break;
		case 1:
			correct_icon[0].SetActive(false);
			clothes_icon[3].SetActive(false);

			correct_icon[1].SetActive(true);
			clothes_icon[4].SetActive(true);
			break;
		case 2:
			correct_icon[1].SetActive(false);
			clothes_icon[4].SetActive(false);

			correct_icon[2].SetActive(true);
			clothes_icon[0].SetActive(true);
			break;
		case 3:


			correct_icon[2].SetActive(false);
			clothes_icon[0].SetActive(false);

			correct_icon[3].SetActive(true);
			clothes_icon[1].SetActive(true);
			break;

	}

	}

	void MoveClothClose(){
		
		iTween.MoveTo(ui_ItemBack,iTween.Hash("position",uiEndPos, "time", 1.1f));
	}

	void Update () {

		if(isTouchEnable){
			// Idle timer: with waitActionDelay 5 and touch enabled at t = 20, the hint flag is
			// raised once t passes 25 and checkTime moves to 25, so an idle player gets another
			// hint after 30.
			if(Time.time > checkTime + waitActionDelay){
				bWaitAction = true;
				SetCheckTimeNow();

				StopCoroutine("TimeCheck");
				StartCoroutine("TimeCheck");
			}
		}
		else{
			// While input is off the timer keeps being reset, so idle time counts only from the
			// moment touch becomes enabled.
			SetCheckTimeNow();
		}


		if(Input.GetMouseButtonDown(0) && isTouchEnable){
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast (ray, out hit, 100)){
			hitObj = hit.transform.gameObject;
				Debug.Log ("hitObj.name hitObj.name ::" + hitObj.name);
				for(int i=0; i < clothes_icon.Length; i++){
					// Only hits whose name equals some clothes icon count; any other collider is
					// ignored.
					if(hitObj.name == clothes_icon[i].name){

						// The coroutine restart triggered below abandons the hint sequence before
						// its own WaitActionBack, so a running hint is undone here first.
						if(bWaiting){
							WaitActionBack();
						}

						// The right answer is whichever icon shares its name with
						// clothes_icon[gameCount].
						if(hitObj.name == clothes_icon[gameCount].name){
							Debug.Log ("success clothes_icon[gameCount].name ::" + clothes_icon[gameCount].name);
							SuccessFunction();
							// Input stays off until TimeCheck re-enables it at the end of the fail
							// sequence, or the next round's intro after a success.
							isTouchEnable= false;
							SetCheckTimeNow();
						}
						else{
							Debug.Log ("fail fail ");
							FailFunction();
							isTouchEnable = false;
							SetCheckTimeNow();
						}
					}

				}
			}
		}
	}

	void SuccessFunction(){
		bSuccess = true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void SucceeAction(){
		minigameShellFind.SetActive(true);

		switch(gameCount){
		case 0:
			starstampEffLeft.SetActive(true);
			break;
		case 1:
			starstampEffRight01.SetActive(true);
			break;
		case 2:
			starstampEffRight02.SetActive(true);
			break;
		case 3:
			starstampEffRight03.SetActive(true);
			break;
		}
	}

	void AppearTicoCloth(){
		minigameShellFind.SetActive(false);
		ticoCousin[gameCount].SetActive(false);
		ticoCousinCloth[gameCount].SetActive(true);
	}


	void FailFunction(){
		// bCorrect makes this block run only for the first wrong tap of a round; it is cleared
		// again when the success sequence advances gameCount. Later wrong taps only run the short
		// fail sequence.
		if(!bCorrect){
			if(correctIndex[gameCount] == 0){
				touchWaitEffRight.SetActive(false);
			}
			else{
				touchWaitEffLeft.SetActive(false);
			}

			switch(gameCount){
			case 0:
				clothes_icon[3].SendMessage("OnEnable");
				break;
			case 1:
				clothes_icon[4].SendMessage("OnEnable");
				break;
			case 2:
				clothes_icon[0].SendMessage("OnEnable");
				break;
			case 3:
				clothes_icon[1].SendMessage("OnEnable");
				break;
			}
			bCorrect = true;
			// The integer Range excludes its upper bound, so this picks failSound 0 or 1.
			int soundIndex = Random.Range(0,2);
			failSound[soundIndex].SetActive(true);
			ui_touchFail.SetActive(true);
				
		}

		bFail = true;
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");


	}

	void WaitAction()	{

		// Both icon scales are saved before pulsing so WaitActionBack can restore them; that
		// method must run while gameCount is still the same round.
		iTween.MoveTo(boots,iTween.Hash("position",bootsStartPos, "time", 0.5f));
		pingPongSound.SetActive(true);

		switch(gameCount){
		case 0:
			exampleScale01 = correct_icon[0].transform.localScale;
			exampleScale02 = clothes_icon[3].transform.localScale;
			iTween.ScaleBy(correct_icon[0],iTween.Hash("x",1.05,"y",1.05,"z",1.05,"Time",0.4f,"LoopType","PingPong"));
			iTween.ScaleBy(clothes_icon[3],iTween.Hash("x",1.05,"y",1.05,"z",1.05,"Time",0.4f,"LoopType","PingPong"));
			correct_icon[0].SetActive(true);
			clothes_icon[3].SetActive(true);
			break;
		case 1:
			exampleScale01 = correct_icon[1].transform.localScale;
			exampleScale02 = clothes_icon[4].transform.localScale;
			iTween.ScaleBy(correct_icon[1],iTween.Hash("x",1.05,"y",1.05,"z",1.05,"Time",0.4f,"LoopType","PingPong"));
			iTween.ScaleBy(clothes_icon[4],iTween.Hash("x",1.05,"y",1.05,"z",1.05,"Time",0.4f,"LoopType","PingPong"));
			correct_icon[1].SetActive(true);
			clothes_icon[4].SetActive(true);
			break;
		case 2:
				exampleScale01 = correct_icon[2].transform.localScale;
				exampleScale02 = clothes_icon[0].transform.localScale;
			iTween.ScaleBy(correct_icon[2],iTween.Hash("x",1.05,"y",1.05,"z",1.05,"Time",0.4f,"LoopType","PingPong"));
			iTween.ScaleBy(clothes_icon[0],iTween.Hash("x",1.05,"y",1.05,"z",1.05,"Time",0.4f,"LoopType","PingPong"));
			correct_icon[2].SetActive(true);
			clothes_icon[0].SetActive(true);
			break;
		case 3:
				exampleScale01 = correct_icon[3].transform.localScale;
				exampleScale02 = clothes_icon[1].transform.localScale;
			iTween.ScaleBy(correct_icon[3],iTween.Hash("x",1.05,"y",1.05,"z",1.05,"Time",0.4f,"LoopType","PingPong"));
			iTween.ScaleBy(clothes_icon[1],iTween.Hash("x",1.05,"y",1.05,"z",1.05,"Time",0.4f,"LoopType","PingPong"));
				correct_icon[3].SetActive(true);
				clothes_icon[1].SetActive(true);
			break;
			
		}   
	}

	void WaitActionBack(){

		iTween.MoveTo(boots,iTween.Hash("position",bootsEndPos, "time", 0.5f));

		// Chooses the icons from the current gameCount, so the pair restored matches the pair
		// WaitAction pulsed only within one round.
		switch(gameCount){
		case 0:
			iTween.Stop(correct_icon[0]);
			iTween.Stop(clothes_icon[3]);
			correct_icon[0].transform.localScale = exampleScale01;
			clothes_icon[3].transform.localScale = exampleScale02;
			break;
		case 1:
			iTween.Stop(correct_icon[1]);
			iTween.Stop(clothes_icon[4]);
			correct_icon[1].transform.localScale = exampleScale01;
			clothes_icon[4].transform.localScale = exampleScale02;
			break;
		case 2:
			iTween.Stop(correct_icon[2]);
			iTween.Stop(clothes_icon[0]);
			correct_icon[2].transform.localScale = exampleScale01;
			clothes_icon[0].transform.localScale = exampleScale02;
			break;
		case 3:
			iTween.Stop(correct_icon[3]);
			iTween.Stop(clothes_icon[1]);	
			correct_icon[3].transform.localScale = exampleScale01;
			clothes_icon[1].transform.localScale = exampleScale02;
			break;

		}  
		pingPongSound.SetActive(false);
		// Clearing bWaiting stops a later tap from running this rollback a second time.
		bWaiting = false;
		
	}

	void EndAction()	{
		Debug.Log("EndAction EndAction EndAction");
		new_episode.SetActive(true);
		openMusicbox.SetActive(true);
	}



	/// <summary>
	/// Each loop pass handles at most one flag, checked in the order zoom-up, success, fail, idle
	/// hint. The flag is cleared before the first yield, so a restart mid-sequence does not replay
	/// it. The closing yield null keeps the loop polling once per frame.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{
			if(bZoomUp){
				bZoomUp = false;
				yield return new WaitForSeconds(1f);
				
				
				eff_fleecyCloud.SetActive(true);
				eff_CloudSound.SetActive(true);
				yield return new WaitForSeconds(1f);
				imaginationCloud[gameCount].SetActive(true);
				yield return new WaitForSeconds(0.5f);
				eff_fleecyCloud.SetActive(false);
				eff_CloudSound.SetActive(false);
				BgIconGameCount(true);
				questionSound01[gameCount].SetActive(true);
				if(gameCount == 2){
					// The intro waits 3.2 s here in round 2 and 2.5 s otherwise, so touch is
					// enabled 10.9 s after the zoom-up starts in round 2 and 10.2 s in the others.
					yield return new WaitForSeconds(3f + 0.2f);
				}
				else{
					yield return new WaitForSeconds(2.5f);
				}

				questionSound02[gameCount].SetActive(true);
				BgScaleIconPingPong();

				yield return new WaitForSeconds(3f);
				BgScalePingPongStop();

				yield return new WaitForSeconds(1f);
				MoveClothesIcon();

				yield return new WaitForSeconds(1.2f);
				buble_down.SetActive(false);
				touchWaitEffLeft.SetActive(true);
				touchWaitEffRight.SetActive(true);
				uiTouchActive.SetActive(true);
				isTouchEnable= true;
			}
			else if(bSuccess){
				bSuccess = false;
				touchWaitEffLeft.SetActive(false);
				touchWaitEffRight.SetActive(false);
				SucceeAction();
				
				yield return new WaitForSeconds(0.5f);
				fxAppear[gameCount].SetActive(true);
				AppearTicoCloth();
				MoveClothClose();
				
				BgIconGameCount(false);
				imaginationCloud[gameCount].SetActive(false);
				yield return new WaitForSeconds(0.5f);
				successSound01[gameCount].SetActive(true);
				yield return new WaitForSeconds(1.5f);
				successSound02[gameCount].SetActive(true);
				yield return new WaitForSeconds(3f);
				// ZoomOut runs before the increment, so it uses the finished round's camera
				// object.
				ZoomOut();

				// The increment happens after every per-round array for the finished round has
				// been used.
				gameCount++;
				bCorrect = false;
				yield return new WaitForSeconds(1.5f);

				// Four rounds are hard-wired here, so every per-round array needs at least four
				// entries.
				if(gameCount < 4){
					ZoomUpStart();
				}
				else{
					EndAction();
					// The end branch leaves no flag set, so after this the loop only idles.
					yield return new WaitForSeconds(3f);
					endScene.SetActive(true);
				}

				

			}

			else if(bFail)	{
				bFail = false;
				yield return new WaitForSeconds(0.5f);
				ui_touchFail.SetActive(false);
				isTouchEnable= true;
			}

			else if(bWaitAction)	{
				// Touch stays enabled while the hint plays, so a tap can cut it short through
				// Update.
				bWaitAction = false;
				
				yield return new WaitForSeconds(0.5f);
				WaitAction();
				bWaiting = true;
				
				
				yield return new WaitForSeconds(0.5f);
				waitSound.SetActive(true);
				yield return new WaitForSeconds(1.5f);
				WaitActionBack();

			}

			yield return null;
		}
	}
}
