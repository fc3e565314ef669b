/*
 * Once at Start, moves UIObj (this object when unset) to ViewPortPosition in UICam's viewport
 * while keeping its depth from the camera, so (0.5, 0.5) centres it.
 */
using UnityEngine;

public class UIViewPortPosition : MonoBehaviour {

    public Camera UICam;
    public GameObject UIObj;
    public Vector2 ViewPortPosition = new Vector2(0.5f, 0.5f);

	// Use this for initialization
	void Start () {
        if (UIObj == null)
            UIObj = this.gameObject;

        if (UICam != null)
        {
            Vector3 ViewPort = UICam.WorldToViewportPoint(UIObj.transform.position);
            UIObj.transform.position = UICam.ViewportToWorldPoint(new Vector3(ViewPortPosition.x, ViewPortPosition.y, ViewPort.z));
        }
	}
}
