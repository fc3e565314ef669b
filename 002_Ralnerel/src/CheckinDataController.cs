/*
 * Loads the check-in reward table from the "dla_checkin" text asset into a dictionary keyed by
 * quest id, and answers lookups from it. Parsing must run first, or every lookup misses.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class CheckinDataController
{
    Dictionary<string, CheckinData> checkinTable = new Dictionary<string, CheckinData>();

    private TextAsset GetTextAsset()
    {
        return Pritevio.Obbevo.Resource.GetTextAsset("dla_checkin");
    }

    public void Parsing()
    {
        checkinTable.Clear();

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(GetTextAsset().text.Trim());
        XmlNodeList nodeList = xmlDoc.SelectNodes("root/checkin");

        for (int i = 0; i < nodeList.Count; i++)
        {
            CheckinData cd = new CheckinData(string.Empty);
            cd.quest_id = nodeList[i].SelectSingleNode("quest_id").InnerText;
            cd.pu_reward_type = nodeList[i].SelectSingleNode("pu_reward_type").InnerText;
            cd.pu_reward = nodeList[i].SelectSingleNode("pu_reward").InnerText;
            cd.npu_reward_type = nodeList[i].SelectSingleNode("npu_reward_type").InnerText;
            cd.npu_reward = nodeList[i].SelectSingleNode("npu_reward").InnerText;

            // Assigning through the indexer means a later row with the same quest_id replaces the
            // earlier one instead of throwing.
            checkinTable[cd.quest_id] = cd;
        }
    }

    public CheckinData GetCheckinData(string questId)
    {
        CheckinData cd;
        if (checkinTable.TryGetValue(questId, out cd))
            return cd;
        // An unknown quest id gets a fresh CheckinData built with that id rather than null, so
        // callers need no null check.
        return new CheckinData(questId);
    }
}
