/*
 * Runs one quiz round. A random quiz object slides from a start point to a show point, and answer
 * choices slide between per-choice hide and show points. Success, failure, advice and time-over
 * dialogs are each picked at random from their arrays. Start parks every choice at its hide
 * position and deactivates the choices and quiz objects. Once TouchActive is called, Update counts
 * idle time in two stages, first showing advice and then a time-over dialog; TrueObj and FalseObj
 * stop the count.
 */
using UnityEngine;

public class LV3_Nature1_Quiz : MonoBehaviour {

    public GameObject QuizDialog;
    public GameObject[] SuccessDialogs;
    public GameObject[] FailDialogs;
    public GameObject[] QuizObj_Array;
    public GameObject QuizStartPosition;
    public GameObject QuizShowPosition;
    public GameObject QuizHidePosition;

    public string Divider01 = "-----------------------------";
    public float QuizMoveTime = 0.5f;
    public string QuizMoveEaseType = "easeInQuad";
    public bool isScale = true;

    public string MessageQuizShow = "ShowObj";
    public string MessageQuizHide = "HideObj";

    public string Divider02 = "-----------------------------";
    public GameObject[] SelectObj_Array;
    public GameObject[] ShowPosition_Array;
    public GameObject[] HidePosition_Array;

    public string Divider03 = "-----------------------------";
    public float MoveTime = 0.5f;
    public string MoveEaseType = "easeInQuad";

    public string MessageShow = "ShowObj";
    public string MessageHide = "HideObj";

    public string Divider04 = "-----------------------------";
    /// <summary>
    /// Gates the idle timer in Update; TrueObj, FalseObj and each idle stage clear it.
    /// </summary>
    private bool isCheckTouch = false;
    public float AdviseDelayTime = 5.0f;
    public float TimeOverDelay = 5.0f;
    public GameObject[] TouchAdviseDialog;
    private float CheckDelayTime = 0;
    private bool isAdvise = false;
    public GameObject[] TimeOverDialogs;
    private bool isTimeOver = false;

    // Use this for initialization
    void Start ()
    {
        for (int n = 0; n < SelectObj_Array.Length; n++)
        {
            // HidePosition_Array must have at least as many entries as SelectObj_Array, matched by
            // index.
            SelectObj_Array[n].transform.position = HidePosition_Array[n].transform.position;
            SelectObj_Array[n].SetActive(false);
        }
        
        if(QuizObj_Array.Length>0)
        {
            for(int m=0;m<QuizObj_Array.Length;m++)
            {
                QuizObj_Array[m].SetActive(false);
            }
        }
    }

    void Update()
    {
        if (isCheckTouch)
        {
            // With AdviseDelayTime and TimeOverDelay both at 5, five seconds of active checking
            // show an advice dialog and stop checking; after TouchActive is called again, five
            // more seconds show a time-over dialog. Both flags stay set afterwards, so later idle
            // time triggers nothing in this class.
            if (!isAdvise)
            {
                CheckDelayTime += Time.deltaTime;
                if (CheckDelayTime >= AdviseDelayTime)
                {
                    this.TouchDeactive();
                    // The counter is reset here because TouchDeactive in this class leaves it
                    // untouched.
                    CheckDelayTime = 0;
                    isAdvise = true;
                    int TempNumber = Random.Range(0, TouchAdviseDialog.Length);
                    TouchAdviseDialog[TempNumber].SetActive(true);
                }
            }
            else if(!isTimeOver)
            {
                CheckDelayTime += Time.deltaTime;
                if (CheckDelayTime >= TimeOverDelay)
                {
                    this.TouchDeactive();
                    CheckDelayTime = 0;
                    isTimeOver = true;
                    int TempNumber = Random.Range(0, TimeOverDialogs.Length);
                    TimeOverDialogs[TempNumber].SetActive(true);
                }
            }   
        }
    }

    public void TouchActive()
    {
        isCheckTouch = true;
    }
    public void TouchDeactive()
    {
        isCheckTouch = false;
    }

    public void StartQuiz() {
        Debug.Log("StartQuiz : " + this.gameObject.name);
        if(QuizDialog!=null)
        {
            QuizDialog.SetActive(true);
        }
    }

