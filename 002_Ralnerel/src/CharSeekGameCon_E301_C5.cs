/*
 * Runs a find-the-character game. Start shuffles charIndexes once, which sets the order in which
 * characters are asked for, and gamePlayCnt steps through that order. AskQuestion shows the
 * question scene for the current character. BeginGamePlay turns touch on and restarts the idle
 * timer. A tap on one of touchAreas is judged against charIndexes[gamePlayCnt]. A correct tap
 * plays the character's particle effect and then its success scene, then advances the count. A
 * wrong tap plays one of two fail scenes. When the count reaches gamePlayNum, AskQuestion shows
 * the end scene and deactivates this object.
 */
using UnityEngine;
using System.Collections;

public class CharSeekGameCon_E301_C5 : SHGameBase {
    public GameObject[] touchAreas;
    public GameObject[] askQuestionScenes;

    public AudioSource successSound;
    public AudioSource failSound;
    public AudioSource gameDoneSound;

    public GameObject[] successEffs;
    public GameObject gameDoneEff;

    /// <summary>
    /// The order of targets, shuffled in Start. Each value is used as an index into touchAreas,
    /// askQuestionScenes, successEffs, successScenes and waitScenes, so each of those arrays needs
    /// more entries than the largest value.
    /// </summary>
    public int[] charIndexes;

    public int gamePlayNum = 4;

    int gamePlayCnt;
    int index;

    void Start() {   
        startScene.SetActive(true);

        ShuffleArray<int>(charIndexes);
    }

    void Update() {
        if (isTouchEnable && GetTouch(gameCam, out ray)) {
            if (Physics.Raycast(ray, out hit)) {
                hitObj = hit.transform.gameObject;

                for (index = 0; index < touchAreas.Length; ++index) {
                    if (hitObj != touchAreas[index]) continue;

                    // Input is shut off before the outcome coroutine starts, so a second tap can't
                    // be judged while the effects play. StopGamePlay also parks the idle timer at
                    // float max.
                    StopScene(waitScenes);
                    StopGamePlay();

                    // The loop index is the touched area. For example, with charIndexes {2,0,3,1}
                    // and gamePlayCnt 1, only touchAreas[0] counts as correct.
                    if (index == charIndexes[gamePlayCnt]) {
                        StartCoroutine("ProceedSuccess");
                    }
                    else {
                        StartCoroutine("ProceedFail");
                    }

                    break;
                }
            }
        }

        CheckWaitTime();
    }

    void AskQuestion() {
        if(gamePlayCnt == gamePlayNum) {
            gameDoneSound.Play();
            gameDoneEff.SetActive(true);
            endScene.SetActive(true);

            gameObject.SetActive(false);
        }
        else {
            askQuestionScenes[charIndexes[gamePlayCnt]].SetActive(true);
        }
    }

    void BeginGamePlay() {
        induceEff.SetActive(true);

        SetIsTouchEnable();
        SetWaitCheckTimeNow();
    }

    void StopGamePlay() {
        induceEff.SetActive(false);

        SetIsTouchDisable();
        SetWaitCheckTimeFloatMax();
    }

    IEnumerator ProceedSuccess() {
        successSound.Play();

        successEffs[charIndexes[gamePlayCnt]].SetActive(true);
        // Waits for the effect's ParticleSystem duration before the success scene, so the effect
        // object must carry that component.
        yield return new WaitForSeconds(successEffs[charIndexes[gamePlayCnt]].GetComponent<ParticleSystem>().duration);

        successScenes[charIndexes[gamePlayCnt]].SetActive(true);
        // Incremented last, so the effect and scene above still use the character that was just
        // found.
        ++gamePlayCnt;
    }

    IEnumerator ProceedFail() {
        failSound.Play();

        // The choice of fail scenes depends on the expected character, not on the area that was
        // tapped.
        if (touchAreas[charIndexes[gamePlayCnt]].name.Contains("Father") ||
            touchAreas[charIndexes[gamePlayCnt]].name.Contains("Boots")) {

            GameObject[] failSceneCandidates = new GameObject[] { failScenes[0], failScenes[2] };

            StopScene(failSceneCandidates);
            PlayRandomScene(failSceneCandidates);
        }
        else {
            GameObject[] failSceneCandidates = new GameObject[] { failScenes[0], failScenes[1] };

            StopScene(failSceneCandidates);
            PlayRandomScene(failSceneCandidates);
        }

        yield break;
    }

    /// <summary>
    /// Hides the base class's CheckWaitTime. Once waitTime has passed since the last reset, it
    /// parks the timer and shows the hint scene for the current character. The hint shows once,
    /// until something resets the timer.
    /// </summary>
    protected new void CheckWaitTime() {
        if (waitCheckTime + waitTime < Time.time) {
            SetWaitCheckTimeFloatMax();

            waitScenes[charIndexes[gamePlayCnt]].SetActive(true);
        }
    }

    void ShuffleArray<T>(T[] array) {
        for (int i = 0; i < array.Length; ++i) {
            int idx1 = Random.Range(0, array.Length);
            int idx2 = Random.Range(0, array.Length);

            T temp = array[idx1];

            array[idx1] = array[idx2];
            array[idx2] = temp;
        }
    }
}
