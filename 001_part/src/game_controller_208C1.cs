/*
 * Runs a two-phase train game: the player first drags the azzle character sideways along a track,
 * then drags loose train cars onto matching slots to couple them. Update drives a state machine.
 * Set_eGuideHand shows a direction hint and enables sideways dragging, Stop_and_question switches
 * to car dragging and starts a repeating question dialog, and Set_eEnd leads to End after one
 * second. CompleteCount is the index of the slot to fill next; it starts at 4, counts down, and
 * selects entries of dragTrain, azzleTrain, successEffect and question_Dialog. A correct drop runs
 * Success_Action, whose tween callbacks attach the car, move the camera and lower CompleteCount.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class game_controller_208C1 : MonoBehaviour
{
    private e208C1GameControllerSTATE gameSTATE = e208C1GameControllerSTATE.eSetup;
    public GameObject azzle;
    private RaycastHit hit;
    private GameObject hitGameObject;
    public int nowStage;
    public GameObject[] dragTrain;
    public GameObject[] azzleTrain;
    public GameObject[] azzleGuide_t;
    public GameObject[] azzle_animation;
    public GameObject azzle_move_sound;
    public GameObject jumpTrainPosition;
    public Camera targetCamera;
    public GameObject dialog_End;
    public GameObject[] question_Dialog;
    public GameObject sound_Good;
    public GameObject sound_Bad;
    public GameObject sound_Link;
    public GameObject sound_Train_Touch;
    public GameObject sound_Game_Clear;
    public GameObject completeEffect;
    public GameObject[] successEffect;
    private object ray;
    /// <summary>
    /// The transform grabbed by the current press, or null when nothing is held; both listeners
    /// accept a new press only while it is null.
    /// </summary>
    private Transform target;
    private Vector3 targetScreenPos;
    /// <summary>
    /// Offset from the cursor's world point to the grabbed car, so the car keeps the spot where it
    /// was grabbed instead of snapping its centre to the cursor.
    /// </summary>
    private Vector3 targetOffset;
    private bool onMouseDrag;
    /// <summary>
    /// Index of the next slot to fill, counting down from 4; it reaches -1 once the slot at index 0
    /// is filled.
    /// </summary>
    private int CompleteCount = 4;
    private GameObject nowGet_Object;
    /// <summary>
    /// Last cursor screen position while dragging azzle, used to turn cursor movement into a
    /// per-frame x step.
    /// </summary>
    private Vector3 oldcurScreenPos;
    public GameObject zoomPosition;
    public GameObject cameraBasePosition;
    public Follow_MoveCamera_208C1 cameraObject;
    /// <summary>
    /// Keeps azzle_Move_ani from being started again every frame while the move animation is
    /// already on.
    /// </summary>
    private bool isAzzle_move_animation;
    public GameObject tutorial_Hand_Action;
    public GameObject[] stage;
    public GameObject[] direction_guide_hand;
    /// <summary>
    /// Number of cars coupled so far. It picks the stage, guide hand and guide entries, and the
    /// latter two are read at complete_stage - 1.
    /// </summary>
    public int complete_stage;
    /// <summary>
    /// Gates only new presses; a release is still handled while touch is disabled.
    /// </summary>
    private bool isTouch = true;
 
    public virtual void  Start()
    {
        nowGet_Object = null;
    }

    public virtual void  Update()
    {
        GameState();
    }

    public virtual void  GameState()
    {
        switch (gameSTATE)
        {
            case e208C1GameControllerSTATE.eNothing:

                break;

            // Setup does nothing else, so the game waits in eNothing until Set_eGuideHand is
            // called.
            case e208C1GameControllerSTATE.eSetup:
                gameSTATE = e208C1GameControllerSTATE.eNothing;
                break;

            // Starts the guide coroutine and leaves this state in the same frame, so the coroutine
            // is not started again on the next frame.
            case e208C1GameControllerSTATE.eGuideHand:
                StartCoroutine_Auto(Direction_Guide());
                Set_eTouchListner();
                break;

            case e208C1GameControllerSTATE.eTouchListner:
                azzle_TouchListener();
                break;

            case e208C1GameControllerSTATE.eQuestion_TouchListner:
                train_TouchListener();
                break;

            case e208C1GameControllerSTATE.eEnd:
                Debug.Log("case e208C1GameControllerSTATE.eEnd");
                Invoke("End",1f);
                gameSTATE = e208C1GameControllerSTATE.eNothing;
                break;

        }
    }

    /// <summary>
    /// Moves azzle, not the hit object: any hit other than one named "collider" only marks that a
    /// drag is under way. A press also stops the question reminder.
    /// </summary>
    public virtual void  azzle_TouchListener()
    {

        ray = targetCamera.ScreenPointToRay(Input.mousePosition);

        if (null == target && Input.GetMouseButtonDown(0) && isTouch)
        {
            Waiting_Stop();
            onMouseDrag = true;
            if ((Physics.Raycast(((Ray) (ray)), out hit, 50f)))
            {
                // A paused game or a hit on an object named "collider" starts no drag.
                if ((0 == Time.timeScale || hit.transform.name == "collider"))
                {
                    return;
                }

                target = hit.transform;

                targetScreenPos = targetCamera.WorldToScreenPoint(target.position);

                oldcurScreenPos.x = (Input.mousePosition.x);

            }
        }
        else
        if ((target && Input.GetMouseButtonUp(0)))
        {
            onMouseDrag = false;
            target = null;
            azzle_Stop_ani();
        }


        if ((target && onMouseDrag))
        {
            Vector3 currentScreenSpace = new Vector3((Input.mousePosition.x), Input.mousePosition.y, targetScreenPos.z);

            // Converts cursor movement to world x at 0.013 per pixel and caps only rightward steps
            // at 0.3. A 30-pixel move right gives 0.39, cut to 0.3, while 30 pixels left gives
            // -0.39 unchanged.
            float movex = (currentScreenSpace.x - oldcurScreenPos.x) * 0.013f;
            if (movex > 0.3f) movex = 0.3f;

            // The move animation starts on the first non-zero step and stays on until release or a
            // track end.
            if (movex != 0 && !isAzzle_move_animation)
            {
                azzle_Move_ani();
            }
            float finalx = (azzle.gameObject.transform.position.x + movex);
            var pos = azzle.gameObject.transform.position;
            pos.x = finalx;
            azzle.gameObject.transform.position = pos;
            oldcurScreenPos = currentScreenSpace;

            // Keeps azzle between x -27 and -9 and stops its animation at either end.
            if (azzle.gameObject.transform.position.x <= -27)
            {
                int fx = -27;
                var clampedPos = azzle.gameObject.transform.position;
                clampedPos.x = fx;
                azzle.gameObject.transform.position = clampedPos;
                azzle_Stop_ani();

            }

            if (azzle.gameObject.transform.position.x >= -9)
            {
                int fx = -9;
                var clampedPos = azzle.gameObject.transform.position;
                clampedPos.x = fx;
                azzle.gameObject.transform.position = clampedPos;
                azzle_Stop_ani();
            }
        }
    }

    /// <summary>
    /// Requires complete_stage to be at least 1, since the hint index is complete_stage - 1. The 6
    /// s wait applies only up to the first stage; later hints appear at once.
    /// </summary>
    public virtual IEnumerator Direction_Guide()
    {
        if (complete_stage <= 1)
        {
            yield return new WaitForSeconds(6);
        }

        direction_guide_hand[complete_stage - 1].SetActive(true);
    }

    /// <summary>
    /// Index 0 of azzle_animation is the idle object and index 1 the moving one; this shows idle
    /// and silences the move sound.
    /// </summary>
    public virtual void  azzle_Stop_ani()
    {
        this.isAzzle_move_animation = false;

        this.azzle_animation[0].SetActive(true);
        this.azzle_animation[1].SetActive(false);

        azzle_move_sound.SetActive(false);
    }

    public virtual void  azzle_Move_ani()
    {
        this.isAzzle_move_animation = true;

        this.azzle_animation[1].SetActive(true);
        this.azzle_animation[0].SetActive(false);


        azzle_move_sound.SetActive(true);
    }

    /// <summary>
    /// A press grabs any hit object except one named "collider" or an attached car, which is
    /// renamed "npc_azzle" when coupled. On release, only an object named "azzle_train" reads its
    /// index from item_config_208C1; any other object keeps index 0.
    /// </summary>
    public virtual void train_TouchListener()
    {
        ray = targetCamera.ScreenPointToRay(Input.mousePosition);
        if (null == target && Input.GetMouseButtonDown(0) && isTouch)
        {
            Waiting_Stop();
            onMouseDrag = true;

            if ((Physics.Raycast(((Ray) (ray)), out hit, 50f)))
            {
                if ((0 == Time.timeScale || hit.transform.name == "collider" || hit.transform.name == "npc_azzle"))
                {
                    return;
                }

                sound_Train_Touch.SetActive(true);
                target = hit.transform;

                targetScreenPos = targetCamera.WorldToScreenPoint(target.position);

                targetOffset = target.transform.position -
                               targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y,
                                   targetScreenPos.z));
            }
        }
        else
        if ((target && Input.GetMouseButtonUp(0)))
        {
            onMouseDrag = false;
            int item_index = 0;

            if ((target.gameObject.name == "azzle_train"))
            {
                item_index = target.gameObject.GetComponent<item_config_208C1>().Get_index();
            }

            // A drop succeeds when the car's index equals CompleteCount and it lies within 1.2 of
            // that slot. For example, with CompleteCount 3, car 3 dropped 1.0 away couples, while
            // car 2 does not.
            if ((CompleteCount == item_index && this.On_Distant(target.gameObject.transform.position)))
            {
                sound_Good.SetActive(true);

                Success_Action(item_index);

                azzleTrain[CompleteCount].SendMessage("TwinkleStop");
            }
            else
            {

                // A wrong drop restarts the 10 s reminder timer and sends a car back to its saved
                // position.
                Waiting_Restart();
                sound_Bad.SetActive(true);

                if (target.gameObject.name == "azzle_train")
                {
                    target.SendMessage("Goto_Back");
                }

            }

            target = null;
        }

        if ((target && onMouseDrag))
        {
            Vector3 currentScreenSpace = new Vector3((Input.mousePosition.x), Input.mousePosition.y, targetScreenPos.z);

            float movex = (currentScreenSpace.x - oldcurScreenPos.x) * 0.013f;

            Vector3 newCursorPostion = targetCamera.ScreenToWorldPoint(currentScreenSpace) + this.targetOffset;

            target.position = newCursorPostion;

            int item_index = 0;

            if ((target.gameObject.name == "azzle_train"))
            {
                item_index = target.gameObject.GetComponent<item_config_208C1>().Get_index();
            }

            // While dragging, the target slot twinkles only when the held car would couple if
            // dropped now.
            if ((CompleteCount == item_index && this.On_Distant(target.gameObject.transform.position)))
            {
                azzleTrain[CompleteCount].SendMessage("TwinkleStart");
            }
            else
            {
                azzleTrain[CompleteCount].SendMessage("TwinkleStop");
            }


            // Keeps the held object from going below y 0.02.
            if ((target.position.y <= 0.02f))
            {
                float fx = 0.02f;
                Vector3 clampedPos = target.position;
                clampedPos.y = fx;
                target.position = clampedPos;
            }
        }
    }

    public virtual void  Set_eNothing()
    {
        gameSTATE = e208C1GameControllerSTATE.eNothing;
    }

    public virtual void  Set_eGuideHand()
    {
        gameSTATE = e208C1GameControllerSTATE.eGuideHand;
    }

    public virtual void  Set_eTouchListner()
    {
        Debug.Log("Set_eTouchListner()");
        gameSTATE = e208C1GameControllerSTATE.eTouchListner;
    }

    /// <summary>
    /// Clearing the drag state keeps a press left over from azzle dragging, which may hold any hit
    /// object, from being carried into car dragging.
    /// </summary>
    public virtual void  Set_eQuestion_TouchListner()
    {
        Debug.Log("Set_eQuestion_TouchListner()");
        gameSTATE = e208C1GameControllerSTATE.eQuestion_TouchListner;
        this.onMouseDrag = false;
        this.target = null;
    }

    public virtual void  Set_eEnd()
    {
        gameSTATE = e208C1GameControllerSTATE.eEnd;
    }

    public virtual void  Enable_Touch()
    {
        isTouch = true;
    }

    public virtual void  Disable_Touch()
    {
        isTouch = false;
    }


    /// <summary>
    /// Couples car 4 into slot 4 with a hand demonstration. It shares the Set_Parent_Invoke path
    /// with Success_Action but skips the zoom step and success effect.
    /// </summary>
    public virtual void  Success_TutorialAction()
    {
        Set_eNothing();

        nowGet_Object = dragTrain[4].gameObject;
        tutorial_Hand_Action.SetActive(true);
        iTween.MoveTo(nowGet_Object, iTween.Hash("position", azzleTrain[4].gameObject.transform.position, "time", 1, "delay", 1.5f,
            "easeType", iTween.EaseType.spring, "oncomplete", "Set_Parent_Invoke", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// Runs when a car reaches the zoom point. CompleteCount has not been lowered yet at that
    /// moment, so this effect matches the car being coupled.
    /// </summary>
    public virtual void  Set_FollowObject()
    {
        successEffect[CompleteCount].SetActive(true);
    }

    /// <summary>
    /// Renaming the car keeps train_TouchListener from grabbing it again once attached. The camera
    /// stops following until Set_Parent runs one second later.
    /// </summary>
    public virtual void  Set_Parent_Invoke()
    {
        sound_Link.SetActive(true);
		nowGet_Object.name = "npc_azzle";
        nowGet_Object.transform.parent = azzle.gameObject.transform;
        cameraObject.Disable_Follow();
        Invoke("Set_Parent", 1);
    }

    /// <summary>
    /// Advances to the next slot, then lowers CompleteCount. With CompleteCount 4, the camera
    /// follows dragTrain[4] along x, slot 4's marker hides, slot 3's shows, stage[complete_stage]
    /// replaces the previous stage, complete_stage grows, and CompleteCount becomes 3. At 0 the
    /// camera moves to azzle instead, and the count reaches -1.
    /// </summary>
    public virtual void  Set_Parent()
    {

        if (CompleteCount > 0)
        {
            cameraObject.Set_Target_And_Move_Only_X(dragTrain[CompleteCount].gameObject);

            azzleTrain[CompleteCount].SetActive(false);
            azzleTrain[CompleteCount - 1].SetActive(true);

            stage[complete_stage].SetActive(true);
            if (complete_stage > 0) stage[complete_stage - 1].SetActive(false);
            complete_stage++;
        }
        else
        {
            cameraObject.Move_Only_X(azzle);
        }
        CompleteCount--;
    }

    public virtual int Get_CompleteCount()
    {
        return CompleteCount;
    }


    /// <summary>
    /// Both tweens are queued on the same car: first to zoomPosition in 0.5 s, then after 1 s a
    /// spring move into its slot that ends in Set_Parent_Invoke. With that method's one-second
    /// Invoke, CompleteCount drops about 2.5 s after the drop.
    /// </summary>
    public virtual void  Success_Action(int i)
    {
        Set_eNothing();

        nowGet_Object = dragTrain[i].gameObject;

        iTween.MoveTo(nowGet_Object, iTween.Hash("position", zoomPosition.gameObject.transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear,
            "oncomplete", "Set_FollowObject", "oncompletetarget", this.gameObject));


        iTween.MoveTo(nowGet_Object, iTween.Hash("position", azzleTrain[i].gameObject.transform.position, "time", 0.5f, "delay", 1,
            "easeType", iTween.EaseType.spring, "oncomplete", "Set_Parent_Invoke", "oncompletetarget", this.gameObject));

    }

    /// <summary>
    /// True when the position is under 1.2 units from the slot at CompleteCount; CompleteCount must
    /// still be a valid index, so not -1.
    /// </summary>
    public virtual bool On_Distant(Vector3 target)
    {
        float dist;
        dist = Vector3.Distance(azzleTrain[CompleteCount].transform.position, target);
        return 1.2f > dist ? true : false;
    }

    /// <summary>
    /// Hides the current stage's guide, stops azzle and switches to car dragging. Calling
    /// Waiting_Dialog directly shows the question at once instead of after the usual delay.
    /// </summary>
    public virtual void  Stop_and_question()
    {
        azzleGuide_t[complete_stage - 1].SetActive(false);

        azzle_Stop_ani();

        Set_eQuestion_TouchListner();

        Waiting_Dialog();
    }


    public virtual void  Waiting_Start()
    {
        Invoke("Waiting_Dialog", 10);
    }

    public virtual void  Waiting_Restart()
    {
        if ((IsInvoking("Waiting_Dialog")))
        {
            CancelInvoke("Waiting_Dialog");
        }

        Invoke("Waiting_Dialog", 10);
    }

    public virtual void  Waiting_Stop()
    {
        CancelInvoke("Waiting_Dialog");
    }

    /// <summary>
    /// Shows the question for the slot to fill next and repeats every 13 s. Once CompleteCount is
    /// -1, no dialog is shown but the chain keeps rescheduling.
    /// </summary>
    public virtual void  Waiting_Dialog()
    {
        if (CompleteCount >= 0) question_Dialog[CompleteCount].SetActive(true);

        Invoke("Waiting_Dialog", 13);
    }

    /// <summary>
    /// Leaves the state machine idle, so no further drags are handled.
    /// </summary>
    public virtual void  End()
    {
        dialog_End.SetActive(true);
        sound_Game_Clear.SetActive(true);
        completeEffect.SetActive(true);

        Set_eNothing();
    }

    /// <summary>
    /// Reloads the current scene, so the game starts over with CompleteCount at 4.
    /// </summary>
    public virtual void  ReStart()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    
    public virtual void  Main()
    {
    }
}
