/*
 * Two value types for quest rewards. CheckinData holds a quest id with a separate reward type and
 * amount for pu and for npu. MissionData holds a quest's reward, string key, icon code and link.
 * Each constructor sets every string field to empty instead of null.
 */
using UnityEngine;

public struct CheckinData
{
    public string quest_id;

    public string pu_reward_type;
    public string pu_reward;

    public string npu_reward_type;
    public string npu_reward;
    public CheckinData( string questId )
    {
        this.quest_id = string.Empty;

        pu_reward_type = string.Empty;
        pu_reward = string.Empty;

        npu_reward_type = string.Empty;
        npu_reward = string.Empty;
    }
}
public struct MissionData
{
    public string questId;// quest_id=from_dla_4
    public string rewardType;  // reward_type=gold
    public string reward;    // reward=50
    public string stringKey;
    public string iconCode;

	public string link;

    public MissionData( string questId )
    {
        this.questId = string.Empty;// quest_id=from_dla_4
		rewardType = string.Empty;    // reward_type=gold
		reward = string.Empty;     // reward=50
        stringKey = string.Empty;
        iconCode = string.Empty;

		link=string.Empty;
    }
}
