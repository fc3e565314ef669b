/*
 * Runs a staged tap-and-drag mini game. The player taps one of allObj, which slides to movePos. A
 * sponge then appears and is dragged across it until CollisionCheck has been called successCnt
 * times. After that the object is swapped for its bubble version and sent back. Update dispatches
 * to four handlers gated by bClick, bStart, bTime and bTime2; each stage switches these flags for
 * the next, with iTween callbacks and coroutines chaining the stages. Both idle timers share
 * limitTime, and clickNum must index matching entries in allObj, bubbleObjs, successDialog and
 * ObjReturnPos.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 121C転職スポンジレース_P15-19_管理クラス
/// </summary>
public class gameManagerBubble_121C1 : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;

	private Vector3 targetScreenPos;
	private Vector3 targetOffset;

	private GameObject hitObj;
	private Vector3 hitOriginPos;
	private Vector3 spongePos;
	/// <summary>
	/// Counts CollisionCheck calls for the current object and is reset to 0 in StartEnable, so each
	/// round starts fresh.
	/// </summary>
	private int collisionCnt;
	/// <summary>
	/// Index of the chosen object, reused later to pick its matching dialog, bubble object and
	/// return point.
	/// </summary>
	private int clickNum;
	/// <summary>
	/// Rounds finished; nextTurn lets it climb from 0 to 4, and the fifth call ends the game.
	/// </summary>
	private int turnCnt;

	/// <summary>
	/// Seconds left before the next idle hint, shared by both timer checks.
	/// </summary>
	private float limitTime;
	private Vector3 curScreenPos;

	public Camera cam;
	public Camera UICam;

	public bool bClick;
	public bool bStart;
	public bool bDragState;
	public bool bTime;
	public bool bTime2;

	public float waitTime;

	public int successCnt = 4;

	public Transform movePos;
	public Transform[] ObjReturnPos;
	public Transform spongeMovePos;

	public GameObject[] allObj;
	public GameObject[] bubbleObjs;
	public GameObject[] successDialog;
	public GameObject sponge;
	public GameObject bubbleEff;
	public GameObject successAction;
	public GameObject failAction;
	public GameObject waitAction;
	public GameObject spongeDialog;
	public GameObject waitDialog_choice;
	public GameObject waitDialog_bubble;
	public GameObject secondGuide;
	public GameObject completeDialog;
	public GameObject waitHandEff;

	public AudioSource clickSE;
	public AudioSource moveSE;
	public AudioSource bubbleSE;
	public AudioSource spongeappearSE;

	// Use this for initialization
	void Start () {
		limitTime = waitTime;
		// Remembered so nextTurn can put the sponge back at its starting point each round.
		spongePos = sponge.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(bClick)
			ClickObject();
		if(bStart)
			ClickSponge();
		if(bTime)
			TimeCheck_choice();
		if(bTime2)
			TimeCheck_bubble();
	}

	/// <summary>
	/// 洋服掃除器をクリックした際の処理
	/// </summary>
	void ClickObject(){
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0)){
			if(Physics.Raycast(ray, out hit, 100)){
				for(int i = 0; i < allObj.Length; i++){
					// Only a hit on an allObj entry counts. Clearing bClick and bTime stops
					// further selection and the choice hint, and disabling the collider keeps this
					// object from being hit again.
					if(hit.transform.gameObject == allObj[i]){
						clickSE.Play();
						bClick = false;
						bTime = false;
						clickNum = i;
						hit.transform.gameObject.collider.enabled = false;
						waitAction.SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
						// When the 0.5 s move ends, iTween calls StartEnable by name on this
						// object, which opens the sponge stage.
						iTween.MoveTo(hit.transform.gameObject, iTween.Hash("position", movePos.position, "time", 0.5f, "oncomplete", "StartEnable", "oncompletetarget", this.gameObject));
					}
				}
			}
		}
	}

	/// <summary>
	/// スポンジをクリックした際の処理
	/// </summary>
	void ClickSponge(){
		ray = UICam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0)){
			if(Physics.Raycast(ray, out hit, 100)){
				// A drag starts only on the object named Plane under the UI camera, and only if no
				// drag is already running.
				if(hit.transform.gameObject.name == "Plane" && !bDragState){
					bubbleSE.Play();
					// Resetting the shared timer on each press means the bubble hint waits a full
					// waitTime after every press.
					limitTime = waitTime;
					bTime2 = false;
					bDragState = true;
					waitHandEff.SetActive(false);
					bubbleEff.SetActive(true);
					hitObj = hit.transform.gameObject;
					hitOriginPos = hitObj.transform.position;
					targetScreenPos = UICam.WorldToScreenPoint(hitOriginPos);
					targetOffset = hitOriginPos - UICam.ScreenToWorldPoint(new Vector3( Input.mousePosition.x , Input.mousePosition.y , targetScreenPos.z ));
				}
			}
		}
		// Releasing restarts the bubble hint timer and ends the drag; ActionStop nulls hitObj, so
		// DragMove stops being called.
		if(Input.GetMouseButtonUp(0)){
			if(hitObj != null){
				bTime2 = true;
				ActionStop();
			}
		}
		if(hitObj != null)
			DragMove();
	}

	/// <summary>
	/// ドラッグ中にマウスを離した時の処理
	/// </summary>
	void ActionStop(){
		bDragState = false;
		bubbleSE.Stop();
		bubbleEff.SetActive(false);
		hitObj = null;
	}

	/// <summary>
	/// ドラッグしている間の処理
	/// </summary>
	void DragMove(){
		if(bDragState){
			ray = UICam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100)){
				// The sponge follows the ray's hit point in x and y while z is pinned to a fixed
				// value, so it stays on one depth plane.
				curScreenPos = new Vector3(hit.point.x, hit.point.y, 3.170125f);
				sponge.gameObject.transform.position = curScreenPos;
			}
		}
	}

	/// <summary>
	/// スポンジと洋服掃除機の当たり判定があった時の処理
	/// </summary>
	void CollisionCheck(){
		// Fires only on the exact count, so extra calls after successCnt do nothing until
		// StartEnable resets the counter; e.g. with successCnt 4, the fourth call starts
		// SuccessBubble.
		collisionCnt++;
		if(collisionCnt == successCnt){
			successAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			StartCoroutine("SuccessBubble");
		}
	}

	/// <summary>
	/// シャボン泡の演出とドラッグ時のオブジェクトを非表示にする処理
	/// </summary>
	IEnumerator SuccessBubble(){
		yield return new WaitForSeconds(2.5f);
		// After 2.5 s the sponge and the chosen object are hidden, and the bubble object with the
		// same index takes their place.
		sponge.SetActive(false);
		allObj[clickNum].SetActive(false);
		bubbleObjs[clickNum].SetActive(true);
		yield return new WaitForSeconds(2.5f);
		// Both sponge flags are cleared before the return move, so no drag or bubble hint can run
		// while nextTurn is pending.
		bTime2 = false;
		bStart = false;
		iTween.MoveTo(bubbleObjs[clickNum], iTween.Hash("position", ObjReturnPos[clickNum].position, "time", 1f, "oncomplete", "nextTurn", "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// 次のゲーム開始
	/// </summary>
	void nextTurn(){
		// turnCnt starts at 0, so the first four calls reset the sponge and show secondGuide. The
		// fifth shows completeDialog and deactivates this manager, which stops Update.
		if(turnCnt < 4){
			turnCnt++;
			sponge.transform.position = spongePos;
			secondGuide.SetActive(true);
		}else{
			completeDialog.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// いずれかのオブジェクトを選択するまで制限時間を追加する
	/// </summary>
	void TimeCheck_choice(){
		// Counts down every frame while bTime is set. On expiry it shows the choice hint, starts
		// the twinkle and refills, so with waitTime 5 the hint repeats every 5 s until an object
		// is chosen.
		limitTime -= Time.deltaTime;
		if(bTime && limitTime < 0){
			limitTime = waitTime;
			waitDialog_choice.SetActive(true);
			waitAction.SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// スポンジが選択されたオブジェクトに衝突するまで制限時間を追加する
	/// </summary>
	void TimeCheck_bubble(){
		// Same countdown for the sponge stage, showing the bubble hint and the hand effect each
		// time limitTime falls below zero.
		limitTime -= Time.deltaTime;
		if(bTime2 && limitTime < 0){
			limitTime = waitTime;
			waitDialog_bubble.SetActive(true);
			waitHandEff.SetActive(true);
		}
	}

	/// <summary>
	/// Re-arms object selection together with its idle timer.
	/// </summary>
	void ClickEnable(){
		bClick = true;
		bTime = true;
	}

	/// <summary>
	/// クリックしたオブジェクトを出現させる処理
	/// </summary>
	IEnumerator StartEnable(){
		moveSE.Play();
		successDialog[clickNum].SetActive(true);
		// The sponge appears only after the 2.5 s dialog pause. bStart is set only after the 0.5 s
		// entry move, so a drag can't begin mid-tween.
		yield return new WaitForSeconds(2.5f);
		spongeappearSE.Play();
		sponge.SetActive(true);
		
		iTween.MoveTo(sponge, iTween.Hash("position", spongeMovePos.position,
		                                  "time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		bStart = true;
		bTime2 = true;
		collisionCnt = 0;
		limitTime = waitTime;
	}

	/// <summary>
	/// Turns off the sponge stage and its hint timer together.
	/// </summary>
	void StartDisable(){
		bStart = false;
		bTime2 = false;
	}

	void TimeEnable(){
		bTime = true;
	}
	void TimeEnable2(){
		bTime2 = true;
	}
}
