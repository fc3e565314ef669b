/*
 * Pairs an episode id with an asset bundle version string. The constructor sets an empty id and
 * version "0".
 */
using UnityEngine;

public struct EpAssetBundleVersionData {

	public string epId;
	public string version;
	
	public EpAssetBundleVersionData(string epId) {
	
		this.epId = string.Empty;
		this.version = "0";

	}

}
