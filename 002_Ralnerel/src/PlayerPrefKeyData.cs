/// <summary>
/// Holds fixed string names for locally saved values, grouped by feature, with nested groups for
/// offline data and session checks. All members are compile-time constants, so callers embed the
/// values, and a changed string no longer matches anything already saved under the old one.
/// </summary>
public class PlayerPrefKeyData
{
    /// <summary>
    /// Its value, Empty, does not follow the pattern of the key names and reads as a default value.
    /// </summary>
    public const string DEFAULT_KEY_VALUE = "Empty";

    #region local session date
    /// <summary>
    /// Device date and server date have separate keys, so the two are saved independently.
    /// </summary>
    public const string LOCALSESSION_DEVICEDATE = "LocalSessionDeviceDate";
    public const string LOCALSESSION_SERVERDATE = "LocalSessionServerDate";
    public const string OFFLINE_PLAY_COUNT = "Offline_Play_Count";
    public const string CHECK_REPORT = "CHECK_REPORT";
    public const string CHECK_PLAY_GAME = "CHECK_PLAY_GAME";
    /// <summary>
    /// [ 파트론 데일리 출석체크 ]
    /// </summary>
    public const string DayOfYear = "DayOfYear";
    #endregion

    #region login
    public const string IsClickCheckBox = "IsClickCheckBox";
    public const string ACCOUNT_ID = "AccountId";
    public const string AccessToken = "AccessToken";
    public const string Email = "Email";
    public const string Password = "Password";
    public const string SignPathType = "SignPathType";
    #endregion

    #region download data
    /// <summary>
    /// The stored string differs from the constant name: Download is saved as DownloadAssetBundle.
    /// </summary>
    public const string Download = "DownloadAssetBundle";
    public const string DownloadCategoryIdList = "DownloadCategoryIdList";
    #endregion

    #region play option
    public const string CaptionVisible = "CaptionVisible";
    /// <summary>
    /// CurrentCaption is stored as CurrentSubLanguage and PushMessageOnff as PushOnOff, so search
    /// by value rather than by constant name when tracing saved data.
    /// </summary>
    public const string CurrentCaption = "CurrentSubLanguage";
    public const string EpVoiceLanguage = "EpVoiceLanguage";
    public const string BgmOnOff = "BgmOnOff";
    public const string PushMessageOnff = "PushOnOff";
    public const string APP_PUSH_ALLOW = "AppPushAllow";
    public const string OFFLINE_APP_PUSH_ALLOW = "OfflineAppPushAllow";
    #endregion

    #region profile
    public const string FisrtConnection = "FisrtConnection";
    public const string PROFILE_ACCESS = "ProfileAccess";
    public const string SELECT_PROFILE_INDEX = "selectProfileIndex";
    #endregion

    #region episode play history
    public const string PLAY_HISTORY_ENCRYPTING_KEY = "PLAY_HISTORY_ENCRYPTING_KEY_PLACEHOLDER";
    /// <summary>
    /// Holds message text rather than a key name.
    /// </summary>
    public const string TARGETOFFFILENONEXISTS = "ErrorPath, file.Exists == false";
    public const string LOCAL_HISTORY_DATA = "LocalHistoryData";
    #endregion

    #region parent mode
    public const string QUEST_COMPLETE_CHECK_ONCE = "QUEST_COMPLETE_CHECK_ONCE";
    public const string QUEST_COMPLETE_CHECK_BUBLE = "QUEST_COMPLETE_CHECK_BUBLE";

    /// <summary>
    /// 첫로그인프로파일
    /// </summary>
    public const string FIRST_REGISTEREDP_ROFILE = "FirstRegisteredProfile";
    public const string EPISODE_TOTAL_PLAY_DATE = "EpisodeTotalPlayDate";
    public const string EPISODE_TOTAL_PLAY_COUNT = "EpisodeTotalPlayCount";
    #endregion

    #region report data
    public const string REPORT_GOAL_TIME = "Report_Goal_Time";
    public const string REPORT_GOAL_EPISODE = "Report_Goal_Episode";
    public const string REPORT_GOAL_SENTENCE = "Report_Goal_Sentence";
    public const string REPORT_REVIEW_BOOKMARK = "Report_Review_Bookmark";

