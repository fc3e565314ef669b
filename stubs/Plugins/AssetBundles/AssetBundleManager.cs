// Stands in for the AssetBundles plug-in's AssetBundleManager: the cache of loaded bundles by url and version.
using System.Collections.Generic;
using UnityEngine;

public static class AssetBundleManager
{
	static Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

	static string KeyName(string url, int version)
	{
		return url + version.ToString();
	}

	public static AssetBundle getAssetBundle(string url, int version)
	{
		AssetBundle bundle;
		return bundles.TryGetValue(KeyName(url, version), out bundle) ? bundle : null;
	}

	public static void addAssetBundle(string url, int version, AssetBundle bundle)
	{
		bundles[KeyName(url, version)] = bundle;
	}

	public static void Unload(string url, int version, bool allObjects)
	{
		bundles.Remove(KeyName(url, version));
	}
}
