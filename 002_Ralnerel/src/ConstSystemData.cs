/*
 * Holds shared string constants: the offline-mode result marker, platform scene names, the cash
 * and point purchase tags, and the thumbnail texture folder prefix with its trailing slash.
 */
using UnityEngine;

public static class ConstSystemData
{
	public const string OFFLINE_MODE_RESULT = "serverRequestFail";

	public const string SCENE_NAME_SPLASH = "DLA_SplashScene";
	public const string SCENE_NAME_PLATFORM_MAIN = "DLA_Main";
	public const string SCENE_NAME_PLATFORM_DOWNLOAD = "DLA_DownLoadScene";
	public const string SCENE_NAME_PLATFORM_REPORT = "DLA_Report_Scene";

	public const string BUY_CASH = "CASH";
	public const string BUY_POINT = "POINT";

	public const string TEXTURE_DIRECTORY = "ThumbnailIcon/";

}
