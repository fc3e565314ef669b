/*
 * Reads quest definitions from the "dla_quest" asset into two lists: every quest, and only those
 * whose app_id contains a fixed id string. Lookups and the copied list from GetQuestDataList use
 * only the filtered list, so Parsing must run first for them to find anything.
 */
using System.Collections.Generic;
using System.Xml;

using UnityEngine;

public class QuestDataController
{

    List<DLAQuestData> qlist = new List<DLAQuestData>();
    List<DLAQuestData> currentAppQuestlist = new List<DLAQuestData>();    // q필터이후

    public QuestDataController()
    {
    }

    private TextAsset GetTextAsset()
    {

        TextAsset categoryAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_quest");
        return categoryAsset;
    }

    public void Parsing()
    {
        qlist.Clear();
        currentAppQuestlist.Clear();

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(GetTextAsset().text.Trim());
        XmlNodeList categoryNodeList = xmlDoc.SelectNodes("root/quest");

        for (int i = 0; i < categoryNodeList.Count; i++)
        {
            DLAQuestData qd = new DLAQuestData();
            // Every child element here is required. A missing one makes SelectSingleNode return
            // null and InnerText throw, which stops the parse.
            qd.questId = categoryNodeList[i].SelectSingleNode("quest_id").InnerText;
            qd.questClass = categoryNodeList[i].SelectSingleNode("class").InnerText;
            qd.duplicateUnit = categoryNodeList[i].SelectSingleNode("duplicate_unit").InnerText;
            qd.point = categoryNodeList[i].SelectSingleNode("point").InnerText;
            qd.app_id = categoryNodeList[i].SelectSingleNode("app_id").InnerText;

            qd.use = categoryNodeList[i].SelectSingleNode("use").InnerText;


            qlist.Add(qd);
            if (IsCheckCurrentAppId(qd.app_id))
            {
                currentAppQuestlist.Add(qd);
            }
        }
    }

    bool IsCheckCurrentAppId(string appId)
    {
        // This is a substring test, so app_id text listing several ids matches when any of them
        // contains this one.
        return appId.Contains("1000000005");
    }

    public DLAQuestData GetQuestData(string questId)
    {
        // An unmatched questId returns a fresh empty object, not null.
        DLAQuestData qd = new DLAQuestData();
        for (int i = 0; i < currentAppQuestlist.Count; i++)
        {
            if (currentAppQuestlist[i].questId == questId)
            {
                return qd = currentAppQuestlist[i];
            }
        }

        return qd;
    }

    public List<DLAQuestData> GetQuestDataList()
    {
        int qlistCount = currentAppQuestlist.Count;
        List<DLAQuestData> qlists = new List<DLAQuestData>();

        // Each entry is copied field by field into a new object, so callers who edit the result do
        // not change the stored quests.
        for (int i = 0; i < qlistCount; i++)
        {
            DLAQuestData qd = new DLAQuestData();
            qd.questId = currentAppQuestlist[i].questId;
            qd.questClass = currentAppQuestlist[i].questClass;
            qd.duplicateUnit = currentAppQuestlist[i].duplicateUnit;
            qd.point = currentAppQuestlist[i].point;
            qd.app_id = currentAppQuestlist[i].app_id;

            qd.use = currentAppQuestlist[i].use;

            qlists.Add(qd);
        }

        return qlists;
    }
}
