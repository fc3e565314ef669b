/*
 * Controls a drag-to-paint activity. While input is enabled, holding the mouse drags
 * moveTargetObject in X and Y under the cursor with Z pinned to -1. The waiting message pauses
 * during the drag and restarts on release. Enabling or disabling input also switches the painter's
 * paintability through SendMessage. ChangePaintPlan picks the painter's target by animal name, and
 * AddCompleteCount, sent by the guide-dot objects, activates completion visuals.
 */
using UnityEngine;

[System.Serializable]
public class GameController_lv1_Review_4th_C2 : MonoBehaviour
{
    public WaitingMessage2 waitingMessageObject;
    public GameObject questionManager;
    public GameObject moveTargetObject;
    public Camera targetCamera;
    public int totalStageCount;
    public GameObject[] failDialog;
    public GameObject endDialog;
    public GameObject[] completeAction;
    public GameObject[] paintPlan;
    public GameObject painter;

    private Ray ray;
    private RaycastHit hit;
    private bool setTargetObjectPosition;
    private float targetYpos = -8f;
    private bool enableInput;
    private bool onMouseDrag;
    private Vector3 targetScreenPos;
    private Vector3 targetOffset;
    private int completeCount;

    public void Start()
    {
        // Input starts disabled and the painter unpaintable until EnableInput is called.
        DisableInput();
    }

    public void Update()
    {
        if (enableInput)
            InputListener();
    }

    public void InputListener()
    {
        if (Input.GetMouseButtonDown(0))
        {
            onMouseDrag = true;
            waitingMessageObject.WaitingStop();
            // Records the target's screen-space depth so cursor positions convert to world points
            // at that same distance.
            targetScreenPos = targetCamera.WorldToScreenPoint(moveTargetObject.transform.position);
            targetOffset = moveTargetObject.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
        }

        if (Input.GetMouseButtonUp(0))
        {
            onMouseDrag = false;
            waitingMessageObject.WaitingStart();
        }

        if (onMouseDrag)
        {
            // Uses the depth from the press, so the world point lies on the plane at the object's
            // distance from the camera when the drag began.
            Vector3 worldPoint = targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
            ray = targetCamera.ScreenPointToRay(Input.mousePosition);

            Vector3 position = moveTargetObject.transform.position;
            position.x = worldPoint.x;
            position.y = worldPoint.y;
            // Z is forced to -1 whatever the converted point says.
            position.z = -1;
            moveTargetObject.transform.position = position;
        }
    }

    public void EnableInput()
    {
        enableInput = true;
        painter.SendMessage("SetPaintable", true);
    }

    public void DisableInput()
    {
        onMouseDrag = false;
        enableInput = false;
        painter.SendMessage("SetPaintable", false);
    }

    /// <summary>
    /// Sets onMouseDrag directly so the drag resumes without a fresh press, and recomputes depth
    /// from the object's current position.
    /// </summary>
    public void ReEnableInput()
    {
        onMouseDrag = true;
        enableInput = true;
        ray = targetCamera.ScreenPointToRay(Input.mousePosition);
        targetScreenPos = targetCamera.WorldToScreenPoint(moveTargetObject.transform.position);
        targetOffset = moveTargetObject.transform.position - targetCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z));
        painter.SendMessage("SetPaintable", true);
    }

    /// <summary>
    /// An unrecognised name leaves the painter's target unchanged; paintPlan needs at least three
    /// entries.
    /// </summary>
    public void ChangePaintPlan(string s)
    {
        switch (s)
        {
            case "owl":
                painter.SendMessage("SetTargetObject", paintPlan[0]);
                break;
            case "pig":
                painter.SendMessage("SetTargetObject", paintPlan[1]);
                break;
            case "rabbit":
                painter.SendMessage("SetTargetObject", paintPlan[2]);
                break;
        }
    }

    /// <summary>
    /// The count starts at 0, so the first call activates nothing. Calls two to four activate
    /// completeAction[2] to [4], so the array needs at least five entries. Later calls do nothing
    /// here.
    /// </summary>
    public void AddCompleteCount()
    {
        completeCount++;
        if (completeCount == 2 || completeCount == 3 || completeCount == 4)
            completeAction[completeCount].SetActive(true);
    }

    public void NextStage()
    {
    }

    public void CreateQuestion()
    {
    }

    public void End()
    {
        endDialog.SetActive(true);
    }
}
