/*
 * Runs a two-round quiz on mouse clicks. A shuffled order of allObj picks the target for each
 * round. A click on the target leads to the success dialog and the next scene, and any other hit
 * leads to a fail dialog. An idle timer shows a waiting dialog. Clicks are accepted only after
 * ClickEnable, reached through TwinkleAction, and up to the next click, which turns bClick off;
 * bTime drives the idle countdown.
 */
using UnityEngine;
using System.Collections;

public class touchManager_136C3 : MonoBehaviour
{
    // Raycast을 생성하기 위한 변수를 만든다
    Ray ray;
    RaycastHit hit;
	
	private bool bTime		= false;
	private bool bClick 	= true;
	private Vector3 		hitOriginScale;
	public float waitTime	= 5.0f;
	private float limitTime;
	public float delayTime	= 1.0f;
	
	public Camera 		cam;
	public bool 		bStart;
	
	public GameObject speechChar;
	public GameObject waitSpeechChar;

	public GameObject[] 	allObj;
	public GameObject[] 	quizObj;
	public GameObject[] 	rightObj;
	
	
	public GameObject[] 	quizDialog;
	public GameObject[] 	touchDialog;
	public GameObject[] 	successDialog;
	public GameObject[]		failDialog;
	public GameObject[] 	waitDialog;
	
	public GameObject handEff;
	
	public GameObject[] nextScene;
	
	public AudioSource	clickSE;
	public AudioSource	rightSE;
	public AudioSource 	clockSE;
	
	private GameObject hitObj;
	
	private int rand;
	private int[] randNumArray;
	private int turnCnt;

	void Start ()
	{
		limitTime = waitTime;

		randNumArray = new int[allObj.Length];
		
		SetRandomNum ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (bStart)
		{
			ClickCheck ();
		}
		
		if (bTime)
		{
			TimeCheck ();
		} 
	}
	
	void SetRandomNum ()
	{
		// Builds a random permutation of 0 to allObj.Length-1. A duplicate draw steps i back so
		// that slot is drawn again; with 3 objects, draws of 2 then 2 repeat the second slot until
		// it gets 0 or 1.
		for(int i = 0; i < randNumArray.Length; ++i)
		{
			randNumArray[i] = Random.Range(0, allObj.Length);
			
			for(int j = 0; j < i; ++j)
			{
				if(randNumArray[i] == randNumArray[j])
				{
					--i;
					break;
				}
			}
		}
	}
	
	
	void ClickCheck ()
	{
		if (Input.GetMouseButtonDown(0)) {
			// 2. 레이캐스트를 통해 물체의 충돌 체크
			ray = cam.ScreenPointToRay(Input.mousePosition);
			
			if (bClick)
			{
				// 충돌체크 함수로 충돌했다면
				if (Physics.Raycast (ray, out hit, 100.0f)) 
				{
					hitObj = hit.transform.gameObject;
					// The scale is saved before the 1.1 times enlargement so mouse-up and the
					// coroutines can restore it.
					hitOriginScale = hitObj.transform.localScale;

					waitSpeechChar.audio.Stop ();
					
					//터치한 물체가 무엇인지 체크한다
					for (int i = 0; i < allObj.Length; ++i)
					{
						if(hit.transform.gameObject == allObj[i])
						{
							touchDialog[i].SetActive (true);
						}
					}
						
					// rand comes from RandomQuiz. Both branches block further clicks until
					// TwinkleAction enables them again.
					if(hit.transform.gameObject == allObj[rand])
					{
						++turnCnt;
						bClick = false;
						
						handEff.SetActive (false);
						
						limitTime = waitTime;
						
						clickSE.Play ();
						
						TwinkleStopAction ();
						
						hitObj.transform.localScale = hitOriginScale * 1.1f;
						
						StartCoroutine("SuccessAction");
					}
					else
					{
						bClick = false;
						
						handEff.SetActive (false);
						
						limitTime = waitTime;
						
						clickSE.Play ();

						TwinkleStopAction ();
						
						hitObj.transform.localScale = hitOriginScale * 1.1f;
						
						StartCoroutine("FailAction");
					}
				}
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			if(hitObj != null)
			{
			hitObj.transform.localScale = hitOriginScale;
			}
		}

	}

	IEnumerator SuccessAction ()
	{
		bTime = false;
		
		yield return new WaitForSeconds (delayTime);
		
		ClickDisable ();
		
		hitObj.transform.localScale = hitOriginScale;
		
		// turnCnt was raised before the coroutine started, so the first correct answer uses index
		// 0; after the second, this object deactivates itself.
		successDialog[turnCnt-1].SetActive (true);
		
		nextScene[turnCnt-1].SetActive (true);

		if (turnCnt == 2)
		{
			gameObject.SetActive (false);
		}

	}

	IEnumerator FailAction ()
	{
		yield return new WaitForSeconds (delayTime);
		
		hitObj.transform.localScale = hitOriginScale;

		// hit still holds the last raycast, the wrongly clicked object, which receives
		// ActionStart.
		hit.transform.gameObject.SendMessage ("ActionStart", SendMessageOptions.DontRequireReceiver);
		
		failDialog[Random.Range(0, failDialog.Length)].SetActive (true);
	}

	void DeactiveQuizObj ()
	{
		clockSE.Stop ();
		
		rightSE.Play ();
		
		rightObj[rand].SetActive (true);
		
		for (int i = 0; i < quizObj.Length; ++i)
		{
			quizObj[i].SetActive (false);
		}
	}
	
	void DeactiveRightObj ()
	{
		clockSE.Play ();
		
		for (int i = 0; i < rightObj.Length; ++i)
		{
			rightObj[i].SetActive (false);
		}
	}

	void RandomQuiz ()
	{
		// Round n uses randNumArray[n], so each round asks about a different object.
		rand = randNumArray[turnCnt];

		quizObj[rand].SetActive (true);
	}

	void ActiveQuizDialog ()
	{
		quizDialog[rand].SetActive (true);
	}

	void TwinkleAction ()
	{
		for (int i = 0; i < allObj.Length; ++i)
		{
			allObj[i].SendMessage ("TwinkleStart", SendMessageOptions.DontRequireReceiver);
		}
		handEff.SetActive (true);

		ClickEnable ();
	}

	void TwinkleStopAction ()
	{
		for (int i = 0; i < allObj.Length; ++i)
		{
			allObj[i].SendMessage ("TwinkleStop", SendMessageOptions.DontRequireReceiver);
		}
	}

	void TimeCheck ()
	{
		limitTime -= Time.deltaTime;
		
		if (bTime)
		{
			if (limitTime < 0)
			{
				limitTime = waitTime;
				
				// The waiting dialog appears only while speechChar is silent; the timer restarts
				// either way.
				if (!speechChar.audio.isPlaying)
				{
					waitDialog[rand].SetActive (true);
				}
			}
		}
	}
	
	void ClickEnable ()
	{
		bStart	= true;
		bClick 	= true;
		bTime	= true;
	}
	
	void ClickDisable ()
	{
		bStart	= false;
		bClick 	= false;
		bTime	= false;
	}
}
