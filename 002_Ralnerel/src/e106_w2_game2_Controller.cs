/*
 * Runs a three-round game in which the player picks the crayon of the asked colour and then drags
 * it to paint. gamePlayNum (0 to 2) picks the question, the correct crayon and the paint settings
 * for each round, and a value of 3 ends the game. Timed steps all go through the TimeCheck
 * coroutine: a method sets one b...Delay flag and restarts the coroutine, which waits and then
 * calls the next step. The chain runs GameStartAction, then touch enabled, then
 * SelectSuccessAndFail, then playDrawingAndWait, then dragging in Update, then SuccessPaint, then
 * ReStartGame. checkTime records the last player activity, and Update compares it with
 * waitActionDelay or waitSelectActionDelay to start hint actions when the player is idle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class e106_w2_game2_Controller : MonoBehaviour {

	/// <summary>
	/// Entries are indexed by round number, so they need at least three elements.
	/// </summary>
	public GameObject[] questionColor = null;
	public GameObject[] rightColorSound = null;
	public GameObject[] failColorSound = null;
	public GameObject[] successColorSound = null;
	public GameObject[] drawWorldColor = null;
	/// <summary>
	/// Crayons are matched to raycast hits by name, and crayon i is the correct answer in round i.
	/// </summary>
	public GameObject[] crayonColor = null;
	public GameObject endAction = null;
	public GameObject playStartAndWait = null;
	public GameObject[] firstActionCrayon = null;
	public GameObject[] secondActionCrayon = null;
	public GameObject[] thirdActionCrayon = null;
	public GameObject[] offTouchEffect = null;
	public GameObject[] firstTouchEffect = null;
	public GameObject[] secondTouchEffect = null;
	public GameObject[] thirdTouchEffect = null;
	public GameObject[] waitActionSound = null;
	public AudioClip failSoundClip = null;
	public AudioClip successSoundClip = null;
	public GameObject drawingSound = null;
	public GameObject endFxAction = null;
	public Transform rightPosition = null;
	public Transform fadeOutPosition = null;


	public bool isTouchEnable = false;
	public bool isTouchMove = false;
	bool bActionStart = false;
	int gamePlayNum = 0;
	bool bQuestionSoundDelay = false;
	bool bRightSoundDelay = false;
	bool bSelectCrayon = false;
	bool bPaintingEndDelay = false;
	bool bEndActionDelay = false;
	float questionDelayTime = 0.0f;
	float rightSoundDelay = 0.0f;
	
	public Camera cam;
	Ray ray;
	RaycastHit hit;
	GameObject hitObj;
	
	public Color[] BridgColor;
	
	
	public Texture2D[] basePaintTex;
	
	public GameObject[] unPaintedTex;
	public GameObject[] mottledBridg;
	
	public GameObject[] rightBridgeTex;
	
	
	/// <summary>
	/// Track per round which wrong crayons have already shaken, so each wrong crayon shakes only
	/// once per round; their length of 3 limits crayonColor to three entries.
	/// </summary>
	bool[] bFirstCrayon = new bool[3];
	bool[] bSecondCrayon = new bool[3];
	bool[] bThirdCrayon = new bool[3];
	
	
	Vector3 targetScreenPos = Vector3.zero;
	Vector3 curScreenPos = Vector3.zero;
	Vector3 curPos = Vector3.zero;
	Vector2 paintOffset = Vector2.zero;
	Vector2 scaleSize = Vector2.zero;
	
	/// <summary>
	/// float.MaxValue keeps the idle comparisons in Update false until SetCheckTimeNow is first
	/// called.
	/// </summary>
	float checkTime = float.MaxValue;
    
    void SetCheckTimeNow()
    {
        checkTime = Time.time;
    }

	void SetCheckTimeMax()
	{
		checkTime = float.MaxValue;
	}
	
	
	void Start () 
	{
		for (int i = 0; i < bFirstCrayon.Length; i++)
		{
			bFirstCrayon[ i] = false;
			bSecondCrayon[ i] = false;
			bThirdCrayon[ i] = false;
		}
		
		
		bActionStart = true;

		SetCheckTimeNow();
		// Stopping by name only affects coroutines started by name, which is why every start here
		// uses the string form. A restart also cancels any wait still in progress.
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	

    void GameStartAction()
    {
		isTouchEnable = false;
        isTouchMove = false;
		bSelectCrayon = false;
        
		// Checked before questionColor is indexed, so the round counter reaching 3 ends the game
		// instead of reading past the arrays.
		if(gamePlayNum == 3)
		{
			EndGameAction();
			return;
		}
		questionColor[ gamePlayNum].SetActive(true);
		// Touch is enabled by TimeCheck only after this 5 second wait.
		questionDelayTime = 5.0f;
		bQuestionSoundDelay = true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
    }

	void Update () 
	{
		if(!isTouchEnable) return;
		
		if(isTouchEnable)
		{
			if(!bSelectCrayon)
			{
				// Before a crayon is chosen, idleness sets bSelectWaitAction, which replays
				// waitActionSound for the round; after the choice it sets bWaitAction instead.
				// Resetting checkTime makes the hint repeat once per delay period.
				if(Time.time > (checkTime+waitActionDelay))
				{
					Debug.Log("waitAction");
					bSelectWaitAction = true;
					StopCoroutine("TimeCheck");
					StartCoroutine("TimeCheck");
					SetCheckTimeNow();
				}
			}
			else
			{
				if(Time.time > (checkTime+waitSelectActionDelay))
				{
					Debug.Log("waitAction");
					bWaitAction = true;
					StopCoroutine("TimeCheck");
					StartCoroutine("TimeCheck");
					SetCheckTimeNow();
				}
			}
		}
		
		if(Input.GetMouseButtonDown(0)&&isTouchEnable)
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit, 100.0f))
			{
				hitObj = hit.transform.gameObject;
				Debug.Log("hitObj.name hitObj.name ::"+hitObj.name);
				// The crayon's screen depth is stored here so MoveCrayon can keep it at the same
				// distance from the camera while it is dragged.
				targetScreenPos = cam.WorldToScreenPoint(crayonColor[gamePlayNum].transform.position);
				
				
				if(!bSelectCrayon)
				{
					for(int i = 0; i <crayonColor.Length; i++)
					{
						if(crayonColor[i].name == hitObj.name)
						{
							Debug.Log("select select");
							SelectSuccessAndFail(i);
							SetCheckTimeNow();
						}
					}
				}
				else
				{
					// Every crayon whose name differs from the hit takes the else branch, so once
					// a crayon has been chosen, any raycast hit at all enables dragging.
					for(int i = 0; i <crayonColor.Length; i++)
					{
						if(crayonColor[i].name == hitObj.name)
						{
							Debug.Log("bSelectCrayon true");
							isTouchMove = true;
							SetCheckTimeNow();
							
						}
						else
						{
							Debug.Log("UnSelectCrayon ");
							Debug.Log(string.Empty);
							crayonColor[gamePlayNum].transform.position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, crayonColor[gamePlayNum].transform.position.z);
							isTouchMove = true;		
							SetCheckTimeNow();				
						}
					}
				}
			}
		}
		
		// Painting is switched on only while a drag is held; every drag frame also refreshes the
		// idle timer.
		if (Input.GetMouseButton(0)&&isTouchMove) 
		{
			MoveCrayon();
			EnablePaint(true);
			drawingSound.SetActive(true);

			SetCheckTimeNow();
		}

		if (Input.GetMouseButtonUp(0)&&isTouchMove) 
		{
			drawingSound.SetActive(false);
		}
	}
	
	void MoveCrayon()
	{
		curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);
		curPos = cam.ScreenToWorldPoint(curScreenPos);
		crayonColor[gamePlayNum].transform.position = curPos;
		// Disabling the collider means later raycasts from cam pass through the dragged crayon.
		crayonColor[gamePlayNum].collider.enabled = false;
	}
	
	void PaintTexSetting()
	{
		Vector2 screenSize = new Vector2(Screen.width, Screen.height);
		Debug.Log("screenSize x::"+screenSize.x);
        Debug.Log("screenSize y::" + screenSize.y);
        

		// The crayon's tip is taken as its position plus (0.64, 0.85) in world units, and the
		// offset is tip screen position minus mouse position; with the mouse at (400,300) and the
		// tip at (430,350) it is (30,50).
		Vector3 crayonPosition = cam.WorldToScreenPoint(new Vector3( crayonColor[gamePlayNum].transform.position.x + 0.64f, crayonColor[gamePlayNum].transform.position.y + 0.85f, crayonColor[gamePlayNum].transform.position.z));
				
		paintOffset = new Vector2( -Input.mousePosition.x + crayonPosition.x, -Input.mousePosition.y + crayonPosition.y);
	
		unPaintedTex[ gamePlayNum].SetActive(true);
		// Sets this round's target, texture, colour and offset on the painter before calling Init,
		// which then works with them.
		cam.gameObject.GetComponent<e106_w2_game2_3DPainter>().objectToBePainted = unPaintedTex[ gamePlayNum];
		cam.gameObject.GetComponent<e106_w2_game2_3DPainter>().baseTexture_Tex = basePaintTex[ gamePlayNum];
		cam.gameObject.GetComponent<e106_w2_game2_3DPainter>().colour = BridgColor[ gamePlayNum];
		cam.gameObject.GetComponent<e106_w2_game2_3DPainter>().offSet = paintOffset;
		cam.gameObject.GetComponent<e106_w2_game2_3DPainter>().Init();
	}
	
	void EnablePaint(bool able)
	{
		cam.gameObject.GetComponent<e106_w2_game2_3DPainter>().enableTough = able;
	}
	
	
	void SelectSuccessAndFail(int selectNumber)
	{		
		if(selectNumber == gamePlayNum)
		{
			offTouchEffect[ gamePlayNum].SetActive(false);
			rightColorSound[ gamePlayNum].SetActive(true);
			// The correct crayon grows by a factor of 1.5 over half a second.
			iTween.ScaleBy(crayonColor[ gamePlayNum], iTween.Hash("x", 1.5, "y", 1.5, "z", 1.5, "Time", 0.5f, "delay", 0));

			PaintTexSetting();
			AudioSource.PlayClipAtPoint(successSoundClip, Vector3.zero);
			RightColorMoveCrayon();
		}
		else
		{


			switch(gamePlayNum)
			{
				case 0:
					// Only the first wrong press of a crayon in a round hides its touch effect and
					// shakes it, but the fail clip below plays on every wrong press.
					if(bFirstCrayon[ selectNumber] == false)
					{
						firstTouchEffect[ selectNumber].SetActive(false);
						FailShakeCrayon(selectNumber);
						bFirstCrayon[ selectNumber] = true;
					}
					break;

				case 1:
					if(bSecondCrayon[ selectNumber] == false)
					{
						secondTouchEffect[ selectNumber].SetActive(false);
						FailShakeCrayon(selectNumber);
						bSecondCrayon[ selectNumber] = true;
					}
					break;

				case 2:
					if(bThirdCrayon[ selectNumber] == false)
					{
						thirdTouchEffect[ selectNumber].SetActive(false);
						FailShakeCrayon(selectNumber);
						bThirdCrayon[ selectNumber] = true;
					}
					break;		
			}
			

			AudioSource.PlayClipAtPoint(failSoundClip, Vector3.zero);
		}
		
	}

	void FailShakeCrayon(int selectNumber)
	{
		failColorSound[ selectNumber].SetActive(true);
		switch(gamePlayNum)
		{
			case 0:
				// Every round loops over the length of firstActionCrayon and acts only where i
				// equals selectNumber. SendMessage calls OnEnable on that crayon's scripts without
				// deactivating and reactivating the object.
				for(int i = 0; i < firstActionCrayon.Length; i++)
				{
					if(i == selectNumber)
					{
						firstActionCrayon[ i].SendMessage("OnEnable");
					}
				}				
				break;
			
			case 1:
				for(int i = 0; i < firstActionCrayon.Length; i++)
				{
					if(i == selectNumber)
					{
						secondActionCrayon[ i].SendMessage("OnEnable");
					}
				}		

				break;
			
			case 2:
				for(int i = 0; i < firstActionCrayon.Length; i++)
				{
					if(i == selectNumber)
					{
						thirdActionCrayon[ i].SendMessage("OnEnable");
					}
				}		

				break;
		}
		
	}

	void RightColorMoveCrayon()
	{
		bRightSoundDelay = true;
		switch(gamePlayNum)
		{
			case 0:
				FirstActionCrayonMove();
				// The wait before the drawing phase differs by round: 2, 4 and 3 seconds.
				rightSoundDelay = 2.0f;
				break;
			
			case 1:
				SecondActionCrayonMove();
				rightSoundDelay = 4.0f;
				break;
			
			case 2:
				ThirdActionCrayonMove();
				rightSoundDelay = 3.0f;
				break;
		}

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void FirstActionCrayonMove()
	{
		for(int i = 0; i < firstActionCrayon.Length; i++)
		{

			if(i == gamePlayNum)
			{
				iTween.MoveTo(firstActionCrayon[ gamePlayNum], rightPosition.position, 1.0f);
				// Setting bSelectCrayon switches Update to drag mode and the idle timer to
				// waitSelectActionDelay.
				bSelectCrayon = true;
			}
			else
			{
				// Wrong crayons take 2 seconds to reach the fade-out point, and the correct one
				// takes 1 second to reach rightPosition.
				iTween.MoveTo(firstActionCrayon[ i], fadeOutPosition.position, 2.0f);
			}
		}
	}

	void SecondActionCrayonMove()
	{

		for(int i = 0; i < firstActionCrayon.Length; i++)
		{

			if(i == gamePlayNum)
			{
				iTween.MoveTo(secondActionCrayon[ gamePlayNum], rightPosition.position, 1.0f);
				bSelectCrayon = true;
			}
			else
			{
				iTween.MoveTo(secondActionCrayon[ i], fadeOutPosition.position, 2.0f);
			}
		}		
	}

	void ThirdActionCrayonMove()
	{

		for(int i = 0; i < firstActionCrayon.Length; i++)
		{

			if(i == gamePlayNum)
			{
				iTween.MoveTo(thirdActionCrayon[ gamePlayNum], rightPosition.position, 1.0f);
				bSelectCrayon = true;
			}
			else
			{
				iTween.MoveTo(thirdActionCrayon[ i], fadeOutPosition.position, 2.0f);
			}
		}		
	}

	void SuccessPaint()
	{
		// Does nothing unless a crayon has been chosen, so a repeated call during the end delay
		// cannot start the sequence twice.
		if(!bSelectCrayon) return;

        isTouchMove = false;
		isTouchEnable = false;
		bSelectCrayon = false;

		Debug.Log("SuccessPaint SuccessPaint ");
		EnablePaint(false);
		switch(gamePlayNum)
		{
			case 0:
				FadeOutFirstAction();
				break;
			
			case 1:
				FadeOutSecondtAction();
				break;
			
			case 2:
				FadeOutThirdAction();
				break;		
		}


		// TimeCheck then waits 0.5 s, plays the round's success object, waits 4 s and calls
		// ReStartGame.
		bPaintingEndDelay = true;
		
		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}

	void FailPaint()
	{
	}

	void FadeOutFirstAction()
	{
		for(int i = 0; i < firstActionCrayon.Length; i++)
		{
			firstActionCrayon[ i].SetActive(false);
		}
	}

	void FadeOutSecondtAction()
	{
		for(int i = 0; i < secondActionCrayon.Length; i++)
		{
			secondActionCrayon[ i].SetActive(false);
		}		
	}

	void FadeOutThirdAction()
	{
		for(int i = 0; i < thirdActionCrayon.Length; i++)
		{
			thirdActionCrayon[ i].SetActive(false);
		}

	}

	void playDrawingAndWait()
	{
		isTouchEnable = true;
		playStartAndWait.SetActive(true);
	}
	
	void ReStartGame()
	{
		// GameStartAction ends the game when this reaches 3.
		gamePlayNum ++;
		GameStartAction();
	}

	void EndGameAction()
	{
		EnablePaint(false);
		// TimeCheck shows endFxAction after 1 s and endAction 2 s later.
		bEndActionDelay = true;

		StopCoroutine("TimeCheck");
		StartCoroutine("TimeCheck");
	}
	
	bool bWaitAction = false;
	bool bSelectWaitAction = false;
	public float waitActionDelay;
	public float waitSelectActionDelay;
    /// <summary>
    /// Handles one flag per pass in the order of this chain, with bActionStart first. Each flag is
    /// cleared before its wait, so the same step does not repeat. With no flag set, the loop only
    /// yields one frame at a time.
    /// </summary>
    IEnumerator TimeCheck()
    {
         while( true )
         {
			if( bActionStart == true )
			{
				bActionStart = false;
				yield return new WaitForSeconds(2.0f);
				GameStartAction();
			}
			else if(bQuestionSoundDelay)
			{
				bQuestionSoundDelay = false;
				yield return new WaitForSeconds(questionDelayTime);
				// Touch is enabled and the idle timer restarted only once the question's delay has
				// passed.
				isTouchEnable = true;
				SetCheckTimeNow();

			}		
			else if(bRightSoundDelay)
			{
				bRightSoundDelay = false;
				yield return new WaitForSeconds(rightSoundDelay);
				playDrawingAndWait();

			}
			else if(bPaintingEndDelay)
			{
				bPaintingEndDelay = false;
				yield return new WaitForSeconds(0.5f);
				successColorSound[ gamePlayNum].SetActive(true);
				yield return new WaitForSeconds(4.0f);
				ReStartGame();
			}
			else if(bEndActionDelay)
			{
				bEndActionDelay = false;
				yield return new WaitForSeconds(1.0f);
				
				endFxAction.SetActive(true);

				yield return new WaitForSeconds(2.0f);
				Debug.Log("EndGameAction EndGameAction");
				endAction.SetActive(true);
			}

			else if(bWaitAction)
			{
				bWaitAction = false;
				playStartAndWait.SetActive(true);
				yield return new WaitForSeconds(2.0f);
				Debug.Log("bWaitAction bWaitAction");

			}
			else if(bSelectWaitAction)
			{
				bSelectWaitAction = false;
				yield return new WaitForSeconds(1.0f);
				Debug.Log("bSelectWaitAction bSelectWaitAction");
				waitActionSound[ gamePlayNum].SetActive(true);
			}



            yield return null;
         } 
    }


}
