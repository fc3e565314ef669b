/*
 * Runs a four-round letter quiz: each round shows a letter, plays its question sound and waits for
 * a tap on the matching block. Every timed step goes through the TimeCheck coroutine. A step sets
 * one of the b...Delay flags and restarts TimeCheck by name; the loop then handles the first set
 * flag, waits, and calls the next step. Update handles taps and an idle timer that replays the
 * question after waitActionDelay seconds. After four rounds it shows the end action and then the
 * drag prompt, which e106_w4_Game1EndDragWait later hides through Game1EndDragWaitGetMessage.
 */
using UnityEngine;
using System.Collections;

public class e106_w4_Game1Controller : MonoBehaviour {

	public GameObject gameStart;
	public GameObject[] alphabetAction;
	public GameObject[] questionSound;
	public GameObject[] selectUIAction;
	public GameObject[] failAction;
	public GameObject[] successAciton;
	public GameObject[] rightEffect;
    public GameObject[] rightBlock;

	/// <summary>
	/// Wrong-tap effects per letter: SelectEffectOnOff uses wFailEffect when playGameNum is 0,
	/// xFailEffect for 1, yFailEffect for 2 and zFailEffect for 3, each indexed by the block
	/// tapped.
	/// </summary>
	public GameObject[] wFailEffect;
	public GameObject[] xFailEffect;
	public GameObject[] yFailEffect;
	public GameObject[] zFailEffect;

	public GameObject pritevioSound;
	public GameObject bootsSound;
    public GameObject game1EndAction;
    public GameObject game1EndWaitDrag;


	public bool isTouchEnable;
    public Camera cam;
	
	private bool bGameStratDelay;
	private bool bGameQuestionDelay;
	private bool bSuccessDelay;
    private bool bGame1End;
    private bool bGame1EndDelay;

	/// <summary>
	/// Each array has four slots, matching the four letters and blocks. bAlphaBet and bQuestSound
	/// last the whole game, while bSelectEffect and bSoundFail are cleared on each success.
	/// </summary>
	private bool[] bAlphaBet = new bool[4];
	private bool[] bQuestSound = new bool[4];
	private bool[] bSelectEffect = new bool[4];
    private bool[] bSoundFail = new bool[4];
	
	private int playGameNum;
	private int randomSoundNum;
    /// <summary>
    /// Counts rounds started; the call that finds it at 4 ends the game instead of starting a
    /// round.
    /// </summary>
    private int endCount;
    private int selectNum;
    public float waitActionDelay;
    /// <summary>
    /// Holds the Time.time at which the idle count last restarted. At float.MaxValue, the idle
    /// check in Update can never pass.
    /// </summary>
    private float checkTime = float.MaxValue;
    private bool bWaitAction;
	void Start () 
	{

        for (int i = 0; i < bAlphaBet.Length; i++)
            {
                bAlphaBet[i] = false;
                bQuestSound[i] = false;
                bSelectEffect[i] = false;
                bSoundFail[i] = false;
                
            }
			bGameStratDelay = true;
			// Coroutines are stopped and started by name throughout, because StopCoroutine with a
			// string only stops coroutines started with the same string.
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");	

	}
	    void GameStartFunction()
	    {
		    gameStart.SetActive(true);
	    }

        /// <summary>
        /// Called through SendMessage by e106_w4_Game1EndDragWait once its drag has been completed.
        /// </summary>
        void Game1EndDragWaitGetMessage()
        {
            game1EndWaitDrag.SetActive(false);
        }

        void Game1EndAction()
        {
            Debug.Log("Game1EndAction Game1EndAction::");
            // The caller has already set bGame1End, which stops Update. TimeCheck then shows
            // game1EndAction after 1 s and the drag prompt 11 s after that.
            bGame1EndDelay=true;
            StopCoroutine("TimeCheck");
            StartCoroutine("TimeCheck");
        }
	    void GameRandomPlayNum () 
	    {
       
            Debug.Log("GameRandomPlayNum GameRandomPlayNum End::"+endCount);
            // Example: calls made with endCount 0 to 3 start rounds and raise it to 4. The fifth
            // call ends the game, so each of the four letters is played exactly once.
            if(endCount==4)
            {
                Debug.Log("End End End::"+endCount);
                bGame1End=true;
                Game1EndAction();
                return;
            }
            else
            {
                endCount++;
            }
            
            // Random.Range(0, 4) yields 0 to 3. A letter already used is replaced by the
            // lowest-index unused one, so no letter repeats.
            playGameNum = Random.Range(0, 4);
            Debug.Log("GameRandomPlayNum playGameNum :"+playGameNum);
            if (!bAlphaBet[playGameNum])
            {
                bAlphaBet[playGameNum] = true;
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
			
			// Next step: the select UI appears 4.5 s from now, and the question plays 1 s after
			// that.
			bGameQuestionDelay=true;
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");

		}
	     /// <summary>
	     /// The question sound follows playGameNum, so the spoken question matches the letter shown;
	     /// it still keeps its own used-flags.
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
            // Taps are accepted, and the idle count starts, only once the question has been
            // triggered.
            isTouchEnable = true;
            SetCheckTimeNow();
		}

