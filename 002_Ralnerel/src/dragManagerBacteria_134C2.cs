/*
 * Runs a brushing minigame in which a toothbrush is dragged over pairs of bacteria until all of
 * them are gone. A press on a "Player"-tagged collider starts a drag, and while dragging the brush
 * follows the point the mouse ray hits. When the brush is inside a trigger zone whose flag is set,
 * that zone's countdown first shrinks its pair of bacteria and then hides them. Drag and zone
 * state (bDragState, bTrigger, bChecks) is set by the click and trigger methods and cleared on
 * release or exit. When all eight bacteria are inactive, input stops and completeScene is shown.
 * Between drags, an idle countdown shows a hand hint.
 */
using UnityEngine;

public class dragManagerBacteria_134C2 : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// One countdown per brushing zone: indices 0–3 serve the zones flagged in bChecks 0, 2, 3 and
	/// 5. Each starts at time and is not reset when the brush leaves a zone, so contact time adds
	/// up across visits.
	/// </summary>
	private float[] limitTimes = new float[4];
	private float limitTime;
	public Camera cam;
	public bool bStart;
	public bool bTime;
	private bool bDragState;
	private bool bTrigger;
	/// <summary>
	/// bOneStepSuccess[k] records that zone k's pair has already shrunk, so the next expiry hides
	/// the pair instead. bChecks holds zone flags set by the TriggerEnter methods.
	/// </summary>
	private bool[] bOneStepSuccess = new bool[6];
	private bool[] bChecks = new bool[6];
	private Vector3 curPos;
	private Vector3 targetScreenPos;
	private Vector3 targetOffset;
	private Vector3 hitOriginPos;
	
	public GameObject toothbrush;
	private GameObject hitObj;
	public GameObject[] bacteria;
	private Vector3 curScreenPos;
	public GameObject completeScene;
	public GameObject bubbleEff;
	public GameObject waitHandEff;
	public AudioSource clickSE;
	public AudioSource sizeDownSE;
	public AudioSource disappearSE;
	public float waitTime = 5.0f;
	public float time = 3.0f;
	
	void Start () {
		limitTime = waitTime;
		
		for(int i=0; i<limitTimes.Length; i++) {
			limitTimes[i] = time;
		}
	}
	
	void Update () {
		if(bStart) {
			ClickCheck();
		}
		
		if(bTime) {
			TimeCheck();
		}
		
		// A zone's timer ticks only while dragging, inside a trigger, and with that zone's flag
		// set.
		if(bDragState && bTrigger && bChecks[0]) {
			ClickTimeCheck1();
		}
		if(bDragState && bTrigger && bChecks[2]) {
			ClickTimeCheck2();
		}
		if(bDragState && bTrigger && bChecks[3]) {
			ClickTimeCheck3();
		}
		if(bDragState && bTrigger && bChecks[5]) {
			ClickTimeCheck4();
		}
	}
	
	private void ClickCheck() {
		if(Input.GetMouseButtonDown(0)) {		
			ray = cam.ScreenPointToRay(Input.mousePosition);
			// A drag starts only on a fresh press over a "Player"-tagged collider within 100
			// units, and not while a drag is active. The brush's first child collider is enabled
			// here and disabled on release, so it is live only while dragging.
			if(Physics.Raycast(ray, out hit, 100f) && hit.transform.gameObject.tag == "Player" &&
					!bDragState) {
				clickSE.Play();
				limitTime = waitTime;
				toothbrush.transform.GetChild(0).gameObject.collider.enabled = true;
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
			
		// Release clears every zone flag, so a zone must be re-entered to resume its countdown.
		if(Input.GetMouseButtonUp(0) && bDragState) {
			toothbrush.transform.GetChild(0).gameObject.collider.enabled = false;
			bDragState = false;
			bTime = true;
			bubbleEff.SetActive(false);
			for(int i=0; i<bChecks.Length; i++) {
				bChecks[i] = false;
			}
		}	
		// hitObj stays set after the first grab, so DragMove runs every frame from then on and
		// does nothing unless dragging.
		if(hitObj != null) {
			DragMove();
		}
	}
	
	private void DragMove() {
		if(bDragState) {	
			ray = cam.ScreenPointToRay(Input.mousePosition);
			// The brush takes the x and y of whatever collider the mouse ray hits, with a fixed z.
			// If the ray hits nothing, the brush stays where it was.
			if(Physics.Raycast(ray, out hit, 100f)) {
				curScreenPos = new Vector3(hit.point.x, hit.point.y, 3.170125f);
				toothbrush.transform.position = curScreenPos;
			}
			
			// This check needs at least eight bacteria entries and runs on every drag frame.
			// ClickDisable stops further click handling and the idle countdown.
			if(!bacteria[0].activeInHierarchy && !bacteria[1].activeInHierarchy
					&& !bacteria[2].activeInHierarchy && !bacteria[3].activeInHierarchy 
					&& !bacteria[4].activeInHierarchy && !bacteria[5].activeInHierarchy
					&& !bacteria[6].activeInHierarchy && !bacteria[7].activeInHierarchy) {
				ClickDisable();
				bubbleEff.SetActive(false);
				completeScene.SetActive(true);
				toothbrush.SetActive(false);
			}
		}
	}
	
	private void TriggerEnter1() {
		bTrigger = true;
		
		bChecks[0] = true;
		
		// Marks zone 0 active and turns the brush to a set orientation over 0.1 s. TriggerEnter3,
		// 4 and 6 do the same for flags 2, 3 and 5.
		iTween.RotateTo(toothbrush, iTween.Hash("rotation", new Vector3(0f, 0f, 0f)
														, "time", 0.1f));
	}
	
	private void TriggerEnter3() {
		bTrigger = true;
		
		bChecks[2] = true;
		
		iTween.RotateTo(toothbrush, iTween.Hash("rotation", new Vector3(299.1853f, 342.6236f, 195.4969f)
														, "time", 0.1f));
	}
	
	private void TriggerEnter4() {
		bTrigger = true;
		
		bChecks[3] = true;
		
		iTween.RotateTo(toothbrush, iTween.Hash("rotation", new Vector3(332.7257f, 315.7301f, 116.2135f)
														, "time", 0.1f));
	}
	
	private void TriggerEnter6() {
		bTrigger = true;
		
		bChecks[5] = true;
		
		iTween.RotateTo(toothbrush, iTween.Hash("rotation", new Vector3(358.151f, 86.43964f, 62.59013f)
														, "time", 0.1f));
	}
	
	/// <summary>
	/// Leaving a zone clears all flags, not just the one for the zone left.
	/// </summary>
	private void TriggerExit() {
		bTrigger = false;
		
		for(int i=0; i<bChecks.Length; i++) {
			bChecks[i] = false;
		}
	}
	
	private void TimeCheck() {
		// limitTime falls only while bTime is true, which is between drags. For example, with
		// waitTime 5 the hand hint appears 5 s after release, and the countdown then restarts.
		limitTime -= Time.deltaTime;
		
		if(bTime && limitTime < 0) {
			limitTime = waitTime;
			waitHandEff.SetActive(true);
		}
	}
	
	private void ClickTimeCheck1() {
		limitTimes[0] -= Time.deltaTime;
		
		// Two-step removal with time 3: after 3 s of accumulated contact the pair shrinks to scale
		// 0.05 and the timer resets to 3. After another 3 s the pair is deactivated and the flag
		// is cleared, which stops further calls until the zone is re-entered.
		if(!bOneStepSuccess[0] && bDragState && limitTimes[0] < 0 && bChecks[0]) {
			sizeDownSE.Play();
			bacteria[0].transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
			bacteria[6].transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
			limitTimes[0] = time;
			bOneStepSuccess[0] = true;
		}
		else if(bOneStepSuccess[0] && bDragState && limitTimes[0] < 0 && bChecks[0]) {
			bChecks[0] = false;
			disappearSE.Play();
			bacteria[0].SetActive(false);
			bacteria[6].SetActive(false);
		}
	}
	
	private void ClickTimeCheck2() {
		limitTimes[1] -= Time.deltaTime;
		
		if(!bOneStepSuccess[1] && bDragState && limitTimes[1] < 0 && bChecks[2]) {
			sizeDownSE.Play();
			bacteria[7].transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
			bacteria[1].transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
			limitTimes[1] = time;
			bOneStepSuccess[1] = true;
		}
		else if(bOneStepSuccess[1] && bDragState && limitTimes[1] < 0 && bChecks[2]) {
			bChecks[2] = false;
			disappearSE.Play();
			bacteria[7].SetActive(false);
			bacteria[1].SetActive(false);
		}
	}
	
	private void ClickTimeCheck3() {
		limitTimes[2] -= Time.deltaTime;
		
		if(!bOneStepSuccess[2] && bDragState && limitTimes[2] < 0 && bChecks[3]) {
			sizeDownSE.Play();
			bacteria[4].transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
			bacteria[2].transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
			limitTimes[2] = time;
			bOneStepSuccess[2] = true;
		}
		else if(bOneStepSuccess[2] && bDragState && limitTimes[2] < 0 && bChecks[3]) {
			bChecks[3] = false;
			disappearSE.Play();
			bacteria[4].SetActive(false);
			bacteria[2].SetActive(false);
		}
	}
	
	private void ClickTimeCheck4() {
		limitTimes[3] -= Time.deltaTime;
		
		if(!bOneStepSuccess[3] && bDragState && limitTimes[3] < 0 && bChecks[5]) {
			sizeDownSE.Play();
			bacteria[3].transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
			bacteria[5].transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
			limitTimes[3] = time;
			bOneStepSuccess[3] = true;
		}
		else if(bOneStepSuccess[3] && bDragState && limitTimes[3] < 0 && bChecks[5]) {
			bChecks[5] = false;
			disappearSE.Play();
			bacteria[3].SetActive(false);
			bacteria[5].SetActive(false);
		}
	}
	
	/// <summary>
	/// Turns on click handling and the idle countdown; ClickDisable turns both off.
	/// </summary>
	private void ClickEnable() {
		bStart = true;
		bTime = true;
	}
	
	private void ClickDisable() {
		bStart = false;
		bTime = false;
	}
}
