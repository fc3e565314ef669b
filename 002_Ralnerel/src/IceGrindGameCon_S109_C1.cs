/*
 * Runs the ice-grinding round: touching the ice lets the player slide it sideways inside the
 * grinder area. Each SuccessProcess call counts one grind; this class never calls it itself, and
 * its name matches the message IceCon_S109_C1 sends to its controller. At 10 and 20 grinds the ice
 * shrinks and drops and a bridge scene plays with input off, and at 30 the end cut scene plays.
 */
using UnityEngine;

// 중심이름 : Deco, 소중심이름 : IceGrind
public class IceGrindGameCon_S109_C1 : MonoBehaviour {

    // SerializeField
    public Camera cam;
    public GameObject ice;
    public GameObject grinderArea;
    public GameObject startCutScene;
    public GameObject[] reactionCutScenes;
    public GameObject waitCutScene;
    public float waitTime = 10.0f;
    public GameObject[] bridgeScenes;
    public GameObject endCutScene;
    public GameObject waitSpeakCharacter;
    public GameObject dragInduceEff;
    public GameObject dragEff;
    public GameObject iceflakeEff;
    public AudioSource touchSound;
    public AudioSource dragSound;
    public AudioSource grindSound;
    public int gamePlayNum;    // 몇 번 갈게 할 것인가

    private float checkTime = float.MaxValue;
    private int grindCnt;
    private Vector3 hitObjOriginPos;
    private bool isTouchEnable;
    private Ray ray;
    private RaycastHit hit;
    private GameObject hitObj;

    private Vector3 iceOriginSize;
    private Vector3 dragInduceEffOriginPos;

    void Start() {
        Input.multiTouchEnabled = false;
        startCutScene.SetActive(true);
        // Captured once in world units, so each shrink step lowers the ice by a fixed share of its
        // original height, not its current one.
        iceOriginSize = ice.collider.bounds.size;
        dragInduceEffOriginPos = dragInduceEff.transform.position;
    }

    void Update() {
        if (Input.GetMouseButtonDown(0) && isTouchEnable) {
            TouchCheck();
        } else if (Input.GetMouseButton(0)) {
            DragCheck();
        } else if (Input.GetMouseButtonUp(0)) {
            ReleaseCheck();
        }

        CheckWaitTime();
    }

    void TouchCheck() {
        hitObj = null;

        ray = cam.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit)) {
            if (Time.timeScale == 0)
                return;

            if (hit.transform.gameObject == ice) {
                StopWaitCutScene(waitCutScene, waitSpeakCharacter);

                SetIsTouchDisable();
                SetDragInduceEffDisable();
                dragEff.SetActive(true);
                touchSound.Play();
                hitObj = hit.transform.gameObject;
                hitObjOriginPos = hitObj.transform.position;
            }
        }
    }

    void DragCheck() {
        if (hitObj) {
            if (!dragSound.isPlaying) {
                dragSound.Play();
            }

            // Only x follows the pointer; y and camera depth come from the start position, so the
            // ice slides along one line.
            Vector3 point = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, cam.WorldToScreenPoint(hitObjOriginPos).y, cam.WorldToScreenPoint(hitObjOriginPos).z));
            // The move is applied only if the ice's whole width stays inside the grinder; example:
            // a grinder centred at 0 and 4 wide with ice 1 wide allows point.x from -1.5 to 1.5,
            // and beyond that the ice stays at its last accepted spot.
            if (grinderArea.renderer.bounds.center.x - grinderArea.renderer.bounds.size.x / 2.0f <= point.x - hitObj.collider.bounds.size.x / 2) {
                if (point.x + hitObj.collider.bounds.size.x / 2.0f <= grinderArea.renderer.bounds.center.x + grinderArea.renderer.bounds.size.x / 2.0f) {
                    hitObj.transform.position = point;
                }
            }
        }
    }

    void ReleaseCheck() {
        if (hitObj) {
            if (Time.timeScale == 0)
                return;

            dragSound.Stop();
            SetIsTouchEnable();
            dragEff.SetActive(false);

            hitObj = null;

        } else if (hitObj == null) {
            return;
        }
    }

    void SuccessProcess() {

        // Does nothing if any reaction scene is already active; otherwise it shows one at the last
        // index when grindCnt is a nonzero multiple of 3.
        for (int i = 0; i < reactionCutScenes.Length; i++) {
            if (reactionCutScenes[i].activeSelf == true)
                break;

            // grindCnt is checked before it is increased, so reactions fall on the 4th, 7th and
            // 10th grind; the int Random.Range excludes its upper bound, so the last entry is
            // never picked.
            if (i == reactionCutScenes.Length - 1 && grindCnt % 3 == 0 && grindCnt != 0) {
                reactionCutScenes[Random.Range(0, reactionCutScenes.Length - 1)].SetActive(true);
            }
        }

        if (!grindSound.isPlaying) {
            grindSound.Play();
        }

        ((GameObject)Instantiate(iceflakeEff, iceflakeEff.transform.position, iceflakeEff.transform.rotation)).SetActive(true);

        grindCnt++;

        // Example: an original height of 2 lowers the ice by 0.33 at each shrink, first at scale
        // 0.66 and then at 0.33; Translate moves along the ice's own axes.
        if (grindCnt == 10) {
            ice.transform.Translate(new Vector3(0, -iceOriginSize.y * 0.5f * 0.33f, 0));
            ice.transform.localScale = new Vector3(0.66f, 0.66f, 0.66f);

            // ReleaseCheck drops the held ice and re-enables input, and the SetIsTouchDisable
            // right after it overrides that, so input and the idle timer stay off while the bridge
            // scene plays.
            ReleaseCheck();

            SetIsTouchDisable();

            bridgeScenes[0].SetActive(true);
        } else if (grindCnt == 20) {
            ice.transform.Translate(new Vector3(0, -iceOriginSize.y * 0.5f * 0.33f, 0));
            ice.transform.localScale = new Vector3(0.33f, 0.33f, 0.33f);

            ReleaseCheck();

            SetIsTouchDisable();

            bridgeScenes[1].SetActive(true);
        } else if (grindCnt == 30) {
            ReleaseCheck();

            SetIsTouchDisable();

            endCutScene.SetActive(true);
        }
    }

    void SetIsTouchEnable() {
        isTouchEnable = true;
        checkTime = Time.time;
    }

    void SetIsTouchDisable() {
        isTouchEnable = false;
        checkTime = float.MaxValue;
    }

    void CheckWaitTime() {
        if ((waitTime + checkTime) <= Time.time) {
            checkTime = Time.time;
            waitCutScene.SetActive(true);
        }
    }

    void StopWaitCutScene(GameObject waitScene, GameObject character) {
        waitScene.SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
        character.audio.Stop();
    }

    void SetDragInduceEffEnable() {
        // An attached iTween component marks a running tween, so the hint restarts only when none
        // is running, from its saved position, moving 0.7 in x over one second and back,
        // repeating.
        if (dragInduceEff.GetComponent<iTween>() == null) {
            dragInduceEff.transform.position = dragInduceEffOriginPos;
            dragInduceEff.SetActive(true);
            iTween.MoveBy(dragInduceEff, iTween.Hash("x", 0.7f, "time", 1.0f, "easetype", "linear", "looptype", "pingpong"));
        }
    }

    void SetDragInduceEffDisable() {
        iTween.Stop(dragInduceEff);
        dragInduceEff.SetActive(false);
    }
}
