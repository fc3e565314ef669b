/*
 * Runs a tap-to-catch round. Every t_showMice seconds it spawns a creature prefab into a free one
 * of three slots on a random side, giving it a random accessory from accParent and a random move
 * time. A tap on a MiniGameItem sends CatchedMice to that object's parent and locks further taps
 * until EnableTouch, which MoveCamera_Origin triggers once the camera is back. Count, CheckEnd,
 * SetNull and the camera methods are private and not called within the class, so they run only
 * when invoked by name; CheckEnd ends the round at the sixth count and otherwise frees the given
 * slot.
 */
using UnityEngine;

public class GameController_128_c2 : MonoBehaviour {
    // camera
    public GameObject camParent;
    public GameObject camParentParent;
    public Camera cam;
    Vector3 originCamPos;
    public Vector3 originCamRot;
    public Vector3 rotateCamRot;

    // GameActionItem
    public GameObject failActionItem;
    public GameObject failAction_Floor;
    public GameObject startActionItem;
    public GameObject successActionItem;
    public GameObject endActionItem;
    public GameObject waitActionItem;

    public float waitDelayTime;    
    private float limitTime;

    // Ray
    Ray ray;
    RaycastHit hit;

    bool bActionStart;

    // obj
    public GameObject mice;
    public GameObject mouse;
    public GameObject creature;
    public int count;
    public Transform[] createMice_L = new Transform[3];
    public Transform[] createMice_R = new Transform[3];
    /// <summary>
    /// The array is indexed by slot only, so a slot taken on the left also blocks the same index on
    /// the right; CreateMice sets an entry and SetNull clears it.
    /// </summary>
    public bool[] isCreated = new bool[3];
    int MaxCount = 6; // maxValue = 6

    public GameObject clickSound;
    public GameObject catchMiceSound;
    public GameObject guide;
    public GameObject touchEff;

    public GameObject showSound;
    public float t_showMice;
    private float limit_ShowMiceTime;

    public GameObject accParent;
    public GameObject[] accessory;
    int accessoryNum;
    public bool allTheLineFull;
    public Transform trans_cam;

    Vector3 targetScreenPos = Vector3.zero;
    Vector3 curScreenPos = Vector3.zero;
    Vector3 curPos = Vector3.zero;

    int curCount;
    public GameObject createObjectsParent; //Instantiated object's parent
    public int havingAccMouse;

    private bool isTouchEnable = true;

    public bool isGameEnd;

    public Transform cameraZoom;

    void Start () {
        Init();
    }

    void Init () {
        count = 0;
        limitTime = waitDelayTime;
        limit_ShowMiceTime = t_showMice;
        if (startActionItem != null) {
            startActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
        }
        havingAccMouse = 0;
        for (int i = 0; i < 3; i++) {
            isCreated[i] = false;
        }
        originCamPos = camParent.transform.position;
        isGameEnd = false;
    }

    void ActionStart () {
        bActionStart = true;
        // The first creature appears about 0.1 seconds after the start instead of after a full
        // t_showMice.
        limit_ShowMiceTime = 0.1f; // started
        isTouchEnable = true;
    }

    void Update () {
        if (!bActionStart)
            return;

        if (Input.GetMouseButtonDown(0)) {
            guide.SetActive(false);
            limitTime = waitDelayTime;
            ray = cam.ScreenPointToRay(Input.mousePosition);
            
            if (Physics.Raycast(ray, out hit))
            {
                if (Time.timeScale == 0)
                    return;
                // This flag is cleared by a catch and by DisableTouch, and set again only by
                // ActionStart and EnableTouch; while it is false, taps that hit something neither
                // catch nor show the effect.
                if (isTouchEnable) {
                    if (hit.transform.gameObject.tag == "MiniGameItem") {
                        isTouchEnable = false;
                        catchMiceSound.SendMessage("ActionStart");
                        ObjectTouch(hit.transform.gameObject);
                    }
                    else {
                        clickSound.SendMessage("ActionStart");
                        if (!failAction_Floor.activeSelf) {
                            failAction_Floor.SetActive(true);
                        }
                    }
                    // WorldToScreenPoint puts the template effect's distance from the camera in z,
                    // and reusing that z turns the tap into a world point at the same depth as
                    // touchEff.
                    targetScreenPos = cam.WorldToScreenPoint(touchEff.transform.position);
                    curScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, targetScreenPos.z);

                    curPos = cam.ScreenToWorldPoint(curScreenPos);

                    ShowFx(curPos);
                }
            }
        }
        //wait time limit - popup "Tap regangle" 
        limitTime -= Time.deltaTime;
        limit_ShowMiceTime -= Time.deltaTime;

