/*
 * Latches completeTouch once the object has been dragged more than 0.5 units from where it stood
 * at Start on x or y, and activates success_Action on the next release if that happened.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ep202C1_Touch_Object : MonoBehaviour
{
    private Vector3 basePosition;
    private bool completeTouch;
    public GameObject success_Action;
    public GameObject chicken_Object;
    public ep202C1_Touch_Object() : base()
    {
    }

    public virtual void Start()
    {
        basePosition = gameObject.transform.position;
        completeTouch = false;
    }

    public virtual void Update()
    {
    }

    public virtual void OnMouseDrag()
    {
        // The latch fires outside the inclusive band base±0.5: with base x 1, position 1.6 or 0.4
        // latches, while 1.5 does not.
        if (!(basePosition.x + 0.5f < gameObject.transform.position.x))
        {
            if (!(basePosition.x - 0.5f <= gameObject.transform.position.x))
            {
                completeTouch = true;
            }
        }
        else
        {
            completeTouch = true;
        }
        if (!(basePosition.y + 0.5f < gameObject.transform.position.y))
        {
            if (!(basePosition.y - 0.5f <= gameObject.transform.position.y))
            {
                completeTouch = true;
            }
        }
        else
        {
            completeTouch = true;
        }
    }

    public virtual void OnMouseDown()
    {
        if (Time.timeScale == 0)
            return; 
        // Pending Invokes on this behaviour are cleared on each press.
        CancelInvoke();
    }

    public virtual void OnMouseUp()
    {
        if (Time.timeScale == 0)
            return; 
        if (completeTouch)
            success_Action.SetActive(true);
    }

}
