/*
 * Holds the names and numbers the UI layer looks things up by: depth bands for panels and widgets,
 * popup names, other prefab and controller names, and folder prefixes for resource paths. All
 * members are compile-time consts grouped into nested structs, with no state or methods. The only
 * coupling is between values that must agree, such as a folder prefix and the name appended to it,
 * or a popup name that appears in two structs.
 */
using UnityEngine;

public class ConstUIData {

    public const string DevGuestID = "";

    /// <summary>
    /// Panel depth bands rise in the order main 100, page modal 1000, popup 2000, toast 3000 and
    /// alert 4000. The upper four bands are exactly 1000 apart, and each later layer has the larger
    /// number.
    /// </summary>
    public const int PANEL_DEPTH_MAIN = 100;        //메인화면.
    public const int PANEL_DEPTH_PAGE_MODAL = 1000; //페이지 모달화면.
    public const int PANEL_DEPTH_POPUP = 2000;      //팝업 화면.
    public const int PANEL_DEPTH_TOAST = 3000;      //토스트.
    public const int PANEL_DEPTH_ALERT = 4000;      //시스템 메시지 화면.

    /// <summary>
    /// Step between panels inside one band. With 1000 per band this gives 100 steps, e.g. popup
    /// 2000, 2010 … 2990, before the toast band begins at 3000. The main band has only 90 steps
    /// before 1000.
    /// </summary>
    public const int PANEL_DEPTH_GAP = 10;          //패널간 구분.

    /// <summary>
    /// Widget bands within a panel are background 1, then sprite 110, texture 210 and text 310.
    /// Sprite, texture and text are each 100 apart, which equals WIDGET_DEPTH_NEXT_GAP.
    /// </summary>
    public const int WIDGET_DEPTH_BG = 1;           //배경.
    public const int WIDGET_DEPTH_SPRITE = 110;     //스프라이트.
    public const int WIDGET_DEPTH_TEXTURE = 210;    //텍스쳐.
    public const int WIDGET_DEPTH_TEXT = 310;       //텍스트.

    /// <summary>
    /// Step between widgets in one band. Starting at sprite 110, ten steps (110, 120 … 200) fit
    /// before 210, where the texture band starts.
    /// </summary>
    public const int WIDGET_DEPTH_GAP = 10;         //위젯간 구분.

    public const int WIDGET_DEPTH_NEXT_GAP = 100;   //Depth 차원을 넘는 구분.

    /// <summary>
    /// At 400 this is larger than the whole widget span from background 1 to text 310. Blocks
    /// offset by it, e.g. 0, 400 and 800, keep their ranges apart: the first block's text at 310
    /// stays below the second block's background at 401.
    /// </summary>
    public const int WIDGET_DEPTH_CYCLE_GAP = 400;  //스크롤 컨텐츠 사이 구분.생성.


    /// <summary>
    /// Name prefixes differ between groups (Popup_, Alert_, alert_, restart_, Toast_), so the names
    /// do not follow one pattern. Each must be spelled exactly, case included, wherever it is
    /// compared or looked up.
    /// </summary>
    public struct POPUP_NAME {
        // Alert Popup
        public const string ALERT = "AlertPopup";
        public const string ALERT_NETWORK_FAIL = "Alert_network_fail";
        public const string ALERT_NETWORK_RETRY = "Alert_network_retry";
        public const string ALERT_OFFLINE = "alert_offline_notwork";
        public const string ALERT_NETWORK_RESTART = "restart_network_new";
        public const string ALERT_LOGIN_FAIL = "alert_login_fail";
        public const string ALERT_JOIN_ENTERPW = "alert_join_enterpw";
        public const string ALERT_LOGIN_INPUTEMAIL = "alert_login_inputemail";
        public const string ALERT_BREAK_ACCOUNTEMAIL = "alert_breakAccount_email";
        public const string ALERT_NEW_PASSWORD = "alert_pw_newpwsent";
        public const string ALERT_Exit_App = "alert_exit_app";

        /// <summary>
        /// PAGE_MISSION and PAGE_SHOP carry suffixes in their values ("Popup_Mission2",
        /// "Popup_Shop_s3") that their member names do not show.
        /// </summary>
        public const string PAGE_ATTENDANCECHECK = "Popup_AttendanceCheck";
        public const string PAGE_LEARNINGOBJECTIVE = "Popup_LearningObjective";
        public const string PAGE_MISSION = "Popup_Mission2";
        public const string PAGE_OPTION = "Popup_Option";
        public const string PAGE_PROFILECREATE = "Popup_Profile_Create";
        public const string PAGE_PROFILEMODIFY = "Popup_Profile_Modify";
        public const string PAGE_PROFILESELECTOR = "Popup_Profile_Selector";
        public const string PAGE_SHOP = "Popup_Shop_s3";
        public const string PAGE_LOGININFO = "Popup_LoginInfo";

