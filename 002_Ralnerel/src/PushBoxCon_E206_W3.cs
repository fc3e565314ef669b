/*
 * Moves a box along an LcPath on its own while a drag gesture speeds it up. Each frame,
 * pathOfPercent advances by movePathPercentPerSecond, times three while a boost is running, and
 * the box is placed on the path facing ahead. Touching the box disables touch and starts a drag.
 * On release, a drag in the direction the box faces along x, longer than minDragDistance, shows a
 * success effect and restarts the 3 s boost. Either way, release re-enables touch. The hint effect
 * follows the sign of the box's forward x.
 */
using UnityEngine;
using System.Collections;

public class PushBoxCon_E206_W3 : SHGameBase {
	public GameObject box;
	public GameObject gingerBreadDefaultLoopActionScene;
	public GameObject gingerBreadSuccessLoopActionScene;
	public GameObject leftDragInduceEff;
	public GameObject rightDragInduceEff;
	public LcPath boxPath;
	/// <summary>
	/// The box's position along the path, from 0 at the start to 1 at the end. Movement stops once
	/// it reaches 1.
	/// </summary>
	public float pathOfPercent;
	public Camera camUI;
	public float movePathPercentPerSecond = 0.01f;
	public float minDragDistance = 0.1f;
	protected bool isMoveFaster;
	private GameObject leftDragInduceEffClone;
	private GameObject rightDragInduceEffClone;
	private GameObject successEffClone;
	private Vector3 touchHitPos;
	private Vector3 releaseHitPos;

	void Start() {
		gingerBreadDefaultLoopActionScene.SetActive(true);
		SetIsTouchEnable();
	}

	void Update() {
		// 터치시...
		if(isTouchEnable && GetTouch(gameCam, out ray)) {
			if(Physics.Raycast(ray, out hit)) {
				// hit된 오브젝트 등록...
				hitObj = hit.transform.gameObject;
				// 상자인 경우...
				if(hitObj == box) {
					// 마우스 클릭 시, 유도 이펙트 끔...
					OffInduceEff();
					// 클릭불능...
					SetIsTouchDisable();
					// 드래그 상태 온...
					isDrag = true;
					// 터치된 위치 저장...
					touchHitPos = hit.point;
				}
			}
		}
		// 드래그 중 터치 떼면...
		else if(isDrag && GetTouchRelease(gameCam, out ray)) {
			// 릴리즈 맞은 곳 보관...
			releaseHitPos = gameCam.ScreenToWorldPoint(new Vector3(
					screenPoint.x, screenPoint.y, gameCam.WorldToScreenPoint(touchHitPos).z));
			// 일정 이상 당겼으면...
			if((releaseHitPos.x - touchHitPos.x) * box.transform.forward.x > 0.0f
					&& Mathf.Abs(releaseHitPos.x - touchHitPos.x) > minDragDistance) {
				// 성공 이펙트...
				successEffClone = Instantiate(
						successEff, camUI.ScreenToWorldPoint(new Vector3(
								screenPoint.x, screenPoint.y, camUI.WorldToScreenPoint(successEff.transform.position).z)),
						successEff.transform.rotation
						) as GameObject;
				successEffClone.SetActive(true);
				// 잠시 신나니까 빨리 가고...
				StopCoroutine("MoveFasterShortTime");
				// Stopping the coroutine first restarts the 3 s window. For example, successes at
				// 0 s and 2 s keep the boost running until 5 s.
				StartCoroutine("MoveFasterShortTime");
			}
			// 클릭 가능...
			SetIsTouchEnable();
			// 드래그 상태 오프...
			isDrag = false;
			// 체크 오브젝트 초기...
			hitObj = null;
		}
		// 1이 될 때까지 패쓰로 밀어야 하니까...
		if(pathOfPercent < 1.0f) {
			if(isMoveFaster) {
				// 빠르게...
				iTween.PutOnPath(box, boxPath.forms, pathOfPercent);
				// With 0.01 per second, the boost moves 0.03 per second, so the full path takes
				// about 33 s instead of 100 s.
				pathOfPercent += movePathPercentPerSecond * Time.deltaTime * 3.0f;
				// The box looks at the point it is about to reach. That sets forward.x, which
				// decides both the required drag direction and the hint shown.
				box.transform.LookAt(iTween.PointOnPath(boxPath.forms, pathOfPercent));
			}
			else {
				// 디폴트로...
				iTween.PutOnPath(box, boxPath.forms, pathOfPercent);
				pathOfPercent += movePathPercentPerSecond * Time.deltaTime * 1.0f;
				box.transform.LookAt(iTween.PointOnPath(boxPath.forms, pathOfPercent));
			}
		}
		// 드래그 중 말고는 이펙트 켬...
		if(!isDrag) {
			// This is called on every frame without a drag. It only instantiates when the matching
			// clone is missing.
			OnInduceEff();
		}
	}

	IEnumerator MoveFasterShortTime() {
		// 빨리 가고...
		isMoveFaster = true;
		// 진저브래드 서버...
		gingerBreadSuccessLoopActionScene.SetActive(true);
		yield return new WaitForSeconds(3.0f);
		// 원상복귀...
		isMoveFaster = false;
		// 진저브래드 서버...
		gingerBreadDefaultLoopActionScene.SetActive(true);
	}

	/// <summary>
	/// The hint is switched when the sign of the box's forward x changes. There is at most one
	/// clone of each side's hint at a time.
	/// </summary>
	void OnInduceEff() {
		// 우측방향...
		if(box.transform.forward.x >= 0.0f) {
			if(leftDragInduceEffClone != null) {
				Destroy(leftDragInduceEffClone);
			}
			if(rightDragInduceEffClone == null) {
				rightDragInduceEffClone = Instantiate(rightDragInduceEff) as GameObject;
				rightDragInduceEffClone.SetActive(true);
			}
		}
		// 좌측방향...
		else {
			if(rightDragInduceEffClone != null) {
				Destroy(rightDragInduceEffClone);
			}
			if(leftDragInduceEffClone == null) {
				leftDragInduceEffClone = Instantiate(leftDragInduceEff) as GameObject;
				leftDragInduceEffClone.SetActive(true);
			}
		}
	}

	void OnDisable() {
		OffInduceEff();
	}

	void OffInduceEff() {
		if(leftDragInduceEffClone != null) {
			Destroy(leftDragInduceEffClone);
		}
		if(rightDragInduceEffClone != null) {
			Destroy(rightDragInduceEffClone);
		}
	}
}
