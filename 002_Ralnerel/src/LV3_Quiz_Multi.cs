/*
 * Runs a multiple-choice quiz round. Start draws TotalExampleOgjNumber - 1 random wrong examples,
 * adds the correct one and shuffles them into Example_List, and that order fixes each example's
 * slot in ShowPosition_Array and HidePosition_Array. Show and comment sequences advance one
 * example per call through the shared ExampleIndex. Answer handlers play a random dialog and move
 * or shade the examples, while Update runs a two-stage idle timer between StartCheckPlayTime and
 * StopCheckPlayTime.
 */
using UnityEngine;
using System.Collections.Generic;

public class LV3_Quiz_Multi : MonoBehaviour
{
    public string Divider01 = "-----------------------------";

    public int TotalExampleOgjNumber = 3;

    public GameObject CS_Start;
    public GameObject CS_ShowExampleComplete;

    public GameObject[] Dialog_Success_Array;
    public GameObject[] Dialog_Fail_Array;

    public GameObject CorrectExample_Obj;
    public GameObject[] WrongExample_Array;
    public List<GameObject> Example_List = new List<GameObject>();

    public string Divider02 = "-----------------------------";

    public GameObject[] ShowPosition_Array;
    public GameObject[] HidePosition_Array;

    public GameObject StrongPosition;

    public float MoveTime = 0.5f;
    public string MoveEaseType = "easeInQuad";

    public string MessageShow = "ShowObj";
    public string MessageHide = "HideObj";

    int ExampleIndex = 0;

    public string Divider03 = "-----------------------------";

    public GameObject CS_Wait;
    public GameObject[] Dialog_Wait_Array;
    public float WaitTime = 5f;

    bool isCheckPlayTime = false;
    bool isWait = false;

    public GameObject[] Dialog_TimeOver_Array;
    public float TimeOverTime = 5f;

    bool isTimeOver = false;

    float CheckPlayTime = 0f;

    void Start()
    {
        List<GameObject> Obj_List = new List<GameObject>();
        Obj_List.AddRange(WrongExample_Array);

        //Problems in mismatched array length
        int RemoveNum = WrongExample_Array.Length - (TotalExampleOgjNumber - 1);
        // For example, 5 wrong examples with a total of 3 give RemoveNum 5 - 2 = 3, leaving 2
        // wrong plus the correct one. With too few wrong examples this clamps to 0 and the round
        // is smaller.
        RemoveNum = RemoveNum > 0 ? RemoveNum : 0;

        //remove of rest objects
        for (int i = 0; i < RemoveNum; i++)
        {
            int index = Random.Range(0, Obj_List.Count);
            Obj_List.Remove(Obj_List[index]);
        }
        //add of correct object
        Obj_List.Add(CorrectExample_Obj);

        //list creation using objects in random positions
        int TotalNum = Obj_List.Count;

        for (int i = 0; i < TotalNum; i++)
        {
            // Drawing a random index and removing it on each pass puts all the remaining objects
            // in random order.
            int index = Random.Range(0, Obj_List.Count);
            Example_List.Add(Obj_List[index]);
            Obj_List.Remove(Obj_List[index]);
        }
    }