        //로그인 창 페이지 
        public const string POPUP_ATTENDANCEGIFT = "Popup_AttendanceGift";
        public const string POPUP_CHANGEPASSWORD   = "Popup_Change_Password";
        public const string POPUP_KIDSLOCK = "Popup_KidsLock";
        public const string POPUP_LEADPAYMENT = "Popup_LeadPayment";
        public const string POPUP_LEAVE = "Popup_Leave";
        public const string POPUP_LOGIN = "Popup_Login";
        public const string POPUP_NEXTPLAY = "Popup_NextPlay";
        public const string POPUP_PLAYOPTION = "Popup_PlayOption";
        public const string POPUP_PURCHASE = "Popup_Purchase";
        public const string POPUP_REISSUEPASSWORD = "Popup_ReissuePassword";
        public const string POPUP_SIGNUP = "Popup_SignUp";
        public const string POPUP_USAGEAGREEMENT = "Popup_UsageAgreement";
        public const string POPUP_USAGEAGREEMENTPUSHALLOW = "Popup_UsageAgreementPushAllow";
        public const string POPUP_APPPUSHAGREE = "Popup_AppPushAgree";
        public const string POPUP_WEBVIEWEVENT = "Popup_WebViewEventPopup";

        public const string POPUP_DATEPICKER = "Popup_DatePicker";
        public const string POPUP_GENDERPICKER = "Popup_GenderPicker";

        /// <summary>
        /// POPUP_MOREAPPSDEA holds "Popup_MoreAppsOBBEVO". The member name and its value do not
        /// share that word, so trace this member by its value.
        /// </summary>
        public const string POPUP_MOREAPPSDEA  = "Popup_MoreAppsOBBEVO";
        public const string POPUP_MOREAPPSDLA1 = "Popup_MoreAppsDLA1";
        public const string POPUP_MOREAPPSDLA2 = "Popup_MoreAppsDLA2";
        public const string POPUP_MOREAPPSDLA3 = "Popup_MoreAppsDLA3";
        public const string POPUP_TARGETSTEP = "Popup_TargetStepPage";

        public const string POPUP_REWARD = "Popup_EpisodeReward";
        public const string POPUP_EASYLOGIN = "Popup_EasyLogin";

        public const string POPUP_LEADREVIEW   = "Popup_LeadReview";
        public const string POPUP_LEADRANKING  = "Popup_LeadRanking";
        public const string POPUP_LEADTAG      = "Popup_LeadTag";
        public const string POPUP_LEADINTELL   = "Popup_LeadIntell";
        public const string POPUP_LEADTHEME    = "Popup_LeadTheme";

        //토스트 팝업
        public const string TOAST_MESSAGE      = "Toast_Message";
        public const string TOAST_USEREMAIL    = "Toast_UserEmail";
        /// <summary>
        /// Differs from TOAST_USEREMAIL only by the Ralnerel prefix on its value.
        /// </summary>
        public const string BAETOAST_USEREMAIL = "RalnerelToast_UserEmail";

        //리포트 관련 기획 보기 선택 팝업
        public const string POPUP_REVIEWMORE    = "Popup_ReviewMore";
        /// <summary>
        /// These values, with "Popup_ReviewMore" above them, also appear in UI_NAME. Changing one
        /// struct leaves the other with the old spelling.
        /// </summary>
        public const string POPUP_GOTOPLAY      = "Popup_GotoPlay";
        public const string POPUP_GOALSETTING   = "Popup_GoalSetting";
        public const string POPUP_REVIEW_ALERT  = "Popup_ReviewAlert";

        public const string POPUP_SAMPLE_REPORT = "Popup_SampleReport";

        //Question popup
        public const string POPUP_QUESTION = "Popup_Question";

        //임시 다운로드 팝업
        public const string POPUP_LEADDOWNLOAD = "Popup_LeadDownload";
        public const string POPUP_LEADDOWNLOADNOTICE = "Popup_LeadDownloadNotice";

        //쿠폰 팝업
        public const string POPUP_PAGE_COUPON = "Popup_Page_Coupon";
        public const string POPUP_ADDCOUPON = "Popup_AddCoupon";
        public const string POPUP_COUPONINFO = "Popup_CouponInfo";

