/*
 * Runs the drag-and-drop part of each dice round. GameStart sends ActionStart to dice[stepIndex],
 * and the die replies with ActionStart here, which opens input. A touch on a CollisionBox piece
 * starts a drag. The piece follows the finger and any TargetPoint under it is highlighted. On
 * release the drop is judged as a success or a fail. Four successful drops end the round: input
 * closes, the die plays its exit and later calls GameStart for the next die. The chain stops once
 * stepIndex passes the last die.
 */
using UnityEngine;

public class E301C6_GameController : MonoBehaviour {
    public Camera cam;
    public GameObject actionItemPlayer;
    public GameObject[] dice;
    public GameObject[] triggerChecker;

    bool bActionStart = false;
    bool bDragStart = false;

    /// <summary>
    /// Index of the dragged piece, read from its E301C6_DragItem.
    /// </summary>
    int selectItemIndex = -1;
    int stepIndex = 0;
    /// <summary>
    /// Successful drops this round; GameEnd resets it to 0.
    /// </summary>
    int attachCount = 0;

    Ray ray;
    RaycastHit hit;
    GameObject hitObj;

	void Update () {
        if (!bActionStart) return;

        if (!bDragStart){
            // GetTouch fills ray, which isItemClickedWithTag then casts.
            if ( SHGameBase.GetTouch(cam, out ray) ) {
                if (isItemClickedWithTag("CollisionBox"))
                {
                    hitObj = hit.transform.gameObject;
                    hitObj.SendMessage("Press", SendMessageOptions.DontRequireReceiver);

                    selectItemIndex = hitObj.GetComponent<E301C6_DragItem>().index;
                    actionItemPlayer.SendMessage("SetIndex", selectItemIndex, SendMessageOptions.DontRequireReceiver);
                    actionItemPlayer.SendMessage("SetPressStep", SendMessageOptions.DontRequireReceiver);

                    bDragStart = true; 
                }
            }
                
        }
        else if (bDragStart && SHGameBase.GetDrag(cam, out ray)) {
            // ScreenToWorldPoint takes its z as the distance from the camera;
            // -cam.transform.position.z is passed for it. The piece keeps its own z.
            Vector3 dragPos = cam.ScreenToWorldPoint(new Vector3( SHGameBase.screenPoint.x, SHGameBase.screenPoint.y, -cam.transform.position.z));
            Vector3 finalPos = new Vector3(dragPos.x, dragPos.y, hitObj.transform.position.z);
            hitObj.transform.position = finalPos;

            if ( isItemClickedWithTag("TargetPoint") ) {
                GameObject boundaryOverlapedObj = hit.transform.gameObject;

                // Highlights only while the finger is over a target. Leaving all targets keeps the
                // last highlight until release, when SetBoundary(null) clears every one.
                SetBoundary(boundaryOverlapedObj);
            }
        }
        else if (bDragStart) {
            if ( SHGameBase.GetTouchRelease(cam, out ray) || SHGameBase.GetTouchCanceled()) {
               
                bDragStart = false;
                SetBoundary(null);

                if ( isItemClickedWithTag("TargetPoint") 
                 && (selectItemIndex >= stepIndex && selectItemIndex < (stepIndex + 1) * 4)) {
                    GameObject attachTarget = hit.transform.gameObject;

                    // A slot that already holds a piece counts as a fail.
                    if (!attachTarget.GetComponent<E301C6_TriggerChecker>().isAttachItem()) {
                        hitObj.SendMessage("SetIndex", attachTarget.GetComponent<E301C6_TriggerChecker>().index, SendMessageOptions.DontRequireReceiver);
                        hitObj.SendMessage("SetSuccess", SendMessageOptions.DontRequireReceiver);
                        attachTarget.SendMessage("SetSuccess", SendMessageOptions.DontRequireReceiver);

                        actionItemPlayer.SendMessage("SetSuccessStep", SendMessageOptions.DontRequireReceiver);

                        ++attachCount;

                        if (attachCount >= 4)
                            GameEnd();

                        // Returns here so the fail messages below are skipped.
                        return;
                    }
                }

                // Fail
                hitObj.SendMessage("SetFail", SendMessageOptions.DontRequireReceiver);
                actionItemPlayer.SendMessage("SetFailStep", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    bool isItemClickedWithTag(string tag) {
        // Casts the ray last filled by GetTouch, GetDrag or GetTouchRelease, up to 10000 units,
        // and stores the result in hit.
        if (Physics.Raycast(ray, out hit, 10000)
            && hit.transform.CompareTag(tag)) {
            return true;
        }

        return false;
    }

    void GameEnd() {
        attachCount = 0;

        ActionStop();

        actionItemPlayer.SendMessage("GameEnd", SendMessageOptions.DontRequireReceiver);
        // stepIndex advances after the message, so the die just finished gets ActionStop and the
        // next GameStart picks the next die.
        dice[stepIndex++].SendMessage("ActionStop", SendMessageOptions.DontRequireReceiver);
    }

    void GameStart() {
        // No dice are left, so the round chain ends here.
        if (stepIndex >= dice.Length) return;

        dice[stepIndex].SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void ActionStart() {
        bActionStart = true;
    }

    void ActionStop() {
        bActionStart = false;
    }

    void SetBoundary(GameObject obj) {
        for (int i = 0; i < triggerChecker.Length; ++i) {
            bool active;

            // Passing null turns every effect off.
            if (triggerChecker[i] == obj) active = true;
            else active = false;

            triggerChecker[i].SendMessage("SetBoundaryEffect", active,
                                                                    SendMessageOptions.DontRequireReceiver); 
        }
    }
}
