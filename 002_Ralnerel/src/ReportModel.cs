/*
 * Defines report view levels and per-step report data: counts, episode flags and IDs, and word and
 * sentence lists.
 */
using System.Collections.Generic;
using P31SimpleJsonForCS;

public enum ReportType
{
    /// <summary>
    /// NONE is value 0, the default for an uninitialized ReportType.
    /// </summary>
    NONE,
    REPORT_MAIN,
    REPORT_MAIN_TAB,
    REPORT_SUB_TAB
}
public struct ReportStepData
{
	public string level;
    public int stepNum;
    public string stepId;
    public string stepTitle;
    public int completeVocaCount;
    public int completeSentenceCount;
    public bool[] episdoeCompleteBundle;
    public string[] episdoeIdBundle;
    public List<string> vocaList;
    public List<string> sentenceList;
    public string rpt_song;
    public string rpt_phonics;
}
