/*
 * Runs a shape-cutter selection step. A click raycast from the table camera onto a collider named
 * Heart, Star, Rabbit or Fish locks input, shows that shape's objects and a random reaction, and
 * queues the pick in arrSelectedItems. setImprint then moves the cutter through iTween tweens
 * whose callbacks place the cut cookie (setCookiesBeforeObject) and unlock input (isNextScence),
 * so each pick must finish its tweens before the next is accepted. After the fourth pick the
 * cutters are hidden and ActiveNextScene is shown, and an optional idle timer pulses the active
 * cutters.
 */
using UnityEngine;
using System.Collections;

public class S108C2_Touch : MonoBehaviour 
{
	// 모형 터치시 활성화 게임오브젝트
	public GameObject    setActiveHeart;
	public GameObject    setActiveStar;
	public GameObject    setActiveFish;
	public GameObject    setActiveRabbit;
	
	public GameObject[]  TouchReaction;
	
	// 모형 찍기 활성화 게임오브젝트
	public GameObject    CutterShapes;
	/// <summary>
	/// Only the active children of this group and of CutterShapes pulse during idle checks, and
	/// only if the group itself is active; CutterShapes is also hidden once four picks are done.
	/// </summary>
	public GameObject    CutterAnimals;
	
	
	
	// Camera
	public Camera        viewTableCamera;
	public Camera        viewMainCamera;
	
	
	
	// Local variants for touchManager Function
	public float 	oldTime;
	public bool     chkTimer;
	
	/// <summary>
	/// Idle period in seconds: timeCHK fires once Time.time reaches oldTime + 5, so with no picks
	/// the cutters pulse every 5 seconds.
	/// </summary>
	public uint     WAITTIMESPACE               = 5;

	
	// touch 가능 여부
	public bool        TouchEnable;
	
	// 모양찍기 총 스텝 수 : 이는 초콜릿, 토핑, 온도변경, 굽기 사실 시간상으로 중첩된 부분이다.
	public uint         TOTALSELECTSTEPS            = 8;
	
	// 모양찍기 총 스텝 카운트
	public uint         endSelectCounter            = 0;
	
	
	// 활성화 시켜줄 다음 998 씬
	public GameObject    ActiveNextScene;
	
	
	// 모형 위치 8곳 지정 x, y, z
	public UnityScript.Lang.Array arrPosition       = new UnityScript.Lang.Array();


	// 오븐판 위치 지정 x, y, z
	public UnityScript.Lang.Array arrOvenpanPosition    = new UnityScript.Lang.Array();
	
	
	// 최종 오븐판 위치 지정 x, y, z
	public UnityScript.Lang.Array arrEndOvenpanPosition = new UnityScript.Lang.Array();
	
	
	// Array of enum to figure out What did you pick.
	// 배열 : 선택된 항목 확인
	public UnityScript.Lang.Array arrSelectedItems      = new UnityScript.Lang.Array();
	
	
	// 현재 선택된 모(모형)
	public GameObject   nowActiveGameObject;
	
	
	// 현재 선택된 모의 위치(모형)
	public Vector3      nowActivePosition;
	
	
	// 현재 선택된 모의 이름
	public string       nowActiveName;
	
	
	// 모의 위치 추출을 위한 부모 객체(모형)
	public Transform    parentCookiesObject;
	
	
	// 모의 위치 추출을 위한 부모 객체 - 오븐판으로 이동후
	public Transform    parentCookiesBeforeObject;
	
	//cookiescutter sound effect.
	public AudioClip    soundEffect01;
	public AudioClip    soundEffect02;
	public AudioClip    soundEffect03;
	

