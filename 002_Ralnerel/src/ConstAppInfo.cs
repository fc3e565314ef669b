/// <summary>
/// App identity and client limits; appId must be one of the ids in PlatformApps.
/// </summary>
public class ConstAppInfo
{
    //상품 정보 
    public const string appId = "1000000005";
    public const string device = "android";

    //Password min ~ max length
    public const int maxPasswordLength = 20;
    /// <summary>
    /// Password length must fall in the range from min to max, inclusive or not as the checking
    /// code decides.
    /// </summary>
    public const int minPasswordLength = 6;

    //프로필 max 길이 
    public const int maxProfileNameLength = 20;

    /// <summary>
    /// Numbers of days and plays for sessions and offline mode, kept as doubles so they can be
    /// compared with time spans.
    /// </summary>
    public const double locallSessionDay = (double)30;
    public const double offlineModeMaxPlayCount = 500;

    //login버튼 클릭시 DownloadView에 들어옴을 표시하는 string 값
    public const string PASS_LIFETIME = "Pass_lifetime";
    public const string PASS_UPGRADE = "Pass_upgrade";

    //이벤트 팝업 배너 선택 플래그
    public const string EVENT_POPUP_CANCEL = "type_cancel";

    //이벤트 팝업 이벤트 플래그 
    public const string EVENT_POPUP_EVENT = "type_event";

    //이벤트 팝업 배너 Onclick 여부 플래그
    public const string BANNER_ON_CLICK = "type_banner_on_click";

    //이벤트 팝업 배너 Onclick 여부 플래그
    public const string BANNER_ON_NON_CLICK = "type_banner_on_non_click";

    //이벤트 팝업 배너 Off 플래그 
    public const string BANNER_Off = "type_banner_off";

    //이벤트 팝업 이벤트 있는 페이지.
    public const string EVENT_POPUP_LOGIN = "login";
    public const string EVENT_POPUP_PURCHASE_HISTORY = "purchase_history";
    public const string EVENT_POPUP_ADD_PROFILE = "add_profile";
    public const string EVENT_POPUP_EDIT_PROFILE = "edit_profile";
    public const string EVENT_POPUP_CHECK_REPORT = "check_report";
    public const string EVENT_POPUP_CHECK_PLAYGAME = "check_playgame";
    public const string EVENT_POPUP_CHECK_GUESTPROFILE = "check_guestprofile";    

    /// <summary>
    /// Time in seconds for GATE_KEEPER.
    /// </summary>
    public const float GATE_KEEPER_TIME = 0.7f;

    /// <summary>
    /// Remote data locations; the coupon folder path ends in a slash so a file name can be added.
    /// </summary>
    public struct PATH
    {
        public const string SERVICE_DATA_PATH  = "http://cdn.learnplatform.example/dla/data/dla_service.xml";
        public const string COUPON_DATA_PATH = "http://cdn.learnplatform.example/PLATFORM/data/couponString/";
        public const string COUPON_DATA_PATH_DEFAULTLANG = "http://cdn.learnplatform.example/PLATFORM/data/couponString/coupon_string_obbevo_en.xml";
    }

    //상품(앱) id.
    public struct PlatformApps
    {
        /// <summary>
        /// DLA_S3_APPID has the same value as ConstAppInfo.appId.
        /// </summary>
        public const string DLA_S1_APPID = "1000000003";
        public const string DLA_S2_APPID = "1000000004";
        public const string DLA_S3_APPID = "1000000005";
        public const string OBBEVO_APPID = "1000000001";
    }
}
