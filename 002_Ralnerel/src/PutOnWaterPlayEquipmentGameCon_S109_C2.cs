/*
 * Runs a matching round in which each equipment piece must be dragged onto the character at the
 * same index of destinationCharacters. The touched piece's collider is turned off, so the raycasts
 * made while dragging and on release hit what lies under the pointer instead of the piece. A drop
 * on the matching character hides the piece. A drop elsewhere returns it to its start, plays
 * character 0's or 1's fail scene when one of them was hit, and plays a miss sound when no
 * character was. Input is turned off once every piece is placed.
 */
using UnityEngine;

// 중심이름 : Deco, 소중심이름 : WaterPlay
public class PutOnWaterPlayEquipmentGameCon_S109_C2 : MonoBehaviour {

    // SerializeField
    public Camera cam;
    public GameObject[] equipments;
    public GameObject[] destinationCharacters;
    public GameObject startCutScene;
    public GameObject[] character01_SuccessCutScenes;
    public GameObject[] character02_SuccessCutScenes;
    public GameObject character01_PutOnCutScene; // 장비 착용한 캐릭터 pos
    public GameObject character02_PutOnCutScene;
    public GameObject[] character01_FailCutScenes;
    public GameObject[] character02_FailCutScenes;
    public GameObject waitCutScene;
    public float waitTime = 10.0f;
    public GameObject[] waitActionPlayers;
    public GameObject[] characterActionCutScenes;
    public GameObject endCutScene;
    public GameObject twinkleMakeItem;
    public GameObject dragInduceEff;
    public GameObject dragEff;
    public AudioSource[] touchSounds;
    public AudioSource dragBeginSound;
    public AudioSource dragSound;
    public AudioSource dragEndSound;
    public AudioSource checkAreaSound;
    public AudioSource missSound;

    private GameObject dragInduceEffClone;
    private float checkTime = float.MaxValue;
    private int gamePlayCnt;     // 플레이 정답 수
    /// <summary>
    /// Set in Start to equipments.Length.
    /// </summary>
    private int gamePlayNum;     // 플레이 수
    private Vector3 hitObjOriginPos;
    private bool isTouching;
    private bool isTouchEnable;
    private bool isInCheckArea;
    private Ray ray;
    private RaycastHit hit;
    private GameObject hitObj;
    private int equipmentIndex;
    private int destCharIndex;

    void Start() {
        Input.multiTouchEnabled = false;

        gamePlayCnt = 0;   // 정답 초기화해주기
        gamePlayNum = equipments.Length;
        startCutScene.SetActive(true);
    }

    private void OnDisable() {
    }

