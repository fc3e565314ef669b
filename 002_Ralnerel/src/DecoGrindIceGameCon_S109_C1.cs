/*
 * Runs a drag-and-drop round in which tapping a fruit shows its matching slice, which then follows
 * the pointer until release. Releasing the slice within half the destination's rendered width of
 * its centre counts as a success and turns on the next on-ice piece for that fruit; any other
 * release plays the fail reaction. Each touch turns input off, and each release turns it back on
 * and starts the idle timer that repeats the wait cut scene. isTouchEnable starts false, and
 * neither OnEnable nor Start sets it.
 */
using UnityEngine;
using System.Collections;

// 중심이름 : Deco, 소중심이름 : Grid
public class DecoGrindIceGameCon_S109_C1 : MonoBehaviour {

    // SerializeField
    public Camera cam;
    /// <summary>
    /// fruits, fruitsSlice, fruitTouchReactionCutScene and successEffs are read with the same
    /// index, so entry i of each belongs to the same fruit.
    /// </summary>
    public GameObject[] fruits;
    public GameObject[] fruitsSlice;
    public GameObject[] applesOnIce;    // 얼음을 갈 때 출력
    public GameObject[] kiwisOnIce;
    public GameObject[] orangesOnIce;
    public GameObject[] blueberrysOnIce;
    public GameObject ui_itemback;
    public GameObject twinkleMakeItem;
    public GameObject destination;
    public GameObject startCutScene;
    public GameObject[] fruitTouchReactionCutScene;
    public GameObject correctReactionCutScene;
    public GameObject inCorrectReactionCutScene;
    public GameObject waitCutScene;
    public float waitTime = 10.0f;
    public GameObject waitSpeakCharacter;
    public GameObject endCutScene;
    public GameObject dragInduceEff;
    public GameObject[] successEffs;
    public GameObject guideDestinationLine;
    public AudioSource[] touchSounds;
    public AudioSource checkAreaSound;
    public int gamePlayNum;

    private GameObject dragInduceEffClone;
    /// <summary>
    /// float.MaxValue keeps the idle timer off, because waitTime + float.MaxValue never falls to or
    /// below Time.time.
    /// </summary>
    private float checkTime = float.MaxValue;
    private int correctCnt;
    private int gamePlayCnt;
    private Vector3 hitObjOriginPos;
    private bool isTouching;
    private bool isTouchEnable;
    private bool isInCheckArea;
    private Ray ray;
    private RaycastHit hit;
    private GameObject hitObj;
    private int index;

    private void OnEnable() {
        // Only correctCnt is reset here; gamePlayCnt keeps its value across disable and enable.
        correctCnt = 0;    // 정답 초기화해주기

        startCutScene.SetActive(true);

        // 과일들 원상복귀 시키기
        for (int i = 0; i < fruits.Length; i++) {
            fruits[i].collider.enabled = true;
        }

        destination.SetActive(true);
        ui_itemback.SetActive(true);
    }

    void Start() {
        Input.multiTouchEnabled = false;
    }

    private void OnDisable() {
        destination.SetActive(false);
        ui_itemback.SetActive(false);
    }

    void Update() {
        // The chain is exclusive, so a press while touch is disabled is handled as a drag frame
        // instead of starting a touch.
        if (Input.GetMouseButtonDown(0) && isTouchEnable) {
            TouchCheck();
        } else if (Input.GetMouseButton(0)) {
            DragCheck();
        } else if (Input.GetMouseButtonUp(0)) {
            CheckAnswer();
        }

        CheckWaitTime();
    }

