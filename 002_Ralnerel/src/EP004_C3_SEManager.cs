/*
 * Plays cue objects by activating them. Play_CS_Success parses the string index the treats send
 * ("0" candy, "1" chocolate, "2" cookie) and activates that entry.
 */
using UnityEngine;

public class EP004_C3_SEManager : MonoBehaviour {

    public GameObject[] CS_Success;

    public GameObject CS_Hint;
    public GameObject CS_GameClear;

	// Use this for initialization
	void Start () {
	
	}

    public void Play_CS_Success(string strIndex)
    {
        // int.Parse throws on text that is not a number.
        int sel = int.Parse(strIndex);

        CS_Success[sel].SetActive(true);
    }

    public void Play_CS_Hint()
    {
        CS_Hint.SetActive(true);
    }

    public void Play_CS_GameClear()
    {
        CS_GameClear.SetActive(true);
    }
}
