/*
 * Chooses and sequences the quizzes of a level from stored progress. Each Result_List slot holds
 * New, Wrong or Solved for the block at the same index in QuizBlock_Array, saved in PlayerPrefs as
 * integers each followed by '_'. Start loads the slots and sorts their indices into three bucket
 * lists. LineUpQuizzes then draws QuizBlockCount blocks by the OrderBy priority, gathers their
 * quiz objects and shuffles up to QuizCount of them into Quiz_Array. InitQuiz and NextQuiz step
 * through that array, while SuccessQuiz and FailQuiz record outcomes for SaveData to merge.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LV3_Nature1_QuizController : MonoBehaviour {
    
    public enum QuizResult { New, Wrong, Solved };
    public enum LineUpType { OrderBy_Wrong_N_New, OrderBy_New_N_Wrong, OrderBy_Wrong, OrderBy_New };
    public LineUpType OrderBy;

	public GameObject[] QuizBlock_Array;
    public int QuizIndex;
    public GameObject[] CS_NextQuiz;
    public GameObject CS_End;
    public float EndDelay;

    // 데이터 저장방식
    public string KeyString = "LV3_Quiz222_OX";
    public int DataNumber = 5;
    

    public List<QuizResult> Result_List = new List<QuizResult>();
    /// <summary>
    /// Holds the outcomes of this session only; New means untouched and is never written over a
    /// stored result.
    /// </summary>
    public List<QuizResult> FeedBack_List = new List<QuizResult>();

    // 문제 배치 알고리즘 변수
    public string Divider01 = "-----------------------------";
    public int QuizBlockCount = 2;
    public int QuizCount = 4;
    public List<int> NewQuiz_List = new List<int>();
    public List<int> WrongQuiz_List = new List<int>();
    public List<int> SolvedQuiz_List = new List<int>();
    public List<int> Quiz_List = new List<int>();

    // 최종 결과
    public string Divider02 = "-----------------------------";
    public List<GameObject> Quiz_Array = new List<GameObject>();
    public string StartQuizMessage = "StartQuiz";

	void Start () {
        for (int n = 0; n < DataNumber; n++) { Result_List.Add(QuizResult.New); }
        // The New values are copied, so feedback starts untouched while Result_List is later
        // overwritten by LoadData.
        FeedBack_List.AddRange(Result_List);

        // On a missing key, SaveData writes the all-New list, e.g. "0_0_0_0_0_" for five slots, so
        // LoadData finds an entry for each slot.
        if (PlayerPrefs.GetString(KeyString) == null || PlayerPrefs.GetString(KeyString).Length <= 0) { this.SaveData(); }
        LoadData();

        LineUpQuizzes();
	}

    public void RemovePlayerPrefs() { PlayerPrefs.DeleteKey(KeyString); }
    public void RemoveAllPlayerPrefs() { PlayerPrefs.DeleteAll(); }
    
    // 	데이터 저장시스템
    public void LoadData() {
        char[] chars = new char[]{'_','-'};
        string temp_Str = PlayerPrefs.GetString(KeyString);
        string[] temp = temp_Str.Split(chars);
		
		for (int p = 0; p < Result_List.Count; p++) {
            int temp_Int = int.Parse(temp[p]);
            Result_List[p] = (QuizResult)temp_Int;
		}

        NewQuiz_List.Clear();
        WrongQuiz_List.Clear();
        SolvedQuiz_List.Clear();
        
        for (int m = 0; m < Result_List.Count; m++) {
            switch (Result_List[m]) {
			    case QuizResult.New:
				    NewQuiz_List.Add(m);
				    break;
			    case QuizResult.Wrong:
				    WrongQuiz_List.Add(m);
				    break;
			    case QuizResult.Solved:
				    SolvedQuiz_List.Add(m);
				    break;
		    }
		}
    }
	
    public void SaveData() {
	    string temp = string.Empty;
	    for(int m = 0;m<FeedBack_List.Count;m++) {
            // A stored Wrong followed by a Solved session becomes Solved; a quiz not attempted
            // keeps its stored value.
            if (!FeedBack_List[m].Equals(QuizResult.New)) {
			    Result_List[m] = FeedBack_List[m];
		    }
		    temp = temp + ((int)Result_List[m]).ToString() + '_';
	    }
	    PlayerPrefs.SetString(KeyString,temp);
    }
    
    public void LineUpQuizzes() {
        List<int> TempOrderBy_List = new List<int>();
        List<int> TempSecond_List = new List<int>();
        List<int> TempThrid_List = new List<int>();
        bool isRotation = true;

        switch (OrderBy) {
            case LineUpType.OrderBy_Wrong_N_New:
                isRotation = true;
                // These assign references, so AddQuizList removes drawn indices from the public
                // bucket lists themselves.
                TempOrderBy_List = WrongQuiz_List;
                TempSecond_List = NewQuiz_List;
                TempThrid_List = SolvedQuiz_List;
                break;
            case LineUpType.OrderBy_New_N_Wrong:
                isRotation = true;
                TempOrderBy_List = NewQuiz_List;
                TempSecond_List = WrongQuiz_List;
                TempThrid_List = SolvedQuiz_List;
                break;
            case LineUpType.OrderBy_New:
                isRotation = false;
                TempOrderBy_List = NewQuiz_List;
                TempSecond_List = WrongQuiz_List;
                TempThrid_List = SolvedQuiz_List;
                break;
            case LineUpType.OrderBy_Wrong:
                isRotation = false;
                TempOrderBy_List = WrongQuiz_List;
                TempSecond_List = NewQuiz_List;
                TempThrid_List = SolvedQuiz_List;
                break;
        }


        // 퀴즈 나열순서
        for (int n = 0; n < QuizBlockCount; n++) {
            int TempFirst = TempOrderBy_List.Count;
            int TempSecond = TempSecond_List.Count;
            int TempThrid = TempThrid_List.Count;

            if (isRotation) {
                if (TempFirst + TempSecond > 0){
                    int TempRotationInt = Quiz_List.Count % 2;
                    // && binds before ||. With rotation, even positions in Quiz_List take from the
                    // first list and odd positions from the second, falling back when one list is
                    // empty. For example, Wrong [1] and New [0,2,3] under OrderBy_Wrong_N_New give
                    // block 1 first, then a random New block.
                    if (TempRotationInt == 0 && TempFirst > 0 || TempSecond <= 0) {
                       AddQuizList(TempOrderBy_List);
                    } else {
                        AddQuizList(TempSecond_List);
                    }
                } else {
                    // Solved blocks are used only once both other lists are empty.
                    AddQuizList(TempThrid_List);
                }
            } else {
                if (TempFirst > 0) {
                    AddQuizList(TempOrderBy_List);
                } else if (TempSecond > 0) {
                    AddQuizList(TempSecond_List);
                } else {
                    AddQuizList(TempThrid_List);
                }
            }
        }
        
        // 퀴즈 번호 배치
        List<GameObject> TempQuiz_List = new List<GameObject>();
        // Each drawn index is matched to the block at that position, and that block's GetQuizObj
        // supplies its objects.
        for (int j = 0; j < Quiz_List.Count; j++) {
            for (int k = 0; k < QuizBlock_Array.Length; k++) {
                if (Quiz_List[j] == k) {
                    TempQuiz_List.AddRange(QuizBlock_Array[k].GetComponent<LV3_Nature1_QuizBlock>().GetQuizObj());
                    break;
                }
            }
        }

        // 퀴즈 문제 섞기
        for (int m = 0; m < QuizCount; m++) {
            // Objects are drawn without repeats; if the blocks supplied fewer than QuizCount
            // objects, Quiz_Array ends up shorter.
            if (TempQuiz_List.Count <= 0) { break; }
            int TempAllNumebr = 0;

            TempAllNumebr = Random.Range(0, TempQuiz_List.Count);
            Quiz_Array.Add(TempQuiz_List[TempAllNumebr]);
            TempQuiz_List.Remove(TempQuiz_List[TempAllNumebr]);
        }
    }

    void AddQuizList(List<int> QList) {
        int TempNumber = Random.Range(0, QList.Count);
        Quiz_List.Add(QList[TempNumber]);
        // Removing the drawn index keeps one block from being chosen twice in a line-up.
        QList.Remove(QList[TempNumber]);
    }

    public void InitQuiz() {
        // QuizIndex counts the quizzes already started, so the previous quiz is hidden before the
        // next is activated and sent StartQuizMessage.
        if (QuizIndex > 0) {
            Quiz_Array[QuizIndex - 1].SetActive(false);
        }

        GameObject TempQuiz = Quiz_Array[QuizIndex];
        TempQuiz.SetActive(true);
        TempQuiz.SendMessage(StartQuizMessage, SendMessageOptions.DontRequireReceiver);

        QuizIndex++;
    }

    public void NextQuiz() {
        if (QuizIndex >= Quiz_Array.Count) {
            // Once every quiz has been started, the end sequence runs after EndDelay; otherwise a
            // random transition object is activated.
            StartCoroutine("EndScene");
        } else {
            if(CS_NextQuiz.Length>0) {
                int TempNumber = Random.Range(0,CS_NextQuiz.Length);
                CS_NextQuiz[TempNumber].SetActive(true);
            }
        }
    }

    // 마지막씬 호출 함수
    IEnumerator EndScene() {
        yield return new WaitForSeconds(EndDelay);

        if (QuizIndex > 0) {
            Quiz_Array[QuizIndex - 1].SetActive(false);
        }
        CS_End.SetActive(true);
    }

    // 퀴즈 피드백
    public void SuccessQuiz(string QuizIndex) {
        int TempIndex = int.Parse(QuizIndex);

        // An earlier failure in the session wins: fail then succeed stays Wrong, while FailQuiz
        // always overwrites.
        if (FeedBack_List[TempIndex].Equals(QuizResult.New)) {
            FeedBack_List[TempIndex] = QuizResult.Solved;
        }
    }
    public void FailQuiz(string FailIndex) {
        int TempIndex = int.Parse(FailIndex);
        FeedBack_List[TempIndex] = QuizResult.Wrong;
    }
}
