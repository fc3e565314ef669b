/*
 * Runs a tap round with two outcomes. While bStart is set, a left-click is raycast from cam and
 * checked by object name. A blue-road hit ends the round with a success sound, an effect and
 * ActionStart on successAction. A red-road hit only pauses clicking and sends ActionStart to
 * failAction. Other objects steer the round by message through ClickEnable, ClickDisable and
 * TimeEnable.
 */
using UnityEngine;

public class gameManager_104c2 : MonoBehaviour {
	
	public Camera cam;
	private Ray ray;
	private RaycastHit hit;
	public float waitTime;
	private float limitTime;
	public bool bStart;
	public bool bTime;
	public GameObject swiper;
	public GameObject swiperStartPos;
	public GameObject azzle;
	public GameObject azzleStartPos;
	public GameObject touchMgr;
	public GameObject UIdora;
	public GameObject UIswiper;
	public GameObject UIdoraPos;
	public GameObject UIswiperPos;
	public GameObject waitDialog;
	public GameObject successAction;
	public GameObject failAction;
	public GameObject successGuideEff;
	public GameObject guideEff;
	public GameObject touchEff;
	public AudioSource successSE;
	public AudioSource failSE;
	
	private GameObject clone;
	private Vector3 pos;
	
	/// <summary>
	/// Enabling turns clicking back on and restarts the idle countdown, but leaves bTime as it is,
	/// so the countdown only runs after TimeEnable arrives.
	/// </summary>
	void OnEnable () {
		bStart = true;
		limitTime = waitTime;
		swiper.SetActive(true);
		pos = touchEff.transform.position;
	}
	
	void Update () {
		if(bStart) {
			ClickCheck();	
		}
		
		if(bTime) {
			TimeCheck();
		}
	}
	
	void ClickCheck() {
		if(Input.GetMouseButtonDown(0)) {
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100)) {
				if(hit.transform.gameObject.name == "Eff_blue_road") {
					// Clearing both flags stops reading taps and stops the idle countdown until
					// ClickEnable or TimeEnable is received.
					bTime = false;
					bStart = false;
					hit.transform.gameObject.SetActive(false);
					// 3D 길잡이 효과 종료 
					successGuideEff.SendMessage("StopEffect", SendMessageOptions.DontRequireReceiver);
					successSE.Play();
					
					azzle.transform.position = azzleStartPos.transform.position;
					swiper.transform.position = swiperStartPos.transform.position;
					
					clone = Instantiate(touchEff, pos, Quaternion.identity) as GameObject;
					clone.transform.position = hit.transform.position;
					clone.transform.position += new Vector3(0, 0, -1);

					if(clone != null) {
						clone.SetActive(true);
					}
					Destroy(clone, 1f);
					
					successAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);	
				}
				
				else if(hit.transform.gameObject.name == "Eff_red_road") {
					bStart = false;
					// A wrong choice keeps bTime set, so the wait dialog can still appear later
					// unless clicking is turned back on first.
					limitTime = waitTime;
					hit.transform.gameObject.SetActive(false);
					if(guideEff != null) {
						guideEff.SetActive(false);	
					}
					failSE.Play();
					
					failAction.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
				}
			}
		}	
	}
	
	void TradePritevioSwiper() {
		touchMgr.SendMessage("MoveUIDisable", SendMessageOptions.DontRequireReceiver);
		UIdora.transform.position = UIswiperPos.transform.position;
		UIswiper.transform.position = UIdoraPos.transform.position;
	}
	
	void TimeCheck() {
		limitTime -= Time.deltaTime;
		
		if(limitTime < 0) {
			// The countdown restarts instead of stopping, so while bTime stays set the dialog is
			// reactivated every waitTime seconds.
			limitTime = waitTime;
			waitDialog.SetActive(true);
		}
	}
	
	void ClickDisable() {
		bStart = false;
	}
	
	void ClickEnable() {
		bStart = true;
	}
	
	void TimeEnable() {
		bTime = true;
	}
}
