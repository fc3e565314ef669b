/*
 * Data holders for one detail report and its episode entries; the episode list and the three-slot
 * color array are allocated at construction, so neither starts null.
 */
using UnityEngine;
using System.Collections.Generic;

public class IntellDetailData : ReportBaseData
{
    public string intellId;
    public string icon;
    public string title;
    public string define;
    public int score;
    public string scoreMsg;
    public string jobs;
    public string celebrities;

    public string edu;

    public List<IntellEpisodeData> epiList = new List<IntellEpisodeData>();

    public DLAColor.PlatformColor[] intellColor = new DLAColor.PlatformColor[3];
}

public class IntellEpisodeData
{
    public string epiId;
    public string categoryName;
    public string epiTitle;
}
