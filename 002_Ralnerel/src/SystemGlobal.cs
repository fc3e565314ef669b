using UnityEngine;


public class SystemGlobal
{
    public static string LocalDateSaveforLogout;
    /// <summary>
    /// Table file names embed this value. "3" gives names such as "dla_S3_product" and
    /// "dla_S3_sequence", so changing it switches every table.
    /// </summary>
    static public string DLA_S = "3";

	static public bool firstMainLanding = true;		// 첫번째 메인 화면 호출.
	static public bool firstReportLanding = true;	// 첫번째 리포트 호출.
	static public bool firstRecommendLanding = true;	// 첫번째 추천 호출.
		
    public static bool actionLogChapterClear = false;
    public static bool actionLogEpisodeClear = false;

    public static bool offlineMode = false;

    // 서버 정상 복구 후 재로그인
    public static bool tryEscapeOfflineMode = false;

    // 한 게임당 한번만 서버 에러를 체크.
    public static bool pritevioServerErrorforceOfflineMode = false;

    // 계정 전환을 위한 변수
    public static bool LockRalnerelAutoLogin = false;

    // AssetBundle Url.
    public static string defaultAssetBundleUrl = string.Empty;
    public static string downloadAssetBundleUrl = string.Empty;
}
