/*
 * Shows one of several colored flower variants through its Animator. SetFlowerColor picks the
 * active variant while the flower is hidden, and ShowFlower plays the show action, then after
 * ShowActionTime switches to idle and enables the collider. HideFlower disables the collider and
 * waits for the Idle state or BreakTime before clearing isShow. isShow gates each step, so the
 * color changes only while hidden and selection works only while shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EP233_C1_Flower : MonoBehaviour
{
    public GameObject[]			ColorObj;
    public GameObject[]			CS_Dialogs;

    public int					CurrentColorIndex;

    public bool					isShow = false;

    /// <summary>
    /// These values feed the Animator's "ActionType" float, which chooses the show, idle or happy
    /// action.
    /// </summary>
    public float				ShowActionType = 2f;
    public float				IdleActionType = 1f;
    public float				HappyActionType = 3f;

    public float				ShowActionTime = 1.5f;
    public float				BreakTime = 3f;


    public GameObject           SE_Select;
    public GameObject           SE_Show;
    public GameObject           SE_Hide;


    void Start ()
    {
    }

    void Update ()
    {
    }

    public void SetFlowerColor(string strIndex)
    {
        if (isShow == false)
        {
            CurrentColorIndex = int.Parse(strIndex);

            // Out-of-range indexes fall back to 0; "5" with three colors selects variant 0.
            if(CurrentColorIndex < 0 || CurrentColorIndex >= ColorObj.Length)
            {
                CurrentColorIndex = 0;
            }

            for(int i = 0;i<ColorObj.Length;i++)
            {
                if(i==CurrentColorIndex)
                {
                    ColorObj[i].SetActive(true);
                }
                else
                {
                    ColorObj[i].SetActive(false);
                }
            }
        }
    }

    // ShowFlower
    public void ShowFlower()
    {
        if (isShow == false)
        {
            isShow = true;

            ColorObj[CurrentColorIndex].GetComponent<Animator>().SetFloat("ActionType", ShowActionType);
            ColorObj[CurrentColorIndex].GetComponent<Animator>().SetBool("Action", true);

            if (SE_Show != null) { SE_Show.SetActive(true); }

            StartCoroutine("ShowFlowerComplete");
        }
    }

    IEnumerator ShowFlowerComplete()
    {
        yield return new WaitForSeconds(ShowActionTime);
        ColorObj[CurrentColorIndex].GetComponent<Animator>().SetFloat("ActionType", IdleActionType);
        ColorObj[CurrentColorIndex].collider.enabled = true;
    }

    // HideFlower

    public void HideFlower()
    {
        if (isShow == true)
        {
            ColorObj[CurrentColorIndex].collider.enabled = false;

            ColorObj[CurrentColorIndex].GetComponent<Animator>().SetBool("Action", false);

            if (SE_Hide != null) { SE_Hide.SetActive(true); }

            StartCoroutine("HideFlowerComplete");
        }
    }

    IEnumerator HideFlowerComplete()
    {
        float CheckTime = 0f;

        // Polls the Animator once per frame; with BreakTime 3, isShow clears after about 3 s even
        // if Idle is never reached.
        while (isShow == true)
        {
            if (ColorObj[CurrentColorIndex].GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Base Layer.Idle"))
            {
                isShow = false;
                break;
            }

            yield return null;

            CheckTime += Time.deltaTime;
            if (CheckTime > BreakTime)
            {
                isShow = false;
                break;
            }
        }
    }

    // CheckSelect
    public void CheckSelectFlower(string strCondition)
    {
        if (isShow == true)
        {
            if (CS_Dialogs.Length > 0)
            {
                // Indexed by color, so when CS_Dialogs is not empty it needs one entry per
                // variant.
                CS_Dialogs[CurrentColorIndex].SetActive(true);
            }

            // The collider is turned off so each showing takes only one selection.
            ColorObj[CurrentColorIndex].collider.enabled = false;

            // The happy action plays only when the variant's name contains the condition, such as
            // "purple" in "flower_purple".
            if (ColorObj[CurrentColorIndex].name.Contains(strCondition))
            {
                ColorObj[CurrentColorIndex].GetComponent<Animator>().SetFloat("ActionType", HappyActionType);
            }
        }
    }
}
