/*
 * Runs rounds of a falling-acorn game through a state machine that Update advances once per frame.
 * eStart finds the input manager and places the pieces, and reStart re-places them. ePlaying turns
 * on the timer and touch input, then moves to eStandBy, which waits. A collision coroutine then
 * either sets reStart after two seconds or, from the fifth play on, shows the end scene and turns
 * off mgrOff. FixedUpdate lowers the acorn while acornMove is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class e102w2_GameManager : MonoBehaviour
{
    private e102w2GameState gameState;

    private e102w2_InputManager InputManager;

    private object start_Position;

    public GameObject acorn;

    public bool acornMove;

    public float acornSpeed;

    /// <summary>
    /// Goes up each time a round starts. Rounds 1 to 4 lead back to reStart, and a collision once
    /// the count reaches 5 ends the game.
    /// </summary>
    private int playCnt;

    public GameObject FailActionItem;

    public GameObject TimeWaitActionItem;

    public GameObject f_sound;

    public GameObject endScene;

    public GameObject mgrOff;

    public GameObject InputSoundscene;

    public e102w2_GameManager()
    {
        gameState = e102w2GameState.eStart;
        // The acorn drops this many units per physics step. At Unity's default of 50 steps per
        // second, that is 0.1 units per second.
        acornSpeed = 0.002f;
    }

    public virtual void Update()
    {
        GameState();
    }

    public virtual void FixedUpdate()
    {
        if (acornMove)
        {
            AcornDown();
        }
    }

    public virtual void GameState()
    {
        e102w2GameState currentState = this.gameState;

        if(currentState == e102w2GameState.eStart)
        {
            this.playCnt++;
            print(RuntimeServices.op_Addition("playcnt : ", this.playCnt));
            // Only eStart looks up InputManager, so reStart depends on eStart having run first.
            this.Get_Input_Manager();
            this.InputManager.SettingPosition();
            this.gameState = e102w2GameState.ePlaying;
        }
        else if(currentState == e102w2GameState.reStart)
        {
            this.playCnt++;
            print(RuntimeServices.op_Addition("playcnt : ", this.playCnt));
            this.InputManager.ReStartPosition();
            this.gameState = e102w2GameState.ePlaying;
        }
        else if (currentState == e102w2GameState.ePlaying)
        {
            // ePlaying lasts a single frame. It only turns on the timer and touch, then hands over
            // to eStandBy.
            this.TimeWaitActionItem.SendMessage("OnEnable", SendMessageOptions.DontRequireReceiver);
            this.InputManager.Set_Touch_Enable();
            this.gameState = e102w2GameState.eStandBy;
        }
        else if (currentState == e102w2GameState.eStandBy)
        {

        }
    }

    public virtual void Get_Input_Manager()
    {
        GameObject inputManager = GameObject.Find("InputManager");
        // Throws if no object named "InputManager" exists, because GetComponent is then called on
        // null.
        this.InputManager = (e102w2_InputManager)inputManager.GetComponent("e102w2_InputManager");
    }

    public virtual void AcornDownCheck()
    {
        // Nothing in this class clears acornMove, so once set the acorn keeps dropping every
        // physics step.
        this.acornMove = true;
    }

    public virtual void AcornDown()
    {
        float y = this.acorn.transform.position.y - this.acornSpeed;
        Vector3 position = this.acorn.transform.position;
        position.y = y;
        this.acorn.transform.position = position;
    }

    public virtual IEnumerator AcornCollisionCheck()
    {
        this.acorn.SetActive(false);
        // Both branches hide the acorn first. The count decides whether the game restarts after 2
        // seconds or ends after 0.5 seconds.
        if (this.playCnt < 5)
        {
            yield return new WaitForSeconds(2f);
            this.gameState = e102w2GameState.reStart;
        }
        else if(this.playCnt >=5)
        {
            yield return new WaitForSeconds(0.5f);
            this.endScene.SetActive(true);
            this.mgrOff.SetActive(false);
        }
    }

    public virtual IEnumerator CollisionCheck()
    {
        this.FailActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        this.acorn.SetActive(false);
        // The fail sound is turned off again only on the restart path. When the game ends it stays
        // on.
        this.f_sound.SetActive(true);
        if (this.playCnt < 5)
        {
            yield return new WaitForSeconds(2f);
            f_sound.SetActive(false);
            this.gameState = e102w2GameState.reStart;
        }

        if(this.playCnt >=5)
        {
            yield return new WaitForSeconds(0.5f);
            this.endScene.SetActive(true);
            this.mgrOff.SetActive(false);

        }
    }

    public virtual void Main()
    {
    }
}
