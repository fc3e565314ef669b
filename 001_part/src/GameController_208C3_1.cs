/*
 * Runs a touch game as a per-frame state machine. Update dispatches on gameSTATE: setup shuffles
 * the stage indices, then a stage is shown and its name is saved to PlayerPrefs. After that,
 * clicks are raycast until two targets named "coll" are hit. Clicks count only after Enable_Touch
 * sets isTouch, which starts false. Once a stage clears, the state rests at eNothing until a
 * caller sets another state through the public Set_ methods. A separate Invoke timer shows the
 * waiting dialog after idle periods, and every accepted click pushes it back.
 */
using UnityEngine;


// -----------------------------------------------
// GameSTATE
// -----------------------------------------------
[System.Serializable]
public class GameController_208C3_1 : MonoBehaviour
{

    public Camera targetCamera;
    public GameObject[] stage;
    public GameObject[] stageEnd;
    public GameObject good_sound;
    public GameObject bad_sound;
    public GameObject bad_effect;
    public GameObject waitingDialog;
    public GameObject endDialog;

    private GameSTATE_208C3_1 gameSTATE = GameSTATE_208C3_1.eSetup;

    private RaycastHit hit;
    private GameObject hitGameObject;
    private Ray ray;

    /// <summary>
    /// Counts down from 3 and doubles as the index into randomStageNumber. Stages therefore come
    /// from shuffled positions 3, 2 and 1, so stage needs at least four entries.
    /// </summary>
    private int CompleteCount = 3;
    private int clearStageCount = 0;
    private int[] randomStageNumber;
    private int nowStageNumber = -1;
    private bool isTouch = false;




    public GameController_208C3_1()
    {
        gameSTATE = GameSTATE_208C3_1.eSetup; // 게임 상태 저장 
    }



    public void Start()
    {
    }



    public void Update()
    {
        GameState();
    }



    public void GameState()
    {
        switch (gameSTATE)
        {
            case GameSTATE_208C3_1.eNothing:
                break;

            case GameSTATE_208C3_1.eSetup:
                RandomStage();
                Set_eStartStage();
                break;


            case GameSTATE_208C3_1.eStartStage:
                Waiting_Dialog();
                StartStage();
                // StartStage may have switched the state to eEnd. Setting eTouchListner
                // unconditionally here would skip the end dialog.
                if (gameSTATE != GameSTATE_208C3_1.eEnd)
                    Set_eTouchListner();
                break;



            case GameSTATE_208C3_1.eTouchListner:
                TouchListener();
                break;


            case GameSTATE_208C3_1.eEnd:
                End();
                Set_eNothing();
                break;
        }
    }



    public void TouchListener()
    {

        if (Input.GetMouseButtonDown(0) && isTouch)
        {
            Waiting_Restart();

            ray = targetCamera.ScreenPointToRay(Input.mousePosition);

            // A miss and a hit on an object named "none" both fall to the else branch. A hit on
            // any other name that is not "coll" does nothing.
            if (Physics.Raycast(ray, out hit, 100) && hit.transform.gameObject.name != "none")
            {
                hitGameObject = hit.transform.gameObject;


                switch (hitGameObject.name)
                {
                    case "coll":
                        clearStageCount++;
                        good_sound.SetActive(true);
                        Transform child1 = hit.transform.GetChild(0);
                        child1.gameObject.SetActive(true);
                        // Disabling the collider stops the same target from being counted twice.
                        // The hit's first child is activated as its feedback.
                        hitGameObject.renderer.collider.enabled = false;
                        // Two hits clear the stage: stageEnd is shown for the current stage index,
                        // and input stops by moving to eNothing.
                        if(clearStageCount >= 2)
                        {
                            stageEnd[nowStageNumber].SetActive(true);
                            Set_eNothing();
                        }
                        break;
                }
            }
            else
            {
                // Miss feedback plays a sound and spawns bad_effect at the ray origin, which lies
                // on the camera's near plane. The clone is removed after 0.5 seconds.
                bad_sound.SetActive(true);

                // 이펙트
                Object clone_BlueButton = Instantiate(bad_effect , ray.origin, bad_effect.gameObject.transform.rotation);
                Destroy(clone_BlueButton, 0.5f);

            }


        }

    }

