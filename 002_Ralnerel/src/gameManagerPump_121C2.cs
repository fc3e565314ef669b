/*
 * Plays one pump round per cup: a cup slides in, the player taps the pump, and a timed sequence
 * fills the cup, shows its number and lobs it into place. Start launches AppearCup, whose iTween
 * callback ClickEnable arms tapping and the idle timer. A tap runs SuccessAction, whose final move
 * calls SuccessAppearObj, which starts the next AppearCup. turnCnt indexes every per-cup array, so
 * each needs at least cupObjs.Length entries.
 */
using UnityEngine;
using System.Collections;

public class gameManagerPump_121C2 : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;

	private float limitTime;

	public Camera cam;

	public bool bStart;
	public bool bTime;

	/// <summary>
	/// Index of the current cup; reaching cupObjs.Length marks the end.
	/// </summary>
	public int turnCnt;

	public float delayTime;
	public float lobHeight = 1f;  // 上に上がる高さ
	public float lobTime = 1f;  // 放物線が完了するスピードやタイミングを設定
	public float waitTime = 5f;

	public ActorBase waterpump;

	public Transform movePosAppear;
	public Transform[] moveEnterPos;

	public GameObject[] cupObjs;
	public GameObject[] core;
	public GameObject[] fullwater;
	public GameObject[] appearCup;
	public GameObject[] numbers;
	public GameObject[] numberEffs;
	public GameObject[] numCountDialog;
	public GameObject completeDialog;
	public GameObject pumpCollider;
	public GameObject waitAction;
	public GameObject waterEff;
	public GameObject handEff;

	public AudioSource clickSE;
	public AudioSource successSE;
	public AudioSource uiAppearSE;
	public AudioClip pumpSE;

	// Use this for initialization
	void Start () {
		limitTime = waitTime;
		StartCoroutine("AppearCup");
	}
	
	// Update is called once per frame
	void Update () {
		if(bStart)
			ClickCheck();
		if(bTime)
			TimeCheck();
	}

	/// <summary>
	/// カップの登場シーン
	/// </summary>
	IEnumerator AppearCup(){
		yield return new WaitForSeconds(1f);
		// This guard stops a new cup from sliding in once every cup has been used.
		if(turnCnt < cupObjs.Length){
			uiAppearSE.Play();
			iTween.MoveTo(cupObjs[turnCnt], iTween.Hash("x", movePosAppear.position.x,
			                                            "time", 2f,
			                                            "oncomplete", "ClickEnable",
			                                            "oncompletetarget", this.gameObject));
		}
	}

	/// <summary>
	/// ポンプをクリックした際の処理
	/// </summary>
	void ClickCheck(){
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0)){
			if(Physics.Raycast(ray, out hit, 100)){
				// Only the pump collider counts. Clearing bStart and bTime blocks a second tap
				// while the sequence runs.
				if(hit.transform.gameObject == pumpCollider){
					bStart = false;
					bTime = false;
					handEff.SetActive(false);
					clickSE.Play();
					limitTime = waitTime;
					waterpump.Action(1, true, pumpSE);
					StartCoroutine("SuccessAction");
				}
			}
		}
	}

	/// <summary>
	/// 成功時の演出とオブジェクトの移動
	/// </summary>
	IEnumerator SuccessAction(){
		// The waits follow the animation timing: the fill effect starts 0.833 s after the tap, and
		// the fill scale runs for 1.5 s.
		yield return new WaitForSeconds(0.833f);
		waterEff.SetActive(true);
		fullwater[turnCnt].SetActive(true);
		
		iTween.ScaleTo(fullwater[turnCnt],
		               iTween.Hash("y", 1,
		                           "time", 1.5f,
		                           "easeType", iTween.EaseType.linear));
		yield return new WaitForSeconds(1.5f);
		waterEff.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		successSE.Play();
		numbers[turnCnt].SetActive(true);
		numCountDialog[turnCnt].SetActive(true);
		yield return new WaitForSeconds(1f);
		uiAppearSE.Play();
		// The two core moves build an arc while the cup moves in a straight line. With lobHeight 1
		// and lobTime 1, the core rises 1 unit in 0.5 s, then falls 1 unit over the next 0.5 s as
		// the cup finishes its 1 s move.
		iTween.MoveBy(core[turnCnt], iTween.Hash("y", lobHeight, "time",  lobTime / 2, "easeType", iTween.EaseType.easeOutQuad));
		iTween.MoveBy(core[turnCnt], iTween.Hash("y", -lobHeight, "time", lobTime / 2, "delay",   lobTime / 2, "easeType", iTween.EaseType.easeInCubic));
		iTween.MoveTo(cupObjs[turnCnt],  iTween.Hash("position",  moveEnterPos[turnCnt].transform.position,
		                                               "time", lobTime,
		                                               "easeType", iTween.EaseType.linear,
		                                               "oncomplete", "SuccessAppearObj",
		                                               "oncompletetarget", this.gameObject));
		iTween.ScaleTo(cupObjs[turnCnt],
		               iTween.Hash("scale", appearCup[turnCnt].transform.localScale,
		                           "time", lobTime,
		                           "easeType", iTween.EaseType.linear));
	}

	/// <summary>
	/// 成功時の細かな演出
	/// </summary>
	IEnumerator SuccessAppearObj(){
		successSE.Play();
		cupObjs[turnCnt].SetActive(false);
		appearCup[turnCnt].SetActive(true);
		numberEffs[turnCnt].SetActive(true);
		yield return new WaitForSeconds(2.5f);
		numbers[turnCnt].SetActive(false);

		// AppearCup waits 1 s before reading turnCnt, so the increment made after StartCoroutine
		// still lands first and the next cup slides in. E.g. with 3 cups, finishing the third
		// raises turnCnt to 3, AppearCup skips, and completeDialog shows.
		if(turnCnt < cupObjs.Length){
			StartCoroutine("AppearCup");
			turnCnt++;
		}
		
		if(turnCnt == cupObjs.Length){
			completeDialog.SetActive(true);
		}
	}

	/// <summary>
	/// 制限時間の計測
	/// </summary>
	void TimeCheck(){
		limitTime -= Time.deltaTime;
		// With waitTime 5, the hand and the waiting action repeat every 5 s until the pump is
		// tapped.
		if(bTime && limitTime < 0){
			limitTime = waitTime;
			handEff.SetActive(true);
			waitAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
		}
	}
	/// <summary>
	/// Called by name when a cup finishes sliding in.
	/// </summary>
	void ClickEnable(){
		bStart = true;
		bTime = true;
		handEff.SetActive(true);
	}
	void TimeEnable(){
		bTime = true;
	}
}
