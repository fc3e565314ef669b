/*
 * Runs a button-matching machine game. Update steps a state machine that shows a start dialog for
 * each item. Meanwhile a repeating timer lights one of three buttons at random whenever the
 * machine Animator is in one particular state. A click on the lit button, in that same state,
 * plays its action and sound and counts toward CompleteStageCount. When that count reaches zero,
 * the clear dialog shows and the count resets. Set_Item, In_Item and Out_Item choose items by
 * names saved by GameController_208C3_1 and slide them along the belt with iTween.
 */
using UnityEngine;


[System.Serializable]
public class GameController_208C3_2 : MonoBehaviour
{

  public int CompleteStageCount;

  public GameObject fixit_machine;
  public Camera targetCamera;
  public GameObject[] good_object;
  public GameObject machine_center_position;
  public GameObject machine_end_position;
  public GameObject[] bad_object;
  public GameObject[] buttons;
  public GameObject[] action_button;
  public GameObject[] button_light_animation;
  public GameObject button_sound;

  public GameObject start_dialog;
  public GameObject clear_stage_dialog;

  public GameObject waitingDialog;
  public GameObject endDialog;
  public GameObject light_animation;
  public GameObject belt_animation;
  public GameObject smoke_object;
  public GameObject conveyorBelt_sound;
  public GameObject light_sound;
  public GameObject[] machine_sound;
  public GameObject touch_sound;

  private GameSTATE_208C3_2 gameSTATE = GameSTATE_208C3_2.eSetup;

  private RaycastHit hit;
  private GameObject hitGameObject;
  private Ray ray;

  private int CompleteCount = 3;
  private bool isTouch = false;
  private GameObject now_good_object = null;
  private GameObject now_bad_object = null;
  private int now_active_button = -1;

  private float _LIGHT_LIFE = 1.5f;
  private int _BUTTON_COUNT = 3;
  private int _COMPLETE_STAGE_CONTER;


  /// <summary>
  /// Serialized Inspector values are applied after construction, so the 5 here is only the default
  /// for CompleteStageCount.
  /// </summary>
  public GameController_208C3_2()
  {
    gameSTATE = GameSTATE_208C3_2.eSetup;
    CompleteStageCount = 5;
  }



  public void Start()
  {

  }



  public void Update()
  {
    GameState();
    Debug.Log(fixit_machine.gameObject.GetComponent<Animator>().tag);

  }

    /// <summary>
    /// Runs on each physics step while touch is enabled. Range(0, 200) yields 0 to 199, so smoke
    /// and light each have a 1 in 200 chance per step.
    /// </summary>
    public void FixedUpdate()
    {

      if (isTouch == true)
      {
        Random_Play_Smoke_And_Light();
      }

    }

    public void GameState()
    {
        switch (gameSTATE)
        {
            case GameSTATE_208C3_2.eNothing:
                break;

            case GameSTATE_208C3_2.eSetup:
                // 컴플&리트할 스테이지 카운트를 저장합니다.(스테이지 카운트가 리셋되는 시점을 위해)
                _COMPLETE_STAGE_CONTER = CompleteStageCount;
                Set_eStartStage();
                break;


            case GameSTATE_208C3_2.eStartStage:
                StartStage();
                if (gameSTATE != GameSTATE_208C3_2.eEnd)
                    Set_eTouchListner();
                break;



            case GameSTATE_208C3_2.eTouchListner:
                TouchListener();
                break;


            case GameSTATE_208C3_2.eEnd:
                End();
                Set_eNothing();
                break;
        }
    }



    public void TouchListener()
    {

        if (Input.GetMouseButtonDown(0) && isTouch)
        {
          // The touch sound and the idle-timer restart happen on every click, even one that hits
          // nothing.
          touch_sound.SetActive(true);

          Waiting_Restart();

          ray = targetCamera.ScreenPointToRay(Input.mousePosition);


          if (Physics.Raycast(ray, out hit, 100) && hit.transform.gameObject.name != "none")
          {
            hitGameObject = hit.transform.gameObject;

            int tmpInt = -1;

            switch (hitGameObject.name)
            {
              case "RedButton":
                tmpInt = 0;
                break;
              case "BlueButton":
                tmpInt = 1;
                break;
              case "WhiteButton":
                tmpInt = 2;
                break;
            }

            // A press counts only while layer 0 of the machine Animator is in the state with this
            // name hash, and only on the lit button. An unmatched name leaves tmpInt at -1 and
            // fails here. Active_Button is gated by the same state.
            if (fixit_machine.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == 1432961145
                && tmpInt >= 0 && now_active_button == tmpInt)
            {
              action_button[tmpInt].SetActive(true);
              machine_sound[tmpInt].SetActive(true);
              // Each correct press spends one from CompleteStageCount. ClearStage, reached through
              // DeActive_Button, acts when the count hits zero.
              CompleteStageCount--;
              Press_Button(tmpInt);
              DeActive_Button();
            }

          }


        }

  }


