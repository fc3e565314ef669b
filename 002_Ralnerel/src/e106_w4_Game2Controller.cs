/*
 * Runs a second four-round letter quiz with the same flow as e106_w4_Game1Controller. Each timed
 * step sets a b...Delay flag and restarts the TimeCheck coroutine by name, which waits and then
 * calls the next step. Update handles taps and replays the question after waitActionDelay idle
 * seconds. A wrong tap hides the tapped block's rightEffect, and a success turns every rightEffect
 * back on. The characterMoveObject objects stay parked at fadeOutPos from Start until Game2End
 * returns them to their recorded positions.
 */
using UnityEngine;
using System.Collections;

public class e106_w4_Game2Controller : MonoBehaviour {

	public GameObject gameStart;
	public GameObject[] alphabetAction;
	public GameObject[] questionSound;
	public GameObject[] selectUIAction;
	public GameObject[] failAction;
	public GameObject[] successAciton;
	public GameObject[] rightEffect;
	public GameObject[] rightBlock;
	public GameObject mainController;
    public GameObject game2EndAction;
	public GameObject[] characterMoveObject;
	public GameObject bootsSound;
	
	/// <summary>
	/// Holds three positions, so Start and Game2End can handle at most three characterMoveObject
	/// entries.
	/// </summary>
	private Vector3[] originalPosition = new Vector3[3];
	public GameObject fadeOutPos;
	private bool bGameStratDelay;
	private bool bGameQuestionDelay;
	private bool bSuccessDelay;
	private bool bGame2EndDelay;
    private bool bGame2End;
	
	/// <summary>
	/// Each array has four slots, like the letters. bAlphaBet and bQuestSound are never cleared,
	/// while bSelectEffect and bSoundFail are cleared on each success.
	/// </summary>
	private bool[] bAlphaBet = new bool[4];
	private bool[] bQuestSound = new bool[4];
	private bool[] bSelectEffect = new bool[4];
    private bool[] bSoundFail = new bool[4];
	
	
	private int playGameNum;
	private int randomSoundNum;
	private int selectNum;
	public bool isTouchEnable;
    public Camera cam;
    private int endCount;
    public float waitActionDelay;
    /// <summary>
    /// Marks the start of the idle count. At float.MaxValue, the idle check in Update can never
    /// pass.
    /// </summary>
    private float checkTime = float.MaxValue;
    private bool bWaitAction;
    
    void SetCheckTimeNow()
    {
        checkTime = Time.time;
    }

    void SetCheckTimeMax()
    {
        checkTime = float.MaxValue;
    }

    void WaitAction()
    {
        // Replays the current question whatever its used flag says.
        questionSound[playGameNum].SetActive(true);
    }
		
		
	void Start () {

        Debug.Log("game2 Start ");
        for (int i = 0; i < bAlphaBet.Length; i++)
        {
            bAlphaBet[i] = false;
            bQuestSound[i] = false;
            bSelectEffect[i] = false;
			bSoundFail[i] = false;
            
        }
		
		for(int i =0; i<characterMoveObject.Length;i++)
		{
			// Each position is recorded before the object is moved to fadeOutPos, so Game2End can
			// put it back.
			originalPosition[i] = characterMoveObject[i].transform.position;
			characterMoveObject[i].transform.position =  fadeOutPos.transform.position;
		}

        bGameStratDelay =true;

        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }

        void Game2End()
        {
			        // bGame2End stops Update, so no taps or idle replays happen after the end.
			        bGame2End=true;
			        game2EndAction.SetActive(true);
					for(int i =0; i<characterMoveObject.Length;i++)
					{
						characterMoveObject[i].transform.position =  originalPosition[i];
					}
        }


	    void GameRandomPlayNum () 
	    {
			 Debug.Log("GameRandomPlayNum GameRandomPlayNum End::"+endCount);
			// Example: the fifth call finds endCount already at 4 and ends the game 1.3 s later,
			// so each of the four letters is played exactly once.
			if(endCount==4)
            {
                Debug.Log("End End End::"+endCount);
                bGame2EndDelay=true;
                StopCoroutine("TimeCheck");
                StartCoroutine("TimeCheck");
                return;
            }
            else
            {
                endCount++;
            }
            // Random.Range(0, 4) gives 0 to 3. A letter already played is replaced by the
            // lowest-index unused one.
            playGameNum = Random.Range(0, 4);
            Debug.Log("GameRandomPlayNum playGameNum :"+playGameNum);
            if (!bAlphaBet[playGameNum])
            {
                bAlphaBet[playGameNum]=true;
                alphabetAction[playGameNum].SetActive(true);

			}
			else
			{
                
                for (int i = 0; i < bAlphaBet.Length; i++)
                {
                    if (!bAlphaBet[i])
                    {
                        bAlphaBet[i] = true;
                        alphabetAction[i].SetActive(true);
                        playGameNum = i;
                        break;
                    }
                }
			}
			bGameQuestionDelay=true;
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");	
            
		}
		

        void GameUIAction() 
        {
			 selectUIAction[playGameNum].SetActive(true);
			
		}

