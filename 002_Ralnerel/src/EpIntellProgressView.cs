/*
 * Animates nine intelligence bars for an episode. SetEpiSodeInfo zeroes the bars and reads each
 * point value from the episode table. StartProgressBarAction then sweeps one shared value that
 * each bar follows up to its own cap, and shows the "+N" labels when the sweep ends.
 */
using UnityEngine;

public class EpIntellProgressView : MonoBehaviour
{

    public UIProgressBar[] intellProgressBarAry;
    public UILabel[] progressValueLabelAry;
    int[] ptIntellAry = new int[9];
    float[] intelRateAry = new float[9];
    void Start()
    {

    }

    public void SetEpiSodeInfo(string _EpID)
    {
        iTween.Stop(gameObject);
        for (int i = 0; i < intellProgressBarAry.Length; i++)
        {
            intellProgressBarAry[i].value = 0.0f;
            
            progressValueLabelAry[i].text = string.Empty;
            progressValueLabelAry[i].gameObject.SetActive(false);
        }
        EpisodeData epodedata = PritevioPlatform.GetTableData().GetEpisodeDataController().GetEpisodeData(_EpID);

        // DB Parsing 예외처리
        string epId = epodedata.ep_id;
        // A mismatched id is treated as a failed lookup, and the method returns with the bars at
        // zero and the labels hidden.
        if(epId.Equals(_EpID) == false)
        {
            return;
        }

        // int.Parse throws if a column is not a whole number.
        ptIntellAry[0] = int.Parse(epodedata.pt_intell_0);
        ptIntellAry[1] = int.Parse(epodedata.pt_intell_1);
        ptIntellAry[2] = int.Parse(epodedata.pt_intell_2);
        ptIntellAry[3] = int.Parse(epodedata.pt_intell_3);
        ptIntellAry[4] = int.Parse(epodedata.pt_intell_4);
        ptIntellAry[5] = int.Parse(epodedata.pt_intell_5);
        ptIntellAry[6] = int.Parse(epodedata.pt_intell_6);
        ptIntellAry[7] = int.Parse(epodedata.pt_intell_7);
        ptIntellAry[8] = int.Parse(epodedata.pt_intell_8);

        for (int i = 0; i < intelRateAry.Length; i++)
        {
            // One point is worth 0.2 of a bar. For example, 2 points cap at 0.4, while 3 or more
            // points exceed the 0.5 sweep and end at 0.5.
            intelRateAry[i] = 0.2f * ptIntellAry[i];
            progressValueLabelAry[i].text = "+" + ptIntellAry[i].ToString();
        }
    }

    public void StartProgressBarAction()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 0.5f, "time", 0.3f, "onupdatetarget", gameObject, "onupdate", "SetProgressBarValue", "oncomplete", "EndProgressBarAction", "oncompletetarget", gameObject));
    }

    void SetProgressBarValue(float _value)
    {
        for (int i = 0; i < intellProgressBarAry.Length; i++)
        {
        	// Once the sweep passes a bar's cap, that bar is no longer updated. It freezes at the
        	// last value at or below its cap, for example just under 0.4 for 2 points.
        	if( _value > intelRateAry[i] )
            {
                continue;
            }

            intellProgressBarAry[i].value = _value;
        }
    }

    void EndProgressBarAction()
    {
        for (int i = 0; i < progressValueLabelAry.Length; i++)
        {
            progressValueLabelAry[i].gameObject.SetActive(true);
        }
    }
}