        //배너 광고를 위한 팝업 quick app wall(S1, S2), CATN(S3)(2016.05.09)
        public const string POPUP_MOREAPPSQUICK_S1 = "Popup_MoreAppsQuick_s1";
        /// <summary>
        /// These values use a lowercase s suffix, like the HEADER_ prefab names, while the MAIN_
        /// prefab values end in an uppercase S.
        /// </summary>
        public const string POPUP_MOREAPPSQUICK_S2 = "Popup_MoreAppsQuick_s2";
        public const string POPUP_MOREAPPSQUICK_S3 = "Popup_MoreAppsQuick_s3";

    }

    /// <summary>
    /// EPISODEMAP has the same value as UI_NAME.EPISODEMAP_CONTROLLER. REPORT_RANK names one
    /// prefab, "Report_Rank_Tag", while UI_NAME lists separate rank and tag controllers.
    /// </summary>
    public struct PREFAB_NAME {
        public const string HEADER_S1 = "HeaderComponent_s1";
        public const string HEADER_S2 = "HeaderComponent_s2";
        public const string HEADER_S3 = "HeaderComponent_s3";


        public const string MAIN_S1 = "CategoryUIController_S1";
        public const string MAIN_S2 = "CategoryUIController_S2";
        public const string MAIN_S3 = "CategoryUIController_S3";
		 
        public const string HEARTACTION = "HeartActionController";

        public const string EPISODEMAP = "MapGroupController";
        
        public const string REPORTMAIN = "Report_MainController";
        public const string REPORT_THEME = "Report_Theme";
        public const string REPORT_REVIEW = "Report_Review";
        public const string REPORT_INTELL = "Report_Intell";
        public const string REPORT_RANK = "Report_Rank_Tag";
        public const string REPORT_STATIS = "Report_Statis";

        public const string DIMBLOCK = "DimBlock";
        public const string BACKBLOCK = "BackBlock";
        public const string INPUTBLOCK = "InputBlock";        
    }

    /// <summary>
    /// Every value ends with a slash, so a name appended directly forms a path. For example,
    /// PREFAB_POPUP + POPUP_NAME.POPUP_LOGIN gives "Prefabs/Popup/Popup_Login".
    /// </summary>
    public struct RESOURCES_PATH {
        public const string PREFAB = "Prefabs/";
        public const string PREFAB_MAIN = "Prefabs/Main/";
        public const string PREFAB_POPUP = "Prefabs/Popup/";
        public const string PREFAB_PAGEMODAL = "Prefabs/PageModal/";
        public const string PREFAB_TOAST = "Prefabs/Toast/";
        public const string PREFAB_ALERT = "Prefabs/Alert/";
        public const string PREFAB_REPORT = "Prefabs/Report/";

        public const string TEXTURE_CATEGORY = "Texture/Category/";
        public const string TEXTURE_MAIN = "Texture/Main/";
        public const string TEXTURE_POPUP = "Texture/Popup/";
        public const string TEXTURE_DOWNLOAD = "Texture/DownLoad/";
        public const string TEXTURE_SPLASH = "Texture/Splash/";
        public const string TEXTURE_MAP = "Texture/Map/";

        public const string BGM = "BGM/";
        public const string SOUND = "Sound/";
        public const string EFFECT = "Effect/";

        //Coupon Pefab
        public const string COUPON_CARD_SPECIAL = "Texture/Coupon/";
    }

    /// <summary>
    /// REPORTMAIN_CONTROLLER is "ParentMainController", which is not the same as
    /// PREFAB_NAME.REPORTMAIN "Report_MainController".
    /// </summary>
    public struct UI_NAME {
        public const string HEADER_COMPONENT = "HeaderComponent";
        public const string CATEGORY_CONTROLLER = "CategoryController";
        public const string EPISODEMAP_CONTROLLER = "MapGroupController";

        public const string REPORTMAIN_CONTROLLER = "ParentMainController";
        public const string REPORTTHEME_CONTROLLER = "Report_ThemeController";
        public const string REPORTREVIEW_CONTROLLER = "Report_ReviewController";
        public const string REPORTINTELL_CONTROLLER = "Report_IntellController";
        public const string REPORTRANK_CONTROLLER = "Report_RankController";
        public const string REPORTTAG_CONTROLLER = "Report_TagController";
        public const string REPORTSTATIS_CONTROLLER = "Report_StatisController";

        public const string REPORT_REVIEWMORE_POPUP = "Popup_ReviewMore";
        public const string POPUP_GOTOPLAY = "Popup_GotoPlay";
        public const string POPUP_GOALSETTING = "Popup_GoalSetting";
        public const string POPUP_REVIEW_ALERT = "Popup_ReviewAlert";
    }

}
