/*
 * Runs a three-round key-matching game. At start one target per round is picked at random and
 * shown with its sound. Each round then lays out three candidate keys from a shared 14-entry key
 * array, and the player must click the one matching that round's target. GameActionStart lays out
 * a round through ItemViewMovePos, TimeCheck enables touch, and Update's raycast decides success
 * or failure. Success tweens the key, then TimeCheck swaps in a 3D key, marks the round correct
 * and advances gameCount; failure shakes the clicked object and re-enables touch later. WaitCheck
 * shows a waiting prompt after waitActionDelay idle seconds.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class e204_C4_GameController : MonoBehaviour {

	public GameObject[] game01obj; // 0~3
	public GameObject[] game02obj; // 0~4
	public GameObject[] game03obj; // 0~4
	/// <summary>
	/// Indexed in three blocks that match the rounds: 0–3 for round one, 4–8 for round two and 9–13
	/// for round three. This is why round two and round three indices get +4 and +9 added
	/// throughout.
	/// </summary>
	public GameObject[] uiGameKey; // 총 14개
	/// <summary>
	/// Uses the same 14-slot layout as uiGameKey, with the same +4 and +9 offsets.
	/// </summary>
	public GameObject[] uiKeyEffMove;
	public GameObject[] correctKey01; // 0~3
	public GameObject[] uncorrectkey01; // 0~3
	public GameObject[] correctKey02; // 0~4
	public GameObject[] uncorrectkey02; // 0~4
	public GameObject[] correctKey03; // 0~4
	public GameObject[] uncorrectkey03; // 0~4

	// 랜덤으로 나오는 obj 나올때 사운드
	public GameObject[] alphbat01Sound; // 0~3
	public GameObject[] alphbat02Sound; // 0~4
	public GameObject[] alphbat03Sound; // 0~4


	/// <summary>
	/// Three slots for the candidate keys; ExampleSetting indexes them 0 to 2.
	/// </summary>
	public Transform[] uiExamplePos; // 기본적인 예제 포즈

	/// <summary>
	/// Target of the winning key's tween in SuccessAction; both its position and its localScale are
	/// used.
	/// </summary>
	public Transform uiSuccess2DPos; // 예제의 맞추는 포즈	

	/// <summary>
	/// Indexed by the round's random index directly, without the uiGameKey offsets.
	/// </summary>
	public GameObject[] successkey3D01; // 0~3
	public GameObject[] successkey3D02; // 0~4
	public GameObject[] successkey3D03; // 0~4
	public GameObject[] successkeyPos01; // 0~3
	public GameObject[] successkeyPos02; // 0~4
	public GameObject[] successkeyPos03; // 0~4

	public GameObject[] successSound01; // 0~3 
	public GameObject[] successSound02; // 0~4 
	public GameObject[] successSound03; // 0~4 

	public GameObject waitDialog;

	public GameObject failSound;
	public GameObject successSound; // sucess Sound
	public GameObject touchSound;
	public GameObject uiMoveSound; // 예제 포지션 쪽으로 이동시
	public GameObject wait;
	public GameObject keySound; // key 가 꽂힐때	
	public GameObject guideHandEff;
	public GameObject uiMoveObj; // 예제 y 포지션 쪽으로 이동시


	/// <summary>
	/// Index 0 is where ItemViewMovePos slides uiMoveObj at the start of a round; index 1 is where
	/// ItemViewBackMove returns it after a success.
	/// </summary>
	public Transform[] itemBackPos; // >>>0, <<<1

	/// <summary>
	/// One-shot flags read by TimeCheck; each branch clears its flag before any wait.
	/// </summary>
	private bool itemBackDelayBool;
	private bool successDelayBool;
	private bool failDelayBool;

	public float waitActionDelay;
	private bool bWaitAction;
	private bool bWaiting;

	/// <summary>
	/// Starting at float.MaxValue keeps the idle test in Update false until a round starts.
	/// MaxValue plus a few seconds still rounds to MaxValue, which Time.time never exceeds.
	/// </summary>
	private float checkTime = float.MaxValue;

	private bool startBool;
	/// <summary>
	/// Target index per round, drawn once in settingRandomObj: 0–3 for round one and 0–4 for the
	/// other two, since Random.Range excludes its int upper bound.
	/// </summary>
	private int randomGameNum01; // 랜덤 
	private int randomGameNum02; // 랜덤 
	private int randomGameNum03; // 랜덤 

	/// <summary>
	/// Distractor keys in uiGameKey, one drawn from each block. They are kept between rounds so
	/// ExampleSetting can hide the previous round's set.
	/// </summary>
	private int random1;
	private int random2;
	private int random3;
	private Ray ray;
	private RaycastHit hit;
	private GameObject hitObj;
	public Camera cam;
	public bool isTouchEnable;

	/// <summary>
	/// Current round, 0 to 2; only TimeCheck's success branch advances it, after the 3D key is
	/// placed.
	/// </summary>
	private int gameCount;

	/// <summary>
	/// Key scale reapplied to every candidate, so a key resized by an earlier success tween is
	/// shown at normal size again.
	/// </summary>
	private Vector3 tempketScale;

	private void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}

	private void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}

	private void settingRandomObj()
	{
		randomGameNum01 = UnityEngine.Random.Range(0, 4);
		randomGameNum02 = UnityEngine.Random.Range(0, 5);
		randomGameNum03 = UnityEngine.Random.Range(0, 5);
		
		// Each round's target object and its sound are switched on together, using the same index.
		game01obj[randomGameNum01].SetActive(true);
		game02obj[randomGameNum02].SetActive(true);
		game03obj[randomGameNum03].SetActive(true);

		alphbat01Sound[randomGameNum01].SetActive(true);
		alphbat02Sound[randomGameNum02].SetActive(true);
		alphbat03Sound[randomGameNum03].SetActive(true);
	}



	void Start () 
	{
		settingRandomObj();
		// Key 0's scale is treated as the scale for every key.
		tempketScale = uiGameKey[0].transform.localScale;
	}
	

	private void Update() 
	{

		// Idle timing only starts once GameActionStart has set startBool.
		if(startBool)
		{
			if(isTouchEnable)
			{
				// Example: with waitActionDelay 10 and checkTime 20, the prompt fires on the first
				// frame after Time.time passes 30, and the timer then restarts from now.
				if(Time.time > (checkTime + waitActionDelay))
				{
					bWaitAction = true;
					
					checkTime = Time.time;
					SetCheckTimeNow();
					
					// Restarting by name drops any prompt still waiting in the previous WaitCheck
					// run.
					StopCoroutine("WaitCheck");
					StartCoroutine("WaitCheck");
				}
			}
			else
			{
				// While touch is disabled the timer keeps being pushed forward, so time spent in
				// animations does not count as idle.
				SetCheckTimeNow();
			}
		}

		if(Input.GetMouseButtonDown (0) && isTouchEnable) 
		{
			// Only colliders within 100 units of the camera can be clicked.
			ray = cam.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast (ray, out hit, 100))
			{
				
				hitObj = hit.transform.gameObject;


				Debug.Log("hitObj.name hitObj.name ::" + hitObj.name);

				// Turning the sound object off and on re-enables it, so its enable-time behaviour
				// runs again on each click.
				touchSound.SetActive(false);
				touchSound.SetActive(true);
				
				guideHandEff.SetActive(false);

				// Matching is by GameObject name, so the clicked collider's name must equal the
				// round's target key's name. The +4 and +9 offsets map the round's target into its
				// block of uiGameKey.
				switch(gameCount)
				{
				case 0: // 1번 게임
					if(uiGameKey[randomGameNum01].name == hitObj.name)
					{
						// Disabling touch before either branch blocks further clicks until
						// TimeCheck turns it back on.
						isTouchEnable = false;
						SuccessAction();
					}
					else
					{
						failSound.SetActive(true);
						isTouchEnable = false;

						// The clicked object shakes only if it has a component with ShakeStart;
						// otherwise the message is ignored.
						hitObj.SendMessage("ShakeStart", SendMessageOptions.DontRequireReceiver);
						FailAction();
					}
					break;
				case 1: // 2번 게임
					if(uiGameKey[randomGameNum02 + 4].name == hitObj.name)
					{
						isTouchEnable = false;
						SuccessAction();
					}
					else
					{
						failSound.SetActive(true);
						isTouchEnable = false;

						hitObj.SendMessage("ShakeStart", SendMessageOptions.DontRequireReceiver);
						FailAction();
					}
					break;
				case 2: // 3번 게임
					if(uiGameKey[randomGameNum03 + 9].name == hitObj.name)
					{
						isTouchEnable = false;
						SuccessAction();
					}
					else
					{
						failSound.SetActive(true);
						isTouchEnable = false;

						hitObj.SendMessage("ShakeStart", SendMessageOptions.DontRequireReceiver);
						FailAction();
					}
					break;
					
				}
			}
		}
	}

	/// <summary>
	/// The 1-second move and scale tweens finish before TimeCheck's 1.1-second success wait ends,
	/// so the 2D key sits at uiSuccess2DPos when it is swapped for the 3D key.
	/// </summary>
	private void SuccessAction()
	{
		Debug.Log("SuccessAction SuccessAction");
		switch(gameCount)
		{
		case 0: // 1번 game

			uiKeyEffMove[randomGameNum01].SetActive(true);

			iTween.MoveTo(uiGameKey[randomGameNum01], iTween.Hash("position", uiSuccess2DPos.position, 
			                                                "time", 1.0f,
			                                                "easetype", iTween.EaseType.linear));

			iTween.ScaleTo(uiGameKey[randomGameNum01], iTween.Hash("scale", uiSuccess2DPos.localScale,
			                                                "time", 1.0f,
			                                                "easetype", iTween.EaseType.linear));

			break;
		case 1: // 2번 게임

			uiKeyEffMove[randomGameNum02 + 4].SetActive(true);

			iTween.MoveTo(uiGameKey[randomGameNum02 + 4], iTween.Hash("position", uiSuccess2DPos.position, 
			                                                    "time", 1.0f,
			                                                    "easetype", iTween.EaseType.linear));
			
			iTween.ScaleTo(uiGameKey[randomGameNum02 + 4], iTween.Hash("scale", uiSuccess2DPos.localScale,
			                                                     "time", 1.0f,
			                                                     "easetype", iTween.EaseType.linear));
			
			break;

		case 2:

			uiKeyEffMove[randomGameNum03 + 9].SetActive(true);
			
			iTween.MoveTo(uiGameKey[randomGameNum03 + 9], iTween.Hash("position", uiSuccess2DPos.position, 
			                                                    "time", 1.0f,
			                                                    "easetype", iTween.EaseType.linear));
			
			iTween.ScaleTo(uiGameKey[randomGameNum03 + 9], iTween.Hash("scale", uiSuccess2DPos.localScale,
			                                                     "time", 1.0f,
			                                                     "easetype", iTween.EaseType.linear));
			
			break;

		}

		// Restarting TimeCheck cancels any wait in progress there; the new run picks up the flag
		// set just above.
		successDelayBool = true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
		
	}

	private void FailAction()
	{
		// TimeCheck waits 1.5 seconds and then gives touch back for another try in the same round.
		failDelayBool = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	/// <summary>
	/// Arms the idle timer from now and lays out the current round's candidates.
	/// </summary>
	private void GameActionStart()
	{
		startBool = true;
		checkTime = Time.time;
		
		ItemViewMovePos();
	}

	private void ItemViewMovePos()
	{
		// Hides the travelling-effect objects of all three targets, so an effect left on by the
		// previous success does not carry into this round.
		uiKeyEffMove[randomGameNum01].SetActive(false);
		uiKeyEffMove[randomGameNum02 + 4].SetActive(false);
		uiKeyEffMove[randomGameNum03 + 9].SetActive(false);


		ExampleSetting();

		uiMoveSound.SetActive(true);

		iTween.MoveTo(uiMoveObj, iTween.Hash("position", itemBackPos[0].position, 
		                                     "time", 0.5f,
		                                     "easetype", iTween.EaseType.linear));
		
		// TimeCheck enables touch 0.6 seconds later, after the 0.5-second slide has finished.
		itemBackDelayBool = true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	private void ItemViewBackMove()
	{
		uiMoveSound.SetActive(true);

		iTween.MoveTo(uiMoveObj, iTween.Hash("position", itemBackPos[1].position, 
		                                     "time", 0.5f,
		                                     "easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// Shows three candidate keys, one from each block of uiGameKey, on the three example slots in
	/// a random order. The block for the current round supplies its target; the other two blocks
	/// supply random distractors.
	/// </summary>
	private void ExampleSetting() 
	{
		// 2차부터 
		
		Debug.Log("gameCount ::" + gameCount);
		
		// Hides the previous round's candidates. This must run before random1 to random3 are
		// redrawn below, since it reads their old values.
		if(gameCount == 1) // 1 에서는 1개 나오고 2개 
		{
			uiGameKey[randomGameNum01].SetActive(false);
			
			uiGameKey[random2].SetActive(false);
			uiGameKey[random3].SetActive(false);
			
		}
		else if(gameCount == 2) // 2에서는 1개,1개 나온다.
		{
			uiGameKey[random1].SetActive(false);
			uiGameKey[randomGameNum02].SetActive(false);
			
			uiGameKey[random3].SetActive(false);
		}
		
		
		// Ranges match the key blocks 0–3, 4–8 and 9–13, as the upper bound is exclusive.
		random1 = UnityEngine.Random.Range(0, 4);
		random2 = UnityEngine.Random.Range(4, 9);
		random3 = UnityEngine.Random.Range(9, 14);
		
		
		int ran = UnityEngine.Random.Range(0, 3);
		
		int ran1 = 0;
		int ran2 = 0;
		
		// Each case gives three different slots for the first, second and third key: ran 0 yields
		// 0, 2, 1; ran 1 yields 1, 2, 0; ran 2 yields 2, 0, 1.
		if(ran == 0)// 0,1,2
		{
			ran1 = 2;
			ran2 = 1;
			
		}
		else if(ran == 1)
		{
			ran2 = 0;
			ran1 = 2;
		}
		else if(ran == 2)
		{
			ran2 = 1;
			ran1 = 0;
		}
		
		// Round one puts its target on slot ran; rounds two and three put theirs on ran1 and ran2
		// respectively.
		if(gameCount == 0)
		{
			uiGameKey[randomGameNum01].SetActive(true);
			uiGameKey[random2].SetActive(true);
			uiGameKey[random3].SetActive(true);
			
			uiGameKey[randomGameNum01].transform.position = uiExamplePos[ran].position;
			uiGameKey[random2].transform.position = uiExamplePos[ran1].position;
			uiGameKey[random3].transform.position = uiExamplePos[ran2].position;

			// Scale is reset because a key may have been scaled down or up by an earlier success
			// tween.
			uiGameKey[randomGameNum01].transform.localScale = tempketScale;
			uiGameKey[random2].transform.localScale = tempketScale;
			uiGameKey[random3].transform.localScale = tempketScale;
			
		}
		else if(gameCount == 1)
		{
			uiGameKey[random1].SetActive(true);
			uiGameKey[randomGameNum02 + 4].SetActive(true);
			uiGameKey[random3].SetActive(true);
			
			uiGameKey[random1].transform.position = uiExamplePos[ran].position;
			uiGameKey[randomGameNum02 + 4].transform.position = uiExamplePos[ran1].position;
			uiGameKey[random3].transform.position = uiExamplePos[ran2].position;

			uiGameKey[random1].transform.localScale = tempketScale;
			uiGameKey[randomGameNum02 + 4].transform.localScale = tempketScale;
			uiGameKey[random3].transform.localScale = tempketScale;
		}
		else if(gameCount == 2)
		{
			uiGameKey[random1].SetActive(true);
			uiGameKey[random2].SetActive(true);
			uiGameKey[randomGameNum03 + 9].SetActive(true);
			
			uiGameKey[random1].transform.position = uiExamplePos[ran].position;
			uiGameKey[random2].transform.position = uiExamplePos[ran1].position;
			uiGameKey[randomGameNum03 + 9].transform.position = uiExamplePos[ran2].position;
		

			uiGameKey[random1].transform.localScale = tempketScale;
			uiGameKey[random2].transform.localScale = tempketScale;
			uiGameKey[randomGameNum03 + 9].transform.localScale = tempketScale;
		}
	}

	private int getRandomNumber()
	{
		return UnityEngine.Random.Range(0, 3);
	}
	
	/// <summary>
	/// One loop serves three one-shot flags in priority order: item back, success, fail. Each
	/// branch clears its flag before waiting, so stopping the coroutine mid-wait drops the rest of
	/// that branch.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{
			if(itemBackDelayBool)
			{
				itemBackDelayBool = false;
				
				yield return new WaitForSeconds(0.6f);
				
				guideHandEff.SetActive(true);
				
				// Touch is enabled 0.6 seconds after the round starts; the guide hand stays on for
				// 2 more seconds.
				isTouchEnable = true;

				yield return new WaitForSeconds(2.0f);
				
				guideHandEff.SetActive(false);
			}
			else if(successDelayBool)
			{
				successDelayBool = false;
				
				yield return new WaitForSeconds(1.1f);
				
				successSound.SetActive(true);

				// The success sequence per round takes about 2.2 seconds: 1.1 s for the 2D tween,
				// then 1.1 s for the 3D key to fly and spin before the slot shows as correct.
				switch(gameCount)
				{
				case 0: // 1번 game

					uiGameKey[randomGameNum01].SetActive(false);
					successkey3D01[randomGameNum01].SetActive(true);

					iTween.MoveTo(successkey3D01[randomGameNum01], iTween.Hash("position", successkeyPos01[randomGameNum01].transform.position, 
					                                                    	"time", 1.0f,
					                                                    	"easetype", iTween.EaseType.linear));
					
					
					// The panel slides back while the 3D key moves to its slot.
					ItemViewBackMove();
					
					successSound01[randomGameNum01].SetActive(true);


					iTween.RotateAdd(successkey3D01[randomGameNum01], 
					                 iTween.Hash("y", -360.0f,
					            		"time", 0.8f,
					            		"easetype", iTween.EaseType.linear));

					yield return new WaitForSeconds(1.1f);

					successkey3D01[randomGameNum01].SetActive(false);

					correctKey01[randomGameNum01].SetActive(true);
					uncorrectkey01[randomGameNum01].SetActive(false);

					keySound.SetActive(true);

					
					// Touch is left off here. Within this class it comes back only through the
					// item-back branch started by ItemViewMovePos, or after a fail.
					gameCount++;
					
					break;
					
				case 1: // 2번 game

					uiGameKey[randomGameNum02 + 4].SetActive(false);
					successkey3D02[randomGameNum02].SetActive(true);
					
					iTween.MoveTo(successkey3D02[randomGameNum02], iTween.Hash("position", successkeyPos02[randomGameNum02].transform.position, 
					                                                    "time", 1.0f,
					                                                    "easetype", iTween.EaseType.linear));
					
					
					ItemViewBackMove();
					
					successSound02[randomGameNum02].SetActive(true);
					
					
					iTween.RotateAdd(successkey3D02[randomGameNum02], 
					                 iTween.Hash("y", -360.0f,
					            		"time", 0.8f,
					            		"easetype", iTween.EaseType.linear));

					yield return new WaitForSeconds(1.1f);
					
					successkey3D02[randomGameNum02].SetActive(false);
					
					correctKey02[randomGameNum02].SetActive(true);
					uncorrectkey02[randomGameNum02].SetActive(false);
					
					keySound.SetActive(true);

					gameCount++;
					
					break;
				case 2: // 3번 game

					uiGameKey[randomGameNum03 + 9].SetActive(false);
					successkey3D03[randomGameNum03].SetActive(true);
					
					iTween.MoveTo(successkey3D03[randomGameNum03], iTween.Hash("position", successkeyPos03[randomGameNum03].transform.position, 
					                                                    "time", 1.0f,
					                                                    "easetype", iTween.EaseType.linear));
					
					// Target 2 of round three turns half a turn about z instead of a full turn
					// about y.
					if(randomGameNum03 == 2)
					{
						iTween.RotateAdd(successkey3D03[randomGameNum03], 
						                 iTween.Hash("z", -180.0f,
						            		"time", 0.8f,
						            		"easetype", iTween.EaseType.linear));
					}
					else
					{
						iTween.RotateAdd(successkey3D03[randomGameNum03], 
						                 iTween.Hash("y", -360.0f,
						            		"time", 0.8f,
						            		"easetype", iTween.EaseType.linear));
					}
					
					ItemViewBackMove();
					
					successSound03[randomGameNum03].SetActive(true);
					

					yield return new WaitForSeconds(1.1f);
					
					successkey3D03[randomGameNum03].SetActive(false);
					
					correctKey03[randomGameNum03].SetActive(true);
					uncorrectkey03[randomGameNum03].SetActive(false);
					
					keySound.SetActive(true);

					gameCount++;
					
					break;
					
				}
				
			}
			else if(failDelayBool)
			{
				failDelayBool = false;
			
				// Touch returns 1.5 seconds after a wrong click, with gameCount unchanged.
				yield return new WaitForSeconds(1.5f);
				
				isTouchEnable = true;

			}
			
			yield return null;
		}

	}

	/// <summary>
	/// Polls bWaitAction every frame. On a prompt it shows the wait objects and, after 0.8 seconds,
	/// restarts the idle timer, so the next prompt is a full waitActionDelay away.
	/// </summary>
	IEnumerator WaitCheck()
	{
		while(true)
		{
			if(bWaitAction)
			{
				bWaitAction = false;
				
				int ran = UnityEngine.Random.Range(0,2);

				wait.SetActive(true);

				waitDialog.SetActive(true);
				
				yield return new WaitForSeconds(0.8f);
				
				SetCheckTimeNow();
			}
			
			yield return null;
		}
	}
}
