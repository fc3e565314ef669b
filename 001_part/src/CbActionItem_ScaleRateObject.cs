/*
 * Scales a target object from its recorded size to a multiple of that size and back, looping in a
 * ping-pong once triggered and after an optional delay. Start picks the target, which is this
 * object if none is assigned, and stores its starting local scale. Each trigger method may set a
 * pending flag, then restarts the TimeCheck coroutine. TimeCheck waits delayTime, plays the tween
 * once and clears the flag. StartSuccessAction and StartFailAction only set the flag when
 * bSuccessAction matches them, but both restart the coroutine either way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class CbActionItem_ScaleRateObject : MonoBehaviour
{
    public bool bSuccessAction;

    public float delayTime;

    private bool bActionStart;

    public float movingTime;

    public GameObject obj_Move;

    public float scaleRate;

    /// <summary>
    /// Captured in Start and used as the base for every target scale, so later calls to ActionPlay
    /// scale from this recorded size, not from whatever size the object has at that moment.
    /// </summary>
    public Vector3 OrgScale;

    public CbActionItem_ScaleRateObject()
    {
        bSuccessAction = true;
        movingTime = 1.5f;
        scaleRate = 1f;
        OrgScale = Vector3.zero;
    }

    public virtual void Start()
    {
        bActionStart = false;

        // An empty obj_Move falls back to the object that holds this component.
        if (obj_Move == null)
        {
            obj_Move = gameObject;
        }

        OrgScale = obj_Move.transform.localScale;
    }

    public virtual void ResetData()
    {
        bActionStart = false;
    }

    public virtual void Update()
    {

    }

    public virtual IEnumerator TimeCheck()
    {
        // Checks the flag once per frame. It clears the flag only after ActionPlay, so a trigger
        // that arrives during the delay does not queue a second play.
        while (true)
        {
            if (this.bActionStart)
            {
                yield return new WaitForSeconds(this.delayTime);
                this.ActionPlay();
                this.bActionStart = false;
            }
            yield return null;
        }
    }

    public virtual void StartSuccessAction()
    {
        if (bSuccessAction)
        {
            bActionStart = true;
        }
        // Stopping by name before starting keeps at most one TimeCheck loop alive. A string-based
        // StopCoroutine only stops coroutines that were started by name, as they are here.
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }

    public virtual void StartFailAction()
    {
        if (!bSuccessAction)
        {
            bActionStart = true;
        }
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }

    public virtual void ActionStart()
    {
        bActionStart = true;
        StopCoroutine("TimeCheck");
        StartCoroutine("TimeCheck");
    }

    public virtual void ActionPlay()
    {
        // Example: OrgScale (2, 2, 2) with scaleRate 1.5 gives a target of (3, 3, 3), and the
        // object loops between the two sizes every movingTime seconds. The default rate of 1 gives
        // no visible change.
        Vector3 targetScale = new Vector3(OrgScale.x * scaleRate, OrgScale.y * scaleRate, OrgScale.z * scaleRate);
        iTween.ScaleTo(obj_Move, iTween.Hash(new object[]{"scale", targetScale, "time", movingTime, "looptype", iTween.LoopType.pingPong }));
    }

    public virtual void SetObject(GameObject obj)
    {
        obj_Move = obj;
    }

    public virtual void Main()
    {
    }
}
