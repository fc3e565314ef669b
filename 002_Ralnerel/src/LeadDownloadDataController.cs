/*
 * Keeps the promotion popup XML and parses each root/lead_download node into a LeadDownloadData
 * looked up by app id. SetPrmotionPopupXmlData must come before Parsing, which rebuilds the table
 * from nothing.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class LeadDownloadDataController
{
	private string promotionPopupXmlData = string.Empty;
	private Dictionary<string, LeadDownloadData> leadDownloadDataTable = new Dictionary<string, LeadDownloadData>();

	public void SetPrmotionPopupXmlData(string xmlData)
	{
		this.promotionPopupXmlData = xmlData;
	}

	public void Parsing(MonoBehaviour mono)
	{
		leadDownloadDataTable.Clear();

		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(promotionPopupXmlData);

		foreach (XmlNode node in xmlDoc.SelectNodes("root/lead_download"))
		{
			LeadDownloadData data = new LeadDownloadData();
			data.appId = node.SelectSingleNode("app_id").InnerText;
			// A repeated app_id overwrites the earlier entry instead of throwing.
			leadDownloadDataTable[data.appId] = data;
		}
	}

	public LeadDownloadData GetLeadDownloadData(string appId)
	{
		LeadDownloadData data;
		// The null check is needed because TryGetValue throws on a null key; an unknown id gives
		// null.
		if (appId != null && leadDownloadDataTable.TryGetValue(appId, out data))
			return data;
		return null;
	}
}