        void GameUIAction() 
        {
			selectUIAction[playGameNum].SetActive(true);
		}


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
            // Replays the current letter's question, whatever its used flag says.
            questionSound[playGameNum].SetActive(true);
        }
	

	void Update () 
	{
        if(bGame1End)
        {
                return;
        }
		
        if(isTouchEnable)
        {
            // Example: with waitActionDelay 5 and checkTime 10, the question replays on the first
            // frame past 15 s, and the count restarts from that moment.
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
        // While taps are closed, the stamp follows the clock, so idle time is counted only from
        // the moment taps reopen.
        SetCheckTimeNow();
        }

        if (Input.GetMouseButtonDown(0)&&isTouchEnable)
        {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitObj; 
            
            if (Physics.Raycast(ray, out hitObj, 100f))
            {
                GameObject hitBlock = hitObj.transform.gameObject;
                
                Debug.Log("hitObj.name hitObj.name ::" + hitBlock.name);

                // Blocks are matched by name, so the right-block names must be distinct from each
                // other and from other hit colliders. A hit matching no block only restarts the
                // idle count.
                if ( hitBlock.name == rightBlock[playGameNum].name )
                    {
                        SuccessAction();
                        isTouchEnable = false;
                    }
                else
                    {
                        // The wrong block is located by name to get the index that
                        // SelectEffectOnOff uses.
                        for (int i = 0; i < rightBlock.Length; i++)
                        {
                            if (hitBlock.name == rightBlock[i].name)
                            {
                                Debug.Log("fail ::" + i );
                                selectNum = i;
                                SelectEffectOnOff();
                            }
                        }
                        SetCheckTimeNow();
                    }
					
            }
        }

	}

	    void SelectEffectOnOff()
	    {

            // Example: with letter 2 shown and block 0 tapped, yFailEffect[0] is hidden and
            // bSelectEffect[0] is set, so tapping block 0 again in this round does nothing.
            switch(playGameNum)
            {
                case 0 :
                              if(!bSelectEffect[selectNum])
							  {
                                wFailEffect[selectNum].SetActive(false);
							    bSelectEffect[selectNum] = true;
                                FailSound();
							  }
                            break;


                case 1 : 
                            if(!bSelectEffect[selectNum])
							{
                                
                                xFailEffect[selectNum].SetActive(false);
							    bSelectEffect[selectNum] = true;
                                FailSound();
							}
                            break;

                case 2 : 
                            if(!bSelectEffect[selectNum])
							{
                                yFailEffect[selectNum].SetActive(false);
							    bSelectEffect[selectNum] = true;
                                FailSound();
							}
                           break;

                case 3 : 
                            if(!bSelectEffect[selectNum])
							{
                                zFailEffect[selectNum].SetActive(false);
							    bSelectEffect[selectNum] = true;
                                FailSound();
							}
                            break;
            }

        } 	

	    void SuccessAction()
	    {
		    successAciton[playGameNum].SetActive(true);
            Debug.Log("success success success");
		    // Per-round flags are reset, so during the next letter wrong taps hide effects and
		    // pick fresh fail sounds again.
		    for( int i =0; i<bSelectEffect.Length ;i++)
		    {
			    bSelectEffect[i] =false;
                bSoundFail[i] =false;
                
		    }

            // 5.8 s plus 1 s after this, TimeCheck picks the next round.
            bSuccessDelay=true;
			StopCoroutine("TimeCheck");
			StartCoroutine("TimeCheck");

	    }

        void FailSound()
        {
            // Any playing boots sound is stopped before the fail action starts.
            bootsSound.audio.Stop();
            int i = Random.Range(0,4);
            
            // An already-used pick falls back to its neighbour (0 → 1, otherwise i − 1) without
            // marking it, so a fail action can repeat. Example: i = 3 already used plays
            // failAction[2].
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

        

	
	    /// <summary>
	    /// Handles at most one flag per pass, in the order start, question, success, end, idle
	    /// replay, then yields a frame and checks again. A restart by name drops whatever wait the
	    /// previous instance was in.
	    /// </summary>
	    IEnumerator  TimeCheck()
	    {
            while (true)
            {
                if (bGameStratDelay)
                {
				    bGameStratDelay=false;
                    yield return new WaitForSeconds(2f);
                    GameStartFunction();
                    yield return new WaitForSeconds(2.8f);
                    GameRandomPlayNum();
                }
                else if( bGameQuestionDelay ) 
                {
					bGameQuestionDelay = false;
                    yield return new WaitForSeconds(4.5f);
                    GameUIAction();
					yield return new WaitForSeconds (1f);
                    GameQuestion();
                    
                }

                else if (bSuccessDelay)
                {
                bSuccessDelay = false;
                yield return new WaitForSeconds(5.8f);
                yield return new WaitForSeconds(1f);
                GameRandomPlayNum();
                }

                else if(bGame1EndDelay)
                {
                    bGame1EndDelay=false;
                    yield return new WaitForSeconds(1f);
                    game1EndAction.SetActive(true);
                    yield return new WaitForSeconds(11f);
                    Debug.Log("Game2 Drag Wait n::");
                    game1EndWaitDrag.SetActive(true);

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