	public void Start()
	{
		oldTime = Time.time;

		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(iTween.Hash("amount", 1.0f, "time", 2));

		// 전체 모
		arrPosition.Push(new Vector3(-0.7f, 5.25f, -17.25f));
		arrPosition.Push(new Vector3(0.65f, 5.25f, -17.25f));
		arrPosition.Push(new Vector3(-0.7f, 5.25f, -18.4f));
		arrPosition.Push(new Vector3(0.65f, 5.25f, -18.4f));
		
		// These four repeat the first four slots; isNextScence disables touch at four picks, so
		// index 4 onward is reached only if touch is enabled again after that.
		arrPosition.Push(new Vector3(-0.7f, 5.25f, -17.25f));
		arrPosition.Push(new Vector3(0.65f, 5.25f, -17.25f));
		arrPosition.Push(new Vector3(-0.7f, 5.25f, -18.4f));
		arrPosition.Push(new Vector3(0.65f, 5.25f, -18.4f));
		
		// Ovenpan position 4
		arrOvenpanPosition.Push(new Vector3(-1.03f, 5.05f, -17.11f));
		arrOvenpanPosition.Push(new Vector3(1.13f, 5.05f, -17.11f));
		arrOvenpanPosition.Push(new Vector3(-1.03f, 5.05f, -18.34f));
		arrOvenpanPosition.Push(new Vector3(1.13f, 5.05f, -18.34f));
		
		// Ovenpan position 4 At last
		arrEndOvenpanPosition.Push(new Vector3(-6.3f, 0.48f, -12.36f));
		arrEndOvenpanPosition.Push(new Vector3(-6.22f, 0.48f, -12.36f));
		arrEndOvenpanPosition.Push(new Vector3(-6.14f, 0.48f, -12.36f));
		arrEndOvenpanPosition.Push(new Vector3(-6.06f, 0.48f, -12.36f));
	}

	public void Update()
	{
		RaycastHit hit=new RaycastHit();

		GameObject hitGO = null;

		// The ray is cast only on a click and only up to 20 units from viewTableCamera.
		Ray ray = viewTableCamera.ScreenPointToRay( Input.mousePosition);

		Vector3 tmpPos = new Vector3();


		// OnMouseDown
		if(Input.GetMouseButtonDown(0)
		&& Physics.Raycast(ray, out hit, 20.0f)
		&& GetTouch())
		{
			// While paused (timeScale 0) the click is dropped before any state changes, and the
			// idle check at the end of Update is skipped for that frame.
			if(Time.timeScale == 0) return;
			
			oldTime = Time.time;

			hitGO = hit.transform.gameObject;
			string colliderName = hitGO.name;

			// Heart
			if( colliderName == "Heart" )
			{
				// Touch Disable
				DisableTouch();
				
				// waiting time check reset
				ResetWaitingTimer();
				
				setActiveHeart.active = true;
				
				// rmd Touch Reaction
				rmdTouchReaction();
				
				arrSelectedItems.Push(enumSelectedItems_S108_C2.Heart);
				// Each pick takes the slot at endSelectCounter before incrementing it: a first
				// pick lands at arrPosition[0] (-0.7, 5.25, -17.25) and leaves the counter at 1;
				// the Star, Rabbit and Fish branches do the same.
				tmpPos            = (Vector3)arrPosition[(int)endSelectCounter];
				endSelectCounter ++;

				nowActiveGameObject = hitGO;
				nowActivePosition = tmpPos;
				// These three fields are read by setCookiesBeforeObject from a tween callback
				// about 1.1 seconds later; touch stays disabled meanwhile, so no other pick
				// overwrites them.
				nowActiveName = hitGO.name;
				
				setImprint(hitGO, tmpPos);
			}
			
			// Star
			else if( colliderName == "Star" )
			{
				// Touch Disable
				DisableTouch();
				
				// waiting time check reset
				ResetWaitingTimer();
				
				setActiveStar.active = true;
				
				// rmd Touch Reaction
				rmdTouchReaction();
				
				arrSelectedItems.Push(enumSelectedItems_S108_C2.Star);
				tmpPos            = (Vector3)arrPosition[(int)endSelectCounter];
				endSelectCounter ++;
							
				nowActiveGameObject = hitGO;
				nowActivePosition = tmpPos;
				nowActiveName = hitGO.name;
				
				setImprint(hitGO, tmpPos);
			}

			// Rabbit
			else if( colliderName == "Rabbit" )
			{
				// Touch Disable
				DisableTouch();
				
				// waiting time check reset
				ResetWaitingTimer();
				
				setActiveRabbit.active = true;
				
				// rmd Touch Reaction
				rmdTouchReaction();
				
				arrSelectedItems.Push(enumSelectedItems_S108_C2.Rabbit);
				tmpPos            = (Vector3)arrPosition[(int)endSelectCounter];
				endSelectCounter ++;
							
				nowActiveGameObject = hitGO;
				nowActivePosition = tmpPos;
				nowActiveName = hitGO.name;
				
				setImprint(hitGO, tmpPos);
			}

			// Fish
			else if( colliderName == "Fish" )
			{
				// Touch Disable
				DisableTouch();
				
				// waiting time check reset
				ResetWaitingTimer();
				
				setActiveFish.active = true;
				
				// rmd Touch Reaction
				rmdTouchReaction();
				
				arrSelectedItems.Push(enumSelectedItems_S108_C2.Fish);
				tmpPos            = (Vector3)arrPosition[(int)endSelectCounter];
				endSelectCounter ++;
							
				nowActiveGameObject = hitGO;
				nowActivePosition = tmpPos;
				nowActiveName = hitGO.name;
				
				setImprint(hitGO, tmpPos);
			}
		}
		
		if(chkTimer) { timeCHK(); }
	}
	
