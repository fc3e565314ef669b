/*
 * Runs a multiple-choice round. Start draws SelectOgjNumber - 1 distinct distractors from
 * ExampleObjs, adds the correct object and shuffles them into SelectObj_Array, whose order is
 * matched by index to ShowPosition_Array and HidePosition_Array. Choices are revealed or prompted
 * one at a time through the shared SelectIndex and hidden with a vertical tween. At the end the
 * correct choice moves to StrongPosition while the rest shade and slide in z. An idle timer
 * started by TouchActive shows an advice dialog first, then a random time-over dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class LV3_Nature1_Quiz_Multi : MonoBehaviour {
    
    public GameObject QuizDialog;
    public GameObject[] SuccessDialogs;
    public GameObject[] FailDialogs;
    public GameObject ShowCompleteDialog;

    public string Divider01 = "-----------------------------";
    public GameObject CurrectObj;
    public int SelectOgjNumber = 3;
    public GameObject[] ExampleObjs;

    public string Divider02 = "-----------------------------";
    public List<GameObject> SelectObj_Array = new List<GameObject>();
    public GameObject[] ShowPosition_Array;
    public GameObject[] HidePosition_Array;
    public float MoveTime = 0.5f;
    public string MoveEaseType = "easeInQuad";
    public string MessageShow = "ShowObj";
    public string MessageHide = "HideObj";
    public string Divider03 = "-----------------------------";
    private bool isCheckTouch = false;
    public float AdviseDelayTime = 5.0f;
    public float TimeOverDelay = 5.0f;
    public GameObject TouchAdviseDialog;
    public GameObject[] AdviseCompleteDialogs;

    private float CheckDelayTime = 0;
    private bool isAdvise = false;
    public GameObject[] TimeOverDialogs;
    private bool isTimeOver = false;

    public GameObject StrongPosition;
    private int SelectIndex = 0;

    // Use this for initialization
    void Start () {
        // 위치와 예제 셋팅
        List<GameObject> TempObjAll = new List<GameObject>();
        TempObjAll.Add(CurrectObj);
        List<GameObject> TempObjList = new List<GameObject>();
        TempObjList.AddRange(ExampleObjs);
        // With SelectOgjNumber 3 and five ExampleObjs, two distinct distractors are drawn, giving
        // three candidates with the correct one first.
        for (int n = 0; n < SelectOgjNumber-1; n++) {
            int TempNumber  = Random.Range(0, TempObjList.Count);
            TempObjAll.Add(TempObjList[TempNumber]);
            TempObjList.Remove(TempObjList[TempNumber]);
        }

        SelectObj_Array.Clear();
        // Drawing the candidates at random a second time puts the correct answer at a random slot.
        for (int n = 0; n < SelectOgjNumber; n++) {
            int TempIndex = Random.Range(0, TempObjAll.Count);
            SelectObj_Array.Add(TempObjAll[TempIndex]);
            TempObjAll.Remove(TempObjAll[TempIndex]);
        }
    }

    void Update()
    {
        if (isCheckTouch)
        {
            // This works in two stages: AdviseDelayTime of idle checking shows the advice dialog
            // and stops checking; after the next TouchActive, TimeOverDelay more shows a time-over
            // dialog. Once both flags are set, nothing further happens here.
            if (!isAdvise)
            {
                CheckDelayTime += Time.deltaTime;
                if (CheckDelayTime >= AdviseDelayTime)
                {
                    CheckDelayTime = 0;
                    isAdvise = true;
                    this.TouchDeactive();

                    TouchAdviseDialog.SetActive(true);
                }
            }
            else if(!isTimeOver)
            {
                CheckDelayTime += Time.deltaTime;
                if (CheckDelayTime >= TimeOverDelay)
                {
                    CheckDelayTime = 0;
                    isTimeOver = true;
                    this.TouchDeactive();

                    int TempNumber = Random.Range(0, TimeOverDialogs.Length);
                    TimeOverDialogs[TempNumber].SetActive(true);
                }
            }   
        }
    }

    public void TouchActive()
    {
        // Restarting from zero means each stage measures idle time since the last TouchActive.
        CheckDelayTime = 0;
        isCheckTouch = true;
    }
    public void TouchDeactive()
    {
        CheckDelayTime = 0;
        isCheckTouch = false;
    }

    public void InitExample()
    {
        if (SelectObj_Array.Count > 0)
        {
            for (int n = 0; n < SelectObj_Array.Count; n++)
            {
                SelectObj_Array[n].transform.position = ShowPosition_Array[n].transform.position;
                // Choices start inactive at zero scale on their show positions; ShowExampleIndex
                // reactivates them.
                SelectObj_Array[n].transform.localScale = Vector3.zero;
                SelectObj_Array[n].SetActive(false);
            }
        }
    }

    public void StartQuiz() {
        if(QuizDialog!=null)
        {
            QuizDialog.SetActive(true);
        }
    }
    
    // Example Show
    public void ShowAllExample() {
        SelectIndex = 0;
        ShowExample();
    }
    public void ShowExample() {
        // Reveals choices in order, one per call; after the last, the completion dialog is shown
        // instead.
        if(SelectIndex >= SelectObj_Array.Count) {
            if(ShowCompleteDialog!=null) {
                ShowCompleteDialog.SetActive(true);
                return;
            }
        }

        this.ShowExampleIndex(SelectIndex.ToString());
        SelectIndex++;
    }
    public void ShowExampleIndex(string strIndex) {
        int tempIndex = int.Parse(strIndex);

        SelectObj_Array[tempIndex].SetActive(true);
        SelectObj_Array[tempIndex].transform.position = ShowPosition_Array[tempIndex].transform.position;
        SelectObj_Array[tempIndex].SendMessage("SetObjScale", "0", SendMessageOptions.DontRequireReceiver);
        SelectObj_Array[tempIndex].SendMessage(MessageShow, SendMessageOptions.DontRequireReceiver);
    }

    // Adivce
    public void TouchAdviceIndex(string strIndex) {
        int tempIndex = int.Parse(strIndex);
        SelectObj_Array[tempIndex].SendMessage("SelectActionObj", SendMessageOptions.DontRequireReceiver);
    }
    public void TouchAdvice() {
        // SelectIndex is shared with ShowExample, so AllTouchAdvice resets it to prompt from the
        // first choice; past the last choice, a random advice-complete dialog is shown.
        if(SelectIndex >= SelectObj_Array.Count) {
            if(AdviseCompleteDialogs.Length>0) {
                int TempNumber = Random.Range(0, AdviseCompleteDialogs.Length);
                AdviseCompleteDialogs[TempNumber].SetActive(true);
                return;
            }
        }

        this.TouchAdviceIndex(SelectIndex.ToString());
        SelectIndex++;
    }
    public void AllTouchAdvice() {
        SelectIndex = 0;
        TouchAdvice();
    }
    public void AllSelectAction() {
        for (int n = 0; n < SelectObj_Array.Count; n++) {
            SelectObj_Array[n].SendMessage("ScaleUpObj", SendMessageOptions.DontRequireReceiver);
        }
    }

    // Example Hide
    void HideSelectObj(string strIndex) {
        int tempIndex = int.Parse(strIndex);

        // Inactive choices are skipped. Only y is tweened toward the hide position, and iTween
        // calls HideSelectObjComplete with the choice to deactivate it when done.
        if (SelectObj_Array[tempIndex].activeSelf) {
            iTween.MoveTo(
                SelectObj_Array[tempIndex],
                iTween.Hash("y", HidePosition_Array[tempIndex].transform.position.y, "time", MoveTime, "easetype", MoveEaseType, "oncomplete", "HideSelectObjComplete", "oncompletetarget", this.gameObject, "oncompleteparams", SelectObj_Array[tempIndex])
                );
        }
    }
    void HideSelectObjComplete(GameObject obj) {
        // Called by iTween with the choice passed as oncompleteparams.
        obj.SetActive(false);
    }
    public void HideExample(string strIndex) {
        HideSelectObj(strIndex);
    }
    public void HideAllExample() {
        for (int n = 0; n < SelectObj_Array.Count; n++) {
            this.HideSelectObj(n.ToString());
        }
    }

    public void TrueObj() {
        // Stops the idle timer and resets its count before picking one dialog at random.
        this.TouchDeactive();
        if(SuccessDialogs.Length>0) {
            int TempNumber = Random.Range(0,SuccessDialogs.Length);
            SuccessDialogs[TempNumber].SetActive(true);
        }
    }
    public void FalseObj() {
        this.TouchDeactive();
        if(FailDialogs.Length>0) {
            int TempNumber = Random.Range(0,FailDialogs.Length);
            FailDialogs[TempNumber].SetActive(true);
        }
    }

    public void CurrectExample() {
        // The correct object moves to StrongPosition whatever slot the shuffle gave it.
        CurrectObj.SendMessage("StrongScaleObj", SendMessageOptions.DontRequireReceiver);
        iTween.MoveTo(
            CurrectObj,
            iTween.Hash("position", StrongPosition.transform.position, "time", MoveTime, "easetype", MoveEaseType)
            );
    }
    public void WrongExamples() {
        for(int n = 0;n<SelectObj_Array.Count;n++) {
            // Each choice other than the correct one keeps its x and y and slides only in z, to
            // the z of its hide position.
            if(!SelectObj_Array[n].Equals(CurrectObj)) {
                SelectObj_Array[n].SendMessage("ShadowToObj", SendMessageOptions.DontRequireReceiver);
                iTween.MoveTo(
                    SelectObj_Array[n],
                    iTween.Hash("z", HidePosition_Array[n].transform.position.z, "time", MoveTime, "easetype", MoveEaseType)
                    );
            }
        }
    }
}