    void Update()
    {
        if (isCheckPlayTime == true)
        {
            if (isWait == false)
            {
                // In stage one, after WaitTime seconds CS_Wait is activated and the counter
                // restarts for stage two. Neither isWait nor isTimeOver is cleared anywhere here,
                // so each stage fires at most once.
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

                    // With both times at 5, the time-over dialog appears 10 s after
                    // StartCheckPlayTime; Dialog_TimeOver_Array needs at least one entry.
                    int index = Random.Range(0, Dialog_TimeOver_Array.Length);
                    Dialog_TimeOver_Array[index].SetActive(true);
                }
            }
        }
    }
    public void QuizStart()
    {
        if (CS_Start != null)
        {
            CS_Start.SetActive(true);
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
    public void ShowExampleAll()
    {
        // ExampleIndex is shared with the comment sequence, so starting either sequence restarts
        // the count.
        ExampleIndex = 0;

        ShowExampleNext();
    }

    public void ShowExampleNext()
    {
        // A call past the last example activates CS_ShowExampleComplete instead, and each further
        // call repeats that.
        if (ExampleIndex >= Example_List.Count)
        {
            if (CS_ShowExampleComplete != null)
            {
                CS_ShowExampleComplete.SetActive(true);
            }

            return;
        }

        Example_List[ExampleIndex].SetActive(true);
        Example_List[ExampleIndex].transform.position = ShowPosition_Array[ExampleIndex].transform.position;
        // Scaling to zero before the show message makes a receiving example's show bounce grow
        // from nothing. Slots follow list order, so ShowPosition_Array must be at least as long as
        // Example_List.
        Example_List[ExampleIndex].SendMessage("SetObjScale", "0", SendMessageOptions.DontRequireReceiver);
        Example_List[ExampleIndex].SendMessage(MessageShow, SendMessageOptions.DontRequireReceiver);

        ExampleIndex++;
    }

    /////Example Action

    public void CommentExampleAll()
    {
        ExampleIndex = 0;

        CommentExampleNext();
    }
    public void CommentExampleNext()
    {
        if (ExampleIndex >= Example_List.Count)
        {
            // After the last example, a random wait dialog is shown if any are assigned.
            if (Dialog_Wait_Array.Length > 0)
            {
                int index = Random.Range(0, Dialog_Wait_Array.Length);
                Dialog_Wait_Array[index].SetActive(true);
            }
            return;
        }

        Example_List[ExampleIndex].SendMessage("SelectActionObj", SendMessageOptions.DontRequireReceiver);

        ExampleIndex++;
    }

    public void SelectExampleAll()
    {
        for (int i = 0; i < Example_List.Count; i++)
        {
            Example_List[i].SendMessage("ScaleUpObj", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void AnswerCorrect()
    {
        if (Dialog_Success_Array.Length > 0)
        {
            int index = Random.Range(0, Dialog_Success_Array.Length);
            Dialog_Success_Array[index].SetActive(true);
        }
    }

    public void AnswerWrong()
    {
        if (Dialog_Fail_Array.Length > 0)
        {
            int index = Random.Range(0, Dialog_Fail_Array.Length);
            Dialog_Fail_Array[index].SetActive(true);
        }
    }

    public void ExampleActionCorrect()
    {
        CorrectExample_Obj.SendMessage("StrongScaleObj", SendMessageOptions.DontRequireReceiver);

        // The correct example glides to StrongPosition over MoveTime while it grows.
        iTween.MoveTo(CorrectExample_Obj, iTween.Hash("position", StrongPosition.transform.position, "time", MoveTime, "easetype", MoveEaseType));
    }

    public void ExampleActionWrong()
    {
        for (int i = 0; i < Example_List.Count; i++)
        {
            if (Example_List[i].Equals(CorrectExample_Obj) == false)
            {
                Example_List[i].SendMessage("ShadowToObj", SendMessageOptions.DontRequireReceiver);
                // Only z moves, to the depth of slot i's hide marker, which pushes wrong examples
                // back while x and y stay.
                iTween.MoveTo(Example_List[i], iTween.Hash("z", HidePosition_Array[i].transform.position.z, "time", MoveTime, "easetype", MoveEaseType));
            }
        }
    }

    public void HideExampleAll()
    {
        for (int i = 0; i < Example_List.Count; i++)
        {
            // Examples that are already inactive are skipped; the others slide in y only and are
            // deactivated when the move completes.
            if (Example_List[i].activeSelf == true)
            {
                iTween.MoveTo(Example_List[i], iTween.Hash("y", HidePosition_Array[i].transform.position.y, "time", MoveTime, "easetype", MoveEaseType,
                    "oncomplete", "ExampleActionHideComplete", "oncompletetarget", this.gameObject, "oncompleteparams", Example_List[i]));
            }
        }
    }
    /// <summary>
    /// The example arrives through oncompleteparams, so each callback deactivates its own object.
    /// </summary>
    void ExampleActionHideComplete(GameObject obj)
    {
        obj.SetActive(false);
    }
}
