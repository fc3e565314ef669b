/*
 * Runs a true/false quiz round. ShowQuizExample flies the question card from QuizStartPosition to
 * QuizShowPosition while it grows from zero scale, and HideQuizExample moves it to
 * QuizHidePosition and deactivates it on arrival. The answer choices in SelectObj_Array are shown
 * and hidden by index, paired with the same index in ShowPosition_Array and HidePosition_Array.
 * CorrectAnswer and WrongAnswer play a random dialog, and Update runs a two-stage idle timer
 * between StartCheckPlayTime and StopCheckPlayTime.
 */
using UnityEngine;

public class LV3_Quiz_OX : MonoBehaviour
{
    public string Divider01 = "-----------------------------";
    public GameObject CS_Start;

    public GameObject[] Dialog_Success_Array;
    public GameObject[] Dialog_Fail_Array;

    public GameObject QuizExample;
    public GameObject QuizStartPosition;
    public GameObject QuizShowPosition;
    public GameObject QuizHidePosition;

    public float QuizMoveTime = 0.5f;
    public string QuizMoveEaseType = "linear";

    public string MessageQuizShow = "ShowObj";
    public string MessageQuizHide = "HideObj";

    public string Divider02 = "-----------------------------";

    public GameObject[] SelectObj_Array;

    public GameObject[] ShowPosition_Array;
    public GameObject[] HidePosition_Array;

    public float MoveTime = 0.5f;
    public string MoveEaseType = "linear";

    public string MessageShow = "ShowObj";
    public string MessageHide = "HideObj";

    public string Divider04 = "-----------------------------";

    public GameObject CS_Wait;
    public float WaitTime = 5f;

    bool isCheckPlayTime = false;
    bool isWait = false;

    public GameObject[] Dialog_TimeOver_Array;
    public float TimeOverTime = 5f;

    bool isTimeOver = false;

    float CheckPlayTime = 0f;

    void Start()
    {

    }

    void Update()
    {
        if (isCheckPlayTime == true)
        {
            if (isWait == false)
            {
                // After WaitTime seconds CS_Wait is activated. After TimeOverTime more seconds the
                // timer stops and a random time-over dialog appears, which with the defaults is at
                // 5 s and 10 s. isWait and isTimeOver are never cleared here, so each stage fires
                // at most once.
                CheckPlayTime += Time.deltaTime;

                if (CheckPlayTime >= WaitTime)
                {
                    CheckPlayTime = 0f;
                    isWait = true;
                    CS_Wait.SetActive(true);
                }
            }
            else if (isTimeOver == false)
            {
                CheckPlayTime += Time.deltaTime;

                if (CheckPlayTime >= TimeOverTime)
                {
                    CheckPlayTime = 0f;
                    isTimeOver = true;

                    StopCheckPlayTime();

                    int index = Random.Range(0, Dialog_TimeOver_Array.Length);
                    Dialog_TimeOver_Array[index].SetActive(true);
                }
            }
        }
    }

    public void StartCheckPlayTime()
    {
        CheckPlayTime = 0f;
        isCheckPlayTime = true;
    }
    public void StopCheckPlayTime()
    {
        CheckPlayTime = 0f;
        isCheckPlayTime = false;
    }

    public void QuizStart()
    {
        if (CS_Start != null)
        {
            CS_Start.SetActive(true);
        }
    }

    public void ShowQuizExample()
    {
        QuizExample.transform.position = QuizStartPosition.transform.position;
        // The card is placed and set to zero scale before activation, so its show animation grows
        // it from nothing while the move runs alongside.
        QuizExample.transform.localScale = Vector3.zero;

        QuizExample.SetActive(true);
        QuizExample.SendMessage(MessageQuizShow, SendMessageOptions.DontRequireReceiver);
        iTween.MoveTo(QuizExample, iTween.Hash("position", QuizShowPosition.transform.position, "time", QuizMoveTime, "easetype", QuizMoveEaseType));
    }
    public void HideQuizExample()
    {
        // Passing a Transform makes iTween use QuizHidePosition's position. The card itself
        // travels in oncompleteparams, so the callback can deactivate it.
        iTween.MoveTo(QuizExample, iTween.Hash("position", QuizHidePosition.transform, "time", QuizMoveTime, "easetype", QuizMoveEaseType,
        "oncomplete", "HideQuizExampleComplete", "oncompletetarget", this.gameObject, "oncompleteparams", QuizExample));
    }
    void HideQuizExampleComplete(GameObject obj)
    {
        obj.SetActive(false);
    }

    public void ShowExampleAll()
    {
        for (int i = 0; i < SelectObj_Array.Length; i++)
        {
            // ShowExample takes its index as a string, so each loop index is converted with
            // ToString.
            ShowExample(i.ToString());
        }
    }
    public void ShowExample(string strIndex)
    {
        // int.Parse throws on non-numeric text, and an index beyond SelectObj_Array or
        // ShowPosition_Array throws IndexOutOfRangeException.
        int index = int.Parse(strIndex);

        SelectObj_Array[index].SetActive(true);
        SelectObj_Array[index].SendMessage(MessageShow, SendMessageOptions.DontRequireReceiver);
        // With a MoveTime of 0 or less the choice appears in place without moving.
        if (MoveTime > 0)
        {
            iTween.MoveTo(SelectObj_Array[index], iTween.Hash("position", ShowPosition_Array[index].transform, "time", MoveTime, "easetype", MoveEaseType));
        }
    }

    public void HideExampleAll()
    {
        for (int i = 0; i < SelectObj_Array.Length; i++)
        {
            HideExample(i.ToString());
        }
    }
    public void HideExample(string strIndex)
    {
        int index = int.Parse(strIndex);
        // With MoveTime of 0 or less the object is deactivated in place without moving.
        if (MoveTime > 0)
        {
            // The choice is deactivated only when the move finishes, through
            // HideSelectObjComplete.
            iTween.MoveTo(SelectObj_Array[index], iTween.Hash("position", HidePosition_Array[index].transform, "time", MoveTime, "easetype", MoveEaseType,
            "oncomplete", "HideSelectObjComplete", "oncompletetarget", this.gameObject, "oncompleteparams", SelectObj_Array[index]));
        }
        else
        {
            HideSelectObjComplete(SelectObj_Array[index]);
        }
    }
    void HideSelectObjComplete(GameObject obj)
    {
        obj.SetActive(false);
    }

    public void CorrectAnswer()
    {
        // Nothing is shown when no success dialogs are assigned; otherwise one is picked at
        // random.
        if (Dialog_Success_Array.Length > 0)
        {
            int index = Random.Range(0, Dialog_Success_Array.Length);
            Dialog_Success_Array[index].SetActive(true);
        }
    }
    public void WrongAnswer()
    {
        if (Dialog_Fail_Array.Length > 0)
        {
            int index = Random.Range(0, Dialog_Fail_Array.Length);
            Dialog_Fail_Array[index].SetActive(true);
        }
    }
}
