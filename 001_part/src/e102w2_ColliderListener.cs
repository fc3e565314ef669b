/*
 * Sends game events by message when certain objects enter this trigger, matching the entering
 * object by its exact name. An entry by "collider_tico" turns off touch and movement on the input
 * manager and hides the sound cutscene. It also asks the manager to run its collision check and
 * sends OnDisable to the timer item. An entry by "Cube" asks the manager for its ground check and
 * tells originSpeedActionItem to stop the extra speed.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class e102w2_ColliderListener : MonoBehaviour
{
    public GameObject Mgr;

    public GameObject TimeWaitActionItem;

    public GameObject InputSoundCutscene;

    public GameObject originSpeedActionItem;

    public GameObject InputMgr;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {

        string curname = other.gameObject.name;
        // The match is exact and case-sensitive, so a renamed object no longer triggers anything.
        if(curname == "collider_tico"){
            Debug.Log(RuntimeServices.op_Addition("============================>>> Trigger in", "collider_tico"));
            // With DontRequireReceiver, a target that has no such method ignores the message
            // without error.
            InputMgr.SendMessage("Set_Touch_Disable", SendMessageOptions.DontRequireReceiver);

            {
                InputSoundCutscene.SetActive(false);
            }

            InputMgr.SendMessage("SetMoveDisable", SendMessageOptions.DontRequireReceiver);
            // Both branches can run for one collider only if its name matches both strings, which
            // two different literals rule out.
            Mgr.SendMessage("CollisionCheck", SendMessageOptions.DontRequireReceiver);
            TimeWaitActionItem.SendMessage("OnDisable", SendMessageOptions.DontRequireReceiver);
        }
        string curname2 = other.gameObject.name;
        if(curname2 == "Cube"){
            Debug.Log(RuntimeServices.op_Addition("============================>>> Trigger in", "groundCollider"));
            Mgr.SendMessage("AcornCollisionCheck", SendMessageOptions.DontRequireReceiver);
            originSpeedActionItem.SendMessage("AcornSpeedorigin", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Main()
    {
    }
}
