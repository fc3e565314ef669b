/// <summary>
/// 속성 : 모어앱 데이터 캐쉬 테이블
/// 데이터 : localize 폴더 → dla_apps_언어코드.xml
/// 사용법 :
/// 
/// MoreAppsDataController.SetMoreAppsDataController(); // 초기화
/// MoreAppsData[] moreappsDataBundle = MoreAppsDataController.GetMoreAppsDataBundle();
/// 
/// foreach(MoreAppsData md in moreappsDataBundle)
/// {
///     if (md.GetParsingSuccess())
///     {
///         Debug.Log("데이터 : " + md.moreapps_id + " , " + md.moreapps_title
///             + " , " + md.moreapps_level + " , " + md.moreapps_age + " , " + md.moreapps_fulltitle
///             + " , " + md.moreapps_minititle + " , " + md.moreapps_linebreak + " , " + md.moreapps_link);
///     }
/// }
/// 
/// 반환하는 리스트는 고유 번호로 입력된 리스트
/// 
/// </summary>
using System.Collections.Generic;
using System.Xml;

using UnityEngine;

/// <summary>
/// 캐쉬된 모어앱 데이터 테이블을 생성
/// </summary>
public class MoreAppsDataController
{

    /// <summary>
    /// This is the single shared instance, and SetMoreAppsDataController replaces it. The static
    /// getters dereference it without a check, so that call must come first.
    /// </summary>
    private static MoreAppsDataController instance;
    /// <summary>
    /// Keyed by the app_id element text; it is filled once per construction.
    /// </summary>
    private Dictionary<string, MoreAppsData> moreAppsDataTable = new Dictionary<string, MoreAppsData>();

    private static MoreAppsData moreAppsData;

    /// <summary>
    /// Parsing runs in the constructor, so creating an instance loads and parses the XML at once.
    /// </summary>
    private MoreAppsDataController()
    {
        Parsing(ref moreAppsDataTable);
    }

    /// <summary>
    /// Both branches end the same way: every call builds a fresh instance and re-reads the asset,
    /// which picks up the current service language.
    /// </summary>
    public static void SetMoreAppsDataController()
    {
        if (instance == null)
        {
            instance = new MoreAppsDataController();
        }
        else
        {
            instance = null;
            instance = new MoreAppsDataController();
        }
    }

    private static MoreAppsData[] moreAppsDataBundle;

    /// <summary>
    /// A new array is allocated on every call and also kept in the static field. Its order is the
    /// dictionary's enumeration order, which Dictionary does not promise to match the XML order.
    /// </summary>
    public static MoreAppsData[] GetMoreAppsDataBundle()
    {
        moreAppsDataBundle = new MoreAppsData[instance.moreAppsDataTable.Count];

        instance.moreAppsDataTable.Values.CopyTo(moreAppsDataBundle, 0);

        return moreAppsDataBundle;
    }

    /// <summary>
    /// Returns 0 only when the table is null; an empty parse also gives 0, through Count.
    /// </summary>
    public int GetMoreAppsDataCount()
    {
        if (moreAppsDataTable == null)
        {
            return 0;
        }

        return moreAppsDataTable.Count;
    }

    public static MoreAppsData GetMoreAppsData(string moreAppsId)
    {
        // An unknown id gives a newly constructed MoreAppsData instead of null.
        MoreAppsData dc = new MoreAppsData();
        if (instance.moreAppsDataTable.ContainsKey(moreAppsId))
        {
            dc = instance.moreAppsDataTable[moreAppsId];

        }
        return dc;
    }

    private TextAsset GetTextAsset()
    {

        // Tries "dla_apps_" plus the current service language first. If that asset is missing, it
        // falls back to the service's default language.
        TextAsset moreAppsXmlAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_apps_" + Ralnerel.RalnerelApplicationContext.GetConext().GetServiceEnvironments().language);
        if (moreAppsXmlAsset == null)
        {
            moreAppsXmlAsset = Pritevio.Obbevo.Resource.GetTextAsset("dla_apps_" + DLAServiceClient.GetServiceData().defaultLanguage);
        }
        return moreAppsXmlAsset;
    }