    public void Press_Button(int i)
    {
        // Raises the button 0.015 on y over 0.1 seconds, then lowers it by the same amount after a
        // 0.3 second delay, so it ends where it began.
        iTween.MoveBy(buttons[i], iTween.Hash(
        "y", 0.015f,
        "time", 0.1f,
        "easetype", iTween.EaseType.linear
                                                ));

        iTween.MoveBy(buttons[i], iTween.Hash(
        "y", -0.015f,
        "time", 0.1f,
        "delay", 0.3f,
        "easetype", iTween.EaseType.linear
                                                ));

    }


    /// <summary>
    /// Cancelling before restarting keeps a single repeating timer. The first light comes 1.5
    /// seconds after this call, then one every 1.5 seconds.
    /// </summary>
    public void Start_Invoke_Button()
    {
        if (IsInvoking("Active_Button"))
        {
            CancelInvoke("Active_Button");
        }

        InvokeRepeating("Active_Button", _LIGHT_LIFE, _LIGHT_LIFE);

    }

    public void End_Invoke_Button()
    {
        if (IsInvoking("Active_Button"))
        {
            CancelInvoke("Active_Button");
        }
    }

    public void Active_Button()
    {
      
        int tmpInt;

        // Outside that Animator state the tick does nothing, so the current light, if any, stays
        // on.
        if (fixit_machine.gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash == 1432961145)
        {
          // Range excludes its maximum, so the index is 0 to 2, and the same button can be picked
          // twice in a row.
          tmpInt = UnityEngine.Random.Range(0, _BUTTON_COUNT);


          if (now_active_button >= 0)
          {
            Button_light_stop(now_active_button);
          }


          Button_light_play(tmpInt);

          //nowactive에 저장
          now_active_button = tmpInt;
        }

    }

    /// <summary>
    /// Restarts the timer first, so the next light appears a full interval after the correct press.
    /// It then clears the lit button, so further clicks on it fail until it is lit again.
    /// </summary>
    public void DeActive_Button()
    {
        Start_Invoke_Button();

        if(now_active_button >= 0)
        {
            Button_light_stop(now_active_button);
            now_active_button = -1;
        }

        ClearStage();

    }

    public void Random_Play_Smoke_And_Light()
    {

        var randomSeed = UnityEngine.Random.Range(0, 200);
        switch (randomSeed)
        {
            case 0:
                Play_Smoke();
                break;

            case 1:
                Play_Light();
                break;
        }


    }

    /// <summary>
    /// action_button[3] and [4] act as the smoke and light triggers, so action_button needs at
    /// least five entries. Each fires only while its effect object is inactive.
    /// </summary>
    public void Play_Smoke()
    {
        if (!smoke_object.active)
            action_button[3].SetActive(true);
    }

    public void Play_Light()
    {
        if (!light_animation.active)
        { 
            action_button[4].SetActive(true);
            light_sound.SetActive(true);
        }
            
    }


    public void ClearStage()
    {

        // Example: CompleteStageCount is 5 at setup. After five correct presses it reaches 0, the
        // clear dialog shows, and the count is restored to 5.
        if(CompleteStageCount <= 0)
        {
            clear_stage_dialog.SetActive(true);

            CompleteStageCount = _COMPLETE_STAGE_CONTER;

        }
    }



    /// <summary>
    /// Hides the previous items before deciding what comes next. CompleteCount changes only in
    /// Set_Item, so the game ends once Set_Item has run three times.
    /// </summary>
    public void StartStage()
    {
        if(now_good_object)
        {
            now_good_object.SetActive(false);
            now_good_object = null;
        }
        if(now_bad_object)
        {
            now_bad_object.SetActive(false);
            now_bad_object = null;
        }


        if (CompleteCount > 0)
        {
            start_dialog.SetActive(true);
        }
        else
        {
            Set_eEnd(); ;
        }

    }



