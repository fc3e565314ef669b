/*
 * Holds recommended category and episode ids, the last played episode and cleared episodes.
 */
using UnityEngine;
using System.Collections.Generic;

public class RecommendData
{
	public string recommendCategoryId;
	public string recommendEpisodeId;
	public string lastPlayEpiId;
	public List<string> clearEpisodeIdList = new List<string>();
}
