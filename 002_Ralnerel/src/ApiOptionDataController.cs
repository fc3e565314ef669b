using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using UnityEngine;

public class ApiOptionDataController
{
	private Dictionary<string, ApiOptionData> apiOptionDataTable = new Dictionary<string, ApiOptionData>();

	public Dictionary<string, ApiOptionData> ApiOptionDataTable
	{
		get { return apiOptionDataTable; }
	}

	private TextAsset GetTextAsset()
	{
		return Pritevio.Obbevo.Resource.GetTextAsset("dla_api_option");
	}

	public void Parsing()
	{
		apiOptionDataTable.Clear();

		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(GetTextAsset().text.Trim());
		XmlNodeList nodeList = xmlDoc.SelectNodes("root/api");

		foreach (XmlNode node in nodeList)
		{
			ApiOptionData data = new ApiOptionData();
			// Each child element sets the ApiOptionData field of the same name.
			foreach (XmlNode child in node.ChildNodes)
			{
				FieldInfo field = typeof(ApiOptionData).GetField(child.Name);
				if (field != null)
					field.SetValue(data, Convert.ChangeType(child.InnerText.Trim(), field.FieldType, System.Globalization.CultureInfo.InvariantCulture));
			}
			apiOptionDataTable[data.url] = data;
		}
	}
}
