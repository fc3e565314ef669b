/*
 * Supplies the quiz objects of one block. Up to ReturnQuizNumber minus the fixed count are taken
 * from QuizObj, either at random without repeats or in array order, and every FixedQuizObj is
 * appended after them. Start deactivates all of them and caps ReturnQuizNumber at their total.
 */
using UnityEngine;
using System.Collections.Generic;

public class LV3_Nature1_QuizBlock : MonoBehaviour {

    private List<GameObject> AllQuizObj = new List<GameObject>();
    public GameObject[] QuizObj;
    public GameObject[] FixedQuizObj;
    public bool isRandomReturn = false;
    public int ReturnQuizNumber = 2;
    public List<GameObject> ReturnQuizList = new List<GameObject>();

    void Start() {
        if (ReturnQuizNumber > QuizObj.Length + FixedQuizObj.Length)
        {
            ReturnQuizNumber = QuizObj.Length + FixedQuizObj.Length;
        }

        if (QuizObj.Length > 0) {
            foreach (GameObject temp in QuizObj) {
                temp.SetActive(false);
            }
        }
        if (FixedQuizObj.Length > 0)
        {
            foreach (GameObject temp in FixedQuizObj)
            {
                temp.SetActive(false);
            }
        }
    }

    public GameObject[] GetQuizObj()
    {
        ReturnQuizList.Clear();

        List<GameObject> TempQuizObjList = new List<GameObject>();
        TempQuizObjList.AddRange(QuizObj);

        // With 3 QuizObj, 1 fixed object and ReturnQuizNumber 2, one object is drawn from QuizObj
        // and the fixed one is appended, so 2 are returned.
        for (int n = 0; n < ReturnQuizNumber - FixedQuizObj.Length; n++)
        {
            if ((!isRandomReturn && n > TempQuizObjList.Count) || TempQuizObjList.Count <= 0) { break; }
            if (isRandomReturn)
            {
                int TempNumber = Random.Range(0, TempQuizObjList.Count);
                ReturnQuizList.Add(TempQuizObjList[TempNumber]);
                // Removing the drawn object keeps random picks distinct; the loop stops once the
                // list is empty.
                TempQuizObjList.Remove(TempQuizObjList[TempNumber]);
            }
            else
            {
                ReturnQuizList.Add(TempQuizObjList[n]);
            }
        }

        if (FixedQuizObj.Length > 0)
        {
            ReturnQuizList.AddRange(FixedQuizObj);
        }

        return ReturnQuizList.ToArray();
    }
}