    public void Enable_Touch()
    {
        isTouch = true;
    }

    public void Disable_Touch()
    {
        isTouch = false;
    }
    
    public void RandomStage()
    {
        int[] tmp = new int[stage.Length];
        tmp = Shuffle(stage.Length);
        randomStageNumber = tmp;
    }

    public void StartStage()
    {
        if (CompleteCount > 0)
        {
            clearStageCount = 0;
            // Example: with a shuffle of [2,0,3,1], stage 1 is shown first (index 3), then stage
            // 3, then stage 0.
            nowStageNumber = randomStageNumber[CompleteCount];
            stage[nowStageNumber].SetActive(true);
            // The key suffix follows the same countdown, 3, 2 then 1.
            // GameController_208C3_2.Set_Item reads keys with this prefix to pick its items by
            // stage name.
            var saveKeyName = "ep208C2G2_" + CompleteCount;
            PlayerPrefs.SetString(saveKeyName.ToString(), stage[nowStageNumber].name.ToString());
            Debug.Log("saveKeyName = " + saveKeyName + "     name = " + stage[nowStageNumber].name.ToString());


            CompleteCount--;
            Set_eTouchListner();
        }
        else
        {
            Set_eEnd(); ;
        }

    }



    /// <summary>
    /// Returns a permutation of 0..size-1. The range includes i itself, so any element may stay in
    /// place.
    /// </summary>
    public int[] Shuffle(int size)
    {
        int[] tmpArray = new int[size];
        int rand;
        int tmp;


        //정렬 array 생성
        for (int i = 0; i < size; i++)
            tmpArray[i] = i;

        //Arryay value shuffle
        for (int i = 0; i < tmpArray.Length; i++)
        {
            // Range with int arguments excludes its maximum, so i+1 makes i itself reachable.
            // Trace for size 3, starting from [0,1,2]: i=0 swaps with itself; i=1 with rand 0
            // gives [1,0,2]; i=2 with rand 0 gives [2,0,1].
            rand = UnityEngine.Random.Range(0, i+1);

            tmp = tmpArray[rand];
            tmpArray[rand] = tmpArray[i];
            tmpArray[i] = tmp;
        }
        return tmpArray;

    }


    // -----------------------------------------------
    // SetState
    // -----------------------------------------------
    public void Set_eNothing()
    {
        gameSTATE = GameSTATE_208C3_1.eNothing;
    }


    public void Set_eStartStage()
    {
        gameSTATE = GameSTATE_208C3_1.eStartStage;
    }
    public void Set_eTouchListner()
    {
        gameSTATE = GameSTATE_208C3_1.eTouchListner;
    }
    public void Set_eEnd()
    {
        gameSTATE = GameSTATE_208C3_1.eEnd;
    }

    // -----------------------------------------------
    // Waiting
    // -----------------------------------------------
    public void Waiting_Start()
    {
        Invoke("Waiting_Dialog", 10);
    }

    public void Waiting_Restart()
    {
        // CancelInvoke by name removes every pending Waiting_Dialog call, so the dialog is
        // rescheduled for 10 seconds after the latest click.
        if (IsInvoking("Waiting_Dialog"))
        {
            CancelInvoke("Waiting_Dialog");
        }
        Invoke("Waiting_Dialog", 10);
    }

    public void Waiting_Stop()
    {
        CancelInvoke("Waiting_Dialog");
    }

    /// <summary>
    /// Reschedules itself, so once shown the dialog reappears every 13 seconds until Waiting_Stop
    /// or Waiting_Restart cancels the chain. GameState calls it when each stage starts.
    /// </summary>
    public void Waiting_Dialog()
    {
        waitingDialog.SetActive(true);
        Invoke("Waiting_Dialog", 13);
    }

    public void End()
    {
        endDialog.SetActive(true); ;
    }


    public void ReStart()
    {
        // Reloading the current scene recreates this component, which returns the state to eSetup
        // and reshuffles the stages.
        Application.LoadLevel(Application.loadedLevel);
    }

}
