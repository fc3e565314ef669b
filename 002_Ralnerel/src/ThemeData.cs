/*
 * Plain data holders for a theme and its episodes, both extending ReportBaseData; a theme keeps
 * its episodes in epiList and pairs each tag with a flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThemeData : ReportBaseData
{
	public int index;
	public string categoryId;
	public string categorytitle;
	public string categoryHeadline;
	/// <summary>
	/// Keyed by TagData, so lookups use the default equality comparer for TagData.
	/// </summary>
	public Dictionary<TagData, bool> tagDic = new Dictionary<TagData, bool>();
	public DLAColor.PlatformColor  themeColor;
	public float  prgValue;
	public string prgMsg;
	public int    completeEpisodeCount;
	public string completeThemeCount;
	public List<ThemeEpisodeData> epiList = new List<ThemeEpisodeData>();
}

public class ThemeEpisodeData : ReportBaseData
{
	public string	epiId;
	public string	episodeTitle;
	public int		completeChapterCount;
	public float	progressValue;
}