    void Update() {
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

        // The pick ray stops at 100 units, while the drag and release rays have no length limit.
        if (Physics.Raycast(ray, out hit, 100f)) {
            if (Time.timeScale == 0)
                return;

            for (equipmentIndex = 0; equipmentIndex < equipments.Length; equipmentIndex++) {
                if (hit.transform.gameObject == equipments[equipmentIndex]) {
                    isTouching = true;

                    twinkleMakeItem.SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);

                    for (int i = 0; i < waitActionPlayers.Length; i++) {
                        waitActionPlayers[i].audio.Stop();
                    }

                    SetIsTouchDisable();
                    SetDragInduceEffDisable();

                    touchSounds[Random.Range(0, touchSounds.Length)].Play();

                    if (dragInduceEff.activeSelf) {
                        dragInduceEff.SetActive(false);
                    }

                    hitObj = hit.transform.gameObject;
                    // Turning the collider off lets later rays from the pointer pass through the
                    // piece, which sits under it, to reach the characters.
                    hitObj.collider.enabled = false;

                    dragBeginSound.Play();

                    hitObjOriginPos = hitObj.transform.position;

                    break;
                }
            }
        }
    }

    void DragCheck() {
        if (isTouching) {
            // The drag loop sound waits until the begin sound has finished.
            if (!dragBeginSound.isPlaying && !dragSound.isPlaying) {
                dragSound.Play();
            }

            Vector3 pos = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cam.WorldToScreenPoint(hitObjOriginPos).z));

            dragEff.transform.position = pos;
            hitObj.transform.position = pos;

            // 충돌체크 (레이캐스트로 확인하기 때문에 sphere이든 box이든 충돌체가 적용된다)
            ray = cam.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit)) {
                for (destCharIndex = 0; destCharIndex < destinationCharacters.Length; destCharIndex++) {
                    if (hit.transform.gameObject == destinationCharacters[destCharIndex]) {
                        // Each hovered character's action scene is activated only if it is not
                        // already active.
                        if (!characterActionCutScenes[destCharIndex].activeSelf) {
                            characterActionCutScenes[destCharIndex].SetActive(true);
                        }

                        // The sound plays only on the frame the pointer moves onto a character,
                        // not while it stays there.
                        if (isInCheckArea == false) {
                            checkAreaSound.Play();
                        }

                        isInCheckArea = true;
                        break;
                    }

                    // Reached only when no character matched, since a match breaks first; this
                    // clears the flag when the ray hits something else.
                    if (destCharIndex == destinationCharacters.Length - 1 && isInCheckArea) {
                        isInCheckArea = false;
                    }
                }
            } else {
                isInCheckArea = false;
            }
        }
    }

    void CheckAnswer() {
        if (isTouching) {
            if (Time.timeScale == 0)
                return;

            dragBeginSound.Stop();
            dragSound.Stop();
            dragEndSound.Play();

            ray = cam.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray, out hit)) {
                // Leaves destCharIndex on the hit character, or at destinationCharacters.Length if
                // none was hit; SuccessProcess and FailProcess choose their cut scenes from it.
                for (destCharIndex = 0; destCharIndex < destinationCharacters.Length; destCharIndex++) {
                    if (hit.transform.gameObject == destinationCharacters[destCharIndex]) {
                        // 발견한 적이 있다는 얘기밖에 안됨.
                        break;
                    }
                }

                // Success needs the hit object to be the character with the same index as the
                // dragged piece.
                if (hit.transform.gameObject == destinationCharacters[equipmentIndex]) {
                    SuccessProcess();

                } else {
                    // A wrong character breaks out early, so only a hit on no character plays the
                    // miss sound, re-enables input and restarts the twinkle; after a wrong
                    // character, input stays off here.
                    for (int i = 0; i < destinationCharacters.Length; i++) {
                        if (hit.transform.gameObject == destinationCharacters[i]) {
                            break;
                        }

                        if (i == destinationCharacters.Length - 1) {
                            missSound.Play();
                            SetIsTouchEnable();
                            twinkleMakeItem.SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                    FailProcess();
                }
            } else {
                missSound.Play();
                // This value matches no case in FailProcess, so only the piece is returned.
                destCharIndex = destinationCharacters.Length;
                FailProcess();
                SetIsTouchEnable();
                twinkleMakeItem.SendMessage("TwinkleStart", SendMessageOptions.DontRequireReceiver);
            }

            isTouching = false;
            hitObj = null;
        }
    }

    void SuccessProcess() {
        switch (destCharIndex) {
            case 0:
                character01_PutOnCutScene.SetActive(true);
                character01_SuccessCutScenes[Random.Range(0, character01_SuccessCutScenes.Length)].SetActive(true);
                break;
            case 1:
                character02_PutOnCutScene.SetActive(true);
                character02_SuccessCutScenes[Random.Range(0, character02_SuccessCutScenes.Length)].SetActive(true);
                break;
        }

        // The collider is left disabled, so a placed piece cannot be picked again.
        hitObj.SetActive(false);
        hitObj.transform.position = hitObjOriginPos;

        gamePlayCnt++;

        // Example: with two pieces, the second success makes gamePlayCnt 2, equal to gamePlayNum,
        // and input is turned off; input is not re-enabled here after earlier successes either.
        if (gamePlayCnt == gamePlayNum) {
            SetIsTouchDisable();
        }
    }

    void FailProcess() {
        // Only indices 0 and 1 have fail scenes; any other value shows none.
        switch (destCharIndex) {
            case 0:
                character01_FailCutScenes[Random.Range(0, character01_FailCutScenes.Length)].SetActive(true);
                break;
            case 1:
                character02_FailCutScenes[Random.Range(0, character02_FailCutScenes.Length)].SetActive(true);
                break;
        }

        // Restores the collider turned off in TouchCheck so the piece can be picked up again.
        hitObj.collider.enabled = true;
        hitObj.transform.position = hitObjOriginPos;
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
        // checkTime goes back to float.MaxValue instead of the current time, so the wait cut scene
        // and drag hint fire once per idle period until input is re-enabled.
        if ((waitTime + checkTime) <= Time.time) {
            SetDragInduceEffEnable();
            checkTime = float.MaxValue;
            waitCutScene.SetActive(true);
        }
    }

    void CheckCorrectCnt() {
        if (gamePlayCnt == gamePlayNum) {
            SetIsTouchDisable();
            twinkleMakeItem.SendMessage("TwinkleStop", SendMessageOptions.DontRequireReceiver);
            endCutScene.SetActive(true);
        }
    }

    void SetDragInduceEffEnable() {
        // Keeps a single hint clone; once the clone is destroyed, Unity's null check lets the next
        // call create another.
        if (dragInduceEffClone == null) {
            dragInduceEffClone = (GameObject)Instantiate(dragInduceEff, dragInduceEff.transform.position, dragInduceEff.transform.rotation);
            dragInduceEffClone.SetActive(true);
        }
    }

    void SetDragInduceEffDisable() {
        if (dragInduceEffClone != null) {
            Destroy(dragInduceEffClone);
        }
    }
}