    public void ShowQuiz() {
        if(QuizObj_Array.Length>0)
        {
            int TempNumber = Random.Range(0, QuizObj_Array.Length);
            GameObject TempObj = QuizObj_Array[TempNumber];
            TempObj.transform.position = QuizStartPosition.transform.position;

            TempObj.SetActive(true);
            // With isScale the object starts at zero scale; only its position is tweened here, and
            // nothing in this class restores the scale.
            if(isScale) {
                TempObj.transform.localScale = Vector3.zero;
            }
            TempObj.SendMessage(MessageQuizShow, SendMessageOptions.DontRequireReceiver);

            iTween.MoveTo(
                TempObj,
                iTween.Hash("position", QuizShowPosition.transform.position, "time", QuizMoveTime, "easetype", QuizMoveEaseType)
                );
        }
    }
    public void HideQuiz() {
        if(QuizObj_Array.Length>0&&QuizObj_Array.Length>0)
        {
            // Only the first active quiz object is sent to the hide position. On completion iTween
            // calls HideQuizComplete on this object, passing that quiz object as its parameter,
            // and HideQuizComplete deactivates it.
            for(int n=0;n<QuizObj_Array.Length;n++)
            {
                if (QuizObj_Array[n].activeSelf)
                {
                    iTween.MoveTo(
                        QuizObj_Array[n],
                        iTween.Hash("position", QuizHidePosition.transform, "time", QuizMoveTime, "easetype", QuizMoveEaseType, "oncomplete", "HideQuizComplete", "oncompletetarget", this.gameObject, "oncompleteparams", QuizObj_Array[n])
                        );
                    break;
                }
            }
        }
    }

    void HideQuizComplete(GameObject obj)
    {
        obj.SetActive(false);
    }

    void ShowSelectObj(string strIndex) {
        int tempIndex = int.Parse(strIndex);

        SelectObj_Array[tempIndex].SetActive(true);
        SelectObj_Array[tempIndex].SendMessage(MessageShow, SendMessageOptions.DontRequireReceiver);

        // With MoveTime at zero the choice is shown in place, which is its hide position from
        // Start unless it has been moved since.
        if(MoveTime>0) {
            iTween.MoveTo(
                    SelectObj_Array[tempIndex],
                    iTween.Hash("position", ShowPosition_Array[tempIndex].transform, "time", MoveTime, "easetype", MoveEaseType)
                    );	
        }
    }
    public void ShowExample(string strIndex) {
        ShowSelectObj(strIndex);
    }

    public void ShowAllExample() {
        for (int n = 0; n < SelectObj_Array.Length; n++) {
            // Indices go through strings because ShowSelectObj takes the same string form as the
            // public ShowExample entry point.
            this.ShowSelectObj(n.ToString());
        }
    }

    void HideSelectObj(string strIndex) {
        int tempIndex = int.Parse(strIndex);

        // With a move time of zero the choice is deactivated in place.
        if (MoveTime > 0)
        {
            iTween.MoveTo(
                    SelectObj_Array[tempIndex],
                    iTween.Hash("position", HidePosition_Array[tempIndex].transform, "time", MoveTime, "easetype", MoveEaseType, "oncomplete", "HideSelectObjComplete", "oncompletetarget", this.gameObject, "oncompleteparams", SelectObj_Array[tempIndex])
                    );	
        }
        else
        {
            HideSelectObjComplete(SelectObj_Array[tempIndex]);
        }
    }

    void HideSelectObjComplete(GameObject obj) {

        // Called directly when MoveTime is zero, or by iTween when the hide tween ends.
        obj.SetActive(false);
    }

    public void HideExample(string strIndex) {
        HideSelectObj(strIndex);
    }

    public void HideAllExample() {
        for (int n = 0; n < SelectObj_Array.Length; n++) {
            this.HideSelectObj(n.ToString());
        }
    }

    public void TrueObj() {
        this.TouchDeactive();
        // Stops the idle timer before picking one dialog at random; an empty array shows nothing.
        if(SuccessDialogs.Length>0) {
            int TempNumber = Random.Range(0, SuccessDialogs.Length);
            SuccessDialogs[TempNumber].SetActive(true);
        }
    }

    public void FalseObj() {
        this.TouchDeactive();
        if(FailDialogs.Length>0) {
            int TempNumber = Random.Range(0, FailDialogs.Length);
            FailDialogs[TempNumber].SetActive(true);
        }
    }
}
