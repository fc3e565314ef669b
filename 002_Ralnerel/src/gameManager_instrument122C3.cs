using UnityEngine;
using System.Collections;

/// <summary>
/// Instrument scene: the guide mode teaches one instrument with a tap-on and tap-off pair, and free
/// mode then toggles each instrument's volume.
/// </summary>
public class gameManager_instrument122C3 : MonoBehaviour 
{
	private Ray ray;						// 마우스 회도.
	private RaycastHit hit;				// 회도 결과.
	private float limitTime;				// 제한시간.
	private int hitNum;						// 배열 체크 마우스 클릭.
	private int guideCnt;					// 가이드에서 배열 마우스 클릭.
	private Vector3 originScale;			// 원래의 오브젝트 크기.
	private GameObject hitObj;		// 마우스로 선택된 오브젝트.

	// public
	public Camera cam;				// 카메라 컴퍼넌트.
	public bool bStart;				// 게임시작 불리언.
	public float waitTime = 5.0f;	// 대기시간.
	public float delayTime = 2.0f;	// 사운드 지연 시간.
	public float volume = 0.85f;		// 사운드 볼륨.
	public GameObject[] allObj;				// 모든 오브젝트.
	public GameObject[] noteEff;			// 노트 이펙트.
	public GameObject[] guideHand;			// 가이드 손.
	public GameObject[] guideDialog;		// 가이드 대화창.
	public GameObject waitDialog;			// 기다림 대화창.
	public GameObject waitHand;				// 기다림 가이드 손.
	public AudioSource[] instrumentSound;	// 사운드 어레이.
	public AudioSource clickSE;				// 클릭 사운드.

	// private.
	private bool play = true;				// 가이드 진행 불리언.
	/// <summary>
	/// One flag per instrument, so allObj, noteEff and instrumentSound must hold at most three
	/// entries here or plays overflows.
	/// </summary>
	private bool[] plays = {true, true, true};
	private bool guideMode = true;			// 가이드 불리언.

	void Start () 
	{
		// 시간초기화.
		limitTime = waitTime;
	}

	void Update () 
	{
		if (bStart)
		{
			// 클릭체크.
			ClickCheck();

			// 제한시간 설정.
			limitTime -= Time.deltaTime; 
		
			// 만약 제한시간이 넘으면.
			if (limitTime < 0)
			{
				// 제한시간 초기화.
				limitTime = waitTime;
				// The idle prompt differs by mode: a dialog during the guide, a hand afterwards.
				if (guideMode)
				{
					waitDialog.SetActive(true);
				}

			 	if (!guideMode)
				{
					waitHand.SetActive(true);
				}		
			}
		}

	
	}

	// 클릭 체크.
	void ClickCheck()
	{
		ray = cam.ScreenPointToRay(Input.mousePosition);	// 스크린 좌표를 회도로 변경.

		// 마우스 버튼 다운.
		if (Input.GetMouseButtonDown(0)) 
		{
			// 회도.
			if (Physics.Raycast(ray, out hit, 100))
			{
				// 배열 횟수만큼 실행.
				for (int i = 0; i < allObj.Length; i++)
				{
					// 마우스로 클릭한 오브젝트와 배열 인덱스가 같으면.
					if (hit.transform.gameObject == allObj[i])
					{
						limitTime = waitTime;

						hitObj = hit.transform.gameObject;
						originScale = hitObj.transform.localScale;
						
						hitNum = i;
						clickSE.Play();
						// guideHand is indexed by the allObj index, so it needs the same length as
						// allObj.
						if (guideHand != null)
						{
							guideHand[i].SetActive(false);
						}
						waitHand.SetActive(false);
						// 만약 가이드 불리언이 true면 
						if (guideMode)
						{
							// 가이드 사운드 진행.
							StartCoroutine("GuideControllSound");
						}
						else if (!guideMode)
						{
							// 터치 컨트롤 사운드 조절.
							TouchControllSound();
						}
						// During the guide, input is locked after each tap until ClickEnable is
						// sent from outside this class.
						if (guideMode)
						{
							// 빅불변수 끄기.
							bStart = false;
						}
					}
				}
			}
		}
	}
	// 터치 컨틀롤 사운드.
	IEnumerator PlayInstrumentSound()
	{
		// 카운트 배열에 넣기.
		instrumentSound[guideCnt].Play();
		// guideCnt only ever increases here, so each call walks to the next guide step and must
		// not run more often than there are steps.
		noteEff[guideCnt].SetActive(true);
		allObj[guideCnt].SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
		yield return new WaitForSeconds(delayTime);
		allObj[guideCnt].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
		instrumentSound[guideCnt].Stop();
		noteEff[guideCnt].SetActive(false);
		// 가이드 오브젝트 활성화.
		guideDialog[guideCnt].SetActive(true);

		// 카운터 증가.
		guideCnt++;

	}

