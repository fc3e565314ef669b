/*
 * Reads the coupon UI table from the "dla_coupon_ui" text asset into CouponUIData entries keyed by
 * skin id. Each entry holds its title texts and parameters in document order. GetCouponUIData
 * answers from this table once Parsing has filled it.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class CouponUIDataController
{
	private Dictionary<string, CouponUIData> couponUIDataTable = new Dictionary<string, CouponUIData>();

	private TextAsset GetTextAsset()
	{
		return Pritevio.Obbevo.Resource.GetTextAsset("dla_coupon_ui");
	}

	public void Parsing()
	{
		couponUIDataTable.Clear();

		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(GetTextAsset().text.Trim());
		XmlNodeList nodeList = xmlDoc.SelectNodes("root/coupon");

		for (int i = 0; i < nodeList.Count; i++)
		{
			CouponUIData data = new CouponUIData(string.Empty);
			data.skinId = nodeList[i].SelectSingleNode("skin_id").InnerText;

			foreach (XmlNode title in nodeList[i].SelectNodes("text_title"))
				data.listTextTitle.Add(title.InnerText);
			foreach (XmlNode parm in nodeList[i].SelectNodes("parm"))
				data.listParm.Add(parm.InnerText);

			// When skin ids repeat, the last row wins.
			couponUIDataTable[data.skinId] = data;
		}
	}

	public CouponUIData GetCouponUIData(string skinId)
	{
		CouponUIData data;
		if (couponUIDataTable.TryGetValue(skinId, out data))
			return data;
		// An unknown skin id yields a new CouponUIData for that id, never null.
		return new CouponUIData(skinId);
	}
}
