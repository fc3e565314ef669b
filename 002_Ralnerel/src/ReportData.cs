/*
 * Holds one profile's report totals and play history, plus a list of episode ids used to detect
 * duplicates.
 */
using UnityEngine;
using System.Collections.Generic;

public struct ReportData
{
	public string profileId;
	public int selectTotalDay;
	public int totalSentenceCount;
	public int totalPlayCount;
	public int totalPlayTime;

	public List<PlayHistoryData> playHistoryDataList;

	private List<string> duplicateCheckList;

	public void Setup()
	{
		duplicateCheckList = new List<string>();
		playHistoryDataList = new List<PlayHistoryData>();
	}
	
	public bool IsDuplicateCheck(string epId)
	{
		// Call Setup first, because the lists are null in a default struct. The first call for an
		// id records it and returns false; later calls for that id return true.
		if(duplicateCheckList.Contains(epId))
		{
			return true;
		}
		
		duplicateCheckList.Add(epId);
		return false;
	}

}
