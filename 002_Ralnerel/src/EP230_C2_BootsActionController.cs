/*
 * Plays one-shot and looping actions on the boots Animator through the parameters Action,
 * ActionType, LoopAction and LoopActionType. PlayAction takes a blend value from fActions by index
 * and sets Action, and it ignores calls while Action is set. CheckAction clears Action after the
 * action clip has played plus fActionAfterDelay. If LoopAction is still on, it then re-applies the
 * loop chosen by the last PlayLoopAction. IsPlayingAction lets callers poll the Action flag.
 */
using UnityEngine;
using System.Collections;

public class EP230_C2_BootsActionController : MonoBehaviour {

    public int nCurrentLoopActionNumber;

    public float[] fLoopActions;
    public int nCurrentActionNumber;

    public float[] fActions;

    public float fActionAfterDelay;

	// Use this for initialization
	void Start () {

	}
	
	public void PlayAction(int fActionNum)
    {
        // Busy guard: a new action starts only after CheckAction clears Action. fActionNum must be
        // a valid index into fActions.
        if (!GetComponent<Animator>().GetBool("Action"))
        {
            nCurrentActionNumber = fActionNum;
            GetComponent<Animator>().SetFloat("ActionType", fActions[fActionNum]);
            GetComponent<Animator>().SetBool("Action", true);

            StartCoroutine("CheckAction");
        }
    }

    IEnumerator CheckAction()
    {
        // Waits for the length of the clip currently in layer 0 plus fActionAfterDelay. It is read
        // once the transition started by Action has finished, so it is the action clip.
        yield return null;
        while (GetComponent<Animator>().IsInTransition(0))
        {
            yield return null;
        }
        var clipStates = GetComponent<Animator>().GetCurrentAnimationClipState(0);
        yield return new WaitForSeconds((clipStates.Length > 0 ? clipStates[0].clip.length : 0f) + fActionAfterDelay);
        GetComponent<Animator>().SetBool("Action", false);
        if(GetComponent<Animator>().GetBool("LoopAction"))
        {
            // Re-applies the remembered loop so the boots return to their loop dance after the
            // one-shot.
            PlayLoopAction(nCurrentLoopActionNumber);
        }
    }

    public bool IsPlayingAction()
    {
        return GetComponent<Animator>().GetBool("Action");

    }


    /// <summary>
    /// nCurrentLoopActionNumber is stored so CheckAction can restore this loop; fActionNum must
    /// index fLoopActions.
    /// </summary>
    public void PlayLoopAction(int fActionNum = 0)
    {
        nCurrentLoopActionNumber = fActionNum;
        GetComponent<Animator>().SetFloat("LoopActionType", fLoopActions[fActionNum]);
        GetComponent<Animator>().SetBool("LoopAction", true);
    }

    public void StopLoopAction()
    {
        GetComponent<Animator>().SetBool("LoopAction", false);
    }


}