    public void Clear_Effect()
    {
        // Iterating a Transform visits only its direct children, and the first child with this
        // name is activated. now_good_object must already be set by Set_Item.
        foreach (Transform child in now_good_object.transform)
        {
            if (child.name == "eff_starstamp_small")
            {
                child.gameObject.SetActive(true);
                break;
            }

        }
    }



    public void Set_Item()
    {

        // The suffix starts at 3 and falls by one with each call, matching the keys written by
        // GameController_208C3_1.StartStage.
        var saveKeyName = "ep208C2G2_" + CompleteCount;

        if (!string.IsNullOrEmpty(PlayerPrefs.GetString(saveKeyName)))
        {
            // Every good and bad object whose name equals the saved stage name is activated. When
            // several match, the last one becomes current.
            foreach (GameObject go_G in good_object)
            {
                if (go_G.name == PlayerPrefs.GetString(saveKeyName))
                {
                    go_G.SetActive(true);
                    now_good_object = go_G.gameObject;
                }
            }
            foreach (GameObject go_B in bad_object)
            {
                if (go_B.name == PlayerPrefs.GetString(saveKeyName))
                {
                    go_B.SetActive(true);
                    now_bad_object = go_B.gameObject;
                }
            }
        }
        else
        {


            // Without a saved name, items are taken by index CompleteCount, so good_object and
            // bad_object each need at least four entries.
            good_object[CompleteCount].SetActive(true);
            now_good_object = good_object[CompleteCount];
            bad_object[CompleteCount].SetActive(true);
            now_bad_object = bad_object[CompleteCount];
        }
        CompleteCount--;


    }

    public void In_Item()
    {
        Belt_play();
        // Moves the bad item to the machine centre over 1.4 seconds. When the move completes,
        // iTween calls Belt_stop on this object to silence the belt; Out_Item does the same for
        // the good item.
        iTween.MoveTo(now_bad_object.gameObject, iTween.Hash(
         "position", machine_center_position.transform.position,
         "time", 1.4f,
         "easeType", iTween.EaseType.linear,
         "oncomplete", "Belt_stop",
         "oncompletetarget", this.gameObject
         ));


    }

    public void Out_Item()
    {
        Belt_play();
        iTween.MoveTo(now_good_object.gameObject, iTween.Hash(
         "position", machine_end_position.transform.position,
         "time", 1.4f,
         "easeType", iTween.EaseType.linear,
         "oncomplete", "Belt_stop",
         "oncompletetarget", this.gameObject
         ));

    }


    public void Machine_light_play()
    {
        // Only plays the clip and leaves the object's active state unchanged, unlike
        // Button_light_play.
        light_animation.animation.Play("Eff_Fixit_Machine_light");
    }

    public void Button_light_play(int i)
    {
        button_light_animation[i].SetActive(true);
        button_light_animation[i].animation.Play("Eff_Fixit_Machine_light");
    }

    public void Button_light_stop(int i)
    {
        button_light_animation[i].animation.Stop();
        button_light_animation[i].SetActive(false);
    }

    public void Machine_light_stop()
    {
        light_animation.animation.Stop();
    }




    public void Belt_play()
    {
        conveyorBelt_sound.SetActive(true);
        belt_animation.animation.Play("npc_Fixit_Machine_beltUV");

    }

    public void Belt_stop()
    {
        conveyorBelt_sound.SetActive(false);
        belt_animation.animation.Stop();

    }

    public void Enable_Touch()
    {
        isTouch = true;
    }

    public void Disable_Touch()
    {
        isTouch = false;
    }

    public void Set_eNothing()
    {
        gameSTATE = GameSTATE_208C3_2.eNothing;
    }


    public void Set_eStartStage()
    {
        gameSTATE = GameSTATE_208C3_2.eStartStage;
    }
    public void Set_eTouchListner()
    {
        gameSTATE = GameSTATE_208C3_2.eTouchListner;
    }
    public void Set_eEnd()
    {
        gameSTATE = GameSTATE_208C3_2.eEnd;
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
        // CancelInvoke clears every pending Waiting_Dialog call, so idle time is measured from the
        // latest click.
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
    /// Once shown, the dialog reschedules itself every 13 seconds until the chain is cancelled.
    /// </summary>
    public void Waiting_Dialog()
    {
        waitingDialog.SetActive(true);
        Invoke("Waiting_Dialog", 13);
    }

    public void End()
    {
        endDialog.SetActive(true);
    }


    public void ReStart()
    {
        // Reloading the scene recreates this component, so it restarts at eSetup with
        // CompleteCount back at 3.
        Application.LoadLevel(Application.loadedLevel);
    }

}
