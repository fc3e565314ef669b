/*
 * Nests play records: an episode's recurrences each carry begin and end times and per-chapter
 * clear flags and play times.
 */
using System;

public struct EpisodePlayData
{
	public string 			epId;
	
	public EpRecurrenceData[] 		epRecurrenceDataBundle;
}

public struct EpRecurrenceData
{
	public int				recurrenceNum;
	public string			epid;
	public DateTime 		beginData;
	public DateTime 		endData;
	public ChapterPlayData[]	chapterPlayDataBundle;
}

public struct ChapterPlayData
{
	public int	chapterNum;
	public bool	chapterClear;
	public float playTime;
}