	// 가이드 사운드.
	IEnumerator GuideControllSound()
	{
		// 크기 변경.
		iTween.ScaleTo(hitObj, iTween.Hash("scale", originScale * 1.05f, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncomplete", "ReturnOriginScale", "oncompletetarget", gameObject));
		// 가이드 플레이 사운드 조절.
		if (play)
		{
			// 가이드 전달 불리언 false로 변경.
			play = false;

			// 마우스로 클릭한 오브젝트와 저장된 오브젝트의 배열 증가에 따른 사운드, 이펙트 실행.
			instrumentSound[hitNum].Play();
			// The first guide tap starts the sound and shows guideDialog[3]; the second stops it,
			// shows guideDialog[4] and unlocks instruments 1 and 2.
			noteEff[hitNum].SetActive(true);

			// 지연시간 설정.
			yield return new WaitForSeconds(delayTime);
			
			// 다음 클릭시 대화창 오브젝트 나오기.
			guideDialog[3].SetActive(true);
		}
		// 가이드 플레이 사운드 출력중일 때.
		else 
		{
			// 가이드 전달 불리언 다시 true.
			play = true;

			// 마우스로 클릭한 오브젝트와 저장된 오브젝트의 배열 증가에 따른 사운드, 이펙트 해제.
			instrumentSound[hitNum].Stop();
			noteEff[hitNum].SetActive(false);
			allObj[hitNum].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
			
			guideDialog[4].SetActive(true);

			allObj[1].collider.enabled = true;
			allObj[2].collider.enabled = true;
			
		}
	}
	
	// 터치 컨트롤 사운드.
	void TouchControllSound()
	{
		// 크기 변경.
		iTween.ScaleTo(hitObj, iTween.Hash("scale", originScale * 1.05f, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncomplete", "ReturnOriginScale", "oncompletetarget", gameObject));
		
		// 사운드 변수 얻은 인덱스 번호로 값 넣기.
		if (plays[hitNum])
		{
			plays[hitNum] = false;

			noteEff[hitNum].SetActive(true);
			// Free mode mutes rather than stops, so every track keeps playing in step after
			// AudioPlay starts them all at volume 0.
			instrumentSound[hitNum].audio.volume = volume;
			allObj[hitNum].SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);

		}
		else if (!plays[hitNum])
		{
			plays[hitNum] = true;

			noteEff[hitNum].SetActive(false);
			instrumentSound[hitNum].audio.volume = 0;
			allObj[hitNum].SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
		}
	}

	// 악기 배열에 따른 사운드 출력.
	void AudioPlay()
	{
		for (int i = 0; i < instrumentSound.Length; i++)
		{
			instrumentSound[i].audio.volume = 0f;
			// 사운드 플레이.
			instrumentSound[i].Play();

		}

	}

	// 오리지널 크기.
	void ReturnOriginScale()
	{
		if (guideMode && !play)
		{
			// In guide mode, while the guide sound plays, the twinkle starts only after the
			// bump-back finishes, chained through GuideTwinkleStart; the tap that stops the sound
			// gets no twinkle.
			iTween.ScaleTo(hitObj, iTween.Hash("scale", originScale, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncomplete", "GuideTwinkleStart", "oncompletetarget", gameObject));
		}
		else
		{
			iTween.ScaleTo(hitObj, iTween.Hash("scale", originScale, "time", 0.1f, "easetype", iTween.EaseType.linear));
		}
	}

	void GuideTwinkleStart()
	{
		allObj[hitNum].SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
	}

	// 가이드 끄기.
	void GuideDisable()
	{
		guideMode = false;
	}

	// 클릭가능.
	void ClickEnable()
	{
		limitTime = waitTime;

		// 만약 가이드 불리언이 false면 손 대기 활성화.
		if (!guideMode)
		{
			waitHand.SetActive(true);
		}

		bStart = true;
	}
}
