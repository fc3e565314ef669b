/*
 * Chooses which quiz scene object to activate next and remembers that choice per scene slot in
 * PlayerPrefs. Start fills DataNumber slots with New, writes them if the key is empty, and loads
 * the stored values. It then picks a random scene for slot 0, or alternates from the previous
 * slot's type, and saves. LoadNextQuizScene later activates the chosen object.
 */
using UnityEngine;
using System.Collections.Generic;

public class LV3_Nature1_NextQuizScene : MonoBehaviour
{
    public enum QuizType { OX, Multi, New };
    // 데이터의 인덱스
    public int CurrentSceneIndex;
    public GameObject[] CS_NextQuizScene_Array;
    private int NextGameIndex;

    // 데이터 저장 방법
    public string KeyString = "LV3_Nature1_Quiz";
    public int DataNumber = 4;

    public List<QuizType> Result_List = new List<QuizType>();

    private void Start()
    {
        for (int i = 0; i < DataNumber; i++) { Result_List.Add(QuizType.New); }

        // PlayerPrefs returns an empty string for a missing key, so the length test writes the
        // all-New default, e.g. "2_2_2_2_", before LoadData parses it.
        if (PlayerPrefs.GetString(KeyString) == null || PlayerPrefs.GetString(KeyString).Length <= 0) { this.SaveData(); }

        LoadData();
        NextGameIndex = 0;

        // 전체 퀴스트
        if (CurrentSceneIndex == 0)
        {
            NextGameIndex = Random.Range(0, CS_NextQuizScene_Array.Length);
            Result_List[CurrentSceneIndex] = (QuizType)NextGameIndex;
        }
        else if (CurrentSceneIndex > 0)
        {
            int BeforeQuiz = (int)Result_List[CurrentSceneIndex-1];
            // This alternates types: OX (0) gives 1, Multi (1) gives 0, New (2) gives 1.
            // NextGameIndex also indexes CS_NextQuizScene_Array, so element 0 pairs with OX and
            // element 1 with Multi.
            NextGameIndex = (BeforeQuiz + 1) % 2;
            Result_List[CurrentSceneIndex] = (QuizType)NextGameIndex;
        }
        this.SaveData();

    }


    // 데이터 저장시스템
    public void LoadData()
    {
        Debug.Log("LoadData");
        char[] chars = new char[] { '_', '-' };
        string savedText = PlayerPrefs.GetString(KeyString);
        string[] entries = savedText.Split(chars);

        for (int p = 0; p < Result_List.Count; p++)
        {
            int typeValue = int.Parse(entries[p]);
            Result_List[p] = (QuizType)typeValue;
        }
    }
    public void SaveData()
    {
        Debug.Log("SaveData");
        string savedText = string.Empty;
        for (int p = 0; p < Result_List.Count; p++)
        {
            savedText = savedText + ((int)Result_List[p]).ToString() + '_';
        }
        PlayerPrefs.SetString(KeyString, savedText);
    }


    // 다음 게임씬 로드
    public void LoadNextQuizScene()
    {
        Debug.Log("Next Quiz Scene Choice");
        CS_NextQuizScene_Array[NextGameIndex].SetActive(true);
    }
}
