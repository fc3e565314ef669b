/*
 * Adds an extra downward drift to the acorn on top of the manager's fall. ActionStart waits 0.2
 * seconds and sets acornbool. From then on each physics step lowers the acorn by yTrans, until
 * AcornSpeedorigin clears the flag. Start only waits time seconds and then ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class e102w2_actionTranslate : MonoBehaviour
{
    public GameObject acorn;

    public float time;

    public bool acornbool;

    public float yTrans;

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(time);
    }

    public virtual void FixedUpdate()
    {
        if (acornbool)
        {
            AcornspeedDown();
        }
    }

    public virtual IEnumerator ActionStart()
    {
        yield return new WaitForSeconds(0.2f);
        this.acornbool = true;
    }

    public virtual void AcornspeedDown()
    {
        // Example: with the manager's 0.002 and a yTrans of 0.003, the acorn drops 0.005 units per
        // physics step while both are active.
        float y = this.acorn.transform.position.y - this.yTrans;
        Vector3 position = this.acorn.transform.position;
        position.y = y;
        this.acorn.transform.position = position;
    }

    public virtual void AcornSpeedorigin()
    {
        this.acornbool = false;
    }

    public virtual void Main()
    {
    }
}
