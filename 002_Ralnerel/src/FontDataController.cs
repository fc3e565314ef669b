/*
 * Builds a per-language table of font settings from root/font rows of an XML document. When the
 * HTTP load completed, it uses that document and caches the raw text locally; otherwise it falls
 * back to the last cached text. Each Parsing call clears the table first, so a failed load with no
 * cache leaves the table empty. GetFontData returns a blank FontData instead of null for an
 * unknown language, and callers detect the miss by its empty language.
 */
using Ralnerel;
using Ralnerel.Util;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class FontDataController
{
    //LANGUAGE = 언어 NOMRAL = 일반폰트 BOLD = 볼드폰트 BUNDLEURL = 폰트번들
    private Dictionary<string, FontData> fontDataTable = new Dictionary<string, FontData>();
    private HTTPXMLDataLoaderResult xmlRes;

    public void Parsing(HTTPXMLDataLoaderResult res)
    {
        // Clearing first means a reparse replaces the rows instead of merging with them.
        this.fontDataTable.Clear();

        XmlDocument xml;

        if(res.complete)
        {
            xml = res.xml;
            // Stores the raw text under this key so a later failed load can rebuild the document
            // from it.
            LocalMemory.Save<string>("dla_font_xmldata", res.data);
        }
        else
        {
            string xmlData = LocalMemory.Load<string>("dla_font_xmldata");
            xml = null;
            if(string.IsNullOrEmpty(xmlData) == false)
            {
                xml = new XmlDocument();
                // With no resolver, external entities and DTDs are not fetched while the cached
                // text is parsed.
                xml.XmlResolver = null;
                xml.LoadXml(xmlData.Trim());
            }
            // Logged on every failed load, even when the cached copy is used.
            PDebug.Log("[Error!!!] not recieve dla_font.XML at ftp");
        }

        if(xml == null)
            return;

        XmlNodeList rowList = xml.SelectNodes("root/font");
        foreach (XmlNode node in rowList)
        {
            FontData fontData = new FontData();

            // A missing element becomes an empty string rather than null; a missing language
            // element gives an empty key.
            if (node.SelectSingleNode("language") == null)
                fontData.language = string.Empty;
            else
                fontData.language = node.SelectSingleNode("language").InnerText;

            if (node.SelectSingleNode("language").Attributes["ver"] == null)
                fontData.fontVersion = string.Empty;
            else
                fontData.fontVersion = node.SelectSingleNode("language").Attributes["ver"].Value;

            if (node.SelectSingleNode("normal") == null)
                fontData.normalFontName = string.Empty;
            else
                fontData.normalFontName = node.SelectSingleNode("normal").InnerText;

            if (node.SelectSingleNode("normal").Attributes["fonttype"] == null)
                fontData.normalFontType = string.Empty;
            else
                fontData.normalFontType = node.SelectSingleNode("normal").Attributes["fonttype"].Value;


            if (node.SelectSingleNode("bold") == null)
                fontData.boldFontName = string.Empty;
            else
                fontData.boldFontName = node.SelectSingleNode("bold").InnerText;

            if (node.SelectSingleNode("bold").Attributes["fonttype"] == null)
                fontData.boldFontType = string.Empty;
            else
                fontData.boldFontType = node.SelectSingleNode("bold").Attributes["fonttype"].Value;


            if (node.SelectSingleNode("bundleurl") == null)
                fontData.bundleUrl = string.Empty;
            else
                fontData.bundleUrl = node.SelectSingleNode("bundleurl").InnerText;


            // A repeated language is logged and dropped, so later rows cannot override earlier
            // ones.
            if (this.fontDataTable.ContainsKey(fontData.language))
                PDebug.Log("이미 가지고 있는 KEY : " + fontData.language);
            else
                this.fontDataTable.Add(fontData.language, fontData);
        }
    }

    public int GetFontDataCount()
    {
        if (this.fontDataTable == null)
            return 0;

        return this.fontDataTable.Count;
    }

    public FontData GetFontData(string fontLang)
    {
        FontData fontData = new FontData();
        // An unknown or empty table yields the freshly created FontData, whose fields keep their
        // defaults.
        if (this.fontDataTable.Count > 0 && this.fontDataTable.ContainsKey(fontLang))
            fontData = this.fontDataTable[fontLang];

        return fontData;
    }
}
