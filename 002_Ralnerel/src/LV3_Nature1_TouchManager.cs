/*
 * Turns taps and drags into SendMessage calls on objects found by raycasts from TouchCamera,
 * reading the mouse in the editor and the touch list on devices. While input is enabled and time
 * is running, Update routes a press to TouchCheck, movement to TouchDrag and a release to
 * TouchEnd. TouchCheck sorts the pressed object by tag into a tap, a draggable or a release
 * target. TouchDrag moves a dragged object across DragPanelObj and tracks the drop target beneath
 * it in OverObj. TouchEnd delivers the drop or release message. isDrag, HitObj and OverObj carry
 * this state between the three methods.
 */
using UnityEngine;

public class LV3_Nature1_TouchManager : MonoBehaviour 
{
    public Camera TouchCamera;
    public GameObject DragPanelObj;
    public bool isTouchEnable;
    public float fHintWaitTime=10f;
    /// <summary>
    /// Counts up while input is enabled and wraps back to 0.1 once it reaches fHintWaitTime. A
    /// press sets it to 0.1, and TouchStart and TouchStop set it to 0.
    /// </summary>
    private float fWait_Time=0.1f;
    /// <summary>
    /// The finger whose move and end phases are followed. A new press replaces it only while no
    /// drag is running.
    /// </summary>
    private Touch CurrentTouch;
    private bool isDrag = false;
    public GameObject HitObj = null;
    public GameObject OverObj = null;
    public GameObject OverSound;
    public GameObject CancelSound;
    public string o___________o2 = "------------------------";
    public string strTouchBeginObjTag= "TouchAble";
    public string strDragObjTag= "UFO";
    public string strDragTargetTag = "CollisionBox";
    public string strTouchEndObjTag= "Finish";
    public string TouchBeginSendMessage = "SelectedObj";
    public string DragStartSendMessage="DragStartAction";
    public string DragStopSendMessage="DragStopAction";
    public string DragTargetSendMessage = "SelectedObj";
    public string TouchEndSendMessage = "SelectedObj";
    
	// Use this for initialization
	void Start () 
    {
	}

    /// <summary>
    /// TouchStart and TouchStop differ only in the enabled flag. Both abandon any gesture in
    /// progress and tell a highlighted target to CancelOver, playing CancelSound.
    /// </summary>
    public void TouchStart()
    {
        isTouchEnable = true;
        isDrag = false;
        HitObj = null;
        fWait_Time = 0f;
        if (OverObj != null)
        {
            if (CancelSound != null)
                CancelSound.SetActive(true);

            OverObj.SendMessage("CancelOver", SendMessageOptions.DontRequireReceiver);
        }
        OverObj = null;
    }

    public void TouchStop()
    {
        isTouchEnable = false;
        isDrag = false;
        HitObj = null;
        fWait_Time = 0f;
        if (OverObj != null)
        {
            if (CancelSound != null)
                CancelSound.SetActive(true);
                
            OverObj.SendMessage("CancelOver", SendMessageOptions.DontRequireReceiver);
        }
        OverObj = null;
    }
    // Update is called once per frame
    void Update () 
    {
        // A Time.timeScale of zero, as when paused, stops all input handling, including the wait
        // counter.
        if (isTouchEnable && Time.timeScale>0f)
        {
            if (fHintWaitTime > 0f)
            {
                if (fWait_Time >= fHintWaitTime)
                    fWait_Time = 0.1f;

                fWait_Time += Time.deltaTime;
            }

            // Only the last touch in the list is tested for a press, and only in the frame it
            // began.
            if (!Application.isEditor && ((0 < Input.touchCount && Input.touches[Input.touchCount - 1].phase.Equals(TouchPhase.Began))))
            {
                if (!isDrag)
                    CurrentTouch = Input.touches[Input.touchCount - 1];
                TouchCheck(Input.touches[Input.touchCount - 1].position);
            }
            else if (Application.isEditor && Input.GetMouseButtonDown(0))
            {
                TouchCheck(Input.mousePosition);
            }

            if (!Application.isEditor)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    // CurrentTouch is the last touch that began while no drag ran, so only
                    // the finger that started a drag drives it.
                    if (Input.touches[i].fingerId == CurrentTouch.fingerId)
                    {
                        if (Input.touches[i].phase.Equals(TouchPhase.Moved))
                        {
                            TouchDrag(Input.touches[i].position);
                        }
                        break;
                    }
                }
            }
            else if (Application.isEditor && Input.GetMouseButton(0))
            {
                TouchDrag(Input.mousePosition);
            }

