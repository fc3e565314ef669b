/*
 * Describes one promoted app and builds its store links. The public strings hold its titles, age,
 * headline, store URLs and social links. GetStoreUrl returns the Android store URL on every
 * platform, and GetStoreUrlWithTrackingSource appends a referrer parameter to the package name. A
 * parsing-success flag can be written only through SetParsingSuccess, which is guarded by
 * checkOnce.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public struct MoreAppsData
{

    public string moreapps_id;
    public string moreapps_level;
    public string moreapps_title;
    public string moreapps_fulltitle;
    public string moreapps_minititle;
    public string moreapps_linebreak;
    public string moreapps_age;
    public string moreapps_headline;
    public string moreapps_link;
    public string moreapps_PackageName;
    public string moreapps_StoreURL_IOS;
    public string moreapps_StoreURL_Android;
    public string moreapps_campaign_utm_source;
    public string moreapps_FBURL;
    public string moreapps_InstaURL;
    public string moreapps_categoryCard_order;

        
    /// <summary>
    /// Written only through SetParsingSuccess; the constructor starts it at false.
    /// </summary>
    private bool parsingSuccess;
    
    private bool checkOnce;

    public MoreAppsData( string parsingError )
    {
        this.moreapps_id = string.Empty;
        this.moreapps_level = string.Empty;
        this.moreapps_title = string.Empty;
        this.moreapps_fulltitle = string.Empty;
        this.moreapps_minititle = string.Empty;
        this.moreapps_linebreak = string.Empty;
        this.moreapps_age = string.Empty;
        this.moreapps_headline = string.Empty;
        this.moreapps_link = string.Empty;
        this.moreapps_PackageName = string.Empty;
        this.moreapps_StoreURL_IOS = string.Empty;
        this.moreapps_StoreURL_Android = string.Empty;
        this.moreapps_campaign_utm_source = string.Empty;
        this.moreapps_FBURL = string.Empty;
        this.moreapps_InstaURL = string.Empty;
        this.moreapps_categoryCard_order = string.Empty;


        this.parsingSuccess = false;

        this.checkOnce = true;
        
    }

    public string GetStoreUrlWithTrackingSource( string utmSource )
    {
        PDebug.Log("TrackingSource : " + moreapps_PackageName + "&referrer=utm_source%3D"+utmSource);
        // %3D is an encoded "=", so package "pkg" with source "menu" gives
        // "pkg&referrer=utm_source%3Dmenu".
        return moreapps_PackageName + "&referrer=utm_source%3D"+utmSource;
    }

    public string GetStoreUrl()
    {
        // ios 스토어 링크는 미추가
        return moreapps_StoreURL_Android;
    }

    /// <summary>
    /// Writes only while checkOnce is false and then sets checkOnce, so later calls are ignored.
    /// The constructor already sets checkOnce to true.
    /// </summary>
    public void SetParsingSuccess(bool success)
    {
        if(!checkOnce)
        {
            this.parsingSuccess = success;
            checkOnce = true;
        }
    }

    public bool IsParsingSuccess()
    {
        return parsingSuccess;
    }
}
