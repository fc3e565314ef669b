/*
 * Runs a drag game: a "Player"-tagged object is grabbed, follows the pointer, and on release
 * either enters a path or tweens back. Release counts as a success only while `bSuccess` is true,
 * which `ScaleToBig` sets and `ScaleToSmall` clears. Success sends the object along
 * `objEnterPath`'s children, and failure returns it to where it was grabbed. `bclick` blocks new
 * grabs until the return tween or the path finishes. After `successNum` successes the object shows
 * `loadScene` and disables itself.
 */
using UnityEngine;

public class dragManager_s111C1 : MonoBehaviour {
	
	public Camera cam;
	/// <summary>
	/// `bStart` enables input handling, `bTime` runs the idle countdown, and `bclick` allows a new
	/// grab.
	/// </summary>
	public bool bStart = false, bTime, bclick = true;
	public int successNum;
	public GameObject speechChar, objEnterPath, successPos, loadScene, waitDialog, waitHandEff;
	public GameObject guideLineEff;
	public GameObject[] successDialog, number;
	public AudioSource clickSE, failSE, scaleSE;
	public float waitTime = 5f;
	
	Ray ray;
	RaycastHit hit;
	bool bDragState, bSuccess;
	float limitTime;
	int successCnt;
	Vector3 curPos, targetScreenPos, targetOffset, hitOriginPos, nestScale, hitOriginScale;
	GameObject hitObj, saveObj;

	// Use this for initialization
	void Start () {
		limitTime = waitTime;
		waitHandEff.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		if (bStart) ClickCheck();
		
		if (bTime) TimeCheck();
	}


	void ClickCheck() {
		if (Input.GetMouseButtonDown (0))		
		{	
			ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 100)) {
				if(hit.transform.gameObject.tag == "Player" && !bDragState && bclick) {
					clickSE.Play();
					bclick = false;
					
					limitTime = waitTime;
					// The idle countdown is reset and paused while dragging.
					bTime = false;
					
					bDragState = true;
					waitHandEff.SetActive(false);
					guideLineEff.SetActive(true);
					
					hitObj = hit.transform.gameObject;
					saveObj = hitObj;
					nestScale = successPos.transform.localScale;
					hitOriginScale = hitObj.transform.localScale;
					hitOriginPos = hitObj.transform.position;
					
					targetScreenPos = cam.WorldToScreenPoint(hitOriginPos);
					// Offset between the object and the pointer at the object's screen depth, so
					// the object does not jump to the cursor.
					targetOffset = hitOriginPos - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
					// Enlarged by 10% while held; the release branch restores the saved scale.
					saveObj.transform.localScale = hitOriginScale * 1.1f;
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0) && bDragState) {
			saveObj.transform.localScale = hitOriginScale;
			guideLineEff.SetActive(false);
			if(bSuccess) {
				SuccessAction();
			} else {
				bclick = true;
				failSE.Play();
				// Returns in 0.1 s, then `ScaleToSmall` restores the nest scale and, through
				// `ClickEnable`, turns input and the countdown back on.
				iTween.MoveTo(saveObj, iTween.Hash("position", hitOriginPos, "time", 0.1f, "easeType", iTween.EaseType.linear, "oncomplete", "ScaleToSmall", "oncompletetarget", gameObject));
			}
			bDragState = false;
		}
		
		// Runs every frame once something has been grabbed, but moves it only while dragging.
		if(hitObj != null) DragMove();
	}
	
	void DragMove() {
		if (bDragState) {
			// Uses a fixed depth of 4.5 from the camera, not the grab depth, with the saved offset
			// added.
			Vector3 screenPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 4.5f);
			curPos = cam.ScreenToWorldPoint(screenPosition) + targetOffset;
			hitObj.transform.position = curPos;
		}
	}
	
	void ScaleToBig() {
		bSuccess = true;
		scaleSE.Play();
		iTween.ScaleTo(successPos, iTween.Hash("scale", nestScale * 1.1f, "time", 0.1f, "easeType", iTween.EaseType.linear));
	}
	
	void ScaleToSmall() {
		bSuccess = false;
		scaleSE.Stop();
		iTween.ScaleTo(successPos, iTween.Hash("scale", nestScale, "time", 0.1f, "easeType", iTween.EaseType.linear, "oncomplete", "ClickEnable", "oncompletetarget", gameObject));
	}
	
	void SuccessAction() {
		bSuccess = false;
		saveObj.collider.enabled = false;
		
		// The path is built from `objEnterPath`'s children, with the first point replaced by the
		// object itself so the path starts where it was dropped. This needs at least one child.
		Transform[] pathTr = new Transform[objEnterPath.transform.childCount];
		for (int i=0; i<pathTr.Length; i++) {
			pathTr[i] = objEnterPath.transform.GetChild(i);
		}
		
		pathTr[0] = saveObj.transform;
		iTween.ScaleTo(successPos, iTween.Hash("scale", nestScale, "time", 0.1f, "easeType", iTween.EaseType.linear, "oncomplete", "ClickEnable", "oncompletetarget", gameObject));
		iTween.MoveTo(saveObj, iTween.Hash("path", pathTr, "speed", 10.0f, "easeType", iTween.EaseType.linear, "oncomplete", "DisableObj", "oncompletetarget", gameObject));
		
		// `successCnt` indexes the dialogs and numbers. For example, the second success shows
		// `number[1]` and hides `number[0]`.
		successDialog[successCnt].SetActive(true);
		number[successCnt].SetActive(true);
		if (successCnt != 0) number[successCnt - 1].SetActive(false);
		successCnt++;
	}
	
	void DisableObj() {
		saveObj.SetActive(false);
		bclick = true;
		
		// After `successNum` successes, input stops, the next scene object is shown and this
		// controller disables itself.
		if(successCnt == successNum) {
			bStart = false;
			loadScene.SetActive(true);
			gameObject.SetActive(false);
		}
	}
	
	void TimeCheck() {
		limitTime -= Time.deltaTime;
		// Example: with `waitTime` 5, the hand hint reappears after every 5 s of idle time. The
		// dialog is shown only when `speechChar` is not already speaking.
		if(bTime && limitTime < 0) {
			limitTime = waitTime;
			waitHandEff.SetActive(true);
			if (!speechChar.audio.isPlaying) waitDialog.SetActive(true);
		}		
	}
	
	void ClickEnable() {
		bStart = true;
		bTime = true;
	}
}
