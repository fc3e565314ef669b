/*
 * Plain holder of four integer learning counters; unlike the other report data it does not derive
 * from ReportBaseData.
 */
using UnityEngine;

public class StatisAverageData {

    public int learningEpisodeCount;

    public int learningSentenceCount;

    public int learningTime;

    public int learningCompleteEpisodeCount;
}
