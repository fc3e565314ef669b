using System;
using System.Collections;
using UnityEngine;
public class CachingLoadExample : MonoBehaviour
{	
	
	public string  BundleURL = "http://assets.example/AssetBundles/episode123_intro_iPhone.unity3d";
	
	/// <summary>
	/// Raising this makes LoadFromCacheOrDownload fetch the bundle again instead of using the
	/// cached copy.
	/// </summary>
	public int version = 1;
	
	// Use this for initialization
	void Start()
	{
		StartCoroutine(DownloadAndCache());
	}
	
	// Download the data only if it isn’t already present in the local cache
	IEnumerator DownloadAndCache()
	{
		// Wait for the Caching system to be ready
		while (!Caching.ready)
			yield return null;
		
		// Load the AssetBundle file from Cache if it exists with the same version or download and store it in the cache
		using(WWW www = WWW.LoadFromCacheOrDownload(BundleURL, version)){
			// An error throws out of the coroutine, so the level is never loaded.
			yield return www;
			if (www.error != null)
				throw new Exception("WWW download had an error:" + www.error);
			// Reading assetBundle loads the bundle, so its scene can be opened by name next.
			AssetBundle bundle = www.assetBundle;		
			
			Application.LoadLevel("episode123_intro");
			
		} // memory is freed from the web stream (www.Dispose() gets called implicitly)
	}
}
