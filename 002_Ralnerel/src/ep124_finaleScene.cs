/*
 * Runs a timed photo sequence. On start it reads a stored selection from PlayerPrefs and shows the
 * matching picture. It then shows two dialogs and pulses the shoot button, and only then enables
 * touch. A tap whose raycast hits an object with the shoot button's name stops the pulse and sets
 * bSuccess. The restarted TimeCheck coroutine then plays the aperture effect, hides the monitor
 * quad and picture, and 1.5 s later shows the matching end scene. Update and TimeCheck share the
 * flags, and the coroutine loop consumes gameStartDelay and bSuccess once each. While touch is
 * enabled, TimeCheck2 is started every waitActionDelay seconds to switch on the wait sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ep124_finaleScene : MonoBehaviour {
	public GameObject snapShotWebCam;
	public GameObject shootSound;
	public GameObject twinkleSound;
	public GameObject eff_aperture;
	
	public GameObject shootButton;
	public GameObject monitoQuad;

	public GameObject[] pictureArrary;

	public GameObject pritevioGameSound;

	public GameObject cameraTargetUI;

	public GameObject waitSound;



	public GameObject[] endScene;

	public GameObject dialog01;
	public GameObject dialog02;

	public Camera cam;

	public bool isTouchEnable;
	
	Ray ray;											// 마우스 회도.
	RaycastHit hit;									// 회도 결과.
	GameObject hitObj;									// 마우스로 선택된 오브젝트.
	GameObject target;							// 저장된 타겟 오브젝트.
	
	bool gameStartDelay;								// 클릭 불리언 변수.
	bool bSuccess;
	Vector3 originalScale;

	int ep124_SelectNum;
	
	public GameObject backQuads;

	public float waitActionDelay;
	bool bWaitAction;
	bool bWaiting;
	float checkTime = float.MaxValue;
	
	void SetCheckTimeNow()	{ checkTime = Time.time; }
	void SetCheckTimeMax()	{ checkTime = float.MaxValue; }

	void Start () 
	{

		
		snapShotWebCam.SetActive(true);
		cameraTargetUI.SetActive(true);
		
		backQuads.SetActive(true);

		Debug.Log("ep124_c2_select : " + PlayerPrefs.GetInt("ep124_c2_select"));
		// The stored choice picks the picture: 0 and 1 both show pictureArrary[0], 2 shows [1] and
		// 3 shows [2], while any other value shows none; FadeInOutSuccessAction and EndAction use
		// the same mapping.
		ep124_SelectNum = PlayerPrefs.GetInt("ep124_c2_select");
		switch (ep124_SelectNum)
		{
			case 0:{
				pictureArrary[0].SetActive(true);

				break;
			}
			case 1:{
				pictureArrary[0].SetActive(true);
				
				break;
			}
			case 2:{
				pictureArrary[1].SetActive(true);
				
				break;
			}
			case 3:{
				pictureArrary[2].SetActive(true);
				
				break;
			}
			
		}
		
		// The key is removed after reading, so a later load with no new selection reads GetInt's
		// default of 0 and shows the first picture.
		PlayerPrefs.DeleteKey("ep124_c2_select");

		// 불리언값 설정.
		gameStartDelay = true;
		
		StopCoroutine("TimeCheck");
		
		// 코루틴 실행.
		StartCoroutine("TimeCheck");
	}

	void Update () 
	{

		// While touch is off, checkTime follows the clock every frame, so the waitActionDelay
		// countdown only begins once touch is enabled; with a delay of 5, the wait sound comes 5 s
		// after enabling and then again every further 5 s.
		if (isTouchEnable){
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
					ShootButtonScaleStop();
					SuccessButtonCamera();
				}
			}
		}		

	}

	void ShootButtonScale()
	{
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

	void SuccessButtonCamera()
	{
		cameraTargetUI.SetActive(false);
		shootSound.SetActive(true);
		snapShotWebCam.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);

		bSuccess = true;

		// TimeCheck is restarted because its start branch has already been consumed; the fresh
		// loop then finds bSuccess set and runs the shot sequence.
		StopCoroutine("TimeCheck");
		
		// 코루틴 실행.
		StartCoroutine("TimeCheck");
	}

	void FadeInOutSuccessAction()
	{
		switch (ep124_SelectNum)
		{
			case 0:{
				pictureArrary[0].SetActive(false);
				
				break;
			}
			case 1:{
				pictureArrary[0].SetActive(false);
				
				break;
			}
			case 2:{
				pictureArrary[1].SetActive(false);
				
				break;
			}
			case 3:{
				pictureArrary[2].SetActive(false);
				
				break;
			}
			
		}
	}

	void WaitAction()
	{
		waitSound.SetActive(true);
	}

	void EndAction()
	{
		switch (ep124_SelectNum)
		{
			case 0:{
				endScene[0].SetActive(true);
				
				break;
			}
			case 1:{
				endScene[0].SetActive(true);
				
				break;
			}
			case 2:{
				endScene[1].SetActive(true);
				
				break;
			}
			case 3:{
				endScene[2].SetActive(true);
				
				break;
			}
			
		}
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
				
				dialog01.SetActive(true);

				yield return new WaitForSeconds(2.5f);

				dialog02.SetActive(true);

				yield return new WaitForSeconds(5.5f);

				isTouchEnable = true;
				
				ShootButtonScale();
				 
			}
			// 만약 bSuccess 값이 true면.
			else if (bSuccess)
			{
				// 불리언 값 false로 넘겨주기.
				bSuccess = false;
				
				// 대기 시간.
				yield return new WaitForSeconds(0.1f);

				// eff_aperture 실행.
				eff_aperture.SetActive(true);

				yield return new WaitForSeconds(0.5f);

				eff_aperture.SetActive(false);

				yield return new WaitForSeconds(0.5f);

				Debug.Log("monitoQuad monitoQuad");
				monitoQuad.SetActive(false);

				FadeInOutSuccessAction();

				shootSound.SetActive(false);


				// Turning touch off blocks further taps and makes Update keep resetting checkTime,
				// so no more wait sounds are queued.
				isTouchEnable = false;

				yield return new WaitForSeconds(1.5f);

				EndAction();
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

				yield return new WaitForSeconds(0.1f);
				WaitAction();

			}
			
			yield return null;
		}
	}
	
}
