/*
 * Lets the pointer drag any collider it hits within 50 units, keeping the object at its original
 * screen depth and at the point where it was grabbed. A press shows touch_Icon and starts a
 * repeating heart effect. The matching release hides the icon, drops the target and cancels the
 * repeats.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ep202C1_Touch_GGoGGo : MonoBehaviour
{
    private Transform target;
    private Vector3 targetScreenPos;
    private Vector3 targetOffset;
    private Ray ray;
    private RaycastHit hit;
    private bool onMouseDrag;
    public Camera targetCamera;
    public GameObject touch_Icon;
    public GameObject touch_Effect_Heart;
    public ep202C1_Touch_GGoGGo() : base()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        ray = targetCamera.ScreenPointToRay(Input.mousePosition);
        // A new press is taken only while nothing is held.
        if (null == target && Input.GetMouseButtonDown(0))
        {
            onMouseDrag = true;
            touch_Icon.SetActive(true);
            // Starts on every press, hit or miss, and is cancelled on the matching release.
            InvokeRepeating("Make_Effect", 0f, 2f);
            if (Physics.Raycast(ray, out hit, 50f))
            {
                if (Time.timeScale == 0)
                    return; 
                target = hit.transform;
                targetScreenPos = targetCamera.WorldToScreenPoint(target.position);
                // Keeps the grab point under the pointer instead of snapping the object's centre
                // to it; e.g. object x 2 with the pointer projecting to x 1.5 gives offset 0.5.
                targetOffset = target.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
                // Integer Range excludes 80, so this is a 1-in-80 chance.
                if (UnityEngine.Random.Range(0, 80) == 0)
                    touch_Effect_Heart.SetActive(true);
            }
        }
        else
        {
            if (onMouseDrag && Input.GetMouseButtonUp(0))
            {
                onMouseDrag = false;
                touch_Icon.SetActive(false);
                target = null;
                // With no arguments this stops every pending Invoke on this behaviour, Make_Effect
                // included.
                CancelInvoke();
            }
        }
        Vector3 mousePos;
        float x;
        Vector3 dragScreenPos;
        float y;
        Vector3 iconPos;
        int z;
        Vector3 iconPos2;
        // Unity's bool conversion treats a destroyed target like null.
        if (((bool)target) && onMouseDrag)
        {
            float mouseX = Input.mousePosition.x;
            mousePos = Input.mousePosition;
            dragScreenPos = new Vector3(mouseX, mousePos.y, targetScreenPos.z);
            target.position = targetCamera.ScreenToWorldPoint(dragScreenPos) + targetOffset;
            // The icon follows the pointer ray's origin in x and y, while its depth is pinned to
            // 1.
            x = ray.origin.x;
            iconPos = touch_Icon.gameObject.transform.position;
            iconPos.x = x;
            touch_Icon.gameObject.transform.position = iconPos;
            y = ray.origin.y;
            iconPos2 = touch_Icon.gameObject.transform.position;
            iconPos2.y = y;
            touch_Icon.gameObject.transform.position = iconPos2;
            z = 1;
            iconPos2 = touch_Icon.gameObject.transform.position;
            iconPos2.z = z;
            touch_Icon.gameObject.transform.position = iconPos2;
        }
    }

    public virtual void Make_Effect()
    {
        // Each tick clones the heart at a fixed world point and destroys the clone after 2
        // seconds, the same as the repeat interval.
        GameObject return_new = (GameObject)UnityEngine.Object.Instantiate(touch_Effect_Heart, new Vector3(-2.5f, -33.3f, 0.0f), Quaternion.identity);
        return_new.SetActive(true);
        UnityEngine.Object.Destroy(return_new, 2f);
    }

}
