using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Follows the pointer each frame, showing the touch icon and a repeating heart effect while the
/// button is held, and drags whatever collider the press landed on.
/// </summary>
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
        if (null == target && Input.GetMouseButtonDown(0))
        {
            onMouseDrag = true;
            touch_Icon.SetActive(true);
            // Starts on every press, hit or miss, and is cancelled on the matching release.
            InvokeRepeating("Make_Effect", 0f, 2f);
            if (Physics.Raycast(ray, out hit, 50f))
            {
                // A paused game still shows the icon and starts the effect but grabs nothing.
                if (Time.timeScale == 0)
                    return; 
                target = hit.transform;
                targetScreenPos = targetCamera.WorldToScreenPoint(target.position);
                // Keeps the grab point under the pointer: dragging moves by the pointer's shift at
                // the object's own screen depth, so the object does not jump to centre.
                targetOffset = target.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
                // About one press in 80 on an object also shows the heart effect.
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
                CancelInvoke();
            }
        }
        Vector3 vector;
        float x;
        Vector3 vector2;
        float y;
        Vector3 vector3;
        int z;
        Vector3 vector4;
        if (((bool)target) && onMouseDrag)
        {
            float x_3 = Input.mousePosition.x;
            vector = Input.mousePosition;
            vector2 = new Vector3(x_3, vector.y, targetScreenPos.z);
            target.position = targetCamera.ScreenToWorldPoint(vector2) + targetOffset;
            x = ray.origin.x;
            vector3 = touch_Icon.gameObject.transform.position;
            vector3.x = x;
            touch_Icon.gameObject.transform.position = vector3;
            y = ray.origin.y;
            vector4 = touch_Icon.gameObject.transform.position;
            vector4.y = y;
            touch_Icon.gameObject.transform.position = vector4;
            // The icon's depth is pinned to 1 while x and y follow the ray origin.
            z = 1;
            vector4 = touch_Icon.gameObject.transform.position;
            vector4.z = z;
            touch_Icon.gameObject.transform.position = vector4;
        }
    }

    public virtual void Make_Effect()
    {
        // Spawned at a fixed world point, not at the touch, and removed after 2 seconds, matching
        // the repeat interval.
        GameObject return_new = (GameObject)UnityEngine.Object.Instantiate(touch_Effect_Heart, new Vector3(-2.5f, -33.3f, 0.0f), Quaternion.identity);
        return_new.SetActive(true);
        UnityEngine.Object.Destroy(return_new, 2f);
    }

}
