/*
 * Plays dialog lines by activating GameObjects: Success, Fail and Hints pick a random entry,
 * Guides and Count take a given index, and Clear is a single object. Callers use SendMessage, so
 * index arguments arrive as strings, as in the "1" the tree controller sends.
 */
using UnityEngine;

public class EP233_C1_DialogManager : MonoBehaviour
{
    public GameObject[]		CS_Guides;
    public GameObject[]		CS_Hints;
    public GameObject		CS_Clear;
    public GameObject[]		CS_Success;
    public GameObject[]		CS_Fail;
    public GameObject[]		CS_Count;

    void Start()
    {
    }

    public void Play_CS_Success()
    {
        if (CS_Success.Length > 0)
        {
            // The integer Random.Range excludes the upper bound, giving 0 to Length-1.
            int RandomNum = Random.Range(0, CS_Success.Length);
            CS_Success[RandomNum].SetActive(true);
        }
    }

    public void Play_CS_Fail()
    {
        if (CS_Fail.Length > 0)
        {
            int RandomNum = Random.Range(0, CS_Fail.Length);
            CS_Fail[RandomNum].SetActive(true);
        }
    }

    public void Play_CS_Hints()
    {
        if (CS_Hints.Length > 0)
        {
            int RandomNum = Random.Range(0, CS_Hints.Length);
            CS_Hints[RandomNum].SetActive(true);
        }
    }

    public void Play_CS_Clear()
    {
        if (CS_Clear != null)
        {
            CS_Clear.SetActive(true);
        }
    }

    public void Play_CS_Guides(string strIndex)
    {
        // Example: "1" with three guide objects activates CS_Guides[1]; "3" fails the length check
        // and nothing plays.
        if (CS_Guides.Length > 0 && int.Parse(strIndex) < CS_Guides.Length)
        {
            CS_Guides[int.Parse(strIndex)].SetActive(true);
        }
    }

    public void Play_CS_Count(string strIndex)
    {
        if (CS_Count.Length > 0 && int.Parse(strIndex) < CS_Count.Length)
        {
            CS_Count[int.Parse(strIndex)].SetActive(true);
        }
    }
}
