/*
 * Runs a match-the-first-letter game over loopNum rounds of playGameNum items each. Start shuffles
 * itemIndexes, lays the items out on itemTransforms, and plays the train scene for round 0.
 * ExplainItemsOnSight presents the round's items one by one, then opens startScene. The player
 * drags an item onto one of itemDests. The last letter of the destination's name must equal the
 * first letter of the item's name. A success hides the item and plays its scene. After playGameNum
 * successes the round ends with the next train scene, or with the end scene after the last round.
 * A fail puts the item back where the drag began.
 */
using UnityEngine;
using System.Collections;

public class FindFirstAlphabetGameCon_E301_C3 : SHGameBase {
    public GameObject[] items;
    public GameObject[] itemDests;
    public GameObject[] trainMoveScenes;
    public GameObject gameDoneEff;

    public Transform[] itemTransforms;
    public Transform[] successEffTransforms;
    
    public AudioSource scaleSound;
    public AudioSource clickSound;
    public AudioSource dragSound;
    public AudioSource successSound;
    public AudioSource failSound;
    public AudioSource gameDoneSound;

    public Camera cam2d;
    /// <summary>
    /// The shuffled order: items[itemIndexes[i]] sits at itemTransforms[i]. Round r presents
    /// entries r * playGameNum through (r + 1) * playGameNum - 1, so the array needs at least
    /// loopNum * playGameNum entries.
    /// </summary>
    public int[] itemIndexes;

    public int playGameNum = 8;
    public int loopNum = 2;

    public float itemScaleTime = 0.7f;

    GameObject itemDest;

    Vector3 hitObjOriginPos = Vector3.zero;

    int playGameCnt;
    int loopCnt;
    int index;
    /// <summary>
    /// Set by the release check and read by ProceedGameSuccess to place the success effect.
    /// </summary>
    int destIndex;

    void Start() {
        ShuffleArray<int>(itemIndexes);

        for (int i = 0; i < items.Length; ++i) {
            // Puts item itemIndexes[i] at slot i. For example, itemIndexes {2,0,1} puts items[2]
            // at the first slot.
            items[itemIndexes[i]].transform.position = itemTransforms[i].position;
        }

        PlayTrainMoveScene();
    }

    void Update() {
        if (isTouchEnable && GetTouch(gameCam, out ray)) {
            if (Physics.Raycast(ray, out hit)) {
                hitObj = hit.transform.gameObject;

                for (index = 0; index < items.Length; ++index) {
                    if (hitObj == items[index]) {
                        OffInduceEff();

                        StopScene(waitScenes);
                        
                        // With the collider off, the release raycast hits the destination under
                        // the item.
                        hitObj.collider.enabled = false;
                        // Saved so that ProceedGameFail can put the item back.
                        hitObjOriginPos = hit.transform.position;

                        SetIsTouchDisable();
                        SetWaitCheckTimeFloatMax();

                        isDrag = true;

                        clickSound.Play();

                        break;
                    }
                }
            }
        }
        else if (isDrag && GetDrag(gameCam, out ray)) {
            if (!dragSound.isPlaying) {
                dragSound.Play();
            }

            // Uses the item's current screen depth, so it follows the finger without moving nearer
            // or farther.
            hitObj.transform.position = gameCam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, gameCam.WorldToScreenPoint(hitObj.transform.position).z));
        }
        else if (isDrag && GetTouchRelease(gameCam, out ray)) {
            dragSound.Stop();

            if (Physics.Raycast(ray, out hit)) {
                // Cleared before the search, so a hit on anything that is not a destination leads
                // to a fail.
                itemDest = null;

                for (destIndex = 0; destIndex < itemDests.Length; ++destIndex) {
                    if (hit.transform.gameObject == itemDests[destIndex]) {
                        itemDest = itemDests[destIndex];

                        break;
                    }
                }

                if (itemDest != null) {
                    // For example, a destination whose name ends in 'B' accepts only an item whose
                    // name begins with 'B'. The comparison is case-sensitive.
                    if (itemDest.name[itemDest.name.Length - 1] == hitObj.name[0]) {
                        StartCoroutine("ProceedGameSuccess"); 
                    }
                    else {
                        StartCoroutine("ProceedGameFail");
                    }
                }
                else {
                    StartCoroutine("ProceedGameFail");
                }
            }
            else {
                // Dropping where the ray hits nothing also counts as a fail.
                StartCoroutine("ProceedGameFail");
            }
        }
        
        CheckWaitTime();
    }

    void PlayTrainMoveScene() {
        trainMoveScenes[loopCnt].SetActive(true);
    }

    void ExplainItemsOnSight() {
        StartCoroutine("ExplainItemsOnSightCoroutine");
    }

    IEnumerator ExplainItemsOnSightCoroutine() {
        for (int i = 0; i < playGameNum; ++i) {
            // For example, loopCnt 1 and playGameNum 8 give entries 8 to 15.
            int arrayIndex = loopCnt * playGameNum + i;
            successScenes[itemIndexes[arrayIndex]].SetActive(true);

            iTween.ScaleBy(items[itemIndexes[arrayIndex]],
                iTween.Hash(
                "amount", Vector3.one * 1.3f,
                "time", itemScaleTime,
                "looptype", "pingpong"));

            scaleSound.Play();

            // One pingpong cycle takes itemScaleTime to grow plus itemScaleTime to shrink. The
            // extra frame passes before the tween is stopped.
            yield return new WaitForSeconds(itemScaleTime * 2);
            yield return null;

            iTween.Stop(items[itemIndexes[arrayIndex]]);

            // Waits for the item's scene to deactivate itself before moving on to the next item.
            while (true) {
                if (!successScenes[itemIndexes[arrayIndex]].activeSelf) break;

                yield return null;
            }
        }

        startScene.SetActive(true);
    }

    IEnumerator ProceedGameSuccess() {
        hitObj.SetActive(false);
        isDrag = false;
        ++playGameCnt;

        // A fresh copy is instantiated, so each success leaves its own effect at the chosen
        // destination.
        GameObject successEffClone = Instantiate(successEff, successEffTransforms[destIndex].position, successEff.transform.rotation) as GameObject;
        successEffClone.SetActive(true);

        successSound.Play();
        // index still holds the item's position in items from the touch, because the loop broke
        // there.
        successScenes[index].SetActive(true);
        
        while(true) {
            // Touch stays off until the success scene ends.
            if (!successScenes[index].activeSelf) break;

            yield return null;
        }

        if (playGameCnt < playGameNum) {
            SetIsTouchEnable();
            SetWaitCheckTimeNow();

            OnInduceEff();
        }
        else {
            GameObject gameDoneEffClone = Instantiate(gameDoneEff, gameDoneEff.transform.position, gameDoneEff.transform.rotation) as GameObject;
            gameDoneEffClone.SetActive(true);

            gameDoneSound.Play();

            // The round is over: loopCnt moves to the next block of itemIndexes and the count
            // restarts.
            ++loopCnt;
            playGameCnt = 0;

            if (loopCnt == loopNum) {
                endScene.SetActive(true);
                gameObject.SetActive(false);
            }
            else {
                PlayTrainMoveScene();
            }
        }
        
        hitObj = null;
        itemDest = null;
    }

    IEnumerator ProceedGameFail() {
        // Touch and the idle timer come back on at once, with no delay.
        hitObj.transform.position = hitObjOriginPos;

        hitObj.collider.enabled = true;
        hitObj = null;
        isDrag = false;

        failSound.Play();

        SetIsTouchEnable();
        SetWaitCheckTimeNow();

        OnInduceEff();

        yield break;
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
