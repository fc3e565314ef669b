/*
 * Runs a drag-and-drop sorting round. Pressing on a MiniGameItem bead slides the two boxes in,
 * switches off every other bead's collider and lets the bead follow the pointer on a horizontal
 * plane; releasing slides the boxes out and sends MoveSuccess or MoveFail according to the flags
 * on the bead's BeadController_128_c1_2. Each StartCheckEndGame message counts one finished bead:
 * the eighth brings in beadSet2 and reparents its beads under beadParent, and the seventeenth
 * stops input and starts the end action.
 */
using UnityEngine;
using System.Collections;

public class GameController_128_c1_2 : MonoBehaviour {
    public Camera cam;

    Ray ray;
    RaycastHit hit;
    Vector3 targetScreenPos = Vector3.zero;
    Vector3 curScreenPos = Vector3.zero;
    Vector3 curPos = Vector3.zero;
    
    public GameObject startActionItem;
    public GameObject endActionItem;
    public GameObject waitActionItem;

    public GameObject failActionItem;
    public GameObject successActionItem;
    public float waitDelayTime;    
    private float limitTime;
    bool bDragStart;
    bool bActionStart;
    public GameObject touchSound;
    public GameObject releaseSound;
    public GameObject beadSet2Sound;
    public GameObject boxMoveSound;
    public GameObject guide;

    private int gameState = 0;
    int MaxGameNum = 17;
    public GameObject boxParent;
    public Transform boxParentTrans_inGame, boxParentTrans_outGame;
    public GameObject box_pink, box_blue;
    public GameObject boxTrigger_pink, boxTrigger_blue;

    private string tagName;
    public Plane objPlane;
    private float distance;

    private GameObject target;

    public GameObject beadSet2;
    public Vector3 beadSetPos;
    public Transform beadParent;
    public GameObject[] beads;

    void Start () {
        Init();
    }

    void Init() {
        limitTime = waitDelayTime;
        if (startActionItem != null) {
            startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }
        gameState = 0;
        // The box triggers have colliders only between a bead being picked up and its release,
        // when they are switched off again.
        boxTrigger_pink.collider.enabled = false;
        boxTrigger_blue.collider.enabled = false;
        SettingBeads();
    }

    void ActionStart () {
        bActionStart = true;
        guide.SetActive(true);
    }

    void SettingBeads() {
        // The array has one slot fewer than beadParent has children, and only children tagged
        // MiniGameItem fill slots, in child order.
        beads = new GameObject[beadParent.childCount - 1];
        int count = 0;
        for (int i = 0; i < beadParent.childCount; i++) {
            if (beadParent.GetChild(i).tag == "MiniGameItem") {
                beads[count] = beadParent.GetChild(i).gameObject;
                beads[count].SendMessage("ShowTail");
                count++;
            }
        }
    }
    void SetColliderInvisivle() {
        for (int i = 0; i < beads.Length; i++) {
            beads[i].collider.enabled = false;
        }
    }
    void SetColliderEnable() {
        for (int i = 0; i < beads.Length; i++) {
            beads[i].collider.enabled = true;
        }
    }