    void TouchCheck() {
        isTouching = false;
        hitObj = null;

        ray = cam.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit)) {
            if (Time.timeScale == 0)
                return;

            // On a match the loop breaks and leaves index on that fruit, and SuccessProcess later
            // reads it to choose the effect; with no match it ends at fruits.Length and hitObj
            // stays null.
            for (index = 0; index < fruits.Length; index++) {
                if (hit.transform.gameObject == fruits[index]) {
                    isTouching = true;

                    StopWaitCutScene(waitCutScene, waitSpeakCharacter);

                    fruitTouchReactionCutScene[index].SetActive(true);

                    touchSounds[Random.Range(0, touchSounds.Length)].Play();

                    SetIsTouchDisable();
                    SetDragInduceEffDisable();
                    twinkleMakeItem.SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);

                    StartCoroutine("OnOffGuideDestinationLine", guideDestinationLine);

                    // The slice, not the fruit, is dragged; its start position is saved so
                    // CheckAnswer can put it back.
                    hitObj = fruitsSlice[index];
                    hitObj.SetActive(true);
                    hitObjOriginPos = hitObj.transform.position;
                    break;
                }
            }
        }
    }

    void DragCheck() {
        if (isTouching) {
            // Keeps the slice at the camera depth of its start position, so it stays in its
            // starting plane while following the pointer in x and y.
            hitObj.transform.position = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cam.WorldToScreenPoint(hitObjOriginPos).z));

            // Example: a destination 2 units wide gives a radius of 1, so a slice 0.8 units from
            // its centre is inside.
            if (Vector3.Distance(hitObj.transform.position, destination.transform.position) <= destination.renderer.bounds.size.x / 2.0f) {
                // isInCheckArea is true here while the slice is outside and the line is blinking;
                // on entering, blinking stops, the line stays on and the sound plays once.
                if (isInCheckArea == true) {
                    isInCheckArea = false;

                    StopCoroutine("OnOffGuideDestinationLine");
                    guideDestinationLine.SetActive(true);

                    checkAreaSound.Play();
                }
            } else if (Vector3.Distance(hitObj.transform.position, destination.transform.position) > destination.renderer.bounds.size.x / 2.0f) {
                // On leaving, the flag is set again and blinking restarts, so each crossing
                // toggles the line once rather than every frame.
                if (isInCheckArea == false) {
                    isInCheckArea = true;

                    StartCoroutine("OnOffGuideDestinationLine", guideDestinationLine);
                }
            }
        }
    }

    void CheckAnswer() {
        if (isTouching) {
            if (Time.timeScale == 0)
                return;

            isInCheckArea = false;
            StopCoroutine("OnOffGuideDestinationLine");
            guideDestinationLine.SetActive(false);

            SetIsTouchEnable();

            if (Vector3.Distance(hitObj.transform.position, destination.transform.position) <= destination.renderer.bounds.size.x / 2.0f) {
                SuccessProcess();

            } else if (Vector3.Distance(hitObj.transform.position, destination.transform.position) > destination.renderer.bounds.size.x / 2.0f) {
                FailProcess();
            }

            // Compared after SuccessProcess has counted this drop, so with gamePlayNum 3 the third
            // success leaves the drag hint and twinkle off.
            if (gamePlayCnt != gamePlayNum) {
                SetDragInduceEffEnable();
                twinkleMakeItem.SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
            }

            hitObj.SetActive(false);
            hitObj.transform.position = hitObjOriginPos;
            isTouching = false;
            hitObj = null;

        } else if (hitObj == null) {
            return;
        }
    }

    void SuccessProcess() {
        correctReactionCutScene.SetActive(true);

        for (int i = 0; i < gamePlayNum; i++) {
            // The slice's object name selects the fruit; a name outside these four cases places
            // nothing.
            switch (hitObj.name) {
                case "Fruit_apple_piece":
                    // gamePlayCnt selects the slot, so the nth success overall uses slot n of that
                    // fruit's array, whatever fruit was dropped before.
                    applesOnIce[gamePlayCnt].SetActive(true);               // 얼음에 놓는 오브젝트
                    ((GameObject)Instantiate(successEffs[index], applesOnIce[gamePlayCnt].transform.position, successEffs[index].transform.rotation)).SetActive(true);
                    break;
                case "Fruit_kiwi_piece":
                    kiwisOnIce[gamePlayCnt].SetActive(true);                // 얼음에 놓는 오브젝트
                    ((GameObject)Instantiate(successEffs[index], kiwisOnIce[gamePlayCnt].transform.position, successEffs[index].transform.rotation)).SetActive(true);
                    break;
                case "Fruit_orange_piece":
                    orangesOnIce[gamePlayCnt].SetActive(true);              // 얼음에 놓는 오브젝트
                    ((GameObject)Instantiate(successEffs[index], orangesOnIce[gamePlayCnt].transform.position, successEffs[index].transform.rotation)).SetActive(true);
                    break;
                case "Fruit_blueberry_piece":
                    blueberrysOnIce[gamePlayCnt].SetActive(true);           // 얼음에 놓는 오브젝트
                    ((GameObject)Instantiate(successEffs[index], blueberrysOnIce[gamePlayCnt].transform.position, successEffs[index].transform.rotation)).SetActive(true);
                    break;
            }
        }
        gamePlayCnt++;
    }

    void FailProcess() {
        inCorrectReactionCutScene.SetActive(true);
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
        // Example: waitTime 10 and a release at 5 s show the wait cut scene at 15 s, then at 25 s,
        // since checkTime moves to the current time each time.
        if ((waitTime + checkTime) <= Time.time) {
            checkTime = Time.time;
            waitCutScene.SetActive(true);
        }
    }

    IEnumerator OnOffGuideDestinationLine(GameObject line) {
        while (true) {
            line.SetActive(true);
            yield return new WaitForSeconds(0.25f);
            line.SetActive(false);
            yield return new WaitForSeconds(0.25f);
        }
    }

    void StopWaitCutScene(GameObject waitScene, GameObject character) {
        waitScene.SendMessage("EndCutscene", SendMessageOptions.DontRequireReceiver);
        character.audio.Stop();
    }

    void SetDragInduceEffEnable() {
        // At most one clone exists; once a destroyed clone compares equal to null under Unity's
        // null check, the next call makes a new one.
        if (dragInduceEffClone == null) {
            dragInduceEffClone = (GameObject)Instantiate(dragInduceEff, dragInduceEff.transform.position, dragInduceEff.transform.rotation);
            dragInduceEffClone.SetActive(true);
        }
    }

    void SetDragInduceEffDisable() {
        if(dragInduceEffClone != null) {
            Destroy(dragInduceEffClone);
        }
    }

    void CheckCorrectCnt() {
        // Ends the round: input is turned off, which also stops the idle timer, before the end cut
        // scene shows.
        if (gamePlayCnt == gamePlayNum) {
            SetIsTouchDisable();

            endCutScene.SetActive(true);
        }
    }
}