	     /// <summary>
	     /// The question sound index follows playGameNum.
	     /// </summary>
	     void GameQuestion()
	    {
            randomSoundNum = playGameNum;
            
            Debug.Log("GameQuestion randomSoundNum :"+randomSoundNum);

            if (!bQuestSound[randomSoundNum])
            {
                bQuestSound[randomSoundNum]=true;
                questionSound[randomSoundNum].SetActive(true);

			}
			else
			{
                
                for (int i = 0; i < bQuestSound.Length; i++)
                {
                    if (!bQuestSound[i])
                    {
                        bQuestSound[i] = true;
                        questionSound[i].SetActive(true);
                        break;
                    }
                }
			}
            // Taps open, and the idle count starts, only after the question sound has been
            // triggered.
            isTouchEnable = true;

            SetCheckTimeNow();
		}
        
	
	void Update () 
	{

        if(bGame2End)
        {
                return;
        }

        if(isTouchEnable)
        {
            // Example: with waitActionDelay 5 and checkTime 20, the question replays on the first
            // frame after 25 s, and the count restarts.
            if (Time.time > checkTime + waitActionDelay)
                {
                    Debug.Log("waitAction");
                    bWaitAction = true;
                    StopCoroutine("TimeCheck");
                    StartCoroutine("TimeCheck");
                    SetCheckTimeNow();
            }
        }
        else
        {
        // While taps are closed, the stamp tracks the clock, so waiting through animations never
        // counts as idle.
        SetCheckTimeNow();
        }

        if (Input.GetMouseButtonDown(0) &&isTouchEnable)
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitObj; 
            
            if (Physics.Raycast(ray, out hitObj, 100f))
            {
                GameObject hitBlock = hitObj.transform.gameObject;
                
                Debug.Log("hitObj.name hitObj.name ::" + hitBlock.name);

                // Matching is by object name against the current letter's block.
                if ( hitBlock.name == rightBlock[playGameNum].name )
                    {
                        SuccessAction();
                        Debug.Log("success successs");
                        isTouchEnable = false;
                    }
                else
                    {
                        for (int i = 0; i < rightBlock.Length; i++)
                        {
                            if (hitBlock.name == rightBlock[i].name)
                            {
                                Debug.Log("fail ::" + i);
                                selectNum = i;
                                SelectEffectOnOff();
                                Debug.Log("fail fail fail fail");
                            }
                        }
                        // Any wrong or unrelated hit restarts the idle count.
                        SetCheckTimeNow();
                    }
					
            }
			
        }

	}

	void SelectEffectOnOff()
	{

	   // Each block reacts once per round: its rightEffect is hidden and a fail action plays.
	   // Repeat taps on it do nothing until SuccessAction clears the flags.
	   if(!bSelectEffect[selectNum])
		{

            rightEffect[selectNum].SetActive(false);
		    bSelectEffect[selectNum] = true;
			FailAction();
		}
	}

	void FailAction()
    {
		bootsSound.audio.Stop();
        int i = Random.Range(0,4);
        
        // Example: an unused i = 2 plays failAction[2] and marks it. If 2 was already used,
        // failAction[1] plays instead, and a used 0 falls back to failAction[1].
        if(!bSoundFail[i])
        {
            Debug.Log("FailSound FailSound :"+i);
            failAction[i].SetActive(true);
            bSoundFail[i] = true;
        }
        else
        {
            if(i==0)
            failAction[i+1].SetActive(true);
            else 
            {
                failAction[i-1].SetActive(true);
        
            }
            
        }
        
    }


        void SuccessAction()
        {

            successAciton[playGameNum].SetActive(true);

            Debug.Log("success success success");
            for (int i = 0; i < bSelectEffect.Length; i++)
            {
                bSelectEffect[i] = false;
                // Re-enables every block effect hidden by wrong taps during this round.
                rightEffect[i].SetActive(true);
                bSoundFail[i] =false;
            }

            bSuccessDelay = true;
            StopCoroutine("TimeCheck");
            StartCoroutine("TimeCheck");
        }
        

	
	    /// <summary>
	    /// Processes one set flag per pass in fixed priority order, then yields a frame. Restarting
	    /// the coroutine by name cancels any wait in progress, such as an idle replay that is
	    /// interrupted by a success.
	    /// </summary>
	    IEnumerator TimeCheck() {

            while (true)
            {
                if (bGameStratDelay)
                {
                    bGameStratDelay = false;
                    yield return new WaitForSeconds(2f);
                    gameStart.SetActive(true);
                    yield return new WaitForSeconds(4f);
                    GameRandomPlayNum();
                }
                else if (bGameQuestionDelay) {
                    bGameQuestionDelay = false;
                    yield return new WaitForSeconds(4.5f);
                    GameUIAction();
                    yield return new WaitForSeconds(1f);
                    GameQuestion();
                    
                }

                else if (bSuccessDelay) {
                    bSuccessDelay = false;
                    // The next round is chosen 5.8 s after a success, 1 s sooner than in
                    // e106_w4_Game1Controller.
                    yield return new WaitForSeconds(5.8f);
                    GameRandomPlayNum();
                    
                }

                else if(bGame2EndDelay)
                {
                    bGame2EndDelay=false;
                    yield return new WaitForSeconds(1.3f);
                    Game2End();
            
                }
                else if (bWaitAction) 
                {
                    bWaitAction = false;
                    WaitAction();
                    yield return new WaitForSeconds(1f);
                    isTouchEnable = true;
                    Debug.Log("bWaitAction bWaitAction");
                }
                
                yield return null;
            }
        }
	
	}
