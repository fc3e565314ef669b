using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// One profile's play totals for one week starting at weekStartDate.
/// </summary>
public struct ReportWeekData
{
    public string profileId;
    public int totalSentenceCount;//테이블 어레이 플레이히스토리(일자,프로필별), 에피소드 합산: wordCount
    public int totalPlayCount;//테이블 어레이 플레이히스토리(일자,프로필별): sentence_count
    public int totalPlayTime;//테이블 어레이 플레이히스토리(일자,프로필별), 에피소드 합산 30분제외: play_time
    public int weekCalenderNum;//months, days를 활용해 가로로 한줄씩 한주로 했을때 몇주? DateTime weekStartDate 형으로 DateTime 계산만듬
    public DateTime weekStartDate;//months, days를 활용해 가로로 한줄씩 한주로 했을때 시작일
    public List<PlayHistoryData> playHistoryDataList;

    /// <summary>
    /// Episode ids already counted, so an episode's sentences are summed only once per week.
    /// </summary>
    private List<string> overlapEpSentence;

    //셍성자를 이용해 클래스내 각멤버 초기화
    public ReportWeekData(string profileId)
    {
        this.profileId = profileId;
        playHistoryDataList = new List<PlayHistoryData>();
        overlapEpSentence = new List<string>();
        weekStartDate = new DateTime();
        totalSentenceCount = 0;
        totalPlayCount = 0;
        totalPlayTime = 0;
        weekCalenderNum = 0;
    }

    /// <summary>
    /// True when the target falls within 0 to 6 whole days of weekStartDate. The time of day
    /// counts: Monday 09:00 start gives the following Monday 08:00 = 6 days, true.
    /// </summary>
    public bool IsWeekCalenderNum(DateTime targetDate)
    {
        TimeSpan diffDate = targetDate.Subtract(weekStartDate);

        if (diffDate.Days >= 0 && diffDate.Days < 7)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns false and records the id on first sight, then true after that. The list is shared by
    /// struct copies, so all copies see the same record.
    /// </summary>
    public bool IsEpSentenceOverlap(string epId)
    {
        bool isContain = overlapEpSentence.Contains(epId);

        if (isContain)
        {
            return true;
        }

        overlapEpSentence.Add(epId);
        return false;
    }

}
