/*
 * Holds an id-to-text table loaded from a per-language TextAsset of data/string rows, storing ids
 * lowercased so lookups ignore case. GetTextAsset picks the asset for the current service language
 * and falls back to the service's default language. SetXML or SetXMLLocal must run before ReturnId
 * finds anything. Both only add ids that are not yet present, so loading again keeps the first
 * text for each id.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class LocalizeManager : MonoBehaviour
{
    private Dictionary<string, string> table = new Dictionary<string, string>();

	/// <summary>
	/// Unknown ids are returned as given, with their original casing.
	/// </summary>
	public string ReturnId(string id)
	{
		string idToLower = id.ToLower();
    	if(this.table.ContainsKey(idToLower) == false)
        	return id;
    	return this.table[idToLower];
	}

	public TextAsset GetTextAsset()
	{
		TextAsset xml = Pritevio.Obbevo.Resource.GetTextAsset("dla_string_" + Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().language);			// 국가별 언어팩
		if(xml == null)
		{
			xml = Pritevio.Obbevo.Resource.GetTextAsset("dla_string_" + DLAServiceClient.GetServiceData().defaultLanguage);
		}
		return xml;
	}
			
    /// <summary>
    /// Replaces [p0], [p1] and so on with param entries by index; "[p0] has [p1]" with {"A","3"}
    /// gives "A has 3". An unknown id comes back lowercased, unlike the one-argument overload.
    /// </summary>
    public string ReturnId(string id, string[] param)
    {
		string idToLower = id.ToLower();
		if(this.table.ContainsKey(idToLower) == false)
	        return idToLower;

    	string returnStr = this.table[idToLower];
    	// Placeholders numbered at or beyond param.Length remain in the text.
    	for(int i = 0; i < param.Length; ++i)
    	{
			string cnv = "[p" + i + "]";
        	returnStr = returnStr.Replace(cnv, param[i]);
    	}

    	return returnStr;
    }

    // Use this for initialization
    void Start()
    {
       
    }

    public void SetXMLLocal()
    {
        XmlDocument xml = new XmlDocument();
        TextAsset textXML = GetTextAsset();
        // Needs GetTextAsset to find an asset in one of the two languages.
        xml.LoadXml(textXML.text.Trim());

        XmlNodeList rowList = xml.SelectNodes("data/string");
        int rowCount = rowList.Count;

        for (int i = 0; i < rowCount; ++i)
        {
            XmlNode singleRow = rowList[i];

            string key = singleRow.SelectSingleNode("id").InnerText.Trim().ToLower();
            key = key.ToLower();
            // This variant trims the content and needs a content element; SetXML keeps whitespace
            // and stores placeholder text when content is missing.
            string value = singleRow["content"].InnerText.Trim();

            // Duplicates are logged here and skipped silently in SetXML.
            if (table.ContainsKey(key) == true)
                Debug.Log("이미 가지고 있는 KEY : " + key);
            else
                table.Add(key, value);

        }
    }

    public void SetXML()
    {
        XmlDocument xml = new XmlDocument();
        TextAsset textXML = GetTextAsset();
        xml.LoadXml(textXML.text.Trim());


        XmlNodeList rowList = xml.SelectNodes("data/string");
        int rowCount = rowList.Count;

        for (int i = 0; i < rowCount; ++i)
        {
            XmlNode singleRow = rowList[i];

            string key = singleRow.SelectSingleNode("id").InnerText.Trim().ToLower();
            key = key.ToLower();
            string value = "content 값이 없음.";
            // Rows without content get the placeholder text set just above.
            if(singleRow["content"] != null)
            {
	            value = singleRow["content"].InnerText;
            }

            if (table.ContainsKey(key) == true)
                continue;
            table.Add(key, value);

        }
    }
}
