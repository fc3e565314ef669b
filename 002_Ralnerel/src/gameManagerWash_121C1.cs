/*
 * Runs a washing round: the player grabs one of allObj and drags it while the UI panel slides left
 * and water starts. Once CollisionCheck has been called four times, the item is swapped for its
 * washed version and a success dialog follows. clickCnt and checkCnt hold per-round progress and
 * are cleared when a round succeeds, while turnCnt counts rounds in UIMove. clickNum picks the
 * matching entry in successWashObj, successDialog, core and parentObject, so those arrays must
 * line up with allObj.
 */
using UnityEngine;
using System.Collections;

public class gameManagerWash_121C1 : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;

	private GameObject hitGameObj;

	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	private Vector3 hitObjPos;       // ヒットしたアイテムの座標
	private Vector3 hitObjScale;       // ヒットしたアイテムのスケール
	private Vector3 curPos;          // 現在のポインター座標(,0)

	/// <summary>
	/// Grabs in the current round; 0 selects the first-time drag guide in TimeCheck.
	/// </summary>
	private int clickCnt;
	/// <summary>
	/// CollisionCheck calls in the current round.
	/// </summary>
	private int checkCnt;
	private int turnCnt;
	private int clickNum;

	private float limitTime;

	public Camera cam;

	public bool bStart;
	public bool bDrag;
	public bool bTime;

	public float delayTime;
	public float lobHeight = 1f;  // 上に上がる高さ
	public float lobTime = 1f;  // 放物線が完了するスピードやタイミングを設定

	public float waitTime;

	public Transform leftPos;   // UIのオブジェクトを左に停止させる場所

	public GameObject UIback;
	public GameObject[] allObj;
	public GameObject[] successWashObj;
	public GameObject[] parentObject;
	public GameObject[] core;

	public GameObject targetPosition;
	public GameObject[] bubbleEffs;
	public GameObject[] successDialog;
	public GameObject reStartDialog;
	public GameObject clickDialog;
	public GameObject waitDialog;
	public GameObject dragGuideHand;
	public GameObject zigGuideHand1;
	public GameObject zigGuideHand2;
	public GameObject waterEff;
	public GameObject successAction;
	public GameObject completeDialog;

	public AudioSource UIAppearSE;
	public AudioSource clickSE;

	public GameObject bubbleSE;
	public GameObject waterSE;

	// Use this for initialization
	void Start () {
		limitTime = waitTime;
	}
	
	// Update is called once per frame
	void Update () {
		if(bStart)
			ClickCheck();
		if(bTime)
			TimeCheck();
	}

	/// <summary>
	/// オブジェクトをクリックした際の処理
	/// </summary>
	 void ClickCheck(){
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0)){
			if(Physics.Raycast(ray, out hit, 100)){
				for(int i = 0; i < allObj.Length; i++){
					if(hit.transform.gameObject == allObj[i]){
						// Each grab clears the guide hands and stops twinkle and rescaling on
						// every item. The first grab in a round also shows clickDialog and doubles
						// the item's scale.
						clickCnt++;
						bDrag = true;
						bTime = false;
						clickNum = i;
						clickSE.Play();
						if(clickCnt == 1)
							clickDialog.SetActive(true);
						dragGuideHand.SetActive(false);
						zigGuideHand1.SetActive(false);
						zigGuideHand2.SetActive(false);
						for(int j = 0; j < allObj.Length; j++){
							allObj[j].SendMessage("ScaleFix", SendMessageOptions.DontRequireReceiver);
							allObj[j].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
						}
											
						// ドラッグ開始（指を離すまで有効）
						hitGameObj = hit.transform.gameObject;
						hitObjPos = hitGameObj.transform.position;
						hitObjScale = hit.transform.localScale;
						targetScreenPos = cam.WorldToScreenPoint(hitObjPos);
						targetOffset = hitObjPos - cam.ScreenToWorldPoint(new Vector3( Input.mousePosition.x , Input.mousePosition.y , targetScreenPos.z ));   // カーソルとオブジェクト位置のズレを計算
						if(clickCnt == 1)
							hitGameObj.transform.localScale = hitObjScale  * 2;
						hitGameObj.transform.parent = successAction.transform;
						// The panel slides left over 0.5 s and then calls waterDrop.
						iTween.MoveTo(UIback, iTween.Hash("x", leftPos.position.x, "time", 0.5f, "oncomplete", "waterDrop", "oncompletetarget", this.gameObject));
					}
				}
			}
		}
		// Releasing stops the drag and restarts the idle timer.
		if(Input.GetMouseButtonUp(0)){
			if(hitGameObj != null){
				bDrag = false;
				bTime = true;
				hitGameObj = null;
			}
		}
		
		if(hitGameObj != null)
			DragMove();
	}

	/// <summary>
	/// ドラッグしている間の処理
	/// </summary>
	void DragMove(){
		// Depth is fixed at 1 screen unit from the camera, and targetOffset keeps the grab point
		// under the pointer.
		if(bDrag){
			Vector3 pos = new Vector3(Input.mousePosition.x , Input.mousePosition.y , 1);   // マウス座標をスクリーン座標に変換
			curPos = cam.ScreenToWorldPoint( pos ) + targetOffset;                          // 現在のポインタ位置（スクリーン座標⇒ワールド座標に変換）
			hitGameObj.transform.position = curPos;                                         // ヒットアイテムの座標をポインタ座標と同じにしてドラッグされているように見せる
		}
	}

	/// <summary>
	/// アイテムが落下した際の処理
	/// </summary>
	void waterDrop(){
		// The bStart check keeps water from starting if the round ended before the slide finished.
		if(bStart){
			waterEff.SetActive(true);
			waterSE.SetActive(true);
		}
	}

	/// <summary>
	/// それぞれのアイテムの当たり判定処理
	/// </summary>
	void CollisionCheck(){
		checkCnt++;
		// Exactly four calls end the round. All flags, sounds and counters are cleared before the
		// success coroutine starts, so later calls begin a new count.
		if(checkCnt == 4){
			bStart = false;
			bDrag = false;
			bTime = false;
			bubbleSE.SetActive(false);
			waterSE.SetActive(false);
			waterEff.SetActive(false);
			clickCnt = 0;
			checkCnt = 0;
			StartCoroutine("SuccessWash");
			successAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}
	

	/// <summary>
	/// 成功演出
	/// </summary>
	IEnumerator SuccessWash(){
		allObj[clickNum].SetActive(false);
		successWashObj[clickNum].SetActive(true);
		// The success dialog appears 2.5 s after the washed version is shown.
		yield return new WaitForSeconds(2.5f);
		successDialog[clickNum].SetActive(true);
	}

	/// <summary>
	/// 上から落ちる演出とオブジェクトの移動開始処理
	/// </summary>
	void MoveToObject(){
		// The core dips by lobHeight along z and comes back over lobTime while the parent moves
		// linearly to targetPosition. With lobTime 1 each half takes 0.5 s, and UIMove runs when
		// the move ends.
		iTween.MoveBy(core[clickNum], iTween.Hash("z", -lobHeight, "time",  lobTime / 2, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(core[clickNum], iTween.Hash("z", lobHeight, "time",  lobTime / 2, "delay",   lobTime / 2, "easeType", iTween.EaseType.easeInCubic));
		iTween.MoveTo(parentObject[clickNum], iTween.Hash("position",  targetPosition.transform.position,
		                                       "time", lobTime,
		                                       "easeType", iTween.EaseType.linear,
		                                       "oncomplete", "UIMove",
		                                       "oncompletetarget", this.gameObject));
	}

	/// <summary>
	/// 左端から次のオブジェクトが出現する処理
	/// </summary>
    IEnumerator UIMove(){
		// turnCnt starts at 0, so the first four calls bring in the next item and show
		// reStartDialog after 0.5 s; the fifth shows completeDialog.
		turnCnt++;
		if(turnCnt < 5){
			bubbleSE.SetActive(true);
			UIback.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
			UIAppearSE.Play();
			yield return new WaitForSeconds(0.5f);
			reStartDialog.SetActive(true);
		}else{
			completeDialog.SetActive(true);
		}

	}

	/// <summary>
	/// 制限時間の計測
	/// </summary>
	void TimeCheck(){
		limitTime -= Time.deltaTime;
		if(bTime && limitTime < 0){
			limitTime = waitTime;
			// Before the first grab, the hint is the drag hand plus twinkle on every item; after
			// it, the hint is the zig-zag hand sequence.
			if(clickCnt == 0){
				dragGuideHand.SetActive(true);
			}else{
				zigGuideHand1.SetActive(true);
				StartCoroutine("DisableGuideHand");
			}
			waitDialog.SetActive(true);
			for(int i = 0; i < allObj.Length; i++){
				if(clickCnt == 0)
					allObj[i].SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// ガイドの手の表示ループ
	/// </summary>
	IEnumerator DisableGuideHand(){
		// Shows the first hand for 3 s, then the second for 3 s, then hides both.
		yield return new WaitForSeconds(3f);
		zigGuideHand1.SetActive(false);
		zigGuideHand2.SetActive(true);
		yield return new WaitForSeconds(3f);
		zigGuideHand2.SetActive(false);
	}

	/// <summary>
	/// Starts the twinkle on every item.
	/// </summary>
	void StartTwinkle(){
		for(int i = 0; i < allObj.Length; i++){
			allObj[i].SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Arms grabbing together with the idle timer.
	/// </summary>
	void ClickEnable(){
		bStart = true;
		bTime = true;
	}
	void TimeEnable(){
		bTime = true;
	}
}