    private void Parsing(ref Dictionary<string, MoreAppsData> dic)
    {

        // Clearing first means a re-parse replaces the earlier entries and never merges with them.
        dic.Clear();

        XmlDocument xmlDoc = new XmlDocument();
        // Malformed XML, or a null asset from GetTextAsset, makes this throw and leaves the
        // dictionary empty. Inside SetMoreAppsDataController, instance then stays null.
        xmlDoc.LoadXml(GetTextAsset().text.Trim());
        XmlNodeList categoryNodeList = xmlDoc.SelectNodes("root/apps/app");

        foreach (XmlNode node in categoryNodeList)
        {
            MoreAppsData data = new MoreAppsData();
            // Every field below follows the same pattern. A missing child element logs an error
            // and marks the entry failed, but parsing goes on and that field keeps its default.
            if (node.SelectSingleNode("app_id") == null)
			{
				Debug.LogError("parse error");

				data.SetParsingSuccess(false);
			}
			else
			{
				data.moreapps_id = node.SelectSingleNode("app_id").InnerText;
			}

			if (node.SelectSingleNode("app_level") == null)
			{
				Debug.LogError("parse error");

				data.SetParsingSuccess(false);
			}
			else
			{
				data.moreapps_level = node.SelectSingleNode("app_level").InnerText;
			}

			if (node.SelectSingleNode("app_title") == null)
			{
				Debug.LogError("parse error");

				data.SetParsingSuccess(false);
			}
			else
			{
				data.moreapps_title = node.SelectSingleNode("app_title").InnerText;
			}


            if (node.SelectSingleNode("app_fulltitle") == null)
            {
                Debug.LogError("parse error");

                data.SetParsingSuccess(false);
            }
            else
            {
                data.moreapps_fulltitle = node.SelectSingleNode("app_fulltitle").InnerText;
            }

            if (node.SelectSingleNode("app_minititle") == null)
            {
                Debug.LogError("parse error");

                data.SetParsingSuccess(false);
            }
            else
            {
                data.moreapps_minititle = node.SelectSingleNode("app_minititle").InnerText;
            }
            
            if (node.SelectSingleNode("app_linebreak") == null)
            {
                Debug.LogError("parse error");

                data.SetParsingSuccess(false);
            }
            else
            {
                data.moreapps_linebreak = node.SelectSingleNode("app_linebreak").InnerText;
            }

            if (node.SelectSingleNode("app_headline") == null)
            {
                Debug.LogError("parse error");

                data.SetParsingSuccess(false);
            }
            else
            {
                data.moreapps_headline = node.SelectSingleNode("app_headline").InnerText;
            }


            if (node.SelectSingleNode("app_age") == null)
            {
                Debug.LogError("parse error");

                data.SetParsingSuccess(false);
            }
            else
            {
                data.moreapps_age = node.SelectSingleNode("app_age").InnerText;
            }

            if (node.SelectSingleNode("app_link") == null)
            {
                Debug.LogError("parse error");

                data.SetParsingSuccess(false);
            }
            else
            {
                data.moreapps_link = node.SelectSingleNode("app_link").InnerText;
            }
                        
            if (node.SelectSingleNode("packagename") == null)
            {
                Debug.LogError("parse error");

                data.SetParsingSuccess(false);
            }
            else
            {
                data.moreapps_PackageName = node.SelectSingleNode("packagename").InnerText;
            }

            if (node.SelectSingleNode("storeurl_ios") == null)
            {
                Debug.LogError("parse error");

                data.SetParsingSuccess(false);
            }
            else
            {
                data.moreapps_StoreURL_IOS = node.SelectSingleNode("storeurl_ios").InnerText;
            }

            if (node.SelectSingleNode("storeurl_android") == null)
            {
                Debug.LogError("parse error");

                data.SetParsingSuccess(false);
            }
            else
            {
                data.moreapps_StoreURL_Android = node.SelectSingleNode("storeurl_android").InnerText;
            }


            if (node.SelectSingleNode("campaign_utm_source") == null)
            {
                Debug.LogError("parse error");

                data.SetParsingSuccess(false);
            }
            else
            {
                data.moreapps_campaign_utm_source = node.SelectSingleNode("campaign_utm_source").InnerText;
            }


            if (node.SelectSingleNode("fburl") == null)
            {
                Debug.LogError("parse error");

                data.SetParsingSuccess(false);
            }
            else
            {
                data.moreapps_FBURL = node.SelectSingleNode("fburl").InnerText;
            }

            if (node.SelectSingleNode("order") == null)
            {
                Debug.LogError("parse error");

                data.SetParsingSuccess(false);
            }
            else
            {
                // order is kept as text; nothing here converts it to a number.
                data.moreapps_categoryCard_order = node.SelectSingleNode("order").InnerText;
            }

            // Only app_id decides whether the entry is stored. An app without app_id is dropped
            // after its errors are logged. For a stored entry, SetParsingSuccess(true) replaces
            // any false set by the checks above.
            if (node.SelectSingleNode("app_id") != null)
            {
                string key = node.SelectSingleNode("app_id").InnerText;
                MoreAppsData value = data;

                // With a repeated app_id the first entry is kept, and later ones are only logged.
                if (dic.ContainsKey(key))
                {
                    PDebug.Log("이미 가지고 있는 KEY : " + key);
                }
                else
                {
                    value.SetParsingSuccess(true);

                    dic.Add(key, value);
                }
            }
        }
    }
}
