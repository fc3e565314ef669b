/*
 * Quest record whose id, class, point and app fields are strings.
 */
using UnityEngine;

public struct DLAQuestData
{
	public string questId;
	public string questClass;
	public string duplicateUnit;
	public string point;
	public string app_id;
	public string use;
}
