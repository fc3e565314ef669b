/*
 * Parses the "dla_S" + DLA_S + "_sequence" asset into one SequenceData per root/sequence node. It
 * answers which category holds an episode, which episodes a category holds, and which episode
 * follows another. Stepping forward moves along a category's episode list and, at its end, into
 * the next category in the order of the category table. sequenceDataBundle stays null until
 * Parsing runs, so every other method needs that call first.
 */
using System.Xml;

using UnityEngine;

public class SequenceDataController
{

    SequenceData[] sequenceDataBundle;

    public SequenceDataController()
    {
    }

    public TextAsset GetTextAsset()
    {
        TextAsset sequenceAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_S" + SystemGlobal.DLA_S + "_sequence");

        return sequenceAsset;
    }

    public int GetSequenceDataCount()
    {
        return sequenceDataBundle.Length;
    }

    public SequenceData[] GetSequenceDataBundle()
    {
        // A parsed but empty asset gives a fresh empty array. Otherwise the internal array itself
        // is returned, so callers share it and can change it.
        if (sequenceDataBundle.Length == 0)
        {
            SequenceData[] tempBundle = new SequenceData[0];
            return tempBundle;
        }

        SequenceData[] bundle = new SequenceData[sequenceDataBundle.Length]; // 시퀀스 스트링
			
		bundle = sequenceDataBundle;

        return bundle;
    }

    public SequenceData GetSequence()
    {
        return sequenceDataBundle[0];
    }

    // 에피소드 아이디로 카테고리 아이디를 얻어온다.
    public string GetCategoryIdAtEpisodeId(string epId)
    {
        // Returns the first non-empty category id found across the sequences, or null. The inner
        // loop repeats the same lookup once per category, so a sequence with no categories is
        // never asked.
        for (int i = 0; i < sequenceDataBundle.Length; i++) // 시퀀스 스트링
        {
            // 카테고리1,2
            for (int j = 0; j < sequenceDataBundle[i].GetCategoryDataBundle().Length; j++) // 시퀀스 스트링
            {
                string categoryId = sequenceDataBundle[i].GetCategoryIdAtEpisodeId(epId); // 시퀀스 스트링
			
                if (!string.IsNullOrEmpty(categoryId))
                {
                    return categoryId;
                }
            }
        }

        return null;
    }
    // 카테고리아이디로 에피소드 아이디을 얻어온다.
    public SequenceEpisodeData[] GetEpisodeIdAtCategoryId(string categoryId)
    {
        for (int i = 0; i < sequenceDataBundle.Length; i++) // 시퀀스 스트링
        {
            // 카테고리1,2
            for (int j = 0; j < sequenceDataBundle[i].GetCategoryDataBundle().Length; j++) // 시퀀스 스트링
            {
                SequenceEpisodeData[] epBundle = sequenceDataBundle[i].GetEpisodeIdAtCategoryId(categoryId); // 시퀀스 스트링

                if (epBundle.Length > 0)
                    return epBundle;
            }
        }

        return null;
    }

    public void Parsing()
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(GetTextAsset().text.Trim());
        XmlNodeList sequenceNodeList = xmlDoc.SelectNodes("root/sequence");
        sequenceDataBundle = new SequenceData[sequenceNodeList.Count];

        for (int i = 0; i < sequenceNodeList.Count; i++)
        {
            XmlNode l_sequenceNode = sequenceNodeList[i];

            SequenceData sequenceData = new SequenceData();
            sequenceData.level_id = l_sequenceNode.Attributes.GetNamedItem("level_id").Value;
            sequenceData.ParsingCategoryXML(l_sequenceNode.SelectNodes("category"));
            sequenceDataBundle[i] = sequenceData;
        }
    }

    // 해당 에피소드가 카테고리의 마지막 에피소드인지를 반환
    public bool IsLastEpisodeOfCategory(string epId)
    {
        string categoryId = GetCategoryIdAtEpisodeId(epId);
        SequenceEpisodeData[] epArr = GetEpisodeIdAtCategoryId(categoryId);

        // True when epId equals the last entry in its category's episode list.
        if (epArr[epArr.Length - 1].episode_id.Equals(epId))
        {
            return true;
        }
        return false;
    }

    // 다음 에피소드를 반환
    public string GetNextEpisodeId(string currentEpId)
    {
        string categoryId = GetCategoryIdAtEpisodeId(currentEpId);
        if (IsLastEpisodeOfCategory(currentEpId))
        {
            CategoryData[] cateData = PritevioPlatform.GetTableData().GetCategoryDataController().GetCategoryDataBundle();
            // The loop stops one short of the end so cateData[i + 1] stays in range. After the
            // last category, or when the next category has no episodes, the method falls through
            // to null. Example: with [e1, e2, e3] in one category, e3 leads to the first episode
            // of the next category.
            for (int i = 0; i < cateData.Length - 1; i++)
            {
                if (cateData[i].category_id.Equals(categoryId))
                {
                    SequenceEpisodeData[] nextCateEpData = GetEpisodeIdAtCategoryId(cateData[i + 1].category_id);
                    if (nextCateEpData != null && nextCateEpData.Length > 0)
                    {
                        return nextCateEpData[0].episode_id;
                    }
                }
            }
        }
        else
        {
            SequenceEpisodeData[] cateEpData = GetEpisodeIdAtCategoryId(categoryId);
            // Within a category, e2 in [e1, e2, e3] returns e3.
            for (int i = 0; i < cateEpData.Length - 1; i++)
            {
                if (cateEpData[i].episode_id.Equals(currentEpId))
                {
                    return cateEpData[i + 1].episode_id;
                }
            }
        }
        return null;
    }
}