    void Update () {
        if (!bActionStart)
            return;

        if (Input.GetMouseButtonDown(0)) {
            guide.SetActive(false);
            ray = cam.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit))
            {
                // Taps while the game is paused are ignored, though the guide has already been
                // hidden above.
                if (Time.timeScale == 0)
                    return;

                if (hit.transform.gameObject.tag == "MiniGameItem") {
                    boxTrigger_pink.collider.enabled = true;
                    boxTrigger_blue.collider.enabled = true;
                    target = hit.transform.gameObject;
                    touchSound.SendMessage("ActionStart");
                    ObjectTouch(target);
                    // lock
                    SettingBeads();
                    SetColliderInvisivle();
                    target.collider.enabled = true;
                    tagName = target.tag;
                    // Clearing the tag stops the pointer raycast from selecting this bead again;
                    // it is restored only on a failed drop, so a correctly placed bead stays
                    // unselectable.
                    target.tag = "Untagged";
                    bDragStart = true;
                }
            }
        }
        else if (bDragStart) {
            if (Input.GetMouseButtonUp(0)) {
                MoveBoxesOut();
                SetColliderEnable();
                // A drop succeeds only when both bTriggerEnter and isRightAnswer are set on the
                // bead's component; every other case sends the fail action and MoveFail.
                if (target.GetComponent<BeadController_128_c1_2>().bTriggerEnter) {
                    if (target.GetComponent<BeadController_128_c1_2>().isRightAnswer) {
                        successActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                        target.SendMessage("MoveSuccess", SendMessageOptions.DontRequireReceiver);
                        
                    }
                    else {
                        failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                        target.SendMessage("MoveFail", SendMessageOptions.DontRequireReceiver);
                        target.tag = tagName;
                    }
                }
                else {
                    failActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
                    target.SendMessage("MoveFail", SendMessageOptions.DontRequireReceiver);
                        target.tag = tagName;
                }

                bDragStart = false;
                target = null;
                boxTrigger_pink.collider.enabled = false;
                boxTrigger_blue.collider.enabled = false;

                boxTrigger_pink.SendMessage("TwinkleStop");
                boxTrigger_blue.SendMessage("TwinkleStop");
            }
            else {
                // Holding a drag keeps the idle timer from running out.
                limitTime = waitDelayTime;
                // The plane is horizontal through the bead's current position, so the bead moves
                // at its own height; e.g. a pointer ray meeting the plane at z = 12.4 gives pos.z
                // = 10 after the clamp below.
                objPlane = new Plane(Vector3.up, target.transform.position);
                ray = cam.ScreenPointToRay(Input.mousePosition);

                objPlane.Raycast(ray, out distance);
                Vector3 pos = ray.GetPoint(distance);
                pos.z = Mathf.Min(10.0f, pos.z);
                Debug.DrawLine(ray.origin, pos, Color.red);
                target.SendMessage("SetPosition" , pos, SendMessageOptions.DontRequireReceiver);
            }
        }

        // This runs every active frame and a tap alone doesn't reset it, so the wait action and
        // guide return waitDelayTime seconds after the last drag frame even if taps keep landing.
        limitTime -= Time.deltaTime;
        if (limitTime < 0.0f) {
            limitTime = waitDelayTime;
            waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            if (!guide.activeSelf) {
                guide.SetActive(true);
            }
        }

    }

    // touch
    void ObjectTouch (GameObject obj) {
        MoveBoxesIn();
        // 볼이 선택되었다.
        obj.SendMessage("Catch");
    }

    void MoveBoxesIn() {
        boxMoveSound.SendMessage("ActionStart");
        ITweenMoveTo(boxParent, boxParentTrans_inGame.position, 0.3f, 0.3f);
    }

    /// <summary>
    /// Both box moves wait 0.3 seconds, then slide for 0.3 seconds.
    /// </summary>
    void MoveBoxesOut() {
        boxMoveSound.SendMessage("ActionStart");
        ITweenMoveTo(boxParent, boxParentTrans_outGame.position, 0.3f, 0.3f);
    }

    void AddTag () {
        boxTrigger_blue.tag = "CollisionBox";
        boxTrigger_pink.tag = "CollisionBox";
    }

    void DisTag () {
        boxTrigger_blue.tag = "Untagged";
        boxTrigger_pink.tag = "Untagged";
    }

    void StartCheckEndGame () {
        StartCoroutine("CheckEndGame");
    }

    IEnumerator CheckEndGame() {
        gameState++;
        Debug.Log("gameState : " + gameState);
        yield return new WaitForSeconds(0.1f);
        // This is true once 17 beads have been counted; clearing bActionStart makes Update return
        // at once, so no input is taken during the 1 second before the end action.
        if (gameState - MaxGameNum >= 0) {
            Debug.Log("End");
            bActionStart = false;
            yield return new WaitForSeconds(1.0f);
            endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }
        else {
            // Exactly on the eighth count the second set slides to beadSetPos over 1 second, and
            // SettingBead2 runs on this object when that tween completes.
            if (gameState - 8 == 0) {
                ITweenMoveTo(beadSet2, beadSetPos, 1.0f, 0.0f, "SettingBead2", gameObject);
                // This runs before beadSet2's children are reparented, so it sees only the current
                // beads; SettingBead2 rebuilds the array again once they have joined beadParent.
                SettingBeads();
                beadSet2Sound.SendMessage("ActionStart");
            }
            Debug.Log("countinue...");
        }
    }

    void SettingBead2() {
        while (beadSet2.transform.childCount > 0) {
            // Changing a child's parent removes it from beadSet2, so the child count shrinks
            // inside this loop and the first child is always the next one to move.
            beadSet2.transform.GetChild(0).parent = beadParent;
        }
        SettingBeads();
    }

    public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay) {
        iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.easeInOutCirc));
    }
    /// <summary>
    /// This is the same eased move as the overload above, but iTween calls the method named v_fName
    /// on v_fTarget when the move finishes.
    /// </summary>
    public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget) {
        iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.easeInOutCirc, "oncomplete", v_fName, "oncompletetarget", v_fTarget));
    }
}