        if (limitTime < 0.0f) {
            limitTime = waitDelayTime;
            waitActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
            guide.SetActive(true);
        }
        // The timer resets even when CreateMice returns early because every slot is full, so the
        // next attempt waits another t_showMice seconds.
        if (limit_ShowMiceTime < 0.0f) {
            limit_ShowMiceTime = t_showMice;
            CreateMice();
        }

        // This is refreshed after any spawn in the same frame, so the next CreateMice call sees
        // whether all three slots are taken; its retry loop needs at least one free slot.
        if (isCreated[0] && isCreated[1] && isCreated[2]) {
            allTheLineFull = true;
        }
        else {
            allTheLineFull = false;
        }
    }

    void ObjectTouch (GameObject obj) {
        isTouchEnable = false;
        // The caught object's collider goes off so a later tap can't hit it again, and the message
        // goes to its parent rather than to the object hit.
        obj.collider.enabled = false;
        obj.transform.parent.gameObject.SendMessage("CatchedMice");
    }


    void DragGameEnd () {
       endActionItem.SendMessage("ActionStart", SendMessageOptions.DontRequireReceiver);
    }

    void EnableTouch () {
        bActionStart = true;
        isTouchEnable = true;
    }
    void DisableTouch () {
        bActionStart = false;
        isTouchEnable = false;
    }

    void Count () {
        curCount++;
    }

    void CheckEnd (int num) {
        Debug.Log("curCount : " + curCount);
        // For example, the sixth Count call makes curCount 6, and 6 - 6 >= 0 ends the round; the
        // slot passed in then stays marked as taken, and DisableTouch stops Update, so no more
        // creatures spawn.
        if (curCount - MaxCount >= 0) { //gameend
            Debug.Log("GameEnd");
            isGameEnd = true;
            DisableTouch();
            if (endActionItem != null) {
                DragGameEnd();
            }
        }
        else {
            SetNull(num);
        }
    }

    void ShowFx(Vector3 pos) {
        GameObject mclone = Instantiate(touchEff) as GameObject;
        mclone.transform.parent = touchEff.transform.parent;
        mclone.SetActive(true);
        mclone.transform.position = pos;
    }

    void CreateMice () {
        if (allTheLineFull)
            return;

        // 다음 방향 설정.
        int nextPath = Random.Range(0, 2);

        // 다음 방향에 나타날 위치 설정
        int nextPos = Random.Range(0, 3);
        // With int bounds Random.Range excludes the upper one, so nextPath is 0 (left) or 1
        // (right) and slots run from 0 to 2; this loop redraws until it lands on a free slot.
        while (isCreated[nextPos]) {
            // 중복 허용 x
            nextPos = Random.Range(0, 3);
        }
        isCreated[nextPos] = true;
        showSound.SendMessage("ActionStart");

        accessory = new GameObject[accParent.transform.childCount];
        for (int i = 0; i < accParent.transform.childCount; i++) {
            accessory[i] = accParent.transform.GetChild(i).gameObject;
        }
        int nextAccNum = Random.Range(0, accParent.transform.childCount);
        // AccCode 0 spawns the mouse prefab and 1 to 3 spawn the mice prefab; any other code
        // leaves creature unchanged.
        switch(accessory[nextAccNum].GetComponent<AccessoryController_128_c2>().AccCode) {
            case 0:
                creature = mouse;
                break;
            case 1:
                creature = mice;
                break;
            case 2:
                creature = mice;
                break;
            case 3:
                creature = mice;
                break;
        }
        GameObject mclone = Instantiate(creature) as GameObject;
        mclone.transform.parent = createObjectsParent.transform;
        mclone.transform.position = Vector3.zero;

        if (nextPath == 0) {
            // The clone sits at the origin and only its child object is moved to the slot
            // position, while cameraZoom keeps the zoom transform for the matching side.
            mclone.GetComponent<MiceController_128_c2>().child.transform.position = createMice_L[nextPos].position;
            cameraZoom = mclone.GetComponent<MiceController_128_c2>().zoomPos_left;
        }
        else {
            mclone.GetComponent<MiceController_128_c2>().child.transform.position = createMice_R[nextPos].position;
            cameraZoom = mclone.GetComponent<MiceController_128_c2>().zoomPos_right;
        }
        int nextCreatureMoveTime = Random.Range(0, 7); //0, 1, 2, 3, 4, 5, 6
        float nextTime = 0;
        // Seven equally likely draws weight the move time: 7 seconds for four of them, 4.5 for two
        // and 1.5 for one, so a draw of 5 gives 4.5.
        switch(nextCreatureMoveTime) {
            case 0 :
            case 1 : 
            case 2 : 
            case 3 :
                nextTime = 7;
                break;
            case 4 :
            case 5 :
                nextTime = 4.5f;
                break;
            case 6 :
                nextTime = 1.5f;
                break;
            default :
                break;
        }
        mclone.GetComponent<MiceController_128_c2>().moveTime = nextTime;     

        mclone.GetComponent<MiceController_128_c2>().dir = nextPath;
        mclone.GetComponent<MiceController_128_c2>().my_Acc = accessory[nextAccNum];
        // The controller's fields are filled before SetPos is sent, so its handler can read them,
        // and the message carries the slot index.
        mclone.SendMessage("SetPos", nextPos);
    }

    void SetNull (int check) {
        isCreated[check] = false;
    }

    void MoveCamera_Zoom (Transform trans) {
        // Reparenting under the target's parent makes the camera move with that parent after the 1
        // second move and turn to rotateCamRot.
        camParent.transform.parent = trans.parent;
        ITweenMoveTo(camParent, trans.position, 1, 0);
        ITweenRotate(camParent, rotateCamRot, 1, 0);
    }
    void MoveCamera_Zoom_HavingChild(Transform trans) {
        camParent.transform.parent = trans.parent;
        ITweenMoveTo(camParent, trans.position, 1, 0);
    }
    void MoveCamera_Origin () {
        ITweenRotate(camParent, originCamRot, 1, 0);
        // Touch comes back only through the EnableTouch callback when this move to the world
        // position captured in Init completes; the camera keeps its current parent until
        // MoveCameraParent runs.
        ITweenMoveTo(camParent, originCamPos, 1, 0, "EnableTouch", gameObject);
    }
    void MoveCameraParent () {
        camParent.transform.parent = camParentParent.transform;
    }

    public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay) {
        iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.easeInOutCirc));
    }
    public void ITweenMoveTo(GameObject v_obj, Vector3 v_pos, float v_time, float v_delay, string v_fName, GameObject v_fTarget) {
        iTween.MoveTo(v_obj, iTween.Hash("position", v_pos, "time", v_time, "delay", v_delay, "easeType", iTween.EaseType.easeInOutCirc, "oncomplete", v_fName, "oncompletetarget", v_fTarget));
    }

    public void ITweenRotate(GameObject v_obj, Vector3 v_angle, float v_time, float v_delay) {
        iTween.RotateTo(v_obj, iTween.Hash("x", v_angle.x, "y", v_angle.y, "z", v_angle.z, "easeType", iTween.EaseType.easeInOutCirc, "time", v_time, "delay", v_delay));
    }
}
