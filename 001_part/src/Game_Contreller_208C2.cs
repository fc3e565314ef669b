/*
 * Runs a timed tap game in which characters pop up at random slots and the player taps the one
 * holding an item, collecting items until none remain. Update drives a state machine: eSetup loads
 * every item into random_item and shows the guide. Each round is scheduled by Start_Random, which
 * after a random delay calls Random_Process to raise a character and Set_eTouchListner to accept
 * one tap. A tap, or the end of the pop-up tween, leads to ReSet_Item, which starts the next
 * round, so rounds chain through iTween oncomplete callbacks and Invoke. now_item and
 * now_item_number carry the current round's item between these callbacks, and the game ends once
 * random_item is empty.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Game_Contreller_208C2 : MonoBehaviour
{
    private GameSTATE_208C2 gameSTATE = GameSTATE_208C2.eSetup;
    public Camera targetCamera;
    private RaycastHit hit;
    private GameObject hitGameObject;
    private object ray;
    public GameObject get_item_folder;
    public GameObject[] slot_effect;
    public GameObject swiper;
    public GameObject rabbit;
    public GameObject[] item;
    /// <summary>
    /// Pool of items not yet collected. It is filled once in eSetup and shrunk by Action_Success,
    /// and its length reaching zero is what ends the game.
    /// </summary>
    private UnityScript.Lang.Array random_item = new UnityScript.Lang.Array();
    /// <summary>
    /// The item shown with the swiper this round, or null when the round has no item; a tap on the
    /// swiper succeeds only while it is set.
    /// </summary>
    private GameObject now_item;
    /// <summary>
    /// Index of now_item in random_item, where -1 means no item was drawn this round;
    /// Action_Success removes from the pool only when it is above -1.
    /// </summary>
    private int now_item_number = -1;
    public GameObject[] item_UI;
    public GameObject success_sound;
    public GameObject[] swiper_fail_dialog;
    public GameObject[] swiper_fail2_dialog;
    public GameObject dust_sound;
    public GameObject[] zoom_position;
    public GameObject[] slot_position;
    public GameObject start_guide_dialog;
    public GameObject[] number_counter_dialog;
    /// <summary>
    /// Number of items collected so far. It picks which number_counter_dialog entry to show next,
    /// so that array needs one entry per item.
    /// </summary>
    private int CompleteCount;
    public GameObject end_dialog;
    public GameObject rabbit_fail_action;

    public virtual void  Awark()
    {
    }

    public virtual void  Start()
    {
    }

    /// <summary>
    /// Puts the swiper's Animator into its idle loop by setting the loop type and enabling
    /// LoopAction.
    /// </summary>
    public virtual void  swiper_ready_animation()
    {
        swiper.gameObject.GetComponent<Animator>().SetFloat("LoopActionType", 16);
        swiper.gameObject.GetComponent<Animator>().SetBool("LoopAction", true);
    }

    /// <summary>
    /// Plays a one-shot action and turns the idle loop off; used when the swiper is tapped without
    /// an item.
    /// </summary>
    public virtual void  swiper_tease_animation()
    {
        swiper.gameObject.GetComponent<Animator>().SetFloat("ActionType", 23);
        swiper.gameObject.GetComponent<Animator>().SetBool("Action", true);
        swiper.gameObject.GetComponent<Animator>().SetBool("LoopAction", false);
    }

    /// <summary>
    /// Same parameter pattern with another action type; used on a successful tap.
    /// </summary>
    public virtual void  swiper_disappoint_animation()
    {
        swiper.gameObject.GetComponent<Animator>().SetFloat("ActionType", 22);
        swiper.gameObject.GetComponent<Animator>().SetBool("Action", true);
        swiper.gameObject.GetComponent<Animator>().SetBool("LoopAction", false);
    }

    /// <summary>
    /// Clears both action flags before returning to the idle loop, so a one-shot action from the
    /// last round does not stay set.
    /// </summary>
    public virtual void  swiper_reset_animation()
    {
        swiper.gameObject.GetComponent<Animator>().SetBool("LoopAction", false);
        swiper.gameObject.GetComponent<Animator>().SetBool("Action", false);

        swiper_ready_animation();
    }

    public virtual void  Update()
    {
        GameState();
    }

    /// <summary>
    /// Only eTouchListner does work every frame. Each other working state runs once and then moves
    /// on, mostly to eNothing, which waits for a method call to change state.
    /// </summary>
    public virtual void  GameState()
    {
        switch (gameSTATE)
        {
            case GameSTATE_208C2.eNothing:
                break;

            case GameSTATE_208C2.eSetup:
                Fill_RandomArray();
                Set_eGuide();
                break;

            case GameSTATE_208C2.eGuide:
                start_guide_dialog.SetActive(true);
                Set_eNothing();
                break;

            case GameSTATE_208C2.eTouchListner:
                TouchListener();
                break;

            case GameSTATE_208C2.eGood:
                Set_eNothing();
                break;

            case GameSTATE_208C2.eBad:
                Set_eNothing();
                break;

            case GameSTATE_208C2.eEnd:
                end_dialog.SetActive(true);
                Set_eNothing();
                break;
        }
    }

    /// <summary>
    /// Reacts only on the frame the button goes down and to raycast hits within 100 units, and
    /// ignores objects named "none". Both characters switch to eNothing at once, so only one tap
    /// counts per round.
    /// </summary>
    public virtual void  TouchListener()
    {
        if (Input.GetMouseButtonDown(0))
        {
            this.ray = targetCamera.ScreenPointToRay(Input.mousePosition);
            if ((Physics.Raycast(((Ray) (ray)), out hit, 100f) && (hit.transform.gameObject.name != "none")))
            {
                hitGameObject = hit.transform.gameObject;

                switch (hitGameObject.name)
                {
                    case "npc_swiper":
                        Set_eNothing();
                        // A swiper holding an item is a success; a swiper without one is fail case
                        // 1.
                        if ((bool) (now_item))
                        {
                            Action_Success();
                        }
                        else
                        {
                            Action_Fail(1);
                        }

                        gameSTATE = GameSTATE_208C2.eNothing;
                        break;

                    case "npc_rabbit":
                        Set_eNothing();
                        Action_Fail(0);
                        gameSTATE = GameSTATE_208C2.eNothing;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Range(0, 2) returns 0 or 1. Half of the rounds therefore show the swiper with an item, and
    /// the other half show either the swiper alone or the rabbit, a quarter each. The slot is drawn
    /// from slot_position, so slot_effect needs at least as many entries.
    /// </summary>
    public virtual void  Random_Process()
    {
        int slot_num = UnityEngine.Random.Range(0, this.slot_position.Length);
        int target_index = UnityEngine.Random.Range(0, 2);
        if (0 == target_index)
        {
            int who = UnityEngine.Random.Range(0, 2);

            switch (who)
            {
                case 0:
                    this.swiper.transform.position = this.slot_position[slot_num].transform.position;
                    this.slot_effect[slot_num].SetActive(true);
                    Touch_Me_Please(this.swiper);
                    break;

                case 1:
                    this.rabbit.transform.position = this.slot_position[slot_num].transform.position;
                    this.slot_effect[slot_num].SetActive(true);
                    Touch_Me_Please(this.rabbit);
                    break;
            }
        }
        else
        {
            this.swiper.transform.position = this.slot_position[slot_num].transform.position;
            this.slot_effect[slot_num].SetActive(true);
            swiper_ready_animation();
            // Picks any item still in the pool and keeps its index, so a success can remove
            // exactly this entry.
            now_item_number = UnityEngine.Random.Range(0, this.random_item.length);
            this.now_item = (GameObject) random_item[now_item_number];

            now_item.SetActive(true);
            Touch_Me_Please(this.swiper);
        }
    }

    /// <summary>
    /// Raises the character to y 0.05 over 0.6 s after a 0.5 s delay and leaves it up until 1.7 s.
    /// It then lowers it to y -0.75 over 0.3 s and calls ReSet_Item, so a round times out about 2 s
    /// after it starts unless a tap stops these tweens.
    /// </summary>
    public virtual void  Touch_Me_Please(GameObject me)
    {
        dust_sound.SetActive(true);

        iTween.MoveTo(me, iTween.Hash("y", 0.05f, "time", 0.6f, "delay", 0.5f, "easeType", iTween.EaseType.linear ));
        iTween.MoveTo(me, iTween.Hash("y", -0.75f, "time", 0.3f, "delay", 1.7f, "easeType", iTween.EaseType.linear, "oncomplete", "ReSet_Item", "oncompletetarget", this.gameObject));
    }

    /// <summary>
    /// Ends a round, either by timeout or after a tap's own descent tween. An item still set here
    /// was never collected, so it is hidden and fail case 2 plays before the next round is
    /// scheduled.
    /// </summary>
    public virtual void  ReSet_Item()
    {
        swiper_reset_animation();


        // After a success this is normally already null: None_Item runs when the item's second
        // tween ends at about 1.3 s, before the swiper's descent ends at about 2 s.
        if ((bool) (now_item))
        {
            None_Item();
            Action_Fail(2);
        }

        this.now_item_number = -1;
        Start_Random();
    }

    public virtual void  None_Item()
    {
        now_item.SetActive(false);
        now_item = null;
    }

    /// <summary>
    /// Once the pool is empty, isEnding switches to eEnd and no round is scheduled. Both invokes
    /// use the same delay, for example 0.8 s, so taps are accepted from the moment the character is
    /// placed.
    /// </summary>
    public virtual void  Start_Random()
    {
        if ( ! isEnding())
        {
            float dt = UnityEngine.Random.Range(0.5f, 1.5f);
            Invoke("Random_Process", dt);
            Invoke("Set_eTouchListner", dt);
        }
    }

    public virtual void  End_Random()
    {
        if ((IsInvoking("Random_Process")))
        {
            CancelInvoke("Random_Process");
        }
    }

    /// <summary>
    /// Stopping the swiper's tweens first cancels the Touch_Me_Please descent, whose ReSet_Item
    /// would otherwise count a miss. A new descent 1.5 s later calls ReSet_Item instead.
    /// </summary>
    public virtual void  Action_Success()
    {
        iTween.Stop(this.swiper);
        success_sound.SetActive(true);
        number_counter_dialog[CompleteCount++].SetActive(true);
        iTween.MoveTo(this.swiper, iTween.Hash("y", 0.05f, "time", 0.2f, "easeType", iTween.EaseType.linear ));
        swiper_disappoint_animation();
        iTween.MoveTo(this.swiper, iTween.Hash("y", -0.75f, "time", 0.5f, "delay", 1.5f, "easeType", iTween.EaseType.linear, "oncomplete", "ReSet_Item", "oncompletetarget", this.gameObject));
        // Reparenting keeps the item from moving with the swiper, and removing it from the pool
        // brings the game one step closer to isEnding.
        this.now_item.transform.parent = this.get_item_folder.gameObject.transform;
        if (now_item_number > -1) random_item.RemoveAt(now_item_number);
        // The two item tweens run one after the other: to zoom_position[0] in 0.5 s, then from 1 s
        // to zoom_position[1] in 0.3 s. After that, None_Item hides the item and clears now_item.
        iTween.MoveTo(this.now_item, iTween.Hash("position", zoom_position[0].transform.position, "time", 0.5f, "easeType", iTween.EaseType.linear ));
        iTween.MoveTo(this.now_item, iTween.Hash("position", zoom_position[1].transform.position, "time", 0.3f, "delay", 1, "easeType", iTween.EaseType.linear, "oncomplete", "None_Item", "oncompletetarget", this.gameObject));
        StartCoroutine_Auto(( Update_UI() ));
    }

    /// <summary>
    /// Finds the item_UI entry whose name matches now_item and, after one second, sets its z to 4.
    /// The name is compared before the wait, which matters because None_Item clears now_item
    /// shortly after the wait ends.
    /// </summary>
    public virtual IEnumerator Update_UI()
    {
        for (int i = 0; i < item_UI.Length; i++)
        {
            if (this.now_item.name == item_UI[i].name)
            {
                yield return new WaitForSeconds(1);

                Vector3 position = item_UI[i].transform.position;
                position.z = 4;
                item_UI[i].transform.position = position;
                yield break;
            }
        }
    }

    /// <summary>
    /// Case 0 is a rabbit tap and case 1 is a tap on an empty swiper; both stop the rise, bounce
    /// the character and lower it after 1.5 s into ReSet_Item. Case 2 is called from ReSet_Item
    /// itself, so it only stops the swiper and shows a dialog without starting another descent.
    /// </summary>
    public virtual void  Action_Fail(int i)
    {
        switch (i)
        {
            case 0:
                iTween.Stop(this.rabbit);
                iTween.MoveTo(this.rabbit, iTween.Hash("y", 0.05f, "time", 0.2f, "easeType", iTween.EaseType.linear ));

                rabbit_fail_action.SetActive(true);

                iTween.MoveTo(this.rabbit, iTween.Hash("y", -0.75f, "time", 0.5f, "delay", 1.5f, "easeType", iTween.EaseType.linear, "oncomplete", "ReSet_Item", "oncompletetarget", this.gameObject));
                break;

            case 1:
                iTween.Stop(this.swiper);
                iTween.MoveTo(this.swiper, iTween.Hash("y", 0.05f, "time", 0.2f, "easeType", iTween.EaseType.linear ));
                swiper_fail_dialog[UnityEngine.Random.Range(0, this.swiper_fail_dialog.Length)].SetActive(true);
                swiper_tease_animation();
                iTween.MoveTo(this.swiper, iTween.Hash("y", -0.75f, "time", 0.5f, "delay", 1.5f, "easeType", iTween.EaseType.linear, "oncomplete", "ReSet_Item", "oncompletetarget", this.gameObject));
                break;

            case 2:
                iTween.Stop(this.swiper);
                swiper_fail2_dialog[UnityEngine.Random.Range(0, this.swiper_fail2_dialog.Length)].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Adds every item once. It is called only from eSetup, which leaves that state at once, so the
    /// pool is not filled twice.
    /// </summary>
    public virtual void  Fill_RandomArray()
    {
        int i = 0;
        i = 0;
        for (; i < this.item.Length; i++)
        {
            random_item.Push(item[i].gameObject);
        }
    }

    /// <summary>
    /// Also switches to eEnd when the pool is empty, so calling it can end the game.
    /// </summary>
    public virtual bool isEnding()
    {
        if (random_item.length <= 0)
        {
            Set_eEnd();
            return true;
        }
        else
        {
            return false;
        }
    }

    public virtual void  Set_eNothing()
    {
        gameSTATE = GameSTATE_208C2.eNothing;
    }

    public virtual void  Set_eGuide()
    {
        gameSTATE = GameSTATE_208C2.eGuide;
    }

    public virtual void  Set_eTouchListner()
    {
        gameSTATE = GameSTATE_208C2.eTouchListner;
    }

    public virtual void  Set_eEnd()
    {
        gameSTATE = GameSTATE_208C2.eEnd;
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
    /// Only reschedules itself every 13 s. Waiting_Start and Waiting_Restart schedule the first
    /// call 10 s ahead, and Waiting_Stop cancels the chain.
    /// </summary>
    public virtual void  Waiting_Dialog()
    {
        Invoke("Waiting_Dialog", 13);
    }

    public virtual void  End()
    {
    }

    /// <summary>
    /// Reloads the current scene, so the game starts again from eSetup with a fresh pool.
    /// </summary>
    public virtual void  ReStart()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    
    public virtual void  Main()
    {
    }
}
