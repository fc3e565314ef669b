/*
 * Report data made of three string-to-int dictionaries and four TagData lists, all allocated at
 * construction so callers can add to them without null checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankData : ReportBaseData {

    public Dictionary<string, int> kidsEpDic = new Dictionary<string, int>();
    public Dictionary<string, int> localEpDic = new Dictionary<string, int>();
    public Dictionary<string, int> globalEpDic = new Dictionary<string, int>();

    public List<TagData> allTagList = new List<TagData>();
    public List<TagData> stuffTagList = new List<TagData>();
    public List<TagData> gameTagList = new List<TagData>();
    public List<TagData> activityTagList = new List<TagData>();
}
