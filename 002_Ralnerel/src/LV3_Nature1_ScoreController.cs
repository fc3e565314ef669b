/*
 * Keeps one quiz result per star slot and shows the stars on a panel that slides between two
 * marker positions. Start fills Result_List with DataNumber New entries, stores them under
 * KeyString if nothing is saved yet, then loads the saved results. SuccessStar and FailStar record
 * a result for the slot at StarIndex, animate that slot's star with iTween and advance StarIndex,
 * so slots fill in call order. StarTail flies a tail object toward the current slot. The success,
 * fail and tail animations chain their later steps through oncomplete callbacks on this object,
 * and each ends by activating an optional CS_ object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LV3_Nature1_ScoreController : MonoBehaviour
{
	public GameObject StarPanelObj;
    public GameObject ShowPos;
    public GameObject HidePos;
    /// <summary>
    /// Only SuccessStar and FailStar increase this. Once it reaches the star array length, they and
    /// StarTail stop acting.
    /// </summary>
    public int StarIndex = 0;

    public GameObject[] BaseStar_Array;
    public GameObject[] SuccessStar_Array;
    /// <summary>
    /// The callbacks read this field rather than a parameter, so they act on whichever star was set
    /// last.
    /// </summary>
    private GameObject CurrentStarObj;
    public GameObject[] FailStar_Array;

    public GameObject StarTailObj;
    public GameObject[] BeginTailPositions;
    public GameObject[] MidTailPositions;

    public GameObject CS_SuccessStar;
    public GameObject CS_StarTailComplete;
    public GameObject CS_FailStar;

    public GameObject Eff_Star; //꼬리 이펙트

    public enum QuizResult {
        New,
        Wrong,
        Solved
    }

    public string KeyString = "LV3_Quiz222_StarResult";
    public int DataNumber = 5;
    /// <summary>
    /// Index i holds the result for slot i. SaveData stores the enum's int values: New 0, Wrong 1,
    /// Solved 2.
    /// </summary>
    public List<QuizResult> Result_List = new List<QuizResult>();
    public string Divider01 = "-----------------------------";

    public float PanelMoveTime = 0.5f;
    public string PanelEaseType = "easeOutQuad";
    public Vector3 RotateCount = Vector3.one;
    public Vector3 MoveDistance = Vector3.up;
    public float MoveTime = 0.5f;
    public Color ChangeColor = Color.gray;
    public float ColorTime = 0.5f;
    public float TailTime = 1;
    public string Divider02 = "-----------------------------";
    private Vector3 BaseScale = Vector3.one;
    public float StrongTimeGap;

    public float StrongScaleRate = 0.1f;
    public float StrongTime = 1.0f;
    public AudioClip StrongSound;
    public string Divider03 = "-----------------------------";
    public int SuccessNumber = 3;
	public GameObject CS_Success, CS_Fail;

	// Use this for initialization

    void Awake()
    {
        StarPanelObj.transform.position = HidePos.transform.position;
    }

	void Start ()
    {
        for (int i = 0; i < DataNumber; i++)
            Result_List.Add(QuizResult.New);

        // PlayerPrefs.GetString returns an empty string for a missing key. On a first run,
        // DataNumber New results are therefore written before LoadData reads them.
        if (PlayerPrefs.GetString(KeyString) == null || PlayerPrefs.GetString(KeyString).Length <= 0)
        {
            Debug.Log("GetString");
            SaveData();
        }

        LoadData();
	}

    public void RemovePlayerPrefs()
    {
        PlayerPrefs.DeleteKey(KeyString);
    }

    public void LoadData()
    {
        char[] Chars_ = new char[2]{ '_' , '-' };
        // Entries are split on both '_' and '-'. SaveData's trailing '_' produces one extra empty
        // entry, which the loop never reaches because it stops at Result_List.Count.
        string[] ArrayResult = PlayerPrefs.GetString(KeyString).Split(Chars_);

        for (int i = 0; i < Result_List.Count; i++)
        {
            // The saved string must hold at least DataNumber entries, and int.Parse throws on an
            // entry that is not an integer.
            int Cal = int.Parse(ArrayResult[i]);
            Result_List[i] = (QuizResult)Cal;
        }
    }

    public void SaveData()
    {
        //저장값 
        string SaveData = string.Empty;
        for (int i = 0; i < Result_List.Count; i++)
        {
            int Cal = (int)Result_List[i];
            // Solved, Wrong, New, New, New is saved as "2_1_0_0_0_".
            SaveData += Cal.ToString() + '_';
        }
        PlayerPrefs.SetString(KeyString, SaveData);
    }

    public void LastStarResult()
    {
        // Rebuilds the final display from Result_List alone, without animation. A slot still
        // marked New ends with all three of its stars hidden.
        for (int i = 0; i < Result_List.Count; i++)
        {
            FailStar_Array[i].SetActive(false);
            SuccessStar_Array[i].SetActive(false);

            switch (Result_List[i])
            {
                case QuizResult.Wrong:
                    // A Wrong star gets ChangeColor at once, which is the colour FailStar fades it
                    // to.
                    FailStar_Array[i].renderer.material.color = ChangeColor;
                    FailStar_Array[i].SetActive(true);
                    break;
                case QuizResult.Solved:
                    SuccessStar_Array[i].SetActive(true);
                    break;
            }
            BaseStar_Array[i].SetActive(false);
        }
    }

    public void ShowStarPanel()
    {
        iTween.MoveTo(StarPanelObj, iTween.Hash("position", ShowPos.transform.position, "time", PanelMoveTime, "easetype", PanelEaseType));
    }

    public void HideStarPanel()
    {
        iTween.MoveTo(StarPanelObj, iTween.Hash("position", HidePos.transform.position, "time", PanelMoveTime, "easetype", PanelEaseType));
    }

    public void SuccessStar()
    {
        // The result is recorded before the animation starts, so a SaveData call right afterwards
        // already includes it.
        if (StarIndex < SuccessStar_Array.Length)
        {
            Result_List[StarIndex] = QuizResult.Solved;
            CurrentStarObj = SuccessStar_Array[StarIndex];
            CurrentStarObj.SetActive(true);
            // The spin takes MoveTime, while the rise takes half of it and SuccessStarMidPoint
            // brings the star down over the other half. With MoveTime 0.5, the star rises for 0.25
            // s and falls for 0.25 s.
            iTween.RotateBy(CurrentStarObj, iTween.Hash("amount", RotateCount, "time", MoveTime, "easetype", iTween.EaseType.linear));
            iTween.MoveAdd(CurrentStarObj, iTween.Hash("amount", MoveDistance, "time", MoveTime * 0.5f, "easetype", iTween.EaseType.easeOutQuad, "oncomplete", "SuccessStarMidPoint", "oncompletetarget", this.gameObject));

            StarIndex++;
        }
    }
    private void SuccessStarMidPoint()
    {
        iTween.MoveAdd(CurrentStarObj, iTween.Hash("amount", -MoveDistance, "time", MoveTime * 0.5f, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "SuccessStarComplete", "oncompletetarget", this.gameObject));
    }
    private void SuccessStarComplete()
    {
        if (CS_SuccessStar != null)
            CS_SuccessStar.SetActive(true);
    }


    public void FailStar()
    {
        if (StarIndex < FailStar_Array.Length)
        {
            Result_List[StarIndex] = QuizResult.Wrong;
            CurrentStarObj = FailStar_Array[StarIndex];
            // Alpha is zeroed before activation, so the star fades in from invisible as ColorTo
            // moves it to ChangeColor over ColorTime.
            Color BaseColor = CurrentStarObj.renderer.material.color;
            CurrentStarObj.renderer.material.color = new Color(BaseColor.r, BaseColor.g, BaseColor.b, 0);
            CurrentStarObj.SetActive(true);
            iTween.ColorTo(CurrentStarObj, iTween.Hash("color", ChangeColor, "time", ColorTime, "easetype", iTween.EaseType.linear, "oncomplete", "FailStarComplete", "oncompletetarget", this.gameObject));

            StarIndex++;
        }
    }
    private void FailStarComplete()
    {
        if (CS_FailStar != null)
            CS_FailStar.SetActive(true);
    }

    public void StarTail(string BeginNumber)
    {
        // Out-of-range start indices are clamped to the last begin position, so "7" with three
        // positions uses index 2.
        int Begin_Index = int.Parse(BeginNumber) < BeginTailPositions.Length ? int.Parse(BeginNumber) : BeginTailPositions.Length - 1;

        // Aims at the success star of the current slot without recording a result or advancing
        // StarIndex.
        if (StarIndex < SuccessStar_Array.Length)
        {
            if (Eff_Star != null)
            {
                GameObject starEff = Instantiate(Eff_Star,
                    BeginTailPositions[Begin_Index].transform.position,
                    Eff_Star.transform.rotation) as GameObject;
                starEff.SetActive(true);
            }

            CurrentStarObj = SuccessStar_Array[StarIndex];
            StarTailObj.transform.position = BeginTailPositions[Begin_Index].transform.position;
            StarTailObj.SetActive(true);

            // The middle waypoint follows the slot number and is clamped to the last mid position
            // when there are fewer mid positions than stars.
            int Mid_Index = StarIndex < MidTailPositions.Length ? StarIndex : MidTailPositions.Length - 1;

            Vector3[] PathArray ={ 
                                  BeginTailPositions[Begin_Index].transform.position, 
                                  MidTailPositions[Mid_Index].transform.position, 
                                  CurrentStarObj.transform.position };

            iTween.MoveTo(StarTailObj, iTween.Hash("path", PathArray, "time", TailTime, "easetype", iTween.EaseType.easeInQuad, "oncomplete", "StarTailComplete", "oncompletetarget", this.gameObject));
        }
    }

    private void StarTailComplete()
    {
        // DontRequireReceiver means no error is raised when the tail has no DeactivateParticle
        // handler.
        StarTailObj.SendMessage("DeactivateParticle", SendMessageOptions.DontRequireReceiver);
        if (CS_StarTailComplete != null)
            CS_StarTailComplete.SetActive(true);
    }

    public void StrongSuccessStars(string TimeGap)
    {
        StrongTimeGap = float.Parse(TimeGap);
        StartCoroutine("StrongCoroutine", SuccessStar_Array);
    }

    public void StrongFailStars(string TimeGap)
    {
        StrongTimeGap = float.Parse(TimeGap);
        StartCoroutine("StrongCoroutine", FailStar_Array);
    }

    IEnumerator StrongCoroutine(GameObject[] ObjArray)
    {
        foreach (GameObject child in ObjArray)
        {
            // Only active stars pulse, and the wait comes after each pulse, so inactive stars add
            // no delay. Three lit stars with a 0.2 gap start at 0, 0.2 and 0.4 seconds.
            if (child.activeSelf)
            {
                StrongStarAction(child);
                yield return new WaitForSeconds(StrongTimeGap);
            }
        }
    }

    private void StrongStarAction(GameObject obj)
    {
        // Each pulse overwrites BaseScale, so the shrink and restore steps use the scale of
        // whichever star pulsed last.
        BaseScale = obj.transform.localScale;
        if (StrongSound != null && audio != null)
            audio.PlayOneShot(StrongSound);

        // One pulse lasts StrongTime: with rate 0.1 the star grows to 110% over 40% of the time,
        // shrinks to 90% over 30%, then returns to BaseScale over the last 30%. The star is passed
        // to each step as oncompleteparams.
        iTween.ScaleTo(obj, iTween.Hash("scale", BaseScale + BaseScale * StrongScaleRate, "time", StrongTime * 0.4f, "easetype", "linear", "oncomplete", "WeakStarAction", "oncompletetarget", this.gameObject, "oncompleteparams", obj));
    }
    private void WeakStarAction(GameObject obj)
    {
        iTween.ScaleTo(obj, iTween.Hash("scale", BaseScale - BaseScale * StrongScaleRate, "time", StrongTime * 0.3f, "easetype", "linear", "oncomplete", "BaseStarAction", "oncompletetarget", this.gameObject, "oncompleteparams", obj));
    }
    private void BaseStarAction(GameObject obj)
    {
        iTween.ScaleTo(obj, iTween.Hash("scale", BaseScale, "time", StrongTime * 0.3f, "easetype", "linear"));
    }
    public void ChoiceSuccessNFail()
    {
        int SuccessStarNumber = 0;
        for (int i = 0; i < Result_List.Count; i++)
        {
            if (Result_List[i] == QuizResult.Solved)
                SuccessStarNumber++;
        }

        // Only Solved slots count, so with SuccessNumber 3, three solved out of five activates
        // CS_Success, and any fewer activates CS_Fail.
        if (SuccessStarNumber >= SuccessNumber)
            CS_Success.SetActive(true);
        else
            CS_Fail.SetActive(true);
    }
}