	public void timeCHK ()
	{
		if( !(oldTime + WAITTIMESPACE > Time.time) )
		{
			if(CutterShapes.active) StartCoroutine(ShapeCutterScaleUpDown());
			if(CutterAnimals.active) StartCoroutine(AnimalCutterScaleUpDown());
			
			oldTime = Time.time;
		}
	}
	
	
	/// <summary>
	/// Tween timeline counted from this call: 0 to 0.55 s rise above the slot to y + 6, 0.6 to 1.1
	/// s drop to y + 0.1 and then setCookiesBeforeObject, 2.5 to 2.9 s lift to y + 20 with
	/// soundEffect03 at its start and isNextScence at its end. For slot y 5.25 the heights are
	/// 11.25, 5.35 and 25.25.
	/// </summary>
	public void setImprint(GameObject hitGO, Vector3 tPos)
	{
		iTween.MoveTo(hitGO, iTween.Hash("x", tPos.x, "y", tPos.y + 6, "z", tPos.z, "easeType", "linear", "time", 0.55f));
		iTween.MoveTo(hitGO, iTween.Hash("y", tPos.y + 0.1f, "easeType", "linear", "delay", 0.6f, "time", 0.5f, "oncomplete", "setCookiesBeforeObject", "oncompletetarget", gameObject));
		iTween.MoveTo(hitGO, iTween.Hash("y", tPos.y + 20, "delay" , 2.5f, "easeType", "linear", "time", 0.4f, "oncomplete", "isNextScence", "oncompletetarget", gameObject, "onstart", "CutterMoveUpSoundEffect", "onstarttarget", gameObject));
	}
	
	
	
	public void EnableTouch() { TouchEnable = true; }
	public void DisableTouch() { TouchEnable = false; }
	
	public bool GetTouch() { return TouchEnable; }

	public void rmdTouchReaction()
	{
		int val = Random.Range(0, TouchReaction.Length);
		TouchReaction[val].active = true;
	}

	
	/// <summary>
	/// Reveals the cookie whose name equals the last picked collider name at that pick's slot;
	/// every child with that name is moved and activated, then soundEffect01 plays through the
	/// attached AudioSource.
	/// </summary>
	public void setCookiesBeforeObject()
	{
					
		foreach(Transform child in parentCookiesBeforeObject)
		{
			if( nowActiveName == child.gameObject.name)
			{
				child.gameObject.transform.position = nowActivePosition;

				child.gameObject.active = true;
			}
		}
		
		audio.PlayOneShot(soundEffect01);
		
	}

