/*
 * Shows one number at a time from a row of prebuilt number objects. ShowNumber(n) activates entry
 * n-1 at the stored spot with a sound, an effect and a spin-in, and shrinks away any other visible
 * entry. ReSetPosition captures the default scale from the first entry and stacks every entry at
 * this object's position. SetCurrentPosition moves the spot over another object while keeping this
 * object's height.
 */
using UnityEngine;

public class EP232_C3_CountNumber : MonoBehaviour
{
    public GameObject SE_Appear;
    public GameObject Eff_Number;

    public GameObject[] CountNumber_Array;
    public int nCurrentNumber;
    public Vector3 vDefaultScale;

    public Vector3 vCurrentPosition;

    public float fMaxScaleRate = 1.5f;
    public float fScaleTime = 0.5f;
    // Use this for initialization
    void Start()
    {
        ReSetPosition();
    }

    public void ReSetPosition()
    {
        // An empty array leaves scale and position unset, and ShowNumber then rejects every
        // number.
        if (CountNumber_Array.Length > 0)
        {
            vDefaultScale = CountNumber_Array[0].transform.localScale;
            vCurrentPosition = gameObject.transform.position;
            foreach (GameObject gameObj in CountNumber_Array)
            {
                gameObj.transform.position = gameObject.transform.position;
            }
        }
    }

    public void SetCurrentPosition(Vector3 currentPosition)
    {
        vCurrentPosition = new Vector3(currentPosition.x, gameObject.transform.position.y, currentPosition.z);
    }

    public void ShowNumber(int number)
    {
        // Numbers are 1-based: with 5 entries, 1 to 5 map to indices 0 to 4, and 0 or 6 only log.
        if (number > CountNumber_Array.Length || number <= 0)
        {
            Debug.Log("wrong Number");
            return;
        }

        int nNumberIndex = number - 1;

        if (SE_Appear != null)
        {
            SE_Appear.GetComponent<AudioSource>().Play();
        }

        CountNumber_Array[nNumberIndex].SetActive(true);
        // Stops a shrink left from an earlier hide, so its HideComplete can't switch this entry
        // off after it is shown.
        iTween.Stop(CountNumber_Array[nNumberIndex], "scale");
        CountNumber_Array[nNumberIndex].transform.localScale = this.vDefaultScale;
        CountNumber_Array[nNumberIndex].transform.position = this.vCurrentPosition;

        if (Eff_Number != null)
        {
            GameObject EffObj = Instantiate(Eff_Number, CountNumber_Array[nNumberIndex].transform.position, Eff_Number.transform.rotation) as GameObject;
            EffObj.SetActive(true);
        }

        iTween.RotateFrom(CountNumber_Array[nNumberIndex], iTween.Hash("y", 90f, "time", 1.0f, "islocal", true));


        for (int i = 0; i < CountNumber_Array.Length; ++i)
        {
            if (nNumberIndex != i)
            {
                HideNumberAction(i);
            }
        }
        nCurrentNumber = number;
    }

    public void HideNumber()
    {
        for (int i = 0; i < CountNumber_Array.Length; ++i)
        {
            HideNumberAction(i);
        }
        nCurrentNumber = 0;
    }

    private void HideNumberAction(int number)
    {
        if (CountNumber_Array[number].activeSelf)
        {
            // Only visible entries shrink; HideComplete receives the index through
            // oncompleteparams and restores the scale before deactivating.
            iTween.ScaleTo(CountNumber_Array[number], iTween.Hash("scale", Vector3.zero, "time", 0.5f, "oncomplete", "HideComplete", "oncompletetarget", gameObject, "oncompleteparams", number));
        }
    }

    private void HideComplete(int nIndex)
    {
        CountNumber_Array[nIndex].transform.localScale = vDefaultScale;
        CountNumber_Array[nIndex].SetActive(false);
    }


}
