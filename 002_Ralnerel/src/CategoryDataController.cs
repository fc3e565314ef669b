/*
 * Loads the localized category XML into a dictionary keyed by category_id and serves it as
 * CategoryData values or as card data for the UI. Parsing must run before the getters return
 * anything. It clears the table first, so a second call replaces the contents. Each category
 * element becomes one struct whose parse flag shows whether all four child elements were present.
 * Elements without category_id are dropped, and a repeated id keeps its first entry.
 */
using System.Collections.Generic;
using Dbg;
using System.Xml;
using UnityEngine;

public class CategoryDataController {
	
	/// <summary>
	/// Holds struct copies, so editing a returned CategoryData does not change the table.
	/// </summary>
	private Dictionary<string, CategoryData> categoryDataTable = new Dictionary<string, CategoryData>();
	
	
	
	
	#region 1. 파싱에 관련한 메서드.
	/// <summary>
	/// 1-1. TextAsset을 반환하는 메서드.
	/// </summary>
	/// <returns>The text asset.</returns>
	public TextAsset GetTextAsset() {
		// The asset name is dla_S + DLA_S + _category_ + the current language; if that asset is
		// missing, the service default language is tried, and null comes back when both are
		// missing.
		TextAsset textAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_S"+ SystemGlobal.DLA_S +"_category_"+ Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().language);
		if (textAsset == null) {
			textAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_S"+ SystemGlobal.DLA_S +"_category_"+ DLAServiceClient.GetServiceData().defaultLanguage);
		}
		return textAsset;
	}
	
	
	/// <summary>
	/// 1-2. Language TextAsset 파싱을 하는 메서드.
	/// </summary>
	public void Parsing() {
		// Clearing first means a reparse never mixes in entries from an earlier language.
		this.categoryDataTable.Clear();
		
		XmlDocument doc = new XmlDocument();
		// With no resolver, external DTDs or entities referenced by the XML are not fetched.
		doc.XmlResolver = null;
		// Trim removes whitespace that would make LoadXml reject a file starting with an XML
		// declaration. GetTextAsset must find one of its two assets, or reading .text fails.
		doc.LoadXml(GetTextAsset().text.Trim());
		XmlNodeList list = doc.SelectNodes("root/category");
		
		foreach(XmlNode ele in list) {
			
			// Plain new on this struct gives null strings and checkOnce false, so the first
			// SetParsingSuccess call decides the flag. Fields whose element is missing stay null,
			// not empty.
			CategoryData categoryData = new CategoryData();
			
			if (ele.SelectSingleNode("category_id") == null) {
				// Locks parsingSuccess at false, so the SetParsingSuccess(true) further down has
				// no effect for this element.
				categoryData.SetParsingSuccess(false);
			} else {
				categoryData.category_id = ele.SelectSingleNode("category_id").InnerText;
			}
			
			if (ele.SelectSingleNode("category_title") == null) {
				categoryData.SetParsingSuccess(false);
			} else {
				categoryData.category_title = ele.SelectSingleNode("category_title").InnerText;
			}
			
			if (ele.SelectSingleNode("category_headline_objective") == null) {
				categoryData.SetParsingSuccess(false);
			} else {
				categoryData.category_headline_objective = ele.SelectSingleNode("category_headline_objective").InnerText;
			}
			
			if (ele.SelectSingleNode("category_headline_report") == null) {
				categoryData.SetParsingSuccess(false);
			} else {
				categoryData.category_headline_report = ele.SelectSingleNode("category_headline_report").InnerText;
			}
			
			// Example: an element with id and title but no headlines is stored with
			// IsParsingSuccess false, while an element with no category_id is never stored.
			if (ele.SelectSingleNode("category_id") != null) {
				string key = ele.SelectSingleNode("category_id").InnerText;
				CategoryData value = categoryData;
				
				if (this.categoryDataTable.ContainsKey(key) == true) {
					// Duplicate id: it is logged and skipped, so the first occurrence stays in the
					// table.
					PDebug.Log("이미 가지고 있는 KEY : "+ key);
					
				} else {
					// Takes effect only when no field was missing, since any earlier false already
					// set checkOnce.
					value.SetParsingSuccess(true);
					this.categoryDataTable.Add(key, value);
				}
			}
		}
	}
	#endregion
	
	
	
	
	#region 2. 스탭의 프로퍼티와 인퍼티 메서드 그리고 기타 메서드.
	/// <summary>
	/// 2-1. 카테고리 데이터 묶음을 가져오기.
	/// </summary>
	public CategoryData[] GetCategoryDataBundle() {
		// The array is sized by the table count and filled in the order the Dictionary's Values
		// enumeration yields.
		CategoryData[] categoryData = new CategoryData[GetCategoryDataCount()];
		this.categoryDataTable.Values.CopyTo(categoryData, 0);
		
		return categoryData;
	}
	
	
	/// <summary>
	/// 2-2. 카테고리 데이터의 갯수.
	/// </summary>
	public int GetCategoryDataCount() {
		if (this.categoryDataTable == null) {
			return 0;
		}
		
		return this.categoryDataTable.Count;
	}
	
	
	
	public CategoryData GetCategoryData(string categoryId) {
		// An unknown id returns a default struct with null strings and IsParsingSuccess false, so
		// callers should test that flag.
		CategoryData data = new CategoryData();
		
		if (categoryDataTable.ContainsKey(categoryId) == true) {
			data = categoryDataTable[categoryId];
		}
		
		return data;
	}
	
	#endregion
	
	
	
	
	#region UI 관련
	
	public List<CategoryCardData> GetCategoryCardDataBundle() {
		int count = GetCategoryDataCount();
		List<CategoryCardData> cardDataBundle = new List<CategoryCardData>();
		CategoryData[] categoryDataBundle = GetCategoryDataBundle();
		
		for (int i = 0; i < count; i++) {
			CategoryCardData cardData = new CategoryCardData();
			// Every card built here is marked as not a more-apps card, and its headline comes from
			// the objective headline, not the report one.
			cardData.isMoreApp = false;
			cardData.card_id = categoryDataBundle[i].category_id;
			cardData.card_title = categoryDataBundle[i].category_title;
			cardData.card_headline = categoryDataBundle[i].category_headline_objective;
			cardData.parsingSuccess = categoryDataBundle[i].IsParsingSuccess();
			
			cardDataBundle.Add(cardData);
		}
		
		return cardDataBundle;
	}
	
	#endregion
	

}
