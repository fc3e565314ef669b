/*
 * Plays one of several NGUI chart animations, chosen by motionType, on the widgets assigned in the
 * inspector. Callers first push data through the Set methods (values, counter target and format,
 * gauge count) and then call StartMotion, which runs one motion routine. Bar and line motions add
 * a GraphObject to each bar on first use and let it tween the bar value. This class orders those
 * tweens with coroutines and drives the shared label counter and highlight pop. Every routine
 * reuses the private motionTime field as its current duration or delay, so each one sets it before
 * use; ReadyMotion, also run on disable, returns every widget to its empty state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GraphMotion : MonoBehaviour {

    /// <summary>
    /// Selects the routine StartMotion runs; ScaleUp restarts the looping pulse on scaleObj and
    /// None does nothing.
    /// </summary>
    public enum MotionType
    {
        None,
        PrgBarGraph,
        PieGraph,
        CountText,
        ScaleUp,
        HightLight,
        GaugeBarGraph,
        Continuous_PrgBarGraph,
        PolygonalLine_Graph,
    }

    [SerializeField]
    private MotionType motionType;

    /// <summary>
    /// Bars filled by the bar and line motions, paired by index with newValueList.
    /// </summary>
    public UIProgressBar[] prgBarArray;
    public GameObject[] gaugeBarArray;

    public GameObject hightLightObj;
    public UISprite circleSprite;
    public UILabel label;
    public GameObject scaleObj;

    /// <summary>
    /// Line segments for PolygonalLine_Graph, paired by index with prgBarArray and spotArray.
    /// </summary>
    public UIProgressBar[] polyLineArray;
    public GameObject[] spotArray;
    /// <summary>
    /// Objects switched on by bar index once that bar has been drawn in the continuous and line
    /// motions.
    /// </summary>
    public GameObject[] activeArray;

    private float motionTime;
    /// <summary>
    /// Values indexed like the bar arrays; the pie reads only the first.
    /// </summary>
    private List<float> newValueList = new List<float>();
    private string strFormat = string.Empty;
    /// <summary>
    /// Scale that the tweens return to and that StopMotion restores; it is only set here, to one,
    /// not read from the objects.
    /// </summary>
    private Vector3 defaultScale = Vector3.one;

    /// <summary>
    /// Created lazily and kept across plays, so each bar or segment gets its GraphObject added once
    /// and reused.
    /// </summary>
    private GraphObject[] gObjArray;
    private GraphObject[] polyGArray;

    private int textCount;
    private int gaugeCount = 0;
    
    /// <summary>
    /// Restarts the pulse on each activation, because disabling stops scaleObj's tween and resets
    /// its scale.
    /// </summary>
    void OnEnable()
    {
        if(scaleObj != null)
        {
            ScaleDefault();
        }
    }

    void OnDisable()
    {
        ReadyMotion();
    }

    public void StartMotion()
    {
        switch (motionType)
        {
            case MotionType.None:
                break;
            case MotionType.PrgBarGraph:
                PrgBarGraphMotion();
                break;
            case MotionType.HightLight:
                HightLightMotion();
                break;
            case MotionType.PieGraph:
                PieGraphMotion();
                break;
            case MotionType.CountText:
                CountTextMotion();
                break;
            case MotionType.ScaleUp:
                ScaleDefault();
                break;
            case MotionType.GaugeBarGraph:
                GaugeGraphMotion();
                break;
            case MotionType.Continuous_PrgBarGraph:
                ContinuousPrgBarMotion();
                break;
            case MotionType.PolygonalLine_Graph:
                PolygonalMotion();
                break;
        }
    }

    public void ReadyMotion()
    {
        // Coroutines stop first so none can switch an object back on after StopMotion hides it.
        StopAllCoroutines();
        StopMotion();
    }

    public void SetMotionType(MotionType type)
    {
        this.motionType = type;
    }

    /// <summary>
    /// The list is cleared in place, so a caller's list stored by the other overload is emptied as
    /// well.
    /// </summary>
    public void SetGraphValueData(float fVal)
    {
        newValueList.Clear();
        newValueList.Add(fVal);
    }

    public void SetGraphValueData(List<float> list)
    {
        // Keeps the caller's list itself, not a copy, so later changes to it show in the next
        // motion.
        newValueList = list;
    }

    /// <summary>
    /// format may hold "[p0]" and optionally "[p1]"; CountTextMotion picks the update method by
    /// which placeholders appear.
    /// </summary>
    public void SetTextData(int cnt, string format = "")
    {
        textCount = cnt;
        strFormat = format;
    }

    public void SetGaugeData(int cnt)
    {
        gaugeCount = cnt;
    }

    public void SetLabelPosition(Vector3 vPos)
    {
        if (label == null)
        {
            return;
        }

        label.transform.localPosition = vPos;
    }

    public void SetCrownPosition(Vector3 vPos)
    {
        if (hightLightObj == null)
        {
            return;
        }

        hightLightObj.transform.localPosition = vPos;
    }

    /// <summary>
    /// Counts the label from 0 to textCount over _time seconds; iTween.ValueTo sends each step by
    /// name to one of the update methods below on this object.
    /// </summary>
    void CountTextMotion(float _time = 0.6f)
    {
        if (label == null)
        {
            return;
        }

        Hashtable hashTable = new Hashtable();
        hashTable.Add("from", 0);
        hashTable.Add("to", textCount);
        hashTable.Add("time", _time);
        hashTable.Add("onupdatetarget", gameObject);
        if (string.IsNullOrEmpty(strFormat))
        {
            hashTable.Add("onupdate", "UpdateText");
        }
        else if(!strFormat.Contains("[p1]"))
        {
            hashTable.Add("onupdate", "UpdateFormatText");
        }
        else
        {
            hashTable.Add("onupdate", "UpdateTwoFormatText");
        }
        iTween.ValueTo(label.gameObject, hashTable);
    }

    void UpdateText(int nCount)
    {
        label.text = nCount.ToString();
    }

    void UpdateFormatText(int nCount)
    {
        label.text = strFormat.Replace("[p0]", nCount.ToString());
    }

    void UpdateTwoFormatText(int nCount)
    {
        // For example, count 125 with format "[p0]:[p1]" gives "2:5"; the remainder is not
        // zero-padded.
        label.text = strFormat.Replace("[p0]", (nCount / 60).ToString()).Replace("[p1]", (nCount % 60).ToString());
    }

    /// <summary>
    /// Starts every bar that has a value at once, then counts the label for as long as the slowest
    /// bar and pops the highlight just after it.
    /// </summary>
    void PrgBarGraphMotion()
    {
        if (prgBarArray == null)
        {
            return;
        }

        if (gObjArray == null)
        {
            gObjArray = new GraphObject[prgBarArray.Length];
        }

        for (int i = 0; i < prgBarArray.Length; ++i)
        {
            // Bars without a matching value keep their current fill.
            if (i < newValueList.Count)
            {
                if(gObjArray[i] == null)
                {
                    gObjArray[i] = prgBarArray[i].gameObject.AddComponent<GraphObject>();
                }

                gObjArray[i].SetGraphData(prgBarArray[i], newValueList[i]);
                gObjArray[i].StartGraphMotion();
            }
        }

        // Bar time is value * 0.5, so values 0.4 and 0.8 give 0.2 s and 0.4 s; the text then
        // counts for 0.4 s and the highlight starts at 0.41 s.
        motionTime = 0f;
        for (int i = 0; i < gObjArray.Length && i < newValueList.Count; ++i)
        {
            if (gObjArray[i] != null)
            {
                motionTime = Mathf.Max(motionTime, gObjArray[i].GetMotionTime());
            }
        }
        CountTextMotion(motionTime);
        HightLightMotion(motionTime + 0.01f);
    }

    void HightLightMotion(float delayTime = 0f)
    {
        if (hightLightObj == null)
        {
            return;
        }

        StartCoroutine(StartHightLightMotion(delayTime));
    }

    /// <summary>
    /// Waits delayTime, shows the highlight and, 0.01 s later, scales it from twice defaultScale
    /// back down to its current scale.
    /// </summary>
    IEnumerator StartHightLightMotion(float delayTime = 0f)
    {
        // Sets the shared duration to 1.2 s, which both the pop and HightLightDefault read.
        motionTime = 1.2f;
        yield return new WaitForSeconds(delayTime);
        
            hightLightObj.SetActive(true);
            yield return new WaitForSeconds(0.01f);
            iTween.ScaleFrom(this.hightLightObj, iTween.Hash("scale", defaultScale * 2, "time", this.motionTime, "oncomplete", "HightLightDefault", "oncompletetarget", hightLightObj));
        
    }

    /// <summary>
    /// Eases the highlight back to defaultScale linearly over motionTime.
    /// </summary>
    void HightLightDefault()
    {
        iTween.ScaleTo(this.hightLightObj, iTween.Hash("scale", defaultScale, "time", this.motionTime, "easetype", iTween.EaseType.linear));
    }

    void PieGraphMotion()
    {
        if (circleSprite == null)
        {
            return;
        }

        // With no value nothing plays.
        if (newValueList.Count <= 0)
        {
            return;
        }

        // Duration grows with the value: 0.5 fills half the circle in 0.4 s and 1.0 fills it in
        // 0.8 s, and the label counts over the same time.
        motionTime = newValueList[0] * 0.8f;
        iTween.ValueTo(circleSprite.gameObject, iTween.Hash("from", 0.0f, "to", newValueList[0], "time", motionTime, "onupdatetarget", gameObject, "onupdate", "UpdatePieValue"));

        CountTextMotion(motionTime);
    }

    void UpdatePieValue(float val)
    {
        circleSprite.fillAmount = val;
    }

    void GaugeGraphMotion()
    {
        StartCoroutine(GaugeGraphCoroutine());
    }

    IEnumerator GaugeGraphCoroutine()
    {
        // The label counts for 0.1 s per gauge bar, capped at 1 s: 6 gives 0.6 s and 12 gives 1.0
        // s.
        if(gaugeCount >= 10)
        {
            motionTime = 1.0f;
        }
        else
        {
            motionTime = 0.1f * gaugeCount;
        }

        CountTextMotion(motionTime);
        
        // motionTime now serves as the 0.1 s gap between bars, so up to ten bars the count and the
        // bars finish together.
        motionTime = 0.1f;

        for (int i = 0; i < this.gaugeBarArray.Length; i++)
        {
            // Only the first gaugeCount bars light; later ones are skipped without waiting.
            if (i < gaugeCount)
            {
                this.gaugeBarArray[i].SetActive(true);
                yield return new WaitForSeconds(this.motionTime);
            }
        }
    }

    /// <summary>
    /// Starts the idle pulse: scaleObj jumps to 0.9 of defaultScale and returns to its current
    /// scale in 0.1 s, then ScaleUpMotion loops it.
    /// </summary>
    void ScaleDefault()
    {
        if (scaleObj == null)
        {
            return;
        }

        motionTime = 1.2f;
        iTween.ScaleFrom(this.scaleObj, iTween.Hash("scale", defaultScale * 0.9f, "time", 0.1f, "oncomplete", "ScaleUpMotion", "oncompletetarget", gameObject));
    }

    void ScaleUpMotion()
    {
        // Ping-pongs between the current scale and 0.9 of defaultScale, motionTime (1.2 s) each
        // way, until the tween on scaleObj is stopped.
        iTween.ScaleTo(this.scaleObj, iTween.Hash("scale", defaultScale * 0.9f, "time", this.motionTime, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
    }

    void ScaleDownMotion()
    {
        // One-way shrink to 0.9 of defaultScale; its completion message, naming ScaleDefault, is
        // sent to scaleObj.
        iTween.ScaleTo(this.scaleObj, iTween.Hash("scale", defaultScale * 0.9f, "time", this.motionTime, "easetype", iTween.EaseType.linear, "oncomplete", "ScaleDefault", "oncompletetarget", scaleObj));
    }

    void ContinuousPrgBarMotion()
    {
        if (prgBarArray == null)
        {
            return;
        }

        if (gObjArray == null)
        {
            gObjArray = new GraphObject[prgBarArray.Length];
        }

        StartCoroutine(PrgBarCoroutine());
    }

    /// <summary>
    /// Draws the bars one after another: each waits for its own tween plus 0.01 s (value 0.6 waits
    /// 0.31 s), then lights the activeArray entry of the same index and pauses 0.03 s.
    /// </summary>
    IEnumerator PrgBarCoroutine()
    {
        for (int i = 0; i < prgBarArray.Length; ++i)
        {
            if (i < newValueList.Count)
            {
                if (gObjArray[i] == null)
                {
                    gObjArray[i] = prgBarArray[i].gameObject.AddComponent<GraphObject>();
                }

                gObjArray[i].SetGraphData(prgBarArray[i], newValueList[i]);
                gObjArray[i].StartGraphMotion();

                motionTime = (newValueList[i] * 0.5f) + 0.01f;
                yield return new WaitForSeconds(motionTime);

                if (i < activeArray.Length)
                {
                    activeArray[i].gameObject.SetActive(true);
                    yield return new WaitForSeconds(0.03f);
                }
                //only last motion!!
                else if (i == prgBarArray.Length - 1)
                {
                    // Reached only for the last bar when it has a value and no activeArray entry;
                    // the highlight then plays 0.2 s later.
                    yield return new WaitForSeconds(0.2f);
                    HightLightMotion();
                }
            }
        }
    }

    void PolygonalMotion()
    {
        if (polyLineArray == null)
        {
            return;
        }

        if (gObjArray == null)
        {
            gObjArray = new GraphObject[prgBarArray.Length];
        }

        if (polyGArray == null)
        {
            polyGArray = new GraphObject[polyLineArray.Length];
        }

        StartCoroutine(PolygonalCoroutine());
    }

    /// <summary>
    /// Fills all bars at once and waits for the longest one, then reveals each spot and draws each
    /// segment in turn, waiting for each segment before starting the next.
    /// </summary>
    IEnumerator PolygonalCoroutine()
    {
        // Unlike the other bar motions, every bar reads newValueList[i] here, so the list needs
        // one value per bar.
        for (int i = 0; i < prgBarArray.Length; ++i)
        {
            if (gObjArray[i] == null)
            {
                gObjArray[i] = prgBarArray[i].gameObject.AddComponent<GraphObject>();
            }

            gObjArray[i].SetGraphData(prgBarArray[i], newValueList[i]);
            gObjArray[i].StartGraphMotion();
        }

        // Bar time grows with value, so the bar with the largest value finishes last; 0.01 s is
        // added after it.
        motionTime = gObjArray[GetMaxIndex()].GetMotionTime() + 0.01f;
        yield return new WaitForSeconds(motionTime);

        for (int i = 0; i < prgBarArray.Length; ++i)
        {
            spotArray[i].SetActive(true);

            if (i < activeArray.Length)
            {
                activeArray[i].SetActive(true);
            }

            if (i < polyLineArray.Length)
            {
                if (polyGArray[i] == null)
                {
                    polyGArray[i] = polyLineArray[i].gameObject.AddComponent<GraphObject>();
                }

                // The widget width passed here only sets the duration: StartPolyMotion tweens 0 to
                // 1 in width * 0.0012 s, so a width of 250 takes 0.3 s.
                polyGArray[i].SetGraphData(polyLineArray[i], polyLineArray[i].foregroundWidget.width);
                polyGArray[i].StartPolyMotion();

                motionTime = polyGArray[i].GetMotionTime();
                yield return new WaitForSeconds(motionTime);
            }
        }

        // The highlight plays 0.1 s after the last segment.
        if (hightLightObj != null)
        {
            yield return new WaitForSeconds(0.1f);
            HightLightMotion();
        }
    }

    /// <summary>
    /// Stops tweens and resets every assigned widget: scales to defaultScale, label emptied, fill
    /// and bar values to zero, gauges, markers and spots hidden, and GraphObject tweens stopped.
    /// </summary>
    void StopMotion()
    {
        if(scaleObj != null)
        {
            iTween.Stop(scaleObj);
            scaleObj.transform.localScale = defaultScale;
        }

        if (hightLightObj != null)
        {
            iTween.Stop(hightLightObj);
            hightLightObj.SetActive(false);
            hightLightObj.transform.localScale = defaultScale;
        }

        if (label != null)
        {
            iTween.Stop(label.gameObject);
            label.text = string.Empty;
        }

        if(circleSprite != null)
        {
            iTween.Stop(circleSprite.gameObject);
            circleSprite.fillAmount = 0.0f;
        }

        for(int i = 0; i < gaugeBarArray.Length; ++i)
        {
            iTween.Stop(gaugeBarArray[i]);
            gaugeBarArray[i].SetActive(false);
        }

        for (int i = 0; i < prgBarArray.Length; ++i)
        {
            iTween.Stop(prgBarArray[i].gameObject);
            prgBarArray[i].value = 0.0f;
        }

        for (int i = 0; i < polyLineArray.Length; ++i)
        {
            iTween.Stop(polyLineArray[i].gameObject);
            polyLineArray[i].value = 0.0f;
        }

        for (int i = 0; i < activeArray.Length; ++i)
        {
            activeArray[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < spotArray.Length; ++i)
        {
            iTween.Stop(spotArray[i].gameObject);
            spotArray[i].gameObject.SetActive(false);
        }

        if (gObjArray != null)
        {
            for (int i = 0; i < gObjArray.Length; ++i)
            {
                if (gObjArray[i] != null)
                {
                    gObjArray[i].StopMotion();
                }
            }
        }

        if (polyGArray != null)
        {
            for (int i = 0; i < polyGArray.Length; ++i)
            {
                if (polyGArray[i] != null)
                {
                    polyGArray[i].StopMotion();
                }
            }
        }
    }

    /// <summary>
    /// Returns the first index of the largest value; ties keep the earlier index and an empty list
    /// gives 0, so [0.3, 0.7, 0.7] gives 1.
    /// </summary>
    int GetMaxIndex()
    {
        int nMaxIndex = 0;
        for(int i=1; i<newValueList.Count; ++i)
        {
            if(newValueList[nMaxIndex] < newValueList[i])
            {
                nMaxIndex = i;
            }
        }
        return nMaxIndex;
    }
}
