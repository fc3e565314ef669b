/*
 * Runs a pouring game in rounds. The player picks up a cup, and on release a fixed animation moves
 * it to cupMovePos, ticks off a number, tilts it to pour out its water and puts it back.
 * gameStep[turnCnt] sets how many pours a round needs; when clickCnt reaches it, the round's
 * success dialog shows and the number display resets. clickNum indexes cupWater, while clickCnt
 * indexes numberDialog, numbers and checkEff, so those three need at least as many entries as the
 * largest gameStep value.
 */
using UnityEngine;
using System.Collections;

public class gameManagerWater_121C2 : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;

	private float limitTime;

	private int clickNum;
	private int turnCnt;
	/// <summary>
	/// Pours done in the current round, counting from 1 once a cup is picked.
	/// </summary>
	private int clickCnt;

	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	private Vector3 hitOriginPos;
	private Vector3 originScale;
	private Vector3 originRotation;
	
	public Camera cam;

	public bool bStart;
	public bool bDragState;
	public bool bSuccess;
	public bool bTime;

	public float waitTime = 5f;

	public int[] gameStep;
	public Vector3 CupRotationAngle;

	public Transform cupMovePos;

	public GameObject[] cupObjs;
	public GameObject[] cupWater;
	public GameObject[] numbers;
	public GameObject startAction;
	public GameObject waterDropEff;
	public GameObject handEff;
	public GameObject[] checkEff;
	public GameObject[] numberDialog;
	public GameObject[] successDialog;
	public GameObject waitDialog;
	
	public AudioSource clickSE;
	public AudioSource successSE;
	public AudioSource waterSE;
	public AudioSource checkSE;

	/// <summary>
	/// Flip state read by SuccessCheck; starts true.
	/// </summary>
	private bool bTurn = true;

	// Use this for initialization
	void Start () {
		limitTime = waitTime;
		startAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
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
				for(int i = 0; i < cupObjs.Length; i++){
					// Picking a cup stops every twinkle and disables its collider. Nothing here
					// re-enables it, so a poured cup can't be picked again by this script.
					if(hit.transform.gameObject == cupObjs[i]){
						for(int j = 0; j < cupObjs.Length; j++){
							cupObjs[j].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
						}
						clickCnt++;
						bTime = false;
						bDragState = true;
						handEff.SetActive(false);
						clickSE.Play();
						limitTime = waitTime;
						clickNum = i;
						hitObj = hit.transform.gameObject;
						hitOriginPos = hitObj.transform.position;
						originScale = hitObj.transform.localScale;
						originRotation = hitObj.transform.eulerAngles;
						hitObj.collider.enabled = false;
						hitObj.SendMessage("PlayDisable", SendMessageOptions.DontRequireReceiver);
						
						targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);
						targetOffset = hitOriginPos - cam.ScreenToWorldPoint(new Vector3( Input.mousePosition.x , Input.mousePosition.y , targetScreenPos.z ));
						// Position, scale and rotation are saved first so SuccessAction can
						// restore them; the cup then grows to 1.5 times its scale in 0.1 s.
						iTween.ScaleTo(hitObj,
						               iTween.Hash("scale", originScale * 1.5f,
						                           "time", 0.1f,
						                           "easetype", iTween.EaseType.linear));
					}
				}
			}
		}
		// Any release while a cup is held starts the pour sequence.
		if(Input.GetMouseButtonUp(0)){
			if(hitObj != null){
				bDragState = false;
				StartCoroutine("SuccessAction");
			}
		}
		
		if(hitObj != null)
			DragMove();
	}
	
	/// <summary>
	/// ドラッグし続けている間の処理
	/// </summary>
	void DragMove(){
		// The cup is drawn 0.2 screen units nearer the camera than where it was picked.
		if(bDragState){
			Vector3 pos = new Vector3(Input.mousePosition.x , Input.mousePosition.y , targetScreenPos.z - 0.2f);   // マウス座標をスクリーン座標に変換
			Vector3 curPos = cam.ScreenToWorldPoint( pos ) + targetOffset;                          // 現在のポインタ位置（スクリーン座標⇒ワールド座標に変換）
			hitObj.gameObject.transform.position = curPos;                                         // ヒットアイテムの座標をポインタ座標と同じにしてドラッグされているように見せる
		}
	}

	/// <summary>
	/// 成功時の演出処理
	/// </summary>
	IEnumerator SuccessAction(){
		// Clearing bStart first blocks another pick during the sequence, and each wait matches the
		// tween before it.
		bStart = false;
		iTween.MoveTo(hitObj, iTween.Hash("position", cupMovePos.position,
		                                  "time", 0.5f,
		                                  "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		// clickCnt 1 lights entry 0. For later pours the previous number is hidden first; e.g. on
		// the third pour numbers[1] goes off and numbers[2] on.
		numberDialog[clickCnt - 1].SetActive(true);
		if(clickCnt != 1)
			numbers[clickCnt - 2].SetActive(false);
		numbers[clickCnt - 1].SetActive(true);
		checkSE.Play();
		checkEff[clickCnt - 1].SetActive(true);
		yield return new WaitForSeconds(1f);
		
		iTween.RotateTo(hitObj, iTween.Hash("z", CupRotationAngle.z,
		                                    "time", 0.7f,
		                                    "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.7f);
		waterDropEff.SetActive(true);
		waterSE.Play();
		// The water shrinks to 0.1 of its height over 1 s and is then hidden.
		iTween.ScaleTo(cupWater[clickNum],
		               iTween.Hash("y", 0.1f,
		                           "time", 1f,
		                           "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		cupWater[clickNum].SetActive(false);
		waterDropEff.SetActive(false);
		waterSE.Stop();
		iTween.RotateTo(hitObj, iTween.Hash("z", originRotation.z,
		                                    "time", 0.7f,
		                                    "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.7f);
		iTween.ScaleTo(hitObj,
		               iTween.Hash("scale", originScale,
		                           "time", 0.1f,
		                           "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.1f);
		iTween.MoveTo(hitObj, iTween.Hash("position", hitOriginPos,
		                                  "time", 0.5f,
		                                  "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);

		hitObj = null;
		// Example with gameStep[0] 3: after pours one and two the game re-arms. After the third,
		// clickCnt is cleared, successDialog[0] shows and turnCnt becomes 1, with bStart left
		// false.
		if(clickCnt < gameStep[turnCnt]){
			bStart = true;
			bTime = true;
		}else{
			clickCnt = 0;
			successSE.Play();
			successDialog[turnCnt].SetActive(true);
			turnCnt++;
			// Loops by numbers.Length, so checkEff needs at least that many entries.
			for(int i = 0; i < numbers.Length; i++){
				numbers[i].SetActive(false);
				checkEff[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// 制限時間の計測
	/// </summary>
	void TimeCheck(){
		limitTime -= Time.deltaTime;
		if(bTime && limitTime < 0){
			limitTime = waitTime;
			handEff.SetActive(true);
			waitDialog.SetActive(true);
			for(int i = 0; i < cupObjs.Length; i++){
				cupObjs[i].SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Each call flips the pair: the first sets bSuccess true, the next false, and so on.
	/// </summary>
	void SuccessCheck(){
		if(bTurn){
			bTurn = false;
			bSuccess = true;
		}else{
			bTurn = true;
			bSuccess = false;
		}
	}

	void ClickEnable(){
		handEff.SetActive(true);
		bStart = true;
		bTime = true;
		for(int i = 0; i < cupObjs.Length; i++){
			cupObjs[i].SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
		}
	}
}
