/*
 * Loads the localized intell XML into a dictionary keyed by id and returns the entries singly or
 * as an array. Parsing clears the table and rebuilds it from each root/intell element. A missing
 * child element marks that entry as failed, an entry without id is dropped, and a repeated id
 * keeps its first entry. The getters return empty results until Parsing has run.
 */
using Dbg;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class IntellDataController {
	/// <summary>
	/// Values are struct copies, so changes to a returned IntellData do not reach the table.
	/// </summary>
	private Dictionary<string, IntellData> intellDataTable = new Dictionary<string, IntellData>();	
		
	#region 1. 파싱에 관련한 메서드.
	/// <summary>
	/// 1-1. TextAsset을 반환하는 메서드.
	/// </summary>
	/// <returns>The text asset.</returns>
	public TextAsset GetTextAsset() {
		// Looks for dla_S + DLA_S + _intell_ + the current language, then falls back to the
		// service default language. It returns null when neither asset exists, and Parsing needs
		// one of them.
		TextAsset textAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_S"+ SystemGlobal.DLA_S +"_intell_"+ Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().language);
		if (textAsset == null) {
			textAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_S"+ SystemGlobal.DLA_S +"_intell_"+ DLAServiceClient.GetServiceData().defaultLanguage);
		}
		return textAsset;
	}
	
	
	/// <summary>
	/// 1-2. Language TextAsset 파싱을 하는 메서드.
	/// </summary>
	public void Parsing() {
		this.intellDataTable.Clear();
		
		XmlDocument doc = new XmlDocument();
		// Stops the XML from loading external DTDs or entities.
		doc.XmlResolver = null;
		// Trim lets LoadXml accept an asset that has whitespace before its XML declaration.
		doc.LoadXml(GetTextAsset().text.Trim());
		XmlNodeList list = doc.SelectNodes("root/intell");
		
		foreach(XmlNode ele in list) {
			
			// Default struct: strings are null and checkOnce is false until the first
			// SetParsingSuccess call.
			IntellData intellData = new IntellData();
			
			if (ele.SelectSingleNode("id") == null) {
				// A missing field locks the flag at false, so the SetParsingSuccess(true) further
				// down has no effect for this entry.
				intellData.SetParsingSuccess(false);
			} else {
				intellData.id = ele.SelectSingleNode("id").InnerText;
			}
			
			if (ele.SelectSingleNode("title_short") == null) {
				intellData.SetParsingSuccess(false);
			} else {
				intellData.title_short = ele.SelectSingleNode("title_short").InnerText;
			}
			
			if (ele.SelectSingleNode("title_full") == null) {
				intellData.SetParsingSuccess(false);
			} else {
				intellData.title_full = ele.SelectSingleNode("title_full").InnerText;
			}
			
			if (ele.SelectSingleNode("i_define") == null) {
				intellData.SetParsingSuccess(false);
			} else {
				intellData.i_define = ele.SelectSingleNode("i_define").InnerText;
			}
			
			if (ele.SelectSingleNode("i_job") == null) {
				intellData.SetParsingSuccess(false);
			} else {
				intellData.i_job		 	= ele.SelectSingleNode("i_job").InnerText;
			}
			
			if (ele.SelectSingleNode("i_celeb") == null) {
				intellData.SetParsingSuccess(false);
			} else {
				intellData.i_celeb	= ele.SelectSingleNode("i_celeb").InnerText;
			}
			
			if (ele.SelectSingleNode("i_edu") == null) {
				intellData.SetParsingSuccess(false);
			} else {
				intellData.i_edu			= ele.SelectSingleNode("i_edu").InnerText;
			}
			
			if (ele.SelectSingleNode("i_ep") == null) {
				intellData.SetParsingSuccess(false);
			} else {
				intellData.i_ep			= ele.SelectSingleNode("i_ep").InnerText;
			}
			
			
			if (ele.SelectSingleNode("id") != null) {
				string key = ele.SelectSingleNode("id").InnerText;
				IntellData value = intellData;
				
				if (this.intellDataTable.ContainsKey(key) == true) {
					// Duplicate id: the later entry is logged and discarded.
					PDebug.Log("이미 가지고 있는 KEY : "+ key);
					
				} else {
					// Marks the entry successful only when none of its eight fields was missing.
					value.SetParsingSuccess(true);
					this.intellDataTable.Add(key, value);
				}
			}
		}
	}
	#endregion
	
	#region 3. Intell 데이터 관련한 메서드.	
	/// <summary>
	/// 3-1. Intell 데이터의 갯수를 반환하는 메서드.
	/// </summary>
	/// <returns>The intell data count from table.</returns>
	public int GetIntellDataCount() {
		if (this.intellDataTable == null) {
			return 0;
		}
		
		return this.intellDataTable.Count;
	}
	
	public IntellData[] GetIntellDataBundle() {
		// Sized by the count and filled from the dictionary's Values in its enumeration order.
		IntellData[] intellDatas = new IntellData[GetIntellDataCount()];
		this.intellDataTable.Values.CopyTo(intellDatas, 0);
		
		return intellDatas;
	}
	
	public IntellData GetIntellData(string intellId) {
		// An unknown id yields a default struct with null strings and IsParsingSuccess false.
		IntellData data = new IntellData();
		
		if (intellDataTable.ContainsKey(intellId) == true) {
			data = intellDataTable[intellId];
		}
		
		return data;
	}
	
	#endregion
}
