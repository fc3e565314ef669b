/*
 * Makes the actor speed up with taps. Each left-click on TouchArea starts movement, spawns two
 * short-lived effects and raises the speeds, and FixedUpdate moves the actor, the UI markers and
 * the swipers by those amounts. If no tap arrives within waitTime, an idle countdown stops
 * everything and shows a random wait dialog. azzleSpeedDown, sent from elsewhere, blocks further
 * taps and makes MoveAzzle slow the actor down.
 */
using UnityEngine;
using System.Collections;

public class touchController_104c2 : MonoBehaviour {
	
	public Camera cam;
	private Ray ray;
	private RaycastHit hit;
	public ActorBase actor_azzle;
	public bool bStart;
	public bool bTime;
	public float waitTime;
	private float limitTime;
	public float azzleSpeed = 0.02f;
	public float swiperSpeed = 0.02f;
	public float uiPritevioSpeed = 0.00072f;
	public float uiSwiperSpeed = 0.00082f;
	public GameObject UIdora;
	public GameObject UIswiper;
	public GameObject swiper;
	public GameObject swiper_end;
	public GameObject handEff;
	public GameObject[] waitDialog;
	public GameObject pritevioActionScene;
	public GameObject pritevioOriginScene;
	public GameObject reactionChar;
	public GameObject touchEff;
	public GameObject handTouchEff;
	public GameObject whistleSound;
	public AudioSource azzleMoveSE;
	public AudioSource scooterMoveSE;
	public AudioSource railTouchSE;
	public AudioSource SpeedDownSE;
	private float touchCnt;
	private bool bMove;
	private bool bUIMove;
	private bool swiperMove;
	private bool swiperMove2;
	private bool bSpeedDown;
	private GameObject clone;
	private GameObject clone2;
	private Vector3 pos;
	private Vector3 pos2;
	
	// Use this for initialization
	void Start () {
		pos = touchEff.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(bStart) {
			ClickCheck();	
		}
	
		if(bTime) {
			TimeCheck();
		}
	}
	
	/// <summary>
	/// Positions move a fixed amount per physics step, not per second, so every speed field is a
	/// distance per FixedUpdate.
	/// </summary>
	void FixedUpdate() {
		if(bMove) {
			MoveAzzle();
		}
		
		if(bUIMove) {
			MoveUIPritevio();	
		}
		
		if(swiperMove) {
			MoveSwiper();
		}
		
		if(swiperMove2) {
			MoveSwiperEnd();
		}
	}
	
	void InitializationValue() {
		this.IdleAction();
		
		azzleSpeed = 0;
		uiPritevioSpeed = 0;
		uiSwiperSpeed = 0;
		
		bStart = true;
		bTime = true;
		
		limitTime = waitTime;
	}
	
	void MoveAzzle() {
		// Slow-down scales by the time since the scene loaded, not since the app started; below
		// 0.03 speed snaps to 0.01.
		if(bSpeedDown && azzleSpeed >= 0.09) {
			// For example, 20 seconds after load each step subtracts 0.003, so 0.1 drops below
			// 0.09 in four steps, and the cut grows the longer the scene runs.
			azzleSpeed -= Time.timeSinceLevelLoad * 0.00015f;
		}
		
		else if (bSpeedDown && azzleSpeed > 0.03) {
			azzleSpeed -= Time.timeSinceLevelLoad * 0.000075f;
		}
		
		else if (bSpeedDown && azzleSpeed <= 0.03) {
			azzleSpeed = 0.01f;
		}
		
		actor_azzle.transform.position += new Vector3 (azzleSpeed, 0, 0);
		actor_azzle.LoopAction(2, true);
		
		// The action scene and whistle are switched on above 0.06 and are not switched off here,
		// so they stay on after the speed falls.
		if(azzleSpeed > 0.06) {
			pritevioActionScene.SetActive(true);
			whistleSound.SetActive(true);
		}
	}
	
	void MoveUIPritevio() {
		UIdora.transform.position += new Vector3(uiPritevioSpeed, 0, 0);
		UIswiper.transform.position += new Vector3(uiSwiperSpeed, 0, 0);
		
		SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
	}
	
	void MoveSwiper() {
		// The swiper moves 0.05 per step faster than azzleSpeed and swiper_end 0.05 slower, so at
		// speed 0 one goes right and the other left.
		swiper.transform.position += new Vector3(azzleSpeed + 0.05f, 0, 0);
	}
	
