/*
 * Loads the dla_mission text asset and parses each root/mission node into a MissionData keyed by
 * quest_id. Parsing must run before GetMissionData finds anything; until then each lookup returns
 * a new MissionData built from the id alone.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class MissionDataController
{
    Dictionary<string, MissionData> missionTable = new Dictionary<string, MissionData>();

    private TextAsset GetTextAsset()
    {
        return Pritevio.Obbevo.Resource.GetTextAsset("dla_mission");
    }

    public void Parsing()
    {
        missionTable.Clear();

        XmlDocument xmlDoc = new XmlDocument();
        // The text is trimmed because whitespace before an XML declaration makes LoadXml fail.
        xmlDoc.LoadXml(GetTextAsset().text.Trim());
        XmlNodeList nodeList = xmlDoc.SelectNodes("root/mission");

        for (int i = 0; i < nodeList.Count; i++)
        {
            MissionData md = new MissionData(string.Empty);
            // Every child element must exist: a missing one makes SelectSingleNode return null,
            // and reading its InnerText throws.
            md.questId = nodeList[i].SelectSingleNode("quest_id").InnerText;
            md.rewardType = nodeList[i].SelectSingleNode("reward_type").InnerText;
            md.reward = nodeList[i].SelectSingleNode("reward").InnerText;
            md.stringKey = nodeList[i].SelectSingleNode("string_key").InnerText;
            md.iconCode = nodeList[i].SelectSingleNode("icon_code").InnerText;
            md.link = nodeList[i].SelectSingleNode("link").InnerText;

            // A repeated quest_id keeps the last node's data.
            missionTable[md.questId] = md;
        }
    }

    public MissionData GetMissionData(string questId)
    {
        MissionData md;
        if (missionTable.TryGetValue(questId, out md))
            return md;
        // An unknown id gets a fresh object rather than null, so callers need no null check.
        return new MissionData(questId);
    }
}
