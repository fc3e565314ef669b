/*
 * This lets the player choose between two pies. A click on "heart_pie" or "smile_pie" stops the
 * twinkle and scales the pie by scaleValue over scaleTime. It also sends the pie ActionStart,
 * enables gameMgr1 or gameMgr2 respectively, and turns this object off. While bTime is set, each
 * waitTime without a choice shows waitDialog and sends TwinkleStart 4 s later. ClickEnable and
 * TimeEnable are message targets that switch the two checks on.
 */
using UnityEngine;
using System.Collections;

public class touchManager_104c3 : MonoBehaviour {
	Ray ray;
	RaycastHit hit;

	float	limitTime;

	Vector3 originScale;

	public Camera	cam;

	public bool bStart;
	public bool bTime;

	public GameObject	gameMgr1;
	public GameObject	gameMgr2;
	public GameObject	waitDialog;

	public float	scaleValue;
	public float	scaleTime;	// 터치시 반응 시간.

	public float	waitTime;

	public AudioSource	clickSE;

	void Start () {
		limitTime = waitTime;
	}
	
	void Update () {
		if (bStart)
			ClickCheck();

		if (bTime)
			TimeCheck();
	}

	void ClickCheck() {
		if (Input.GetMouseButtonDown(0)) {
			ray = cam.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 100)) {
				if (hit.transform.gameObject.name == "heart_pie") {
					SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
					bTime = false;
					// Saved so that OriginScale, which iTween calls when the scaling completes,
					// can return the pie to its size from before the tap.
					originScale = hit.transform.localScale;	// 스케일값 저장해 둘 것.
					clickSE.Play();
					iTween.ScaleBy (hit.transform.gameObject, iTween.Hash("x", scaleValue, "y", scaleValue, "z", scaleValue, "Time", scaleTime,
					                                                      "oncomplete", "OriginScale", "oncompletetarget", this.gameObject));
					hit.transform.gameObject.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
					gameMgr1.SetActive(true);
					this.gameObject.SetActive(false);
				}

				if (hit.transform.gameObject.name == "smile_pie") {
					SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
					bTime = false;
					originScale = hit.transform.localScale;	// 스케일값 저장해 둘 것.
					clickSE.Play();
					iTween.ScaleBy (hit.transform.gameObject, iTween.Hash("x", scaleValue, "y", scaleValue, "z", scaleValue, "Time", scaleTime,
					                                                      "oncomplete", "OriginScale", "oncompletetarget", this.gameObject));
					hit.transform.gameObject.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
					gameMgr2.SetActive(true);
					this.gameObject.SetActive(false);
				}
			}
		}
	}

	void OriginScale() {
		hit.transform.localScale = originScale;
	}

	void TimeCheck() {
		limitTime -= Time.deltaTime;

		if (limitTime < 0 && bTime) {
			limitTime = waitTime;
			waitDialog.SetActive(true);
			// The countdown restarts at once, so the dialog and twinkle repeat every waitTime
			// until a pie is chosen.
			StartCoroutine("WaitTime");
		}
	}

	IEnumerator WaitTime() {
		yield return new WaitForSeconds (4.0f);
		SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
	}

	void ClickEnable() {
		bStart = true;
	}

	void TimeEnable() {
		bTime = true;
	}
}
