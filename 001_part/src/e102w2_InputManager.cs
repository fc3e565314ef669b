/*
 * Places the character at one of three slots, sets the acorn above it and handles the player's
 * input. SettingPosition and ReStartPosition align the acorn with the current slot and tell the
 * manager to start the drop. soundInputOn starts Sound_Listener, which turns off the character's
 * collider, waits briefly and then, if movement is still allowed, moves to a next slot. It then
 * shows that slot's cutscene, stops the timer and starts the success action. SetMoveDisable turns
 * movement off, and the trigger listener sends it when a collision happens.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class e102w2_InputManager : MonoBehaviour
{
    public Camera targetCamera;

    private RaycastHit hit;

    private GameObject hitGameObject;

    public GameObject tico;

    /// <summary>
    /// Indexed by nowPosition in the range 0 to 2. cutscene is indexed the same way, so both need
    /// three entries.
    /// </summary>
    public GameObject[] ticoPosition;

    private Ray ray;

    private int nowPosition;

    private bool onTouch;

    public GameObject SuccessActionItem;

    public GameObject TimeWaitActionItem;

    public GameObject InputSoundscene;

    public GameObject mgr;

    public bool settingbool;

    public GameObject acorn;

    public GameObject ticocollider;

    public float movespeed;

    public GameObject[] cutscene;

    public GameObject m_sound;

    public GameObject TouchScreenActionItem;

    public bool moveEnable;

    public e102w2_InputManager()
    {
        movespeed = 4f;
        moveEnable = true;
    }

    public virtual void Update()
    {
        // The sound scene is shown only while touch is on, after a round has been set up, and
        // while the acorn is still at or above -2.29344.
        if (!(this.acorn.transform.position.y < -2.29344f) && this.settingbool && this.Get_Touch())
        {
            this.InputSoundscene.SetActive(true);
        }
        this.Touch_Listener();
    }

    public virtual void Touch_Listener()
    {
        if(Input.GetMouseButtonDown(0))
        {
            ray = targetCamera.ScreenPointToRay(Input.mousePosition);
            if(Physics.Raycast(ray, out hit, 100f))
            {
                // Taps are ignored while the game is paused.
                if (Time.timeScale == 0) return;
                this.hitGameObject = hit.transform.gameObject;
                String gameName = this.hitGameObject.name;
                if (gameName == "TouchScreenCollider")
                {
                    this.TouchScreenActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                }
             }
        }
    }

    public virtual IEnumerator Sound_Listener()
    {
        print("<===== Sound On");
        // The collider is turned back on only in SettingPosition and ReStartPosition, so it stays
        // off for the rest of the round.
        ticocollider.collider.enabled = false;
        yield return new WaitForSeconds(0.1f);
        // moveEnable is checked again after the wait, so a SetMoveDisable that arrives during the
        // 0.1 seconds cancels the move.
        if (moveEnable)
        {
            print("<===== Sound On Move");
            this.MoveToPosition();
            this.TimeWaitActionItem.SendMessage("OnDisable", SendMessageOptions.DontRequireReceiver);
            this.SuccessActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void MoveToPosition()
    {
        this.Set_Touch_Disable();
        // Slots 0 and 2 always step to 1. From slot 1 it moves to 0 or 2 with even odds, because
        // the integer Random.Range excludes its upper bound. Touch is turned off first.
        if (this.nowPosition == 0)
        {
            this.nowPosition++;
        }
        else if (this.nowPosition == 2)
        {
            this.nowPosition--;
        }
        else if (this.nowPosition == 1)
        {
            int randomDirection = UnityEngine.Random.Range(0, 2);
            if (randomDirection == 0)
            {

                this.nowPosition--;
            }
            else if (randomDirection == 1)
            {
                this.nowPosition++;
            }
        }
        this.cutscene[this.nowPosition].SetActive(true);
    }

    public virtual void Set_Touch_Enable()
    {
        this.onTouch = true;
    }

    public virtual void Set_Touch_Disable()
    {
        this.onTouch = false;
    }

    public virtual bool Get_Touch()
    {
        return this.onTouch;
    }

    public virtual void SettingPosition()
    {
        // The integer Range(0, 3) gives 0, 1 or 2.
        int randomPosition = UnityEngine.Random.Range(0, 3);
        this.nowPosition = randomPosition;
        this.tico.transform.position = this.ticoPosition[randomPosition].gameObject.transform.position;
        this.ticocollider.collider.enabled = true;
        // transform.position returns a copy, so each change is made on a local copy and written
        // back. The result is the character's x and z at the fixed height -0.8120914.
        Vector3 position = this.acorn.transform.position;
        position.x = this.tico.transform.position.x;
        this.acorn.transform.position = position;
        position = this.acorn.transform.position;
        position.y = -0.8120914f;
        this.acorn.transform.position = position;
        position = this.acorn.transform.position;
        position.z = this.tico.transform.position.z;
        this.acorn.transform.position = position;
        this.mgr.SendMessage("AcornDownCheck", SendMessageOptions.DontRequireReceiver);
        // Nothing in this class clears settingbool, so once set it stays true from then on.
        this.settingbool = true;
    }

    public virtual void ReStartPosition()
    {
        this.ticocollider.collider.enabled = true;
        Vector3 position = this.acorn.transform.position;
        // Uses the slot chosen by the last move. The character is not moved here, only the acorn
        // is aligned above that slot.
        position.x = this.ticoPosition[this.nowPosition].transform.position.x;
        this.acorn.transform.position = position;
        position = this.acorn.transform.position;
        position.y = -0.8120914f;
        this.acorn.transform.position = position;
        position = this.acorn.transform.position;
        position.z = this.tico.transform.position.z;
        this.acorn.transform.position = position;

        this.acorn.SetActive(true);
        this.m_sound.SetActive(true);
        this.mgr.SendMessage("AcornDownCheck", SendMessageOptions.DontRequireReceiver);
        this.settingbool = true;
    }

    public virtual void SetMoveDisable()
    {
        this.moveEnable = false;
        print(RuntimeServices.op_Addition("SetMoveDisable : ", this.moveEnable));
    }

    public virtual void SetMoveEnable()
    {
        this.moveEnable = true;
        print(RuntimeServices.op_Addition("SetMoveEnable : ", this.moveEnable));
    }

    public virtual void soundInputOn()
    {
        // Movement has to be allowed both now and again after the coroutine's wait.
        if (this.moveEnable)
        {
            this.StartCoroutine(this.Sound_Listener());
        }
    }

    public virtual void Main()
    {
    }
}
