/*
 * Runs a pairing game for four animals whose upper and lower halves are separate clickable
 * objects. An intro first shuffles the eight animal objects' positions. The player then clicks two
 * halves, and an upper and lower half with the same index count as a correct pair. Update handles
 * clicks and, once two halves are selected, calls SuccessAndFail. TimeCheck sequences the intro,
 * wrong-pair feedback, the pause after each click and idle prompts through one-shot flags.
 * AnimalAllBack deselects wrong pairs, and EndTimeCheck shows the end object after the fourth
 * match.
 */
using UnityEngine;
using System.Collections;

public class e_lv2_Review_C1_GameConntroller : MonoBehaviour {


	public GameObject[] animalAbove; // 동물 index 위 
	public GameObject[] animalUnder; // 동물 index 아래
	public GameObject[] animal;      // 동물 

	public GameObject soundStart;     // 처음 시작시 사운드 
	public GameObject soundFail;      // 실패시 사운드
	public GameObject tryAginSound;   // 틀렸을때 사운드
	public GameObject failSound;      // 실패시 사운드
	public GameObject[] successSound; // 맞았을때 사운드 효과 
	public GameObject waitSound;      // 기다림 사운드 
	public GameObject endObjectAction; // 완료 시 액션 


	public AudioClip rotateSoundClip;

	public Camera cam;

	private int touchCount;

	private bool bActionStart;

	private bool bEndAction = false;

	private int correctInt;
	private int correctCount; // 정답 수 


	public bool isTouchEnable;

	private bool bDelay;
	private bool bUnCorrectDelay;
	private bool bBackActionDelay;
	private bool bFailSound;
	private bool bEndActionDelay; // 게임 끝나고 2차때 액션 딜레이 

	private bool bStartRoateSoud;

	/// <summary>
	/// Start positions of the eight animal objects, used as the slots Rearrangement shuffles them
	/// into.
	/// </summary>
	private Vector3[] animalPosition = new Vector3[8];


	/// <summary>
	/// Indexed per pair: bAbove and bUnder mark a selected half, and bRight marks a matched pair.
	/// The flag arrays hold four entries, so animalAbove and animalUnder must have at most four.
	/// </summary>
	private bool[] bAbove = new bool[4];
	private bool[] bUnder = new bool[4];
	
	
	private bool[] bRight = new bool[4];
	
	public float waitActionDelay;

	/// <summary>
	/// float.MaxValue keeps the idle prompt off until the intro sets the timer.
	/// </summary>
	private float checkTime = float.MaxValue;

	private bool bWaitAction;

	private void SetCheckTimeNow()
	{
		checkTime = Time.time;
	}

