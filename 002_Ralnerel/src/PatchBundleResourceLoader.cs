/*
 * Loads Unity asset bundles from two sources: a text bundle shipped inside the Android package,
 * and patch bundles listed by the patch service. LoadDefaultAsset installs a Resource binder,
 * loads the shipped text bundle and then starts the splash scene's version check. Load reads the
 * patch list, saves it locally and downloads each bundle while the network is reachable. Each
 * loaded bundle goes into assetBundleDic by id and into AssetBundleManager by URL. OnFinish hands
 * the dictionary to the binder, fires onFinish and progress 100, then loads localized XML. A
 * downloaded bundle is flagged in PlayerPrefs as "res.<id>.<ver>" so IsCached can tell it is
 * present.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Ralnerel;
using Ralnerel.Util;
using Pritevio.Obbevo;
using DLAProtocol;

public class PatchBundleResourceLoader : MonoBehaviour
{
    /// <summary>
    /// Progress is reported as a whole percent from 0 to 100.
    /// </summary>
    public delegate void OnProgress( int per );
    public delegate void Callback();

    public OnProgress onProgress;
    public Callback   onFinish;

    /// <summary>
    /// Base patch URL, set only by Load; GetDownloadUrl prepends it, so any URL built before Load
    /// lacks the base.
    /// </summary>
    private string resUrl;
    private string assetPath;
    /// <summary>
    /// Loaded bundles keyed by resource id; a later load for the same id replaces the entry.
    /// </summary>
    private Dictionary<string, AssetBundle> assetBundleDic = new Dictionary<string, AssetBundle>();
    private ResourceProperty[] resourcePropertys;
    private IBindingBundleResource binder;    

    void Awake()
    {
        assetPath = "jar:file://" + Application.dataPath + "!/assets/Android";
    }

    // APP에서 기본적으로 가지고 있는 Asset 을 Load 한다.
    public void LoadDefaultAsset()
    {
        SetBundleResourceBinder( new Pritevio.Obbevo.Resource() );
        StartCoroutine( LoadDefaultAssetCoroutine() );
    }

    public void Load()
    {
        // resUrl must be set before anything calls GetDownloadUrl.
        resUrl = DLAServiceClient.Patch.url;

        ParsingResourceList();
        StartCoroutine( DownloadResource() );
    }

    public void SetBundleResourceBinder( IBindingBundleResource binder )
    {
        this.binder = binder;
    }

    public Dictionary<string, AssetBundle> GetAssetbundles()
    {
        return assetBundleDic;
    }

    public void ParsingResourceList()
    {
        // Copies the server patch list into an array, calling GetPatchResList once per index, and
        // saves it under "resource_list" so DownloadResource can fall back to it later.
        resourcePropertys = new ResourceProperty[DLAServiceClient.Patch.GetPatchResList().Count];

        for ( int i = 0; i < resourcePropertys.Length; i++ )
        {
            resourcePropertys[i] = DLAServiceClient.Patch.GetPatchResList()[i];
        }

        // Parsing 한 리소스 리스트를 로컬에 저장해서 나중에 로컬에서 리스트를 참조해 리소스를 내려받을 수 있도록 지원
        LocalMemory.Save<ResourceProperty[]>( "resource_list", resourcePropertys );
    }

    // 리소스가 로컬에 다 있는지 체크
    public bool IsDownloadedAllResource()
    {
        // With no list parsed or loaded the answer is false; an empty list gives true.
        if ( resourcePropertys == null ) return false;

        else
        {
            for ( int i = 0; i < resourcePropertys.Length; i++ )
            {
                ResourceProperty prop = resourcePropertys[i];
                if ( !IsCached( prop ) )
                {
                    return false;
                }
            }
        }
        return true;
    }

    //NETWORK 사용
    private IEnumerator DownloadResource()
    {
        // If no list was parsed in this run, the one saved by an earlier ParsingResourceList is
        // used; if neither exists, loading ends at once.
        if ( resourcePropertys == null )
        {
            resourcePropertys = LocalMemory.Load<ResourceProperty[]>( "resource_list" );
        }
        if ( resourcePropertys == null )
        {
            OnFinish();
            yield break;
        }
        
        // API 연결이 가능하다면, 패치정보에 있는 리소스들을 내려받아 준다.
        if (RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess())
            for ( int i = 0; i < resourcePropertys.Length; i++ )
            {
                ResourceProperty prop = resourcePropertys[i];
                // Bundles download one after another, each waiting for the previous coroutine to
                // finish. Offline, the loop is skipped and OnFinish runs with whatever is already
                // loaded.
                yield return StartCoroutine( DownloadAssetBundle( prop ) );
            }
        
        OnFinish();
    }
    
    // APP 기본으로 가지고 있는 에셋 번들을 로드 한다.
    private IEnumerator LoadDefaultAssetCoroutine()
    {
        // Online, OnFinish is left to the download path. The version check starts in both cases
        // and needs a DLASplashSceneController on the same GameObject.
        yield return StartCoroutine( LoadDefaultAssetBundle() );
        if (!RalnerelApplicationContext.GetConext().native.api.IsNetworkAccess())
            OnFinish();
        
        DLASplashSceneController splashMain = this.GetComponent<DLASplashSceneController>();
				splashMain.StartAppVersionCheck();
    }

    private IEnumerator LoadDefaultAssetBundle()
    {
        PDebug.LogError( "##################### Load Default Asset Bundle ########################" );
        // The built-in bundle's file name contains 10, the same value that DownloadAssetBundle
        // compares the server's text_asset version against.
        SystemGlobal.defaultAssetBundleUrl = Path.Combine(assetPath, string.Format("text_patch_res_{0}.unity3d", 10));

        // Wait for the Caching system to be ready
        while ( !Caching.ready )
        {
            yield return null;
        }
        
        // Version 0 is passed here and for every download, so cache entries are told apart by URL
        // alone.
        using ( WWW www = WWW.LoadFromCacheOrDownload( SystemGlobal.defaultAssetBundleUrl, 0 ) ) // DEFAULT ASSET BUNDLE VERSION !!!
        {
            while ( !www.isDone )
            {
                if ( onProgress != null )
                    onProgress( (int)( www.progress * 100 ) );
                yield return null;
            }
            
            if ( www.error != null )
            {
                // Only a missing file is logged; on any other error no bundle is registered and
                // nothing is logged.
                if ( www.error.Contains( "Couldn't open file" ) )
                {
                    PDebug.LogError( "디폴트 에셋 번들 파일이 없습니다. 파일을 추가해주세요." );
                    PDebug.LogError( "[ERROR!!!] WWW Error : " + www.error );
                }
            }
                
            else
            {
                if ( onProgress != null )
                    onProgress( (int)( 100 ) );
                // Registered under "text_asset", the key that Resource.SetBundleResource looks
                // for.
                OnLocalDownloadComplete( "text_asset", www );

                PDebug.LogError( "기본 resource download complete : " + SystemGlobal.defaultAssetBundleUrl );
            }            
            yield return www;
        }
    }

    private IEnumerator DownloadAssetBundle( ResourceProperty prop )
    {
        PDebug.LogError( "##################### ONLINE ########################" );
        // 텍스트 에셋은 버전 체크 무조건 필요
        if ( prop.id == "text_asset" )
        {
            // A server text_asset version above 10, such as "11", is downloaded; "10" or lower
            // keeps the built-in bundle in use. A non-numeric ver throws FormatException.
            if ( 10 < int.Parse( prop.ver ) )
            {
                SystemGlobal.downloadAssetBundleUrl = GetDownloadUrl( prop );
            }
            else
            {
                PDebug.Log( "현재 내장된 에셋번들 파일이 최신 상태이다.=> 서버에서 Bundle Download 과정 PASS!!" );
                // A null URL skips the whole download block below.
                SystemGlobal.downloadAssetBundleUrl = null;
            }
        }
        else
        {
            // Other resources skip the version gate; LoadFromCacheOrDownload serves a cached copy
            // when the same URL is cached at version 0.
            SystemGlobal.downloadAssetBundleUrl = GetDownloadUrl( prop );
        }

        if ( !string.IsNullOrEmpty( SystemGlobal.downloadAssetBundleUrl ) )
        {
            // The built-in bundle is released from the manager with its loaded objects (true)
            // before the patched text bundle loads.
            if ( prop.id == "text_asset" )
                AssetBundleManager.Unload(SystemGlobal.defaultAssetBundleUrl, 0, true);
            // Wait for the Caching system to be ready
            while ( !Caching.ready )
            {
                yield return null;
            }

            PDebug.LogError( "ASSET BUNDLE DOWNLOAD URL!!! : " + SystemGlobal.downloadAssetBundleUrl );
            using ( WWW www = WWW.LoadFromCacheOrDownload( SystemGlobal.downloadAssetBundleUrl, 0 ) )
            {
                while ( !www.isDone )
                {
                    // 다운로드 % 리턴
                    if ( onProgress != null )
                        onProgress( (int)( www.progress * 100 ) );
                    yield return null;
                }
            
                if ( www.error != null )
                {
                    PDebug.LogError( "[ERROR!!] Can't download asset bundle File. Path: " + SystemGlobal.downloadAssetBundleUrl );
                    PDebug.LogError( "[ERROR!!!] WWW Error : " + www.error );
                    // The built-in text bundle was unloaded above, so after a failed text download
                    // it is loaded again and text lookups still have a bundle.
                    if ( prop.id == "text_asset" )
                        yield return StartCoroutine( LoadDefaultAssetBundle() );
                }
                
                else
                {
                    PDebug.LogError( "Download bundle File Success. Path : " + SystemGlobal.downloadAssetBundleUrl );
                    // 다운로드 % 리턴
                    if ( onProgress != null )
                        onProgress( (int)( 100 ) );
                    OnDownloadComplete( prop, www );
                }

                yield return www;
            }
        }
    }

    /// <summary>
    /// Resets the first-landing flags and clears popups before reloading the splash scene, so
    /// start-up runs again from the beginning.
    /// </summary>
    private void RestartApp()
    {
        SystemGlobal.firstMainLanding = true;
        SystemGlobal.firstReportLanding = true;
        SystemGlobal.firstRecommendLanding = true;
        PritevioPlatform.GetPopupManager().Clear();

        Application.LoadLevel("DLA_SplashScene");
    }

    private void DeleteOldResource( string resName )
    {
        // Resource 명에서 파일명만 떼어와 폴더를 지움 
        // Ex) 에셋 파일을 eagle.unity3d 로 명하면 eagle 폴더를 지움
        int lastPos = resName.LastIndexOf( '.' );
        // A name without a dot deletes nothing.
        if ( lastPos != -1 )
        {
            string delPath   = resName.Substring( 0, resName.LastIndexOf( '.' ) );
            IOUtil.DeleteResource( delPath );
        }
    }

    /// <summary>
    /// The PlayerPrefs flag set here is one of the two checks in IsCached; the other is Unity's
    /// cache entry for the same URL.
    /// </summary>
    private void OnDownloadComplete( ResourceProperty prop, WWW www )
    {
            if ( assetBundleDic.ContainsKey( prop.id ) )
            {
                assetBundleDic[prop.id] = www.assetBundle;
            }
            else
            {
                assetBundleDic.Add( prop.id, www.assetBundle );
            }
            
            PlayerPrefs.SetInt( "res." + prop.id + "." + prop.ver, 1 );
            AssetBundleManager.addAssetBundle( www.url, 0, www.assetBundle );
    }
    
    private void OnLocalDownloadComplete( string id, WWW www )
    {
        {
            if ( assetBundleDic.ContainsKey( id ) )
            {
                assetBundleDic[id] = www.assetBundle;
            }
            else
            {
                assetBundleDic.Add( id, www.assetBundle );
            }
            
            {
                AssetBundleManager.addAssetBundle( www.url, 0, www.assetBundle );
            }
        }
    }

    /// <summary>
    /// True only when Unity's cache holds the URL at version 0 and the flag for this id and version
    /// is 1. A new ver changes both the key and the URL, so the resource then reads as not cached.
    /// </summary>
    private bool IsCached( ResourceProperty prop )
    {
        int cachedData = PlayerPrefs.GetInt( "res." + prop.id + "." + prop.ver, 0 );
        if ( Caching.IsVersionCached( GetDownloadUrl( prop ), 0 ) && cachedData == 1 )
            return true;

        return false;
    }

    private string GetDownloadUrl( ResourceProperty prop )
    {
        // For a base B, name "res" and ver "12", the result is B + "res_12.unity3d".
        return resUrl + prop.name + "_" + prop.ver + ".unity3d";
    }

    /// <summary>
    /// The binder receives the bundles before onFinish and SetXML run.
    /// </summary>
    private void OnFinish()
    {
        if ( binder != null )
        {
            binder.SetBundleResource( assetBundleDic );
        }
        
        if ( onFinish != null )
            onFinish.Invoke();

        if ( onProgress != null )
            onProgress( 100 );

        // 로컬 XML 파일 파싱
        // C# XML Parsing
        PritevioPlatform.GetLocalizeManager().SetXML();
    }

    // 번들 리소스 메모리 해제
    private void UnloadAssetbundle( string bundleKey, string urlValue )
    {
        // Unload(false) frees the bundle but keeps objects already loaded from it; the entry is
        // then removed from both the dictionary and the manager.
        if ( assetBundleDic.ContainsKey( bundleKey ) )
        {
            assetBundleDic[bundleKey].Unload( false );
            assetBundleDic[bundleKey] = null;
            assetBundleDic.Remove( bundleKey );
        }
        
        if ( AssetBundleManager.getAssetBundle( urlValue, 0 ) != null )
        {
            AssetBundleManager.Unload( urlValue, 0, false );
        }
    }
}
