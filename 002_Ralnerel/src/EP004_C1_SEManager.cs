/*
 * Plays cue objects by activating them. Play_CS_Success picks one random success cue and blocks
 * further success cues until that object becomes inactive, which a coroutine checks every frame.
 */
using UnityEngine;
using System.Collections;

public class EP004_C1_SEManager : MonoBehaviour {

    public GameObject[] CS_Success;
    bool isCSStart = false;

    public GameObject CS_Hint;
    public GameObject CS_AutoPlay;
    public GameObject CS_GameClear;

    public GameObject CS_PinataOpen;

	// Use this for initialization
	void Start () {
	
	}

    public void Play_CS_Success()
    {
        if (!isCSStart)
        {
            isCSStart = true;
            // The int overload of Random.Range excludes the upper bound, so idx runs from 0 to
            // Length-1.
            int idx = Random.Range(0, CS_Success.Length);
            CS_Success[idx].SetActive(true);
            StartCoroutine("Play_CS_Success_Coroutine", CS_Success[idx]);
        }
    }

    IEnumerator Play_CS_Success_Coroutine(GameObject obj)
    {
        while (true)
        {
            // isCSStart clears only once the chosen cue object is deactivated, by whatever turns
            // it off.
            if (!obj.activeSelf)
            {
                isCSStart = false;
                break;
            }

            yield return null;
        }
    }

    public void Play_CS_Hint()
    {
        CS_Hint.SetActive(true);
    }

    public void Play_CS_AutoPlay()
    {
        CS_AutoPlay.SetActive(true);
    }

    public void Play_CS_GameClear()
    {
        CS_GameClear.SetActive(true);
    }

    public void Play_CS_PinataOpen()
    {
        CS_PinataOpen.SetActive(true);
    }
}
