using UnityEngine;

/// <summary>
/// Pulling one of the ribbons downward far enough plays that ribbon's gingerbread dance and springs
/// the ribbon back.
/// </summary>
public class PullRibbonCon_E206_W3 : SHGameBase {
	public GameObject[] ribbons;
	public GameObject[] gingerBread01_ActionScenes;
	public GameObject[] gingerBread02_ActionScenes;
	public GameObject[] gingerBread03_ActionScenes;
	public GameObject[] successEffs;
	public Transform[] ribbonDownPositions;
	public Transform[] ribbonUpPositions;
	public AudioSource pullRibbonSound;
	public Camera camUI;
	public float ribbonMoveSpeed = 0.5f;
	public float minDragDistance = 0.3f;
	private int index;
	private GameObject successEffClone;
	private GameObject dragSuccessEff;
	private Vector3 touchHitPos;
	private Vector3 releaseHitPos;

	void Start() {
		SetIsTouchEnable();
		OnInduceEff();
	}

	void Update() {
		// 터치시...
		if(isTouchEnable && GetTouch(gameCam, out ray)) {
			if(Physics.Raycast(ray, out hit)) {
				// hit된 오브젝트 등록...
				hitObj = hit.transform.gameObject;
				// 리본 중 하나인 경우...
				for(index = 0; index < ribbons.Length; ++index) {
					// The loop leaves index on the hit ribbon. The release branch relies on it to
					// pick the effect, the path and the dance.
					if(hitObj == ribbons[index]) {
						// 마우스 클릭 시, 유도 이펙트 끔...
						OffInduceEff();
						// 맞은 위치 보관...
						touchHitPos = hit.point;
						// 드래그 상태 온...
						isDrag = true;
						break;
					}
				}
			}
		}
		// 드래그 중 터치 떼면...
		else if(isDrag && GetTouchRelease(gameCam, out ray)) {
			// 릴리즈 맞은 곳 보관...
			releaseHitPos = gameCam.ScreenToWorldPoint(new Vector3(
					screenPoint.x, screenPoint.y, gameCam.WorldToScreenPoint(touchHitPos).z));
			// 일정 이상 당겼으면...
			if(touchHitPos.y - releaseHitPos.y > minDragDistance) {
				// 성공 이펙트...
				successEffClone = Instantiate(
						successEffs[index], successEffs[index].transform.position,
						successEffs[index].transform.rotation
						) as GameObject;
				// The index-specific effect plays in the world; a second shared effect is placed
				// under the finger on the UI camera.
				successEffClone.SetActive(true);
				// 드래그 성공 이펙트...
				dragSuccessEff = Instantiate(
						successEff, camUI.ScreenToWorldPoint(new Vector3(
								screenPoint.x, screenPoint.y, camUI.WorldToScreenPoint(successEff.transform.position).z)),
						successEff.transform.rotation
						) as GameObject;
				dragSuccessEff.SetActive(true);
				// 리본 내리기...
				MoveDownRibbon();
				// 유도 이펙트 켬...
				OnInduceEff();
			}
			// 드래그 상태 오프...
			isDrag = false;
			// 체크 오브젝트 초기...
			hitObj = null;
		}
	}

	void OnDisable() {
		OffInduceEff();
	}

	/// <summary>
	/// Two moves are queued. The up move is delayed by the time the down move takes, which is
	/// distance / speed (e.g. 0.5 / 0.5 = 1 s), so the ribbon returns only after reaching the
	/// bottom.
	/// </summary>
	void MoveDownRibbon() {
		// 리본 끄는 사운드...
		pullRibbonSound.Play();
		// 선행 리본 이동 동작 중지...
		iTween.Stop(ribbons[index]);
		// 정해진 경로를 따라 이동하도록...
		iTween.MoveTo(ribbons[index], iTween.Hash(
				"position", ribbonDownPositions[index], "delay", 0.0f, "speed", ribbonMoveSpeed,
				"easetype", iTween.EaseType.easeInOutCubic));
		// 진저브래드 서버 동작 표출...
		PlayGingerBreadDance(index);
		// 정해진 경로를 따라 이동하도록...
		iTween.MoveTo(ribbons[index], iTween.Hash(
				"position", ribbonUpPositions[index],
				"delay", Vector3.Distance(ribbons[index].transform.position, ribbonDownPositions[index].position) / ribbonMoveSpeed,
				"speed", ribbonMoveSpeed,
				"easetype", iTween.EaseType.easeInOutCubic));
	}

	/// <summary>
	/// Index 0 to 2 maps to the three gingerbread scene sets; any other index plays nothing.
	/// </summary>
	void PlayGingerBreadDance(int i) {
		switch(i) {
		case 0:
			gingerBread01_ActionScenes[Random.Range(0, gingerBread01_ActionScenes.Length)].SetActive(true);
			break;
		case 1:
			gingerBread02_ActionScenes[Random.Range(0, gingerBread02_ActionScenes.Length)].SetActive(true);
			break;
		case 2:
			gingerBread03_ActionScenes[Random.Range(0, gingerBread03_ActionScenes.Length)].SetActive(true);
			break;
		default:
			break;
		}
	}
}
