/*
 * Holds one play record: episode, category, time strings and the chapters played. Its methods
 * derive chapter progress from chapterHistoryBundle in three ways: counting changes between
 * consecutive ids, finding the first id missing from a string, and counting distinct chapters 1 to
 * 3. As a struct, each copy carries its own chapterProgressCount and chapterClearFlag.
 */
using System;

public struct PlayHistoryData
{
	public int number;
	public string categoryId;
	public string episodeId;
	public string beginDatetime;
	public string endDatetime;
	public string totalPlayTime;
	public ChapterHistory[] chapterHistoryBundle;
	public int chapterProgressCount;

	private string chapterClearFlag;

	/// <summary>
	/// Counts an id only when it differs from the one before, capped at 3. Ids 1, 1, 2, 1 give 3,
	/// since the 1 after 2 counts again.
	/// </summary>
	public void SetChapterProgressCount()
	{
		chapterProgressCount = 0;
		chapterClearFlag = string.Empty;
		for (int i = 0; i < chapterHistoryBundle.Length; i++)
		{
			string chapterId = chapterHistoryBundle[i].chapterId;
			if (chapterClearFlag == chapterId)
				continue;

			chapterClearFlag = chapterId;
			chapterProgressCount++;
			if (chapterProgressCount == 3)
				return;
		}
	}

	/// <summary>
	/// Whole days from the start of endDatetime's calendar day to the platform's current time;
	/// DateTime.Parse throws if endDatetime is not a parseable date.
	/// </summary>
	public int GetResultLastDay()
	{
		DateTime now = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime();
		// The round trip through the short date string drops the time of day.
		DateTime lastDate = DateTime.Parse(DateTime.Parse(endDatetime).ToShortDateString());
		return now.Subtract(lastDate).Days;
	}

	/// <summary>
	/// Returns the first chapter id not found as a substring of content, or empty string when all
	/// are; GetEpisodeChapterProgress appends the result to build its set.
	/// </summary>
	public string IsCheckChapterId(string content)
	{
		for (int i = 0; i < chapterHistoryBundle.Length; i++)
		{
			string chapterId = chapterHistoryBundle[i].chapterId;
			if (!content.Contains(chapterId))
				return chapterId;
		}
		return string.Empty;
	}

	/// <summary>
	/// Counts distinct chapters numbered 1 to 3; non-numeric or out-of-range ids are ignored, so
	/// ids 1, 3, 3, 5 give 2.
	/// </summary>
	public int GetCompleteChapterCount()
	{
		bool[] chapterComplete = new bool[3];
		int chapterNum = 0;
		for (int i = 0; i < chapterComplete.Length; i++)
		{
			chapterComplete[i] = false;
		}
		for (int i = 0; i < chapterHistoryBundle.Length; i++)
		{
			if (int.TryParse(chapterHistoryBundle[i].chapterId, out chapterNum) && chapterNum >= 1 && chapterNum <= chapterComplete.Length)
			{
				chapterComplete[chapterNum - 1] = true;
			}
		}

		int count = 0;
		for (int i = 0; i < chapterComplete.Length; i++)
		{
			if (chapterComplete[i])
				count++;
		}
		return count;
	}

	public ChapterHistory[] GetChapterHistoryBundle()
	{
		return chapterHistoryBundle;
	}
}
