/*
 * Reads the per-episode asset-bundle versions from the "dla_S" + SystemGlobal.DLA_S +
 * "_ep_assetbundle" text asset into a table keyed by episode id. Each Parsing call clears and
 * refills the table, and a repeated ep_id keeps its last version.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class EpisodeAssetBundleTableController
{
	private Dictionary<string, EpAssetBundleVersionData> versionTable = new Dictionary<string, EpAssetBundleVersionData>();

	private TextAsset GetTextAsset()
	{
		return Pritevio.Obbevo.Resource.GetTextAsset("dla_S" + SystemGlobal.DLA_S + "_ep_assetbundle");
	}

	public void Parsing()
	{
		versionTable.Clear();

		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(GetTextAsset().text.Trim());
		XmlNodeList nodeList = xmlDoc.SelectNodes("root/episode");

		for (int i = 0; i < nodeList.Count; i++)
		{
			EpAssetBundleVersionData data = new EpAssetBundleVersionData(string.Empty);
			data.epId = nodeList[i].SelectSingleNode("ep_id").InnerText;
			data.version = nodeList[i].SelectSingleNode("version").InnerText;
			versionTable[data.epId] = data;
		}
	}
}
