using UnityEngine;
using System.Collections;

/// <summary>
/// The rock stays put and the background moves along the path, so the rock only spins to suggest
/// rolling.
/// </summary>
public class PushRockCon_E206_W3 : SHGameBase {
	public GameObject rock;
	public GameObject bg;
	public GameObject gingerBreadDefaultLoopActionScene;
	public GameObject gingerBreadSuccessLoopActionScene;
	public LcPath bgPath;
	public float pathOfPercent;
	public Camera camUI;
	public float movePathPercentPerSecond = 0.01f;
	public float minDragDistance = 0.1f;
	protected bool isMoveFaster;
	private GameObject successEffClone;
	private Vector3 touchHitPos;
	private Vector3 releaseHitPos;

	void Start() {
		gingerBreadDefaultLoopActionScene.SetActive(true);
		OnInduceEff();
		SetIsTouchEnable();
	}

	void Update() {
		// 터치시...
		if(isTouchEnable && GetTouch(gameCam, out ray)) {
			if(Physics.Raycast(ray, out hit)) {
				// hit된 오브젝트 등록...
				hitObj = hit.transform.gameObject;
				// 상자인 경우...
				if(hitObj == rock) {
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
			if(releaseHitPos.x - touchHitPos.x > 0.0f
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
				StartCoroutine("MoveFasterShortTime");
			}
			// 유도 이펙트 켬...
			OnInduceEff();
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
				iTween.PutOnPath(bg, bgPath.forms, pathOfPercent);
				pathOfPercent += movePathPercentPerSecond * Time.deltaTime * 3.0f;
				// 0.375 turns per second when boosted and 0.125 by default, three times faster to
				// match the path speed.
				rock.transform.Rotate(Vector3.right * 360.0f * Time.deltaTime * 0.375f);
			}
			else {
				// 디폴트로...
				iTween.PutOnPath(bg, bgPath.forms, pathOfPercent);
				pathOfPercent += movePathPercentPerSecond * Time.deltaTime * 1.0f;
				rock.transform.Rotate(Vector3.right * 360.0f * Time.deltaTime * 0.125f);
			}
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

	void OnDisable() {
		OffInduceEff();
	}
}