	public void setCookiesObject()
	{

		uint tmp = 0;

		// Walks the picks in order and counts each name match in tmp, so the k-th match takes
		// arrEndOvenpanPosition[k]; a shape picked twice matches the same child twice and ends at
		// the later slot.
		foreach( enumSelectedItems_S108_C2 itemName in arrSelectedItems)
		{
			foreach(Transform child in parentCookiesObject)
			{
				if( itemName.ToString() == child.gameObject.name )
				{
					child.gameObject.active = true;            // item On
					child.gameObject.transform.position = (Vector3)arrEndOvenpanPosition[(int)tmp] ;
					tmp ++;

				}
			}
		}		

	}
	
	public void isNextScence()
	{
		// Touch is re-enabled first so that picks one to three unlock input; on the fourth pick
		// the same call ends with touch disabled again.
		EnableTouch();
	
		if(endSelectCounter == 4)
		{
			CutterShapes.active = false;
			
			ActiveNextScene.active = true;
			
			DisableTouch();
		}
	}

	public void moveCookiesBeforeObject()
	{
		foreach(Transform child in parentCookiesBeforeObject)
		{
			if(child.gameObject.active)
			{
				// Each active cut cookie slides 50 units toward negative x over 2 seconds after a
				// 1 second delay; x is read now, so the target is fixed at call time.
				iTween.MoveTo(child.gameObject, iTween.Hash("x", child.gameObject.transform.position.x - 50, "delay", 1f, "easeType", "linear", "time", 2));
			}
		}
	}
	
	public void AlignCookies()
	{
		Vector3 OvenPos = new Vector3(-1.5f, 5.05f, -17.5f);
		
		float SetMyCookieDis01 = 0.6f;
		float SetMyCookieDis02 = 1;
		
		uint count = 0;

		foreach(Transform child in parentCookiesBeforeObject)
		{
			if(child.gameObject.active)
			{

				child.gameObject.transform.position = (Vector3)arrOvenpanPosition[(int)count];
				count ++;
				
			}
		}
	}

	public void SetTimeSlow() {	Time.timeScale = 0.7f; }
	public void DefaultTimeScale() { Time.timeScale = 1f; }

	/// <summary>
	/// Active cutters grow to 1.3 from 0.5 to 1.0 s and shrink back to 1.0 from 1.2 to 1.7 s;
	/// soundEffect02 plays at 1 s, near the peak.
	/// </summary>
	public IEnumerator ShapeCutterScaleUpDown()
	{
		foreach(Transform child in CutterShapes.transform)
		{
			if(child.gameObject.active)
			{
				iTween.ScaleTo(child.gameObject, iTween.Hash("x", 1.3f, "y", 1.3f, "z", 1.3f, "delay", 0.5f, "easeType", "linear", "time", .5f));
				
				iTween.ScaleTo(child.gameObject, iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "delay", 1.2f, "easeType", "linear", "time", .5f));

			}
		}
		yield return new WaitForSeconds(1);
		audio.PlayOneShot(soundEffect02);
	}
	
	public IEnumerator AnimalCutterScaleUpDown()
	{
		foreach(Transform child in CutterAnimals.transform)
		{
			if(child.gameObject.active)
			{
				iTween.ScaleTo(child.gameObject, iTween.Hash("x", 1.3f, "y", 1.3f, "z", 1.3f, "delay", 0.5f, "easeType", "linear", "time", .5f));
				
				iTween.ScaleTo(child.gameObject, iTween.Hash("x", 1, "y", 1, "z", 1, "delay", 1.2f, "easeType", "linear", "time", .5f));
			}
			
		}
		
		yield return new WaitForSeconds(1);
		audio.PlayOneShot(soundEffect02);
	}

	/// <summary>
	/// Arms the idle check and restarts its period, so the first pulse comes WAITTIMESPACE seconds
	/// after this call; picks restart it through ResetWaitingTimer.
	/// </summary>
	public void StartWaitingTimer()
	{
		chkTimer = true;
		oldTime = Time.time;
	}
	
	public void ResetWaitingTimer() { oldTime = Time.time; }
	public void StopWaitingTimer() { chkTimer = false; }
	
	public void CutterMoveUpSoundEffect() { audio.PlayOneShot(soundEffect03); }


}
