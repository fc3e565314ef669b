/*
 * Runs a find-the-notes mini game. Start activates each note in BeforeNotes and starts its
 * show/hide cycle. Update then raycasts each mouse press from UICamera and hands any hit on an
 * object whose name contains "note" to CheckTouch, with input switched off meanwhile. CheckTouch
 * counts a find only for a listed note that currently accepts touches. Once every note is found it
 * shows CS_Clear after two seconds and leaves input off; otherwise it turns input back on. Ten
 * seconds without a raycast hit reveals a random hint.
 */
using UnityEngine;
using System.Collections;

public class EP230_C1_MiniGameManager : MonoBehaviour {

    public GameObject[] BeforeNotes;
    public SecondStepArray[] NotePath;
    /// <summary>
    /// Number of notes found so far; the game is cleared when this reaches BeforeNotes.Length.
    /// </summary>
    int nFindCount;

    public GameObject[] CS_Hints;
    public GameObject CS_Clear;

    public Camera UICamera;
    GameObject HitObj;
    bool isTouchEnable;

    float fWait_Time;

	// Use this for initialization
	void Start () {
        isTouchEnable = true;

        foreach(GameObject note in BeforeNotes)
        {
            note.SetActive(true);
            note.GetComponent<EP230_C1_MiniGame_Note>().ShowNote();
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (isTouchEnable)
        {

            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = UICamera.ScreenPointToRay(Input.mousePosition);
                HitObj = null;
                RaycastHit hitInfo;
                if (Physics.Raycast(ray, out hitInfo))
                {
                    // Any raycast hit restarts the idle hint timer, even a hit on something that
                    // is not a note.
                    fWait_Time = 0f;
                    if (hitInfo.collider.gameObject.name.Contains("note"))
                    {
                        isTouchEnable = false;
                        HitObj = hitInfo.collider.gameObject;
                        StartCoroutine("CheckTouch");
                        return;
                    }
                }
            }

            fWait_Time += Time.deltaTime;
            if(fWait_Time >= 10)
            {
                fWait_Time = 0f;
                // Integer Random.Range excludes its upper bound, so every hint index can be
                // chosen; CS_Hints needs at least one entry.
                int CS_Num = Random.Range(0, CS_Hints.Length);
                CS_Hints[CS_Num].SetActive(true);
            }

        }
	}


    IEnumerator CheckTouch()
    {

        foreach (GameObject child in BeforeNotes)
        {
            // A note hit outside its touch window, or one not in BeforeNotes, is not counted and
            // input is simply re-enabled below.
            if (HitObj == child && HitObj.GetComponent<EP230_C1_MiniGame_Note>().isTouchEnable)
            {
                HitObj.GetComponent<EP230_C1_MiniGame_Note>().FindNote();
                nFindCount++;
                break;

            }
        }

        HitObj = null;

        Debug.Log("nFindCount : " + nFindCount);
        if (nFindCount >= BeforeNotes.Length)
        {
            Debug.Log("clear");
            yield return new WaitForSeconds(2f);
            CS_Clear.SetActive(true);
        }
        else
        {
            isTouchEnable = true;
        }


    }
}