	void MoveSwiperEnd() {
		swiper_end.transform.position += new Vector3(azzleSpeed - 0.05f, 0, 0);
	}
	
	void ClickCheck() {
		if(Input.GetMouseButtonDown(0)) {
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100)) {
				if(hit.transform.gameObject.name == "TouchArea") {
					touchCnt++;
					bMove = true;
					bUIMove = true;
					// touchCnt counts taps since the last idle reset, so the movement sound starts
					// only on the first tap of each burst.
					if(touchCnt == 1f) {
						azzleMoveSE.Play();
					}
					railTouchSE.Play();
					limitTime = waitTime;
					
					// 터치 좌표에 효과 생성 
					clone = Instantiate(touchEff, pos, Quaternion.identity) as GameObject;
					clone.transform.position = hit.transform.position;
					clone.transform.position = new Vector3 (clone.transform.position.x - 1.3f, clone.transform.position.y + 0.8f, clone.transform.position.z + 0.5f);

					if(clone != null) {
						clone.SetActive(true);
						clone.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
					}
					
					// 터치할 때마다 손가락 효과 뜨게 하기 
					clone2 = Instantiate(handTouchEff, pos2, Quaternion.identity) as GameObject;
					clone2.transform.position = hit.transform.position;
					clone2.transform.parent = actor_azzle.transform;

					clone2.SetActive(true);
					
					Destroy(clone, 1f);
					Destroy(clone2, 0.5f);
					
					SpeedUp();
				}
			}
		}
	}
	
	/// <summary>
	/// Speed only grows while below 0.1. At 60 frames per second one tap adds about 0.0167, or
	/// about 0.0000017 while slowing down, so a single tap can push it a little past 0.1.
	/// </summary>
	void SpeedUp() {
		if(azzleSpeed < 0.1) {	
			uiPritevioSpeed += Time.deltaTime * 0.02f;
			uiSwiperSpeed += Time.deltaTime * 0.029f;
			
			if(bSpeedDown) {
				azzleSpeed += Time.deltaTime * 0.0001f;
			}
			else {
				azzleSpeed += Time.deltaTime * 1f;
			}
		}
	}
	
	void TimeCheck() {
		int i = Random.Range(0, 3);
		
		limitTime -= Time.deltaTime;
		
		// When no tap arrives within waitTime, movement stops and azzleSpeed returns to 0. The UI
		// speeds are set to small nonzero values that apply once the UI moves again.
		if(limitTime < 0) {
			limitTime = waitTime;
			bMove = false;
			bUIMove = false;
			touchCnt = 0;
			azzleMoveSE.Stop();
			azzleSpeed = 0;
			uiPritevioSpeed = 0.0005f;
			uiSwiperSpeed = 0.0007f;
			this.IdleAction();
			if(reactionChar.audio.isPlaying == false) {
				waitDialog[i].SetActive(true);
			}
		}
	}
	
	void IdleAction() {
		actor_azzle.LoopAction(0, true);
		pritevioOriginScene.SetActive(true);
	}
	
	IEnumerator WaitTime() {
		yield return new WaitForSeconds(0.5f);
		
		scooterMoveSE.Play();
	}
	
	/// <summary>
	/// The starting speed of 0.07 is above the 0.06 threshold in MoveAzzle, so the action scene and
	/// whistle turn on at the next physics step.
	/// </summary>
	void MoveEnable() {
		bMove = true;
		bUIMove = true;
		
		azzleSpeed = 0.07f;
		uiPritevioSpeed = 0.0037f;
		uiSwiperSpeed = 0.0017f;
	}
	
	void ClickDisable() {
		bStart = false;
	}
	
	void MoveDisable() {
		bMove = false;
		bUIMove = false;
		azzleMoveSE.Stop();
	}
	
	void swiperMoveEnable() {
		swiperMove = true;
		StartCoroutine("WaitTime");
	}
	
	void swiper2MoveEnable() {
		swiperMove2 = true;
		StartCoroutine("WaitTime");
	}
	
	void swiperMoveDisable () {
		swiperMove = false;
	}
	
	void MoveUIDisable() {
		bUIMove = false;
	}
	
	void azzleSpeedDown() {
		bSpeedDown = true;
		bTime = false;
		bStart = false;
		SpeedDownSE.Play();
		handEff.SetActive(false);
	}
	
	void azzleSpeedDownDisable() {
		bSpeedDown = false;
	}
	
	void TimeDisable() {
		bTime = false;
	}
	
	void TimeEnable() {
		bTime = true;
	}
}