    /// <summary>
    /// Each ranking scope has a before key ending in key1 and a current key ending in key2; the
    /// GLOBAR constants carry Global in their values.
    /// </summary>
    public const string REPORT_RANKING_KIDS_BEFORE_KEY = "Report_Rank_Kids_key1";
    public const string REPORT_RANKING_KIDS_CURRENT_KEY = "Report_Rank_Kids_key2";
    public const string REPORT_RANKING_LOCAL_BEFORE_KEY = "Report_Rank_Local_key1";
    public const string REPORT_RANKING_LOCAL_CURRENT_KEY = "Report_Rank_Local_key2";
    public const string REPORT_RANKING_GLOBAR_BEFORE_KEY = "Report_Rank_Global_key1";
    public const string REPORT_RANKING_GLOBAR_CURRENT_KEY = "Report_Rank_Global_key2";

    /// <summary>
    /// One date key for each report section: review, ranking, tag, intell and theme.
    /// </summary>
    public const string REPORT_REVIEW_DATE = "report_review_date";
    public const string REPORT_RANKING_DATE = "report_ranking_date";
    public const string REPORT_TAG_DATE = "report_tag_date";
    public const string REPORT_INTELL_DATE = "report_intell_date";
    public const string REPORT_THEME_DATE = "report_theme_date";

    public const string REPORT_PROFILE_ENTRY = "isReportProfileMenuEntry";
    public const string PARENT_MENU_ENTRY = "isParentMenuEntry";
    public const string PARENT_PROFILE_ENTRY = "isProfileMenuEntry";
    #endregion

    /// <summary>
    /// Names for whole blocks of data saved for offline use, reached as
    /// PlayerPrefKeyData.OfflineSaveKey members.
    /// </summary>
    public struct OfflineSaveKey
    {
        public const string PRODUCT_LIST = "PRODUCT_LIST";
        /// <summary>
        /// 프로필 정보
        /// </summary>
        public const string ACCOUNT_INFO = "ACCOUNT_INFO";
        public const string EPISODE_PERMISSION_LIST = "EPISODE_PERMISSION_LIST";
        public const string EPISODE_PLAY_HISTORY = "EPISODE_PLAY_HISTORY";
        public const string PLAY_TOP_RANK = "PLAY_TOP_RANK";
        /// <summary>
        /// 포인트 정보 
        /// </summary>
        public const string POINT_INFO = "POINT_INFO";
        public const string PURCHASE_HISTORY = "PURCHASE_HISTORY";
        public const string QUEST_LIST = "QUEST_LIST";
        public const string ROTATION_PLAY_LIST = "ROTATION_PLAY_LIST";
        public const string ROTATION_REWARD_HISTORY = "ROTATION_REWARD_HISTORY";
    }

    public struct SessionCheckKey
    {
        /// <summary>
        /// The only key in its group; its value drops the underscore that the constant name has.
        /// </summary>
        public const string SESSION_1DAY = "SESSION1DAY";
    }

    #region newReporePod  
    //[통계 누적데이터]
    public const string REPORT_NEW_STATIS_COUNT = "ReportNew_StatisCount";
    /// <summary>
    /// These share the ReportNew_ prefix with the theme, intell and review totals below, which
    /// keeps them apart from the older Report_ keys.
    /// </summary>
    public const string REPORT_NEW_STATIS_SENTENCE = "ReportNew_StatisSentence";
    public const string REPORT_NEW_STATIS_TIME = "ReportNew_StatisTime";
    //[테마 --> 진행 테마 완료 카운트]
    public const string REPORT_NEW_THEME_COMPLETECOUNT = "ReportNew_ThemeCompleteCount";
    //[지능력 --> 누적 경험치 값]
    public const string REPORT_NEW_INTELL_EXP = "ReportNew_IntellExp";
    //[리뷰 --> 보낸 리뷰카드 수] 
    public const string REPORT_NEW_REVIEW_CARD = "ReportNew_ReviewCard";
    #endregion
}