            if (!Application.isEditor)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (Input.touches[i].fingerId == CurrentTouch.fingerId)
                    {
                        // Canceled is treated like a lift, so an interrupted touch still drops or
                        // releases its object.
                        if (Input.touches[i].phase.Equals(TouchPhase.Ended) || Input.touches[i].phase.Equals(TouchPhase.Canceled))
                        {
                            TouchEnd(Input.touches[i].position);
                        }
                        break;
                    }
                }
            }
            else if (Application.isEditor && Input.GetMouseButtonUp(0))
            {
                TouchEnd(Input.mousePosition);
            }
        }
	}

    private void TouchCheck(Vector3 TouchPos)
    {
        if (!isDrag)
        {
            fWait_Time = 0.1f;
            Ray ray = this.TouchCamera.ScreenPointToRay(TouchPos);
            HitObj = null;
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                Debug.Log(hit.collider.gameObject.name);
                // Tags are matched with Contains, so any tag containing the text counts. The
                // checks run in order: tap targets first, then draggables, then release targets.
                if (hit.collider.gameObject.tag.Contains(strTouchBeginObjTag))
                {
                    HitObj = hit.collider.gameObject;

                    HitObj.SendMessage(TouchBeginSendMessage, SendMessageOptions.DontRequireReceiver);
                    // A tap target is handled at once and HitObj is cleared, so TouchEnd later
                    // does nothing for it.
                    HitObj = null;
                }
                else if (hit.collider.gameObject.tag.Contains(strDragObjTag))
                {
                    HitObj = hit.collider.gameObject;
                    // The panel must be switched on here because TouchDrag only moves the object
                    // while its ray hits DragPanelObj.
                    isDrag = true;
                    DragPanelObj.SetActive(true);
                    HitObj.SendMessage(DragStartSendMessage, SendMessageOptions.DontRequireReceiver);
                }
                else if (hit.collider.gameObject.tag.Contains(strTouchEndObjTag))
                {
                    // A release target acts only in TouchEnd, and only if the lift lands on this
                    // same object.
                    HitObj = hit.collider.gameObject;
                }
            }
        }
    }

    private void TouchDrag(Vector3 TouchPos)
    {
        // The dragged object is placed where the ray meets the panel, so movement off the panel
        // leaves it where it was.
        if (isDrag)
        {
            Ray ray = this.TouchCamera.ScreenPointToRay(TouchPos);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))
            {
                if (hit.collider.gameObject.Equals(DragPanelObj))
                {
                    HitObj.transform.position = hit.point;

                    RaycastHit Overhit;
                    // This second ray tests the layers a plain ray tests except the drag panel's
                    // own layer, so it reaches the targets behind the panel.
                    if (Physics.Raycast(ray, out Overhit, Mathf.Infinity, Physics.DefaultRaycastLayers & ~(1 << DragPanelObj.layer)))
                    {
                        Debug.Log(Overhit.collider.gameObject.name);
                        // A hit without the target tag leaves OverObj unchanged. Only a ray that
                        // hits nothing below the panel cancels the current target.
                        if (Overhit.collider.gameObject.tag.Contains(strDragTargetTag))
                        {
                            //타겟이 기존에 없다면
                            if (OverObj == null)
                            {
                                if (OverSound != null)
                                    OverSound.SetActive(true);

                                OverObj = Overhit.collider.gameObject;
                              

                                OverObj.SendMessage("OverAction", SendMessageOptions.DontRequireReceiver);
                            }
                            //기존에 있는 타겟과 틀리다면
                            else if ((OverObj != null) && (!OverObj.Equals(Overhit.collider.gameObject)))
                            {
                                if (OverSound != null)
                                    OverSound.SetActive(true);

                                // The old target gets CancelOver before the new one gets
                                // OverAction, so only one target is highlighted at a time.
                                OverObj.SendMessage("CancelOver", SendMessageOptions.DontRequireReceiver);
                                OverObj = Overhit.collider.gameObject;
                                OverObj.SendMessage("OverAction", SendMessageOptions.DontRequireReceiver);
                            }
                        }
                    }
                    //캔슬
                    else
                    {
                        if (OverObj != null)
                        {
                            if (CancelSound != null)
                                CancelSound.SetActive(true);

                            OverObj.SendMessage("CancelOver", SendMessageOptions.DontRequireReceiver);
                            OverObj = null;
                        }
                    }
                }
            }
        }
    }

    private void TouchEnd(Vector3 TouchPos)
    {
        if (HitObj != null)
        {
            // The panel is switched off for any held object, including a release target that never
            // dragged.
            DragPanelObj.SetActive(false);
            Ray ray = this.TouchCamera.ScreenPointToRay(TouchPos);
            if (isDrag)//드래그 상태 끝
            {
                if (OverObj != null)//타겟이 있다면
                {
                    // The target leaves its hover state before it receives the drop message.
                    // Without a target, the dragged object gets DragStopSendMessage instead.
                    OverObj.SendMessage("CancelOver", SendMessageOptions.DontRequireReceiver);

                    OverObj.SendMessage(DragTargetSendMessage, SendMessageOptions.DontRequireReceiver);
                    
                }
                else
                {
                    HitObj.SendMessage(DragStopSendMessage, SendMessageOptions.DontRequireReceiver);
                }
            }
            else
            {
                RaycastHit hit;
                // The release message fires only if the lift ray hits a release-tagged object and
                // that object is the one pressed. Pressing A and lifting over B sends nothing.
                if (Physics.Raycast(ray, out hit, Mathf.Infinity) && hit.collider.gameObject.tag.Contains(strTouchEndObjTag) && HitObj.Equals(hit.collider.gameObject))
                {
                    HitObj.SendMessage(TouchEndSendMessage, SendMessageOptions.DontRequireReceiver);
                }
            }
            // Resets the gesture so the next press starts fresh.
            isDrag = false;
            HitObj = null;
            OverObj = null;
        }
    }
}
