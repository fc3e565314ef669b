/*
 * Holds the cut-scene, effect and sound objects for the photo and Boots steps, and switches them
 * on for the game manager. Cut scenes play by being activated. Methods that return the activated
 * object let the caller wait until that object deactivates itself, while the others fire and
 * forget. Fail, Boots hint and Boots select cuts are chosen at random from their arrays.
 */
using UnityEngine;

public class EP225_C3_2_SEManager : MonoBehaviour
{
    public GameObject[] CS_Clears;
    public GameObject[] CS_PritevioGuides;
    public GameObject[] CS_PritevioStart;
    public GameObject[] CS_PritevioSuccess_01;
    public GameObject[] CS_PritevioSuccess_02;
    public GameObject[] CS_PritevioFail;
    public GameObject[] CS_PritevioHints;

    public GameObject CS_BootsGuide;
    public GameObject CS_BootsStart;
    public GameObject[] CS_BootsSelects;
    public GameObject[] CS_BootsHints;

    public GameObject Eff_PritevioSuccess;
    public GameObject[] Eff_PritevioTouch;

    public GameObject[] Eff_BootsTouch;

    public GameObject SE_HighLight;

    public GameObject SE_Away;

    public GameObject SE_Appear;

    public GameObject SE_SuccessPoto;

    /// <summary>
    /// Indexed by the caller's step number, so CS_Clears needs an entry for each step that reaches
    /// its clear cut.
    /// </summary>
    public GameObject PlayClear(int nIndex)
    {
        CS_Clears[nIndex].SetActive(true);
        return CS_Clears[nIndex];
    }

    public GameObject PlayPritevioGuides(int nIndex)
    {
        CS_PritevioGuides[nIndex].SetActive(true);
        return CS_PritevioGuides[nIndex];
    }

    public void PlayPritevioHints(int nIndex)
    {
        // Indexed by question type, 0 before and 1 after; nothing is returned, because the caller
        // does not wait on hints.
        CS_PritevioHints[nIndex].SetActive(true);
    }

    public void PlayPritevioFail()
    {
        // Random.Range with int bounds excludes the upper bound, so any element can be picked and
        // an index equal to Length never is.
        int RandomNumber = UnityEngine.Random.Range(0, CS_PritevioFail.Length);
        CS_PritevioFail[RandomNumber].SetActive(true);
    }

    public GameObject PlayPritevioSuccess01(int nIndex)
    {
        CS_PritevioSuccess_01[nIndex].SetActive(true);
        return CS_PritevioSuccess_01[nIndex];
    }

    public GameObject PlayPritevioSuccess02(int nIndex)
    {
        CS_PritevioSuccess_02[nIndex].SetActive(true);
        return CS_PritevioSuccess_02[nIndex];
    }

    public GameObject PlayPritevioStart(int nIndex)
    {
        CS_PritevioStart[nIndex].SetActive(true);
        return CS_PritevioStart[nIndex];
    }

    public GameObject PlayBootsGuide()
    {
        CS_BootsGuide.SetActive(true);
        return CS_BootsGuide;
    }

    public void PlayBootsHints()
    {
        int RandomNumber = UnityEngine.Random.Range(0, CS_BootsHints.Length);
        CS_BootsHints[RandomNumber].SetActive(true);
    }

    public GameObject PlayBootsSelect()
    {
        int RandomNumber = UnityEngine.Random.Range(0, CS_BootsSelects.Length);
        CS_BootsSelects[RandomNumber].SetActive(true);
        return CS_BootsSelects[RandomNumber];
    }

    public GameObject PlayBootsStart()
    {
        CS_BootsStart.SetActive(true);
        return CS_BootsStart;
    }

    public void PlaySEHighLight()
    {
        // Each sound plays through the AudioSource on its object, reached via the legacy audio
        // shortcut.
        SE_HighLight.audio.Play();
    }

    public void PlaySEAway()
    {
        SE_Away.audio.Play();
    }

    public void PlaySEAppear()
    {
        SE_Appear.audio.Play();
    }

    public void PlaySESuccessPoto()
    {
        SE_SuccessPoto.audio.Play();
    }

    public void PlayEffSuccess(Vector3 Pos)
    {
        // Makes a new copy for each success, placed 0.5 lower in z than the given position, so
        // repeated successes add more copies.
        GameObject Bubbles = Instantiate(Eff_PritevioSuccess) as GameObject;
        Bubbles.transform.position = new Vector3(Pos.x, Pos.y, Pos.z - 0.5f);
        Bubbles.SetActive(true);
    }

    public void StartEffPritevioTouch()
    {
        foreach (GameObject child in Eff_PritevioTouch)
        {
            child.SetActive(true);
        }
    }
    public void StopEffPritevioTouch(int nIndex)
    {
        // 0 and 1 switch off the single effect with that index; 2 or above switches off all of
        // them, as used on a correct answer.
        if (nIndex < 2)// fail : 0 or 1
        {
            Eff_PritevioTouch[nIndex].SetActive(false);
        }
        else// success
        {
            foreach (GameObject child in Eff_PritevioTouch)
            {
                child.SetActive(false);
            }
        }
    }

    public void StartEffBootsTouch()
    {
        foreach (GameObject child in Eff_BootsTouch)
        {
            child.SetActive(true);
        }
    }
    public void StopEffBootsTouch(int nIndex)
    {
        // Same rule as the photo effects but with four entries: 0 to 3 switch off one effect, and
        // 4 or above switches off all of them.
        if (nIndex < 4)// fail : 0 ~ 3
        {
            Eff_BootsTouch[nIndex].SetActive(false);
        }
        else// success
        {
            foreach (GameObject child in Eff_BootsTouch)
            {
                child.SetActive(false);
            }
        }
    }
}
