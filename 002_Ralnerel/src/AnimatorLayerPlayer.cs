/*
 * Each call to SwitchingStart toggles every animator in targetAnimator between two bool states.
 * The parsed number goes to the type parameter of whichever state the animator enters.
 */
using UnityEngine;

public class AnimatorLayerPlayer : MonoBehaviour
{
    public Animator[] targetAnimator;
	void Start ()
    {
	}

    private void SwitchingStart(string index)
    {
        float indexFloat = float.Parse( index );

        for (int i = 0; i < targetAnimator.Length; i++)
        {
            // An animator already in Switch moves to LoopAction with the number as LoopActionType;
            // otherwise it enters Switch with the number as SwitchType.
            if (targetAnimator[i].GetBool("Switch"))
            {
                targetAnimator[i].SetFloat("LoopActionType", indexFloat);
                targetAnimator[i].SetBool("LoopAction", true);
                targetAnimator[i].SetBool("Switch", false);
            }
            else
            {
                targetAnimator[i].SetFloat("SwitchType", indexFloat);
                targetAnimator[i].SetBool("Switch", true);
                targetAnimator[i].SetBool("LoopAction", false);
            }
        }
    }
	// Update is called once per frame
	void Update ()
    {
	
	}
}
