/*
 * Holds one tag string together with its source episode id and its tag category.
 */
using UnityEngine;

public struct TagData
{
	public string episodeId;
	public string tag;
	public TagType tagType;

	public TagData(string episodeId, string tag, TagType tagType)
	{
		this.episodeId = episodeId;
		this.tag = tag;
		this.tagType = tagType;
	}
}
