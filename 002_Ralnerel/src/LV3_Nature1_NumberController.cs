/*
 * Drives a speech bubble that shows one numbered object at a time, scales the bubble in and out
 * with iTween, and spawns a copy of an effect object on demand.
 */
using UnityEngine;

public class LV3_Nature1_NumberController : MonoBehaviour {

    public GameObject[] NumberObj_Array;
    public GameObject BubbleObj;
    public GameObject Eff_Change;

    public Vector3 ShowScale = Vector3.one;
    public Vector3 HideScale = Vector3.zero;
    public float ScaleTime = 0.5f;
    public string ScaleEaseType = "easeInQuad";

    // Use this for initialization
    void Start () {
        // The bubble starts at zero scale, so the first ShowBubble grows it from nothing.
        BubbleObj.transform.localScale = Vector3.zero;
    }
    

    public void ShowNumber(string strIndex)
    {
        int industNumber = int.Parse(strIndex);
        // An out-of-range index leaves every number object as it was; a non-numeric string makes
        // int.Parse throw.
        if (0 <= industNumber && industNumber < NumberObj_Array.Length)
        {
            for (int m = 0; m < NumberObj_Array.Length; m++)
            {
                if (m == industNumber) { NumberObj_Array[m].SetActive(true); }
                else { NumberObj_Array[m].SetActive(false); }
            }
        }
    }

    public void ShowBubble(string strIndex)
    {
        this.ShowNumber(strIndex);
        iTween.ScaleTo(BubbleObj, iTween.Hash("scale", ShowScale, "time", ScaleTime, "easetype", ScaleEaseType));
    }
    public void HideBubble()
    {
        iTween.ScaleTo(BubbleObj, iTween.Hash("scale", HideScale, "time", ScaleTime, "easetype", ScaleEaseType));
    }

    public void ChangeEffect()
    {
        if(Eff_Change != null)
        {
            // The copy takes the template's position and rotation and is then activated, so the
            // template itself may stay inactive.
            GameObject tempObj = (GameObject)Instantiate(Eff_Change, Eff_Change.transform.position, Eff_Change.transform.rotation);
            tempObj.SetActive(true);
        }
    }
}
