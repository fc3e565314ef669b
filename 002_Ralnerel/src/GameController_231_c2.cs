/*
 * Runs a number-hopping round in which one row of lotus leaves is live at a time, and the player
 * must tap the leaf showing the row's index. Start numbers and hides the rows, then Update chains
 * two intro dialogs by watching when each one is closed and finally opens a wait scene that
 * enables tapping. A correct tap moves the actors onto the leaf and shows a success dialog, and
 * SetNextLotus then reveals the next row and pans the camera. A wrong tap sends the first actor
 * onto the leaf, shows a fail dialog and relies on FailActionStart and FailActionEnd. After
 * SUCCESS_MAX correct taps the actors walk to endPoint and the game ends.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Marked Serializable so Unity shows and saves it as a nested array; SetLotus overwrites each no
/// with one number per leaf of the matching row.
/// </summary>
[System.Serializable]
public class SecondStepArray_Int {
    public int[] no;
}

public class GameController_231_c2 : MonoBehaviour {
    /// <summary>
    /// Seconds of idle fixed time after which a wait dialog is shown again; SetLotus also uses it
    /// as the budget for its retry loop.
    /// </summary>
    private const float NEXT_WAITTIME = 10f;
    /// <summary>
    /// Number of correct taps that ends the game; SetNextLotus and SetWaitScene compare
    /// SuccessCount against it.
    /// </summary>
    private const int SUCCESS_MAX = 10;
    private const float SCALE_RATE = 1.1f;
    /// <summary>
    /// Passed to CheckTouchWait in place of a slot index to act on every touch marker.
    /// </summary>
    private const int ALL_INDEX = -1;
    /// <summary>
    /// Exclusive upper bound for random decoy numbers, so Random.Range yields 0 to 8.
    /// </summary>
    private const int NUMBER_MAX = 9;
    
    /// <summary>
    /// Order matters: values index DialogData, Success01 + SuccessCount picks the success dialog,
    /// and the Fail and Wait ranges are drawn with Random.Range using the next member as the
    /// exclusive end.
    /// </summary>
    public enum SCENE_TYPE
    {
        Start01, 
        Start02,
        Success01, 
        Success02,
        Success03,
        Success04,
        Success05,
        Success06,
        Success07,
        Success08,
        Success09,
        Success10,
        Fail01,
        Fail02,
        Wait01,
        Wait02,
        GameEnd, 
        TheEnd,
        Non
    }
    /// <summary>
    /// Current phase; Update and FixedUpdate stop acting once it is GameEnd or TheEnd.
    /// </summary>
    public SCENE_TYPE sceneType = SCENE_TYPE.Non;
    
    /// <summary>
    /// Indexed by (int)SCENE_TYPE, so it needs an entry for every shown type up to GameEnd (index
    /// 16); Update treats a dialog becoming inactive as the player closing it.
    /// </summary>
    public GameObject[] DialogData;
    public Camera GameCamera;
    public GameObject objGameCamera;
    public GameObject EffHandTouch;
    public GameObject[] touchWaits;
    /// <summary>
    /// Distance the camera and hand hint shift along x per step; SetNextLotus swaps in cameraEndX
    /// for the final move.
    /// </summary>
    public float cameraMoveX = 2.7f;
    public float cameraEndX = 4.7f;
    
    public AudioSource sndFail;
    public AudioSource sndClick;
    public AudioSource sndJump;
    public AudioSource sndJumpFail;
    public GameObject[] Actors;
    
    /// <summary>
    /// One row of leaves per step, indexed by SuccessCount; lotusNumber runs in parallel and holds
    /// the number shown on each leaf.
    /// </summary>
    public SecondStepArray[] lotusLeaves;
    /// <summary>
    /// Prefabs indexed by the number they display; SetLotus instantiates numbers[value] on each
    /// leaf of the middle rows.
    /// </summary>
    public GameObject[] numbers;
    public SecondStepArray_Int[] lotusNumber;
    public Transform endPoint;
    public Transform endCameraPoint;
    
    /// <summary>
    /// Fixed-time seconds counted while isStart_WaitTime is set; ActiveDialog zeroes it.
    /// </summary>
    private float waitTime;
    private bool isStart_WaitTime;
    
    /// <summary>
    /// Gate for CheckTouchInput; cleared on each accepted tap and set again by SetWaitScene.
    /// </summary>
    private bool isInputUser;
    /// <summary>
    /// Both the count of correct taps so far and the index of the row currently being answered.
    /// </summary>
    private int SuccessCount;
    /// <summary>
    /// Latch that is false while a dialog is showing and becomes true once Update sees that dialog
    /// closed, so each close triggers its follow-up only once even across a delayed ActiveDialog.
    /// </summary>
    private bool isActiveStart;
    private RaycastHit hit;
    private RaycastHit hit2;
    private bool isMove;
    /// <summary>
    /// Leaf index of the last accepted tap within the current row; FailActionStart uses it to hide
    /// that leaf.
    /// </summary>
    private int selectIndex;
    /// <summary>
    /// Local offset added to each number instance so it sits away from the leaf's centre.
    /// </summary>
    private Vector3 posNoGap = new Vector3(-0.36f, -0.4f, 0.004f);
    
    // Use this for initialization
    void Start () {
        isInputUser = false;
        isActiveStart = true;
        isStart_WaitTime = true;
        SuccessCount = 0;
        // SetLotus must run before any input so every row is numbered, hidden and
        // collider-disabled, with only the first leaf fading in.
        SetLotus();
        ActiveDialog(SCENE_TYPE.Start01, 1f);
    }
    
    // Update is called once per frame
    void Update()
    {
        // Once the end is reached, stop the wait timer and skip all dialog chaining and input.
        if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {
            isStart_WaitTime = false;
            return;
        }
        
        switch (sceneType) {
        case SCENE_TYPE.Start01:
            // isActiveStart is false only after ActiveDialog showed this dialog; once the dialog
            // object is deactivated, the latch is set so Start02 is queued once despite its 1 s
            // delay.
            if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {
                isActiveStart = true;
                ActiveDialog(SCENE_TYPE.Start02, 1f);
            }
            break;
        case SCENE_TYPE.Start02:
            if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {
                isActiveStart = true;
                // Closing the second intro opens the first wait scene and turns tapping on.
                SetWaitScene();
            }
            break;
        case SCENE_TYPE.Success01:
        case SCENE_TYPE.Success02:
        case SCENE_TYPE.Success03:
        case SCENE_TYPE.Success04:
        case SCENE_TYPE.Success05:
        case SCENE_TYPE.Success06:
        case SCENE_TYPE.Success07:
        case SCENE_TYPE.Success08:
        case SCENE_TYPE.Success09:
        case SCENE_TYPE.Success10:
            // Success dialogs only reset the latch here, because SetNextLotus, already called from
            // ActiveDialog, schedules the next wait scene.
            if (isActiveStart == false && DialogData[(int)sceneType].activeSelf == false) {
                isActiveStart = true;
            }
            break;
        }
        
        // Runs every frame in any non-end phase, but does nothing until isInputUser is set.
        CheckTouchInput();
    }
    
    void FixedUpdate()
    {
        if (sceneType == SCENE_TYPE.GameEnd || sceneType == SCENE_TYPE.TheEnd) {
            isStart_WaitTime = false;
            return;
        }
        
        // In a wait scene, every NEXT_WAITTIME seconds without a tap re-shows the Wait dialog;
        // ActiveDialog also zeroes waitTime, so the count restarts from each dialog.
        if (isStart_WaitTime) {
            waitTime += Time.fixedDeltaTime;
            if (waitTime >= NEXT_WAITTIME) {
                switch (sceneType) {
                case SCENE_TYPE.Wait01:
                case SCENE_TYPE.Wait02:
                    ActiveDialog(sceneType);
                    break;
                }
                
                waitTime = 0f;
            }
        }
    }
    
    private void CheckTouchInput() {
        if (isInputUser == false) return;
        
        if (Input.GetMouseButtonDown(0)) {
            Ray ray = GameCamera.ScreenPointToRay(Input.mousePosition);
            // Only a collider hit counts; a tap on empty space leaves input enabled.
            if (Physics.Raycast(ray, out hit)) {
                // Taps while time is paused (timeScale 0) are ignored without closing input.
                if (Time.timeScale == 0f) {
                    return;
                }
                
                // Only objects tagged TargetPoint are answers; the hand hint is hidden and input
                // closed before judging, so one tap is judged once.
                if (hit.transform.gameObject.CompareTag("TargetPoint")) {
                    DeActiveEffHand_Touch();
                    isInputUser = false;
                    sndClick.Play();
                    
                    // Finds which leaf of the current row was hit; it is correct when its number
                    // equals SuccessCount, e.g. in row 3 only the leaf showing 3 passes.
                    for (int i=0; i<lotusLeaves[SuccessCount].Obj.Length; i++) {
                        if (lotusLeaves[SuccessCount].Obj[i] == hit.transform.gameObject) {
                            selectIndex = i;
                            if (lotusNumber[SuccessCount].no[i] == SuccessCount) {
                                isRightAnswer(true);
                            } else {
                                isRightAnswer(false);
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Judges the tap; either way all touch markers are hidden and the jump sound plays after 0.1
    /// s.
    /// </summary>
    private void isRightAnswer(bool isRight) {
        Debug.Log("isRightAnswer :: isRight = " + isRight);
        
        CheckTouchWait(false, ALL_INDEX);
        sndJump.PlayDelayed(0.1f);
        
        if (isRight) {
            // On a correct answer every actor jumps to the chosen leaf, except that on the first
            // step (SuccessCount 0) the last actor stays behind.
            for(int i=0; i<Actors.Length; i++) {
                if (SuccessCount == 0 && i == (Actors.Length-1)) break;
                Actors[i].GetComponent<ActiveAction_231_c2>().ActiveActionStart(0.1f, lotusLeaves[SuccessCount].Obj[selectIndex].transform.position, false);
            }
            
            // Enum arithmetic picks the matching success dialog, e.g. SuccessCount 2 gives
            // Success03; it appears after 1 s and then advances the row.
            ActiveDialog(SCENE_TYPE.Success01 + SuccessCount, 1f);
            
            // Disables the whole row's colliders so no other leaf in it can be tapped.
            for(int i=0; i < lotusLeaves[SuccessCount].Obj.Length; i++) {
                lotusLeaves[SuccessCount].Obj[i].GetComponent<BoxCollider>().enabled = false;
            }
        } else {
            // The fail jump sound plays 1 s later; the Fail case of ActiveDialog also plays it
            // when its dialog appears.
            StartCoroutine(ShakeLotusLeaf(1f));
            
            Vector3 falsePos = lotusLeaves[SuccessCount].Obj[selectIndex].transform.position;
            falsePos.y -= 1;
            // Only the first actor jumps onto the wrong leaf, with the flag set to true.
            Actors[0].GetComponent<ActiveAction_231_c2>().ActiveActionStart(0.1f, lotusLeaves[SuccessCount].Obj[selectIndex].transform.position, true);
            // Picks Fail01 or Fail02, since Random.Range on ints excludes the upper bound Wait01.
            ActiveDialog((SCENE_TYPE)Random.Range((int)SCENE_TYPE.Fail01, (int)SCENE_TYPE.Wait01), 1f);
        }
    }
    
    private IEnumerator ShakeLotusLeaf(float delay) {
        yield return new WaitForSeconds(delay);
        sndJumpFail.Play();
    }
    
    /// <summary>
    /// Gives each middle row one leaf, at a random slot, numbered with its row index, and distinct
    /// decoys on the other leaves; then it hides every leaf and shows only the first leaf of row 0.
    /// </summary>
    private void SetLotus()
    {
        bool isCreate = false;
        int candidate = 0;
        int randomIndex = 0;
        float lifeCycle = 0f;
        
        for(int j=0; j<lotusLeaves.Length; j++) {
            randomIndex = Random.Range(0, lotusLeaves[j].Obj.Length);
            // A fresh array of zeros per row; unassigned zeros count as taken in the uniqueness
            // check, so decoys are in practice 1 to 8, excluding the row index.
            lotusNumber[j].no = new int[lotusLeaves[j].Obj.Length];
            
            for(int i=0; i<lotusLeaves[j].Obj.Length; i++) {
                // Only rows strictly between the first and last get numbers and instances; the
                // first row's first leaf holds 0 and the last row's first leaf holds 9.
                if (j > 0 && j < (lotusLeaves.Length-1)) {
                    isCreate = false;
                    if (i == randomIndex) {
                        lotusNumber[j].no[i] = j;
                    } else {
                        isCreate = false;
                        // Retries until the candidate is neither the row index nor a value already
                        // in the row, e.g. in row 4 with 2 and 7 placed, a draw of 7 is retried
                        // and 5 is kept.
                        do {
                            candidate = Random.Range(0, NUMBER_MAX);
                            int n=0;
                            for (n=0; n<lotusNumber[j].no.Length; n++) {
                                if (candidate == j || candidate == lotusNumber[j].no[n]) {
                                    break;
                                }
                            }
                            
                            if (n == lotusNumber[j].no.Length) {
                                isCreate = true;
                            }
                            
                            // lifeCycle adds Time.deltaTime per attempt and is never reset, so
                            // after about NEXT_WAITTIME seconds' worth of attempts across all rows
                            // SetLotus returns early, leaving later leaves unset and the first
                            // leaf not shown.
                            if ((lifeCycle += Time.deltaTime) >= NEXT_WAITTIME) {
                                Debug.Log("Do...While :: Infinite Loop.....End!!");
                                return;
                            }
                        } while (isCreate == false);
                        lotusNumber[j].no[i] = candidate;
                    }
                    // Spawns the number prefab for this leaf's value, parents it to the leaf, then
                    // offsets, scales and lays it flat in local space.
                    GameObject go = Instantiate(numbers[lotusNumber[j].no[i]], lotusLeaves[j].Obj[i].transform.position, Quaternion.identity) as GameObject;
                    go.transform.parent = lotusLeaves[j].Obj[i].transform;
                    go.transform.localPosition += posNoGap;
                    go.transform.localScale = new Vector3(0.0357f, 0.0357f, 0.0357f);
                    go.transform.localEulerAngles = new Vector3(90f, 0f, 0f);
                } else if (j == 0) {
                    lotusNumber[j].no[0] = 0;
                } else if (j == (lotusLeaves.Length-1)) {
                    lotusNumber[j].no[0] = 9;
                }
                
                // Every leaf starts hidden with its collider off, instantly (fade time 0).
                ActiveTargetPoint(j, i, false, 0f);
            }
        }
        
        // Only the first leaf of row 0 fades in over 2 s and becomes tappable.
        ActiveTargetPoint(0, 0, true, 2f);
    }
    
    /// <summary>
    /// Advances a step: it fades in and enables the next row over 1.5 s, or on the final step
    /// widens the camera move to cameraEndX; it then shifts the hand hint and tweens the camera by
    /// that amount, and opens the wait scene 1.5 s later.
    /// </summary>
    private void SetNextLotus() {
        
        SuccessCount++;
        
        if (SuccessCount < SUCCESS_MAX) {
            for(int i=0; i<lotusLeaves[SuccessCount].Obj.Length; i++) {
                ActiveTargetPoint(SuccessCount, i, true, 1.5f);
            }
        } else {
            cameraMoveX = cameraEndX;
        }
        
        Vector3 pos = EffHandTouch.transform.position;
        pos.x += cameraMoveX;
        EffHandTouch.transform.position = pos;
        
        // The camera slides linearly on x over 1 s after a 0.5 s delay, finishing when the delayed
        // SetWaitScene runs.
        iTween.MoveTo(objGameCamera, iTween.Hash("x", objGameCamera.transform.position.x + cameraMoveX, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
        StartCoroutine(SetWaitScene(1.5f));
    }
    
    /// <summary>
    /// Fades out the wrongly chosen leaf and disables its collider, so the next wait scene puts no
    /// marker on it and it cannot be tapped again.
    /// </summary>
    public void FailActionStart(float fadeTime) {
        ActiveTargetPoint(SuccessCount, selectIndex, false, fadeTime);
    }
    
    /// <summary>
    /// Reopens the wait scene and input after a failure; SuccessCount is unchanged, so the same row
    /// is retried.
    /// </summary>
    public void FailActionEnd() {
        SetWaitScene();
    }
    
    /// <summary>
    /// Sets the leaf's BoxCollider to match isActive at once, and fades both the leaf and its first
    /// child to alpha 1 or 0 over runTime seconds through iTween; the objects stay active either
    /// way.
    /// </summary>
    private void ActiveTargetPoint(int lotusIndex, int leafIndex, bool isActive, float runTime) {
        
        float alpha = 0f;
        
        if(isActive) {
            alpha = 1f;
            
            lotusLeaves[lotusIndex].Obj[leafIndex].GetComponent<BoxCollider>().enabled = isActive;
            
            iTween.FadeTo(lotusLeaves[lotusIndex].Obj[leafIndex].transform.GetChild(0).gameObject, iTween.Hash("alpha", alpha, "time", runTime));
            iTween.FadeTo(lotusLeaves[lotusIndex].Obj[leafIndex], iTween.Hash("alpha", alpha, "time", runTime));
        } else {
            alpha = 0f;
            
            lotusLeaves[lotusIndex].Obj[leafIndex].GetComponent<BoxCollider>().enabled = isActive;
            
            iTween.FadeTo(lotusLeaves[lotusIndex].Obj[leafIndex].transform.GetChild(0).gameObject, iTween.Hash("alpha", alpha, "time", runTime));
            iTween.FadeTo(lotusLeaves[lotusIndex].Obj[leafIndex], iTween.Hash("alpha", alpha, "time", runTime));
        }
    }
    
    /// <summary>
    /// Shows or hides a leaf and its first child outright through SetActive instead of fading.
    /// </summary>
    private void OnCompleteAcitveLotus(int lotusIndex, int leafIndex, bool isActive) {
        Debug.Log("OnCompleteAcitveLotus :: lotusIndex=" + lotusIndex + " leafIndex=" + leafIndex + " isActive=" + isActive);
        lotusLeaves[lotusIndex].Obj[leafIndex].SetActive(isActive);
        lotusLeaves[lotusIndex].Obj[leafIndex].transform.GetChild(0).gameObject.SetActive(isActive);
    }
    
    /// <summary>
    /// touchWaits slots match leaf indices of the current row. With ALL_INDEX and isActive, a
    /// marker moves to and appears on each leaf whose collider is enabled, and slots that are null
    /// or beyond the row's leaf count are skipped.
    /// </summary>
    private void CheckTouchWait(bool isActive, int index) {
        
        if (isActive) {
            if (index == ALL_INDEX) {
                for(int i=0; i < touchWaits.Length; i++) {
                    if (touchWaits[i] != null && i < lotusLeaves[SuccessCount].Obj.Length) {
                        if (lotusLeaves[SuccessCount].Obj[i].GetComponent<BoxCollider>().enabled == true) {
                            touchWaits[i].transform.position = lotusLeaves[SuccessCount].Obj[i].transform.position;
                            touchWaits[i].SetActive(true);
                        }
                    }
                }
            } else {
                touchWaits[index].SetActive(true);
            }
        } else {
            // Hiding with ALL_INDEX clears every active, non-null marker regardless of row.
            if (index == ALL_INDEX) {
                for(int i=0; i < touchWaits.Length; i++) {
                    if (touchWaits[i] != null) {
                        if (touchWaits[i].activeSelf == true) {
                            touchWaits[i].SetActive(false);
                        }
                    }
                }
            } else {
                touchWaits[index].SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Delayed form of SetWaitScene, so the wait scene opens after the camera pan.
    /// </summary>
    private IEnumerator SetWaitScene(float delay) {
        yield return new WaitForSeconds(delay);
        SetWaitScene();
    }
    
    /// <summary>
    /// Before SUCCESS_MAX it opens a wait scene: it marks the tappable leaves, picks Wait01 or
    /// Wait02 at random, restarts the idle timer, shows the hand hint after 0.1 s and enables
    /// input.
    /// </summary>
    private void SetWaitScene() {
        if (SuccessCount < SUCCESS_MAX) {
            CheckTouchWait(true, ALL_INDEX);
            sceneType = (SCENE_TYPE)Random.Range((int)SCENE_TYPE.Wait01, (int)SCENE_TYPE.GameEnd);
            ResetWaitTime();
            StartCoroutine(ActiveEffHand_Touch(0.1f));
            isInputUser = true;
        } else {
            // Ending: the actors head to endPoint, the camera rotates and moves to endCameraPoint
            // after 1 s, and the GameEnd dialog appears after 2.5 s.
            for(int i=0; i<Actors.Length; i++) {
                if (SuccessCount == 0 && i == (Actors.Length-1)) {
                    break;
                }
                
                Actors[i].GetComponent<ActiveAction_231_c2>().ActiveActionStart(0.1f, endPoint.position, false);
            }
            
            iTween.RotateTo(objGameCamera, iTween.Hash(
                    "rotation", endCameraPoint.eulerAngles,
                    "time", 1.0,
                    "delay", 1f,
                    "easetype", iTween.EaseType.easeOutSine
                    ));
                    
            iTween.MoveTo(objGameCamera, iTween.Hash(
                    "position", endCameraPoint,
                    "time", 2f,
                    "delay", 1f,
                    "looptype", iTween.LoopType.none
                    ));
            
            ActiveDialog(SCENE_TYPE.GameEnd, 2.5f);
        }
    }
    
    private void ResetWaitTime() {
        waitTime = 0f;
    }
    
    private IEnumerator ActiveEffHand_Touch(float delay) {
        yield return new WaitForSeconds(delay);
        Debug.Log("EffHandTouch Enable");
        if (EffHandTouch != null) {
            EffHandTouch.SetActive(true);
        }
    }
    
    /// <summary>
    /// Hides the hand hint only if it exists and is showing; called on each accepted tap.
    /// </summary>
    public void DeActiveEffHand_Touch() {
        if (EffHandTouch != null) {
            if (EffHandTouch.activeSelf) {
                Debug.Log("EffHandTouch Disable");
                EffHandTouch.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// Shows a dialog after delayTime seconds by running ActiveWaitingDialog as a coroutine on this
    /// component.
    /// </summary>
    private void ActiveDialog(SCENE_TYPE type, float delayTime) {
        StartCoroutine(ActiveWaitingDialog(type, delayTime));
    }
    
    private IEnumerator ActiveWaitingDialog(SCENE_TYPE type, float delayTime) {
        yield return new WaitForSeconds(delayTime);
        ActiveDialog(type);
    }
    
    /// <summary>
    /// Shows the dialog for type and sets the phase; the wait timer is paused and zeroed during the
    /// switch and restarted afterward.
    /// </summary>
    public void ActiveDialog(SCENE_TYPE type)
    {
        Debug.Log("ActiveDialog type=" + type);
        
        isStart_WaitTime = false;
        waitTime = 0f;
        
        switch (type) {
            
        case SCENE_TYPE.Start01:
            DialogData[(int)type].SetActive(true);
            // Clearing isActiveStart arms Update to detect when this dialog is closed.
            isActiveStart = false;
            sceneType = type;
            break;
        case SCENE_TYPE.Start02:
            DialogData[(int)type].SetActive(true);
            isActiveStart = false;
            sceneType = type;
            break;
        case SCENE_TYPE.Success01:
        case SCENE_TYPE.Success02:
        case SCENE_TYPE.Success03:
        case SCENE_TYPE.Success04:
        case SCENE_TYPE.Success05:
        case SCENE_TYPE.Success06:
        case SCENE_TYPE.Success07:
        case SCENE_TYPE.Success08:
        case SCENE_TYPE.Success09:
        case SCENE_TYPE.Success10:
            DialogData[(int)type].SetActive(true);
            isActiveStart = false;
            sceneType = type;
            // Success also calls SetNextLotus at once, so the next row and camera pan start while
            // the dialog is still up.
            SetNextLotus();
            break;
        case SCENE_TYPE.Fail01:
        case SCENE_TYPE.Fail02:
            sndJumpFail.Play();
            DialogData[(int)type].SetActive(true);
            isActiveStart = false;
            sceneType = type;
            break;
        case SCENE_TYPE.Wait01:
        case SCENE_TYPE.Wait02:
            // Wait dialogs leave sceneType and the latch untouched, so they can repeat while the
            // wait scene continues.
            DialogData[(int)type].SetActive(true);
            break;
        case SCENE_TYPE.GameEnd:
            // GameEnd stores TheEnd as the phase, which freezes Update and FixedUpdate; the dialog
            // shown is still GameEnd's.
            sceneType = SCENE_TYPE.TheEnd;
            DialogData[(int)type].SetActive(true);
            break;
        case SCENE_TYPE.TheEnd:
            Debug.Log("Game End~~~~~~~~~~~~~~~");
            break;
        case SCENE_TYPE.Non:
            break;
        }
        
        isStart_WaitTime = true;
    }
}
