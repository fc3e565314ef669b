/*
 * Maps lowercased string ids to messages loaded from XML and fills positional "[pN]" placeholders
 * on request. Lookups lowercase their id too, so matching ignores case. A missing id comes back as
 * its own lowercased text instead of causing an error.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class CouponStringTableController
{
	private Dictionary<string,string> table = new Dictionary<string,string>();
	
	public string ReturnId(string id)
	{
		string key = id.ToLower();
		
		if(table.ContainsKey(key) == false)
		{
			return key;
		}
		
		return table[key];
	}
	
	public string ReturnId(string id,string[] param)
	{
		string key = id.ToLower();
		
		if(table.ContainsKey(key) == false)
		{
			return key;
		}
		
		string message  = table[key];
		
		for(int i = 0;i < param.Length;++i)
		{
			// For example, the message "D-[p0]" with param {"5"} gives "D-5". Placeholders with no
			// matching param stay as written.
			string replaceKey = "[p" + i + "]";
			message = message.Replace(replaceKey,param[i]);
		}
		
		return message;
	}
	
	public void SetXML(string xmlData)
	{
		XmlDocument xmlDocument = new XmlDocument();
		
		xmlDocument.LoadXml(xmlData);
		
		XmlNodeList nodeList = xmlDocument.SelectNodes("data/string");
		
		int nodeCount = nodeList.Count;
		
		for(int i = 0; i < nodeCount; ++i)
		{
			var node = nodeList[i];

			string id = node.SelectSingleNode("id").InnerText.Trim().ToLower(); 
			
			id = id.ToLower();
			
			// This fixed fallback text is kept when a string element has no content child.
			string message = "content 값이 없음.";
			
			if(node["content"] != null)
			{
				message = node["content"].InnerText;	
			}
			
			// The first definition of an id wins. The table is never cleared, so later SetXML
			// calls only add new ids.
			if(table.ContainsKey(id))
			{
				continue;
			}

			table.Add(id,message);
		}
	}	
}

public struct CouponUIData
{
	public string skinId;
	public List<string> listTextTitle;
	public List<string> listParm;
	
	public CouponUIData(string coupon)
	{
		skinId = string.Empty;
		listTextTitle = new List<string>();
		listParm = new List<string>();
	}
}