	private void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}

	// Use this for initialization
	void Start () 
	{
		Debug.Log("e_lv2_Review_C1 Start");
		isTouchEnable = false;


		for(int i = 0; i < animalAbove.Length; i++)
		{
			// Halves start as selected so they cannot be clicked during the intro; AnimalAllBack
			// clears them when play begins.
			bAbove[i] = true;
			bUnder[i] = true;
			bRight[i] = false;
		}

		// Requires animal to hold at least eight objects.
		for(int i = 0 ; i < 8 ; i++)
		{
			animalPosition[i] = animal[i].transform.position;
		}

		bActionStart = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(bEndAction)
		{
			EndAction();
			return;
		}

		if(isTouchEnable)
		{
			// When touch has stayed enabled for more than waitActionDelay seconds without a reset,
			// TimeCheck plays waitSound.
			if(Time.time > (checkTime + waitActionDelay))
			{
				bWaitAction = true;
				StopCoroutine("TimeCheck");
				StartCoroutine("TimeCheck");
				
				SetCheckTimeNow();
			}
		}
		// bDelay makes the pair check run once per two selections; the pause after the click
		// clears it again.
		if(touchCount == 2 && !bDelay)
		{
			isTouchEnable = false;
			TouchGuideOnOff(false);
			
			SuccessAndFail();
			bDelay = true;
		}

	
		if(isTouchEnable == false) return;

		// 동물을 터치했을때 맞는지 틀리는지 확인하기 위한 
		if(Input.GetMouseButtonDown (0) && isTouchEnable) 
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if(Physics.Raycast (ray, out hit, 100))
			{
				GameObject hitObj = hit.transform.gameObject;

				// above
				for(int i = 0; i < animalAbove.Length; i++)
				{
					// Matching is by name. A half that is already matched or already selected is
					// skipped, so clicking it again does not count.
					if(hitObj.name == animalAbove[i].name)
					{
						if(bRight[i] == true) continue;
						if(bAbove[i] == true) continue;

						touchCount++;
						bAbove[i] = true;
						
						Debug.Log("for ::" + hitObj.name);

						if(touchCount == 2)
						{
							// 터치 불가능 
							isTouchEnable = false;
							TouchGuideOnOff(false);
						}
						
						animalAbove[i].SendMessage("SelectFunction", SendMessageOptions.DontRequireReceiver);

					}
					else if(hitObj.name == animalUnder[i].name)
					{
						if(bRight[i] == true) continue;
						
						if(bUnder[i] == true) continue;

						touchCount++;
						bUnder[i] = true;
						
						Debug.Log("for ::" + hitObj.name);
						
						if(touchCount == 2)
						{
							// 터치 불가능 
							isTouchEnable = false;
							TouchGuideOnOff(false);
						}
						
						animalUnder[i].SendMessage("SelectFunction", SendMessageOptions.DontRequireReceiver);
					}
				}

				// Any hit pauses input, even one on no half. TimeCheck gives touch back one second
				// later unless two halves are still counted.
				isTouchEnable = false;
				bBackActionDelay = true;
		
				
				StopCoroutine("TimeCheck");
				StartCoroutine("TimeCheck");
			}
		}
	}




	private int getRandomNumber()
	{
		return UnityEngine.Random.Range(0,8);
	}

	/// <summary>
	/// Each step swaps two entries, so number stays a permutation of 0–7. Animal i then slides over
	/// 2 seconds to the start position of animal number[i]; for example, number[0] = 3 sends animal
	/// 0 to where animal 3 began.
	/// </summary>
	private void Rearrangement()
	{
		int[] number = {0, 1, 2, 3, 4, 5, 6, 7};                                       

		for(int i = 0; i < number.Length; i++)                                    
		{
			int pick = getRandomNumber();
			int tempNum = number[pick];
			number[pick] = number[i];
			number[i] = tempNum; 
		}
		
		for(int i = 0 ; i < 8 ; i++)
		{
			Debug.Log("number[i]  number[i] ::" + number[i]);
			iTween.MoveTo(animal[i], animalPosition[number[i]], 2.0f);
		}

		AudioSource.PlayClipAtPoint(rotateSoundClip,   Vector3.zero);

	}

	/// <summary>
	/// Takes the first pair with both halves selected and not yet matched as a correct pair. If no
	/// such pair exists, the fail sequence starts.
	/// </summary>
	private void SuccessAndFail()
	{
		if(bEndAction)
			return;

		for(int i = 0; i < animalAbove.Length; i++)
		{
			if(bAbove[i] == true && bUnder[i] == true && bRight[i] == false)
			{
				bRight[i] = true;
				Debug.Log("success");
				animalAbove[i].SendMessage("Correct", SendMessageOptions.DontRequireReceiver);
				animalUnder[i].SendMessage("Correct", SendMessageOptions.DontRequireReceiver);
				correctInt = i;
				
				correctCount++;

				// Four correct pairs end the game; Update then calls EndAction on the next frame.
				if(correctCount == 4)
				{
					bEndAction = true;
				}
				touchCount = 0;
				return;
			}
			// Also resets on a wrong pair, as long as there is at least one pair to check, so the
			// pause after the click can give touch back.
			touchCount = 0;
		}

		if(!bEndAction)
		{
			FailSoundAndAction();
		}
		else
		{
			isTouchEnable = false;
			EndAction();
		}
	}
	

	/// <summary>
	/// Clears bEndAction at once, so Update starts the end sequence only once.
	/// </summary>
	private void EndAction()
	{
		bEndAction = false;
		bEndActionDelay = true;
		StopCoroutine("EndTimeCheck");
		StartCoroutine("EndTimeCheck");
	}
	/// <summary>
	/// Plays the sound for the last matched pair index and gives touch back with guides on.
	/// </summary>
	private void SuccessSound()
	{
		successSound[correctInt].SetActive(true);

		isTouchEnable = true;
		TouchGuideOnOff(true);
	}

	private void FailSoundAndAction()
	{
		bUnCorrectDelay = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	/// <summary>
	/// Guides switch only on halves not yet selected, which after deselection includes every half
	/// of an unmatched pair.
	/// </summary>
	private void TouchGuideOnOff(bool touchOnOff)
	{
		if(touchOnOff == true)
		{
			for(int i = 0; i < animalAbove.Length; i++)
			{
				if(bAbove[i] == false)
				{
					animalAbove[i].SendMessage("TouchGuideOn", SendMessageOptions.DontRequireReceiver);
				}
				if(bUnder[i] == false)
				{
					animalUnder[i].SendMessage("TouchGuideOn", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		else
		{
			for(int i = 0; i < animalAbove.Length; i++)
			{
				if(bAbove[i] == false)
				{
					animalAbove[i].SendMessage("TouchGuideOff", SendMessageOptions.DontRequireReceiver);
				}
				if(bUnder[i] == false)
				{
					animalUnder[i].SendMessage("TouchGuideOff", SendMessageOptions.DontRequireReceiver);
				}
			
			}
		}
	}

	private void AnimalAllBack()
	{
		// First pass after the intro: all halves become selectable and all animals rotate. Later
		// passes only deselect the halves that were picked in unmatched pairs.
		if(bStartRoateSoud)
		{
			for(int i = 0; i < animalAbove.Length; i++)
			{
				bAbove[i] = false;
				bUnder[i] = false;		
			}
			
			for(int i = 0 ; i < 8 ; i++)
			{
				animal[i].SendMessage("StartRoate", SendMessageOptions.DontRequireReceiver);
			}
			
			AudioSource.PlayClipAtPoint(rotateSoundClip,   Vector3.zero);
			
			
			bStartRoateSoud = false;
		}
		else
		{
			for(int i = 0; i < animalAbove.Length; i++)
			{
				if(bAbove[i] == true && bRight[i] == false)
				{
					animalAbove[i].SendMessage("UnSelectFunction", SendMessageOptions.DontRequireReceiver);		
					bAbove[i] = false;
				}
				

				
				if(bUnder[i] == true && bRight[i] == false)
				{
					animalUnder[i].SendMessage("UnSelectFunction", SendMessageOptions.DontRequireReceiver);		
					bUnder[i] = false;
				}
			}
		}

		
		// Either way, touch comes back one second later through TimeCheck's back-action branch.
		bBackActionDelay = true;
		
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	/// <summary>
	/// Waits 4 seconds after the last match before switching on endObjectAction.
	/// </summary>
	IEnumerator EndTimeCheck()
	{
		while(true)
		{
			
			if(bEndActionDelay)
			{
				bEndActionDelay = false;
				
				yield return new WaitForSeconds(4.0f);

				Debug.Log("EndAction EndAction EndAction");
				endObjectAction.SetActive(true);
			}
			
			yield return null;
		}
		
	}

	
	/// <summary>
	/// Branches are checked in priority order: intro, wrong pair, post-click pause, idle prompt,
	/// end. Each clears its flag before waiting, so a restart mid-wait drops the rest of that
	/// branch. Once all four pairs are matched, the correctCount checks end the loop.
	/// </summary>
	IEnumerator TimeCheck()
	{
		while(true)
		{
			
			if(bActionStart)
			{
				bActionStart = false;
				
				// Intro timeline: 3 s, shuffle, 1 s, start sound, 5 s, then play begins, about 9
				// seconds in all.
				yield return new WaitForSeconds(3.0f);
				
				Rearrangement();

				yield return new WaitForSeconds(1.0f);

				soundStart.SetActive(true);

				yield return new WaitForSeconds(5.0f);

				bStartRoateSoud = true;
				AnimalAllBack();

				SetCheckTimeNow();
			}
			else if(bUnCorrectDelay)
			{
				bUnCorrectDelay = false;

				if(correctCount >= 4) break;

				// Wrong-pair timeline: sounds at 1, 2 and 3 seconds, then 1.5 s more before the
				// halves are deselected. Input returns one second after that.
				yield return new WaitForSeconds(1.0f);
				
				failSound.SetActive(true);
				
				yield return new WaitForSeconds(1.0f);
				
				soundFail.SetActive(true);
				
				yield return new WaitForSeconds(1.0f); // 음성 듣는 동안 끔 
				
				tryAginSound.SetActive(true);
				
				failSound.SetActive(false);

				yield return new WaitForSeconds(1.5f);
				
				AnimalAllBack();

				SetCheckTimeNow();
				
			}
			else if(bBackActionDelay)
			{
				bBackActionDelay = false;

				if(correctCount >= 4) break;

				yield return new WaitForSeconds(1.0f);
					
				// While two halves are still counted, input stays off so Update can run the pair
				// check first.
				if(touchCount != 2)
				{
					TouchGuideOnOff(true);
					isTouchEnable = true;
					bDelay = false;
				}
				
				SetCheckTimeNow();
			}
			else if(bWaitAction)
			{
				bWaitAction = false;
				
				if(correctCount >= 4) break;
				
				waitSound.SetActive(true);	

				SetCheckTimeNow();
			}
			else if(bEndActionDelay)
			{
				bEndActionDelay = false;
				
				yield return new WaitForSeconds(4.0f);
				
				Debug.Log("EndAction EndAction EndAction");
				endObjectAction.SetActive(true);
				
			}
			yield return null;
		}
	}

}
