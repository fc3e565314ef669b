/*
 * Drives the dragon's Animator. PlayAction rejects indices past fActions, sets ActionType and
 * jumps straight to the Action state, then blocks further calls for fActionAfterDelay seconds
 * through the private isAction flag. Loop actions are switched on and off with the LoopAction bool
 * and a blend value taken from fLoopActions.
 */
using UnityEngine;
using System.Collections;

public class EP230_C2_Dance : MonoBehaviour {

    bool isLoopAction;
    public int nCurrentLoopActionNumber;

    public float[] fLoopActions;

    bool isAction;
    public int nCurrentActionNumber;

    public float[] fActions;

    public float fActionAfterDelay;
	// Use this for initialization
	void Start () {
	}

    public void PlayAction(int fActionNum)
    {
        if (fActionNum >= fActions.Length)
        {
            Debug.Log("Out of fActions.Length");
            return;
        }

        if (!isAction)
        {
            isAction = true;
            nCurrentActionNumber = fActionNum;
            GetComponent<Animator>().SetFloat("ActionType", fActions[fActionNum]);
            // Play switches to the Action state at once instead of waiting for a parameter-driven
            // transition.
            GetComponent<Animator>().Play("Action");
            StartCoroutine("CheckAction");
        }
    }

    IEnumerator CheckAction()
    {
        // The block lasts only fActionAfterDelay seconds, not the clip length.
        yield return new WaitForSeconds(fActionAfterDelay);
        isAction = false;
    }

    public bool IsPlayingAction()
    {
        // Reads the Animator's Action bool; the private isAction flag is not consulted.
        return GetComponent<Animator>().GetBool("Action");
    }


    public void PlayLoopAction(int fActionNum = 0)
    {
        if (fActionNum >= fLoopActions.Length)
        {
            Debug.Log("Out of fLoopActions.Length");
            return;
        }
        isLoopAction = true;
        nCurrentLoopActionNumber = fActionNum;
        GetComponent<Animator>().SetFloat("LoopActionType", fLoopActions[fActionNum]);
        GetComponent<Animator>().SetBool("LoopAction", true);
    }

    public void StopLoopAction()
    {
        isLoopAction = false;
        GetComponent<Animator>().SetBool("LoopAction", false);
    }
}
