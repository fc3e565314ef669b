using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Camera scene: after an intro delay the shoot button pulses, and tapping it triggers the shutter
/// and then the end scene.
/// </summary>
public class ep124_camerController : MonoBehaviour {

	public GameObject shootButton;
	public GameObject eff_aperture;
	public GameObject snopShoootCam;

	public GameObject camera_PritevioSound;
	public GameObject camera_WaitSound;
	public GameObject shootSound;
	public GameObject twinkleSound;
	public GameObject endScene;

	public Camera cam;

	public bool isTouchEnable;

	Ray ray;											// 마우스 회도.
	RaycastHit hit;									// 회도 결과.
	GameObject hitObj;									// 마우스로 선택된 오브젝트.
	GameObject target;							// 저장된 타겟 오브젝트.

	bool gameStartDelay;								// 클릭 불리언 변수.
	bool bSuccess;
	Vector3 originalScale;

	public float waitActionDelay;
	bool bWaitAction;
	bool bWaiting;
	/// <summary>
	/// float.MaxValue keeps the idle check from firing until touch is enabled and checkTime is
	/// reset.
	/// </summary>
	float checkTime = float.MaxValue;

	void SetCheckTimeNow()	{ checkTime = Time.time; }
	void SetCheckTimeMax()	{ checkTime = float.MaxValue; }

	void Start () 
	{
		camera_PritevioSound.SetActive(true);

		// 불리언값 설정.
		gameStartDelay = true;
		
		// Stopping first guarantees only one TimeCheck loop runs, as it is started again on every
		// shot.
		StopCoroutine("TimeCheck");

		// 코루틴 실행.
		StartCoroutine("TimeCheck");
	}

	void ShootButtonScale()
	{
		// The scale is saved before the ping-pong tween so the stop can snap back to it.
		originalScale = shootButton.transform.localScale;

		iTween.ScaleBy(shootButton, iTween.Hash("x", 1.05, "y", 1.05, "z", 1.05, "Time", .4f,
                                                   "LoopType", "PingPong"));
		twinkleSound.SetActive(true);
	}

	void ShootButtonScaleStop()
	{
		iTween.Stop(shootButton);
		shootButton.transform.localScale = originalScale;
		twinkleSound.SetActive(false);
	}

	void Update () 
	{
		if (isTouchEnable){
			// After waitActionDelay idle seconds with touch on, the wait prompt plays; checkTime
			// then resets so it repeats once per delay.
			if (Time.time > checkTime + waitActionDelay)
			{
				bWaitAction = true;
				SetCheckTimeNow();
				
				StopCoroutine("TimeCheck2");
				StartCoroutine("TimeCheck2");
			}
		}else
			SetCheckTimeNow();
		// 마우스 버튼 클릭.
		if (Input.GetMouseButtonDown(0) && isTouchEnable) 
		{
			// 회도.
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 100)) 
			{
				// 회도된 오브젝틀르 hitObj에 저장.
				hitObj = hit.transform.gameObject;
				
				Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);

				// 만약 hitObj의 이름이 촬영 버튼의 이름과 같으면.
				if (hitObj.name == shootButton.name)
				{
					SuccessButtonCamera();
				}
			}
		}		
	}

	void SuccessButtonCamera()
	{
		ShootButtonScaleStop();
		snopShoootCam.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

		bSuccess = true;

		StopCoroutine("TimeCheck");
		
		// 코루틴 실행.
		StartCoroutine("TimeCheck");
	}

	void WaitAction()
	{
		camera_WaitSound.SetActive(true);
	}
	// 정해진 타이밍마다 본 코루틴 실행.
	IEnumerator TimeCheck()
	{
		
		while (true)
		{
			// 불리언 값이 true라면.
			if (gameStartDelay)
			{
				// 불리언 값 false로 넘겨주기.
				gameStartDelay = false;
				// 딜레이.
				yield return new WaitForSeconds(6.3f);

				// The button starts pulsing 6.3 seconds after the scene starts, and taps are
				// accepted only from then on.
				ShootButtonScale();

				isTouchEnable = true;
			}
			// 만약 bSuccess 값이 true면.
			else if (bSuccess)
			{
				// 불리언 값 false로 넘겨주기.
				bSuccess = false;

				// 대기 시간.
				yield return new WaitForSeconds(0.5f);

				// eff_aperture 실행.
				eff_aperture.SetActive(true);
				// shutter 실행.
				shootSound.SetActive(true);

				// 대기시간.
				yield return new WaitForSeconds(0.8f);

				endScene.SetActive(true);

				// Touch is turned off only 1.3 seconds after the tap, so taps in that window can
				// start another shot.
				isTouchEnable = false;
			}
			
			yield return null;
		}
	}

	// 정해진 타이밍마다 본 코루틴 실행.
	IEnumerator TimeCheck2()
	{
		
		while (true)
		{
			// 불리언 값이 true라면.
			if (bWaitAction)
			{
				// 불리언 값 false로 넘겨주기.
				bWaitAction = false;
				WaitAction();
				SetCheckTimeNow();
			}
			
			yield return null;
		}
	}

}
