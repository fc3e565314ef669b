/*
 * Runs a drop-and-pick game: repeated CheckDrag calls add up drag time, and once it reaches
 * DragTime a wave of objects from CoconutObjs is launched from start to end positions, each pick
 * being scored by name against SuccessCondition toward ClearCount. Other objects are reached only
 * through SendMessage with DontRequireReceiver, so a receiver without the method is skipped
 * silently. In guide mode (isGuide, isPlay) a fixed set is moved to GuidePositions instead, and a
 * touch hand replaces the cloned guide hand. Update runs an idle timer that plays a hint and shows
 * the guide hand, while hand toggles and drop waves reset it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EP233_C1_Controller_Tree : MonoBehaviour
{
    public GameObject			TreeObj;
    public GameObject			Coconut;
    /// <summary>
    /// Prefabs for one wave; its length sets how many objects drop, and StartPositions,
    /// EndPositions and GuidePositions must each have at least that many entries, since they are
    /// indexed alongside it.
    /// </summary>
    public GameObject[]			CoconutObjs;
    public GameObject[]			StartPositions;
    public GameObject[]			EndPositions;
    public GameObject[]			GuidePositions;
    public GameObject			GuideHandOrigin;

    public GameObject GuideHand;
    public GameObject			TouchHand;

    public bool					isGuide = false;
    public bool					isPlay = false;
    public bool					isShow = false;
    public bool					isTimeOver = false;

    public bool					isCreate = false;

    public float				ShowCoconutTimeGap;

    public float				CheckCoconutTime;
    public float				CheckDragTime;

    public GameObject			CountManager;
    public GameObject			UIManager;
    public GameObject			DialogManager;

    public GameObject           Eff_Laugh;

    public bool                 isTimeCheck = false;

    /// <summary>
    /// Spawned objects still in play; entries leave on a pick, when their drop tween completes, or
    /// through HideCoconut.
    /// </summary>
    List<GameObject> CoconutList = new List<GameObject>();

    /// <summary>
    /// Counts name-matched picks and is not reset here, so once it reaches ClearCount every later
    /// correct pick sends Play_CS_Clear again.
    /// </summary>
    int CheckCount = 0;


    public string				SuccessCondition = "purple";
    public float				ActionTimeGap = 0.5f;
    public float				MoveTime = 5f;
    public string				MoveEaseType = "linear";
    public float				DragTime = 1f;

    public GameObject           SE_Drag;

    public float                fHintWaitTime = 10f;
    /// <summary>
    /// Idle seconds since the last reset; the resets put it back to 0.1, except ShowCoconuts, which
    /// sets 0.
    /// </summary>
    float                       fWait_Time = 0.1f;

    public int                  ClearCount=8;

    void Start()
    {
    }

    // Manager Set
    public void ChangeDialogManager()
    {
        UIManager.SendMessage("ChangeDialogManager", DialogManager, SendMessageOptions.DontRequireReceiver);
    }

    // Guide
    public void PlayGuide()
    {
        isGuide = true;
    }

    public void StopGuide()
    {
        isGuide = false;
        isPlay = false;
        // Re-enables the tree collider that CheckDrag turns off after the guide line plays.
        TreeObj.collider.enabled = true;
    }

    public void SelectGuide()
    {
        isPlay = true;
    }

    // GameStart & GameStop

    public void GameStart()
    {
        // Zeroing the timers means a new drag must again last a full DragTime before anything
        // drops.
        CheckDragTime = 0f;
        CheckCoconutTime = 0f;

        isShow = false;

        ShowGuideHand();
    }

    public void GameStop()
    {
        HideGuideHand();
    }

    public void StartTimeCheck()
    {
        isTimeCheck = true;
        fWait_Time = 0.1f;
    }

    public void StopTimeCheck()
    {
        isTimeCheck = false;
        fWait_Time = 0.1f;
    }

    void Update()
    {
        if (isTimeCheck)
        {
            // With fHintWaitTime 10 and a reset to 0.1, the hint fires about 9.9 s later;
            // isTimeOver then makes the next wave show touch effects.
            if (fWait_Time >= fHintWaitTime)
            {
                fWait_Time = 0.1f;

                isTimeOver = true;

                DialogManager.SendMessage("Play_CS_Hints", SendMessageOptions.DontRequireReceiver);

                ShowGuideHand();
            }

            fWait_Time += Time.deltaTime;
        }
    }

    // CheckSelect & CheckDrag & CheckEnd

    public void CheckSelect(GameObject obj)
    {
        HideGuideHand();

        // Unity clones carry a "(Clone)" suffix, so a containment test is needed;
        // "nut_purple(Clone)" matches "purple".
        if (obj.name.Contains(SuccessCondition))
        {
            CheckCount++;

            if (CheckCount >= ClearCount)
            {
                DialogManager.SendMessage("Play_CS_Clear", SendMessageOptions.DontRequireReceiver);
            }

            // A fresh Coconut copy is made at the picked spot for CountManager to fly off, leaving
            // the picked object to clear itself.
            GameObject CountObjPrefab = Instantiate(Coconut, obj.transform.position, Coconut.transform.rotation) as GameObject;
            CountManager.SendMessage("ShowObject", CountObjPrefab, SendMessageOptions.DontRequireReceiver);

            // Clearing this stops later waves from showing touch effects until the next hint
            // timeout.
            isTimeOver = false;
        }

        // Every pick, right or wrong, is removed first, so HideCoconut will not send ClearObj to
        // it again.
        CoconutList.Remove(obj);
        obj.SendMessage("CheckSelectNut", SendMessageOptions.DontRequireReceiver);
    }

    public void CheckDrag()
    {
        if (SE_Drag != null)
        {
            SE_Drag.SetActive(true);
        }

        HideGuideHand();

        // Example: with DragTime 1 at 30 frames per second, about 30 CheckDrag calls pass before
        // isShow turns on.
        CheckDragTime += Time.deltaTime;

        // Once isShow is set it stays set until CheckEnd, so ShowCoconuts is sent again every drag
        // frame. The success line is sent only when no drop wave is running.
        if (CheckDragTime >= DragTime && !isShow)
        {
            isShow = true;
        }

        if (isShow)
        {
            if (isGuide)
            {
                // Guide mode sends only dialog "1" and disables the tree collider, so no further
                // drags register until StopGuide.
                DialogManager.SendMessage("Play_CS_Guides", "1", SendMessageOptions.DontRequireReceiver);
                TreeObj.collider.enabled = false;
            }
            else
            {
                // isCreate stays true for a whole wave plus ShowCoconutTimeGap, so the success
                // line plays once per wave even though this runs every drag frame.
                if (!isCreate)
                {
                    DialogManager.SendMessage("Play_CS_Success", SendMessageOptions.DontRequireReceiver);
                }
                ShowCoconuts();
            }
        }
    }

    public void CheckEnd()
    {
        isShow = false;

        CheckDragTime = 0f;
        CheckCoconutTime = 0f;

        HideGuideHand();

        if (SE_Drag != null)
        {
            SE_Drag.SetActive(false);
        }
    }

    // ShowCoconutObj
    public void ShowCoconuts()
    {
        fWait_Time = 0f;

        if (isGuide)
        {
            // Not guarded by isCreate, so each call starts another guide coroutine and spawns
            // another full set.
            StartCoroutine("ShowGuideCoroutine");
        }
        else if (!isCreate)
        {
            isCreate = true;

            StartCoroutine("MoveCoconutObj");
        }
    }

    IEnumerator ShowGuideCoroutine()
    {
        for (int i = 0; i < CoconutObjs.Length; i++)
        {
            GameObject CoconutPrefab = Instantiate(CoconutObjs[i]) as GameObject;
            CoconutList.Add(CoconutPrefab);

            CoconutPrefab.transform.position = StartPositions[i].transform.position;
            CoconutPrefab.SetActive(true);

            // Guide objects move in half of MoveTime and have no completion callback, so they stay
            // in CoconutList until picked or hidden.
            iTween.MoveTo(CoconutPrefab, iTween.Hash("position", GuidePositions[i].transform, "time", MoveTime * 0.5, "easetype", MoveEaseType));
            CoconutPrefab.SendMessage("ShowEffTouch", SendMessageOptions.DontRequireReceiver);
            CoconutPrefab.SendMessage("DropObjMove", SendMessageOptions.DontRequireReceiver);

            yield return new WaitForSeconds(ActionTimeGap);
        }
    }

    IEnumerator MoveCoconutObj()
    {
        // Working copies allow each prefab and each start/end pair to be removed once it is used,
        // so nothing repeats within a wave.
        List<GameObject> CoconutTempList = new List<GameObject>();
        CoconutTempList.AddRange(CoconutObjs);

        List<GameObject> StartPositionTempList = new List<GameObject>();
        StartPositionTempList.AddRange(StartPositions);

        List<GameObject> EndPositionTempList = new List<GameObject>();
        EndPositionTempList.AddRange(EndPositions);

        for (int i = 0; i < CoconutObjs.Length; i++)
        {
            // The integer Random.Range excludes the upper bound; with 3 prefabs left it returns 0,
            // 1 or 2.
            int RandNum = Random.Range(0, CoconutTempList.Count);

            GameObject CoconutPrefab = Instantiate(CoconutTempList[RandNum]) as GameObject;
            CoconutList.Add(CoconutPrefab);

            int RandPosNum = Random.Range(0, StartPositionTempList.Count);

            // Start and end positions share RandPosNum, so they stay paired by index; EndPositions
            // must be at least as long as StartPositions.
            CoconutPrefab.transform.position = StartPositionTempList[RandPosNum].transform.position;
            CoconutPrefab.SetActive(true);

            if (isTimeOver)
            {
                CoconutPrefab.SendMessage("ShowEffTouch", SendMessageOptions.DontRequireReceiver);
            }
            
            CoconutPrefab.SendMessage("DropObjMove", SendMessageOptions.DontRequireReceiver);
            // When the tween finishes, iTween calls MoveCoconutObjComplete on this controller with
            // the moved object as its argument.
            iTween.MoveTo(CoconutPrefab, iTween.Hash("position", EndPositionTempList[RandPosNum].transform, "time", MoveTime, "easetype", MoveEaseType, "oncomplete", "MoveCoconutObjComplete", "oncompletetarget", gameObject, "oncompleteparams", CoconutPrefab));

            CoconutTempList.Remove(CoconutTempList[RandNum]);
            StartPositionTempList.Remove(StartPositionTempList[RandPosNum]);
            EndPositionTempList.Remove(EndPositionTempList[RandPosNum]);

            yield return new WaitForSeconds(ActionTimeGap);
        }

        // The wait after the last spawn keeps isCreate set, which spaces waves at least
        // ShowCoconutTimeGap apart.
        yield return new WaitForSeconds(ShowCoconutTimeGap);

        isCreate = false;
    }

    /// <summary>
    /// Objects that reach their end unpicked are dropped from tracking and told NextObj, which on
    /// the feather script stops and destroys its model.
    /// </summary>
    void MoveCoconutObjComplete(GameObject obj)
    {
        CoconutList.Remove(obj);
        obj.SendMessage("NextObj", SendMessageOptions.DontRequireReceiver);
    }

    public void HideCoconut()
    {
        // Iterates over a copy because entries are removed from CoconutList inside the loop.
        List<GameObject> CoconutTempList = new List<GameObject>();
        CoconutTempList.AddRange(CoconutList);

        for (int i = 0; i < CoconutTempList.Count; i++)
        {
            CoconutTempList[i].SendMessage("ClearObj", "false", SendMessageOptions.DontRequireReceiver);
            CoconutList.Remove(CoconutTempList[i]);
        }
    }

    /// <summary>
    /// In normal play any existing hand clone is destroyed before a new one is made, so at most one
    /// exists; in guide play only TouchHand is toggled.
    /// </summary>
    public void ShowGuideHand()
    {
        fWait_Time = 0.1f;

        if (GuideHandOrigin != null && isPlay == false)
        {
            if (GuideHand != null)
            {
                GuideHand.SetActive(false);
                Destroy(GuideHand);
            }
            GuideHand = Instantiate(GuideHandOrigin, GuideHandOrigin.transform.position, GuideHandOrigin.transform.rotation) as GameObject;

            GuideHand.SetActive(true);
        }
        else if (isGuide == true && isPlay == true && TouchHand != null)
        {
            TouchHand.SetActive(true);
        }
    }

    public void HideGuideHand()
    {
        fWait_Time = 0.1f;

        if (GuideHandOrigin != null && isPlay == false)
        {
            if (GuideHand != null)
            {
                GuideHand.SetActive(false);
                Destroy(GuideHand);
            }
        }
        else if (isGuide == true && isPlay == true && TouchHand != null)
        {
            TouchHand.SetActive(false);
        }
    }

    public void ShowEffTree()
    {
        if(Eff_Laugh != null)
        {
            GameObject EffLaughPrefab = Instantiate(Eff_Laugh, Eff_Laugh.transform.position, Eff_Laugh.transform.rotation) as GameObject;
            EffLaughPrefab.SetActive(true);
        }
    }
}
