/*
 * Fades a set of tooth overlays while a toothbrush is dragged over them. A press on a
 * "Player"-tagged collider starts a drag, and the brush follows the mouse ray's hit point. While
 * dragging inside a trigger, each overlay's alpha drops. The scene completes once all three zones
 * have been entered and an overlay has reached alphaValue. Between drags, an idle countdown shows
 * a hand hint.
 */
using UnityEngine;

public class dragManager_134C2 : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	private float limitTime;
	public Camera cam;
	public bool bStart;
	public bool bTime;
	private bool bDragState;
	private bool bTrigger;
	/// <summary>
	/// Zone flags set by TriggerEnter1–3. Nothing here clears them, so zones entered on earlier
	/// drags still count.
	/// </summary>
	private bool[] bChecks = new bool[3];
	public float alphaValue;
	private Vector3 curPos;
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	private Vector3 hitOriginPos;
		
	public GameObject toothbrush;
	public GameObject[] yellowTooth;
	private GameObject hitObj;
	private Vector3 curScreenPos;
	public GameObject completeScene;
	public GameObject bubbleEff;
	public GameObject waitHandEff;
	public AudioSource clickSE;
	public float waitTime = 5.0f;
	public float speed = 1.0f;
	
	void Start () {
		limitTime = waitTime;
	}
	
	void Update () {
		if(bStart) {
			ClickCheck();
		}
		
		if(bTime) {
			TimeCheck();
		}
		
		if(bDragState && bTrigger) {
			AlphaAction();
		}
	}
	
	private void ClickCheck() {
		if(Input.GetMouseButtonDown(0)) {		
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100f) && hit.transform.gameObject.tag == "Player" &&
					!bDragState) {
				clickSE.Play();
				limitTime = waitTime;
				bTime = false;
				bDragState = true;
				waitHandEff.SetActive(false);
				bubbleEff.SetActive(true);
				hitObj = hit.transform.gameObject;
				hitOriginPos = hitObj.transform.position;
				
				targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);

				targetOffset = hitOriginPos - 
					cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
			}
		}	
			
		if(Input.GetMouseButtonUp(0) && bDragState) {
			bDragState = false;
			bTime = true;
			bubbleEff.SetActive(false);
		}	
		if(hitObj != null) {
			DragMove();
		}
	}
	
	private void DragMove() {
		if(bDragState) {
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100f)) {
				curScreenPos = new Vector3(hit.point.x, hit.point.y, 3.170125f);
				toothbrush.transform.position = curScreenPos;
			}
		}
	}
	
	/// <summary>
	/// Each frame subtracts deltaTime*speed from the alpha of every overlay still above alphaValue.
	/// For example, alpha 1 with alphaValue 0.2 and speed 1 needs about 0.8 s of contact. The
	/// completion branch runs for any overlay already at or below the threshold once all three
	/// flags are set, so it can fire before the other overlays finish fading.
	/// </summary>
	private void AlphaAction() {
		for(int i=0; i<yellowTooth.Length; i++) {
			float alpha = yellowTooth[i].renderer.material.color.a;
			
			if(alpha > alphaValue) {
				yellowTooth[i].renderer.material.color -= new Color(0, 0, 0, Time.deltaTime * speed);
			}
			else if(alpha <= alphaValue && bChecks[0] && bChecks[1] && bChecks[2]) {
				toothbrush.SetActive(false);
				bubbleEff.SetActive(false);
				completeScene.SetActive(true);
			}
		}	
	}
	
	private void TriggerEnter1() {
		bTrigger = true;
		bChecks[0] = true;
	}
	
	private void TriggerEnter2() {
		bTrigger = true;
		bChecks[1] = true;
	}
	
	private void TriggerEnter3() {
		bTrigger = true;
		bChecks[2] = true;
	}
	
	/// <summary>
	/// Leaving a trigger pauses fading but keeps the zone flags.
	/// </summary>
	private void TriggerExit() {
		bTrigger = false;
	}
	
	private void TimeCheck() {
		limitTime -= Time.deltaTime;
		
		if(bTime && limitTime < 0) {
			limitTime = waitTime;
			waitHandEff.SetActive(true);
		}
	}
	
	private void ClickEnable() {
		bStart = true;
		bTime = true;
	}
}
