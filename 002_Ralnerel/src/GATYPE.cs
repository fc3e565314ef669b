/*
 * Defines the analytics vocabulary shared with GASendLog: screen name strings, custom dimension
 * indices, user type and login status values, and numbered event enums. Screen names for
 * parent-mode pages are built at runtime by joining a prefix constant, an index and an optional
 * suffix. Event labels are numbered so that SendEventLog can recover the category from the
 * hundreds and the action from the tens, which makes the numeric values part of the logging
 * contract.
 */
using System;

public struct GATYPE
{
    /// <summary>
    /// Each helper concatenates a SCREEN prefix, the decimal index and possibly a suffix, relying
    /// on the underscores inside the constants; ScreenParentCategory(3) returns parent_cat_3.
    /// </summary>
    public static string ScreenParentCategory(int nIndex)
    {
        return SCREEN.parent_cat_ + nIndex.ToString();
    }

    /// <summary>
    /// Example: ScreenParentCatStatInfo(2) returns parent_cat_2_statinfo; a negative index keeps
    /// its minus sign, as in parent_cat_-1_statinfo.
    /// </summary>
    public static string ScreenParentCatStatInfo(int nIndex)
    {
        return SCREEN.parent_cat_ + nIndex.ToString() + SCREEN._statinfo;
    }

    public static string ScreenParentCatTagDetail(int nIndex)
    {
        return SCREEN.parent_cat_ + nIndex.ToString() + SCREEN._tagdetail;
    }

    public static string ScreenParentCatTagInfo(int nIndex)
    {
        return SCREEN.parent_cat_ + nIndex.ToString() + SCREEN._taginfo;
    }

    public static string ScreenParentCatEpDetail(int nIndex)
    {
        return SCREEN.parent_cat_ + nIndex.ToString() + SCREEN._epidetail;
    }

    /// <summary>
    /// Review screens use the parent_rev_ prefix, so ScreenParentRevUpDetail(1) returns
    /// parent_rev_1_updetail.
    /// </summary>
    public static string ScreenParentReview(int nIndex)
    {
        return SCREEN.parent_rev_ + nIndex.ToString();
    }

    public static string ScreenParentRevUpDetail(int nIndex)
    {
        return SCREEN.parent_rev_ + nIndex.ToString() + SCREEN._updetail;
    }

    public static string ScreenParentRevDownDetail(int nIndex)
    {
        return SCREEN.parent_rev_ + nIndex.ToString() + SCREEN._downdetail;
    }

    /// <summary>
    /// Report screens: ScreenParentRepEpDetail(4) returns parent_rep_4_epidetail, sharing the
    /// _epidetail suffix with the category screens.
    /// </summary>
    public static string ScreenParentReport(int nIndex)
    {
        return SCREEN.parent_rep_ + nIndex.ToString();
    }

    public static string ScreenParentRepPointInfo(int nIndex)
    {
        return SCREEN.parent_rep_ + nIndex.ToString() + SCREEN._pointinfo;
    }

    public static string ScreenParentRepJobInfo(int nIndex)
    {
        return SCREEN.parent_rep_ + nIndex.ToString() + SCREEN._jobinfo;
    }

    public static string ScreenParentRepMethodInfo(int nIndex)
    {
        return SCREEN.parent_rep_ + nIndex.ToString() + SCREEN._methodinfo;
    }

    public static string ScreenParentRepEpInfo(int nIndex)
    {
        return SCREEN.parent_rep_ + nIndex.ToString() + SCREEN._epiinfo;
    }

    public static string ScreenParentRepEpDetail(int nIndex)
    {
        return SCREEN.parent_rep_ + nIndex.ToString() + SCREEN._epidetail;
    }

    /// <summary>
    /// Ranking screens use parent_ranktag_, so ScreenParentRankDetail(0) returns
    /// parent_ranktag_0_detail.
    /// </summary>
    public static string ScreenParentRank(int nIndex)
    {
        return SCREEN.parent_ranktag_ + nIndex.ToString();
    }

    public static string ScreenParentRankDetail(int nIndex)
    {
        return SCREEN.parent_ranktag_ + nIndex.ToString() + SCREEN._detail;
    }

    /// <summary>
    /// Stat screens: ScreenParentStatSetGoal(5) returns parent_stat_5_setgoal.
    /// </summary>
    public static string ScreenParentStat(int nIndex)
    {
        return SCREEN.parent_stat_ + nIndex.ToString();
    }

    public static string ScreenParentStatInfo(int nIndex)
    {
        return SCREEN.parent_stat_ + nIndex.ToString() + SCREEN._info;
    }

    public static string ScreenParentStatGoalInfo(int nIndex)
    {
        return SCREEN.parent_stat_ + nIndex.ToString() + SCREEN._goalinfo;
    }

    public static string ScreenParentStatSetGoal(int nIndex)
    {
        return SCREEN.parent_stat_ + nIndex.ToString() + SCREEN._setgoal;
    }

    public static string ScreenParentStatGraphInfo(int nIndex)
    {
        return SCREEN.parent_stat_ + nIndex.ToString() + SCREEN._graphinfo;
    }

    /// <summary>
    /// LogSet casts these to int and passes them to AddDimension, so the numbers are the custom
    /// dimension slots; renumbering a member moves its data to another slot.
    /// </summary>
    public enum DIMENSION
    {
        User_Type = 1,
        Login_Status = 2,
        Screen_Referrer = 3,
        Category_ID = 4,
        Episode_ID = 5,
        Base_Screen = 6,
        Check_In_Day = 7,
        Mission_Type = 8,
        Mission_ID = 9,
        Product_ID = 10,
        String_ID = 11,
        Value = 12
    }

    /// <summary>
    /// Values GASendLog.GetUserType produces: heart for POINT payments, cash for any other pay
    /// method, free when there is no valid season pass.
    /// </summary>
    public struct USERTYPE
    {
        public const string free = "free";
        public const string heart = "heart";
        public const string cash = "cash";
    }

    /// <summary>
    /// Results of GASendLog.GetLoginStatus, which maps the sign paths facebook, google and slp to
    /// fb, google and member, and everything else to guest.
    /// </summary>
    public struct LOGINSTATUS
    {
        public const string guest = "guest";
        public const string google = "google";
        public const string fb = "fb";
        public const string member = "member";

    }

    public struct SCREEN
    {
        //Intro Scene
        /// <summary>
        ///  최초 진입시 닉네임 입력화면
        /// </summary>
        public const string splash_nick = "splash_nick";
        /// <summary>
        ///  최초 진입시 프로토콜 화면
        /// </summary>
        public const string splash_terms = "splash_terms";
        /// <summary>
        /// 최초 진입시 성별 입력화면 팝업
        /// </summary>
        public const string signup_form = "signup_form";

        //Main Scene
        /// <summary>
        /// 기본이 되는 화면
        /// </summary>
        public const string home = "home";
        public const string category = "category";
        /// <summary>
        /// 에피소드 타일 배경 선택시 나오는 에피소드가 있는 전체화면이 category, 
        /// category에서 에피소드 클릭시 먼저 앞에 커버가 나옴. category_info
        /// </summary>
        public const string category_info = "category_info";
        /// <summary>
        /// 에피소드가 있는 화면 category에서 파트네이션 이동하여 나타나는 에피소드 정보 화면
        /// </summary>
        public const string category_epiinfo = "category_epiinfo";
        public const string ep_download = "ep_download";
        public const string ep_play = "ep_play";
        public const string ep_nextep = "ep_nextep";

        //Profile Scene
        public const string profile_home = "profile_home";
        public const string profile_new = "profile_new";
        public const string profile_edit = "profile_edit";
        public const string parent_sample = "parent_sample";
        public const string parent_home = "parent_home";
        /// <summary>
        /// Prefixes ending in an underscore and suffixes starting with one are fragments joined by
        /// the GATYPE helpers, not complete screen names.
        /// </summary>
        public const string parent_cat_ = "parent_cat_";
        public const string _statinfo = "_statinfo";
        public const string _tagdetail = "_tagdetail";
        public const string _taginfo = "_taginfo";
        public const string _epidetail = "_epidetail";
        public const string parent_rev_ = "parent_rev_";
        public const string _updetail = "_updetail";
        public const string _downdetail = "_downdetail";
        public const string parent_rep_ = "parent_rep_";
        public const string _pointinfo = "_pointinfo";
        public const string _jobinfo = "_jobinfo";
        public const string _methodinfo = "_methodinfo";
        public const string _epiinfo = "_epiinfo";
        public const string parent_ranktag_ = "parent_ranktag_";
        public const string _detail = "_detail";
        public const string parent_stat_ = "parent_stat_";
        public const string _info = "_info";
        public const string _goalinfo = "_goalinfo";
        public const string _setgoal = "_setgoal";
        public const string _graphinfo = "_graphinfo";

        //Popup
        public const string accinfo_login = "accinfo_login";
        public const string accinfo_guest = "accinfo_guest";
        public const string settings = "settings";
        public const string unlock_parent = "unlock_parent";
        /// <summary>
        /// 업그레이드 (하트 모두 소진하였을 때 나오는 구매창)
        /// </summary>
        public const string unlock_upgrade = "unlock_upgrade";
        public const string unlock_heart = "unlock_heart";
        public const string shop_pass = "shop_pass";
        public const string shop_pass_signup = "shop_pass_signup";
        public const string shop_pass_method = "shop_pass_method";
        public const string shop_heart_ongoing = "shop_heart_ongoing";
        public const string shop_heart_completed= "shop_heart_completed";
        public const string unlock_promo = "unlock_promo";
        public const string unlock_event_promo = "unlock_event_promo";
        public const string promo_obbevo = "promo_obbevo";
        public const string promo_lwd1 = "promo_lwd1";
        public const string promo_lwd2 = "promo_lwd2";
        public const string promo_lwd3 = "promo_lwd3";
		public const string checkin_board = "checkin_board";
		public const string checkin_giftinfo = "checkin_giftinfo";
        public const string event_promo_obbevo = "event_promo_obbevo";
        public const string event_promo_lwd1 = "event_promo_lwd1";
        public const string event_promo_lwd2 = "event_promo_lwd2";
        public const string event_promo_lwd3 = "event_promo_lwd3";
    }

    /// <summary>
    /// Numbering scheme: categories are multiples of 100, actions are multiples of 10 inside their
    /// category's hundred, and labels add one more digit inside their action's ten.
    /// </summary>
    public struct EVENT
    {
        [Flags]
        public enum CATEGORY
        {
            /// <summary>
            /// SendEventLog casts a label rounded down to the hundred back to this enum, so every
            /// hundred used by a label needs a member here for its name to resolve.
            /// </summary>
            popup = 100,
            shop = 200,
            home = 300,
            gnb = 400,
            parent = 500,
            account = 600,
            settings = 700,
            promo = 800,
            event_promo = 900

        }

        [Flags]
        public enum ACTION
        {
            /// <summary>
            /// Example: 230 payment sits under 200 shop, and SendEventLog reaches it by rounding a
            /// label such as 234 down to the ten.
            /// </summary>
            signup = 110,
            pass = 210,
            guest = 220,
            payment = 230,
            heart = 240,
            unlock = 250,
            category = 310,
            episode = 330,
            top = 410,
            p_bottom_menu = 510,
            p_sample = 520,
            p_category = 530,
            p_review = 540,
            p_report = 550,
            p_ranktag = 560,
            p_unlock = 570,
            info = 610,
            push = 710,
            obbevo = 810,
            lwd1 = 820,
            lwd2 = 830,
            lwd3 = 840,
            app_unlock = 850,
            Notice = 860,
            promo_popup = 910,
            promo_popup_unlock = 920,
            promo_badge = 930
        }

        [Flags]
        public enum LABEL
        {
            /// <summary>
            /// Signup labels 111 to 117 all resolve to action 110 signup and category 100 popup.
            /// </summary>
            signup_slp = 111,
            signup_fb = 112,
            signup_google = 113,
            signup_login = 114,
            signup_slp_complete = 115,
            signup_fb_complete = 116,
            signup_google_complete = 117,

            /// <summary>
            /// Labels 211 to 254 fall under category 200 shop; for example 252 un_heart_complete
            /// resolves to action 250 unlock.
            /// </summary>
            pass_select = 211,
            guest_purchase = 221,
            guest_signup = 222,
            pay_cash_complete = 234,
            pay_re_cash_complete = 236,
            mis_ongoing_collect = 241,
            mis_completed_collect = 242,
            un_heart_start = 251,
            un_heart_complete = 252,
            un_pass_start = 253,
            un_pass_complete = 254,

            /// <summary>
            /// Labels 312 to 339 fall under category 300 home, split between action 310 category
            /// and 330 episode; 338 ep_download_start resolves to 330.
            /// </summary>
            map_play_episode = 312,
            map_play_episode_heart = 313,
            ep_nextep = 331,
            ep_nextep_heart = 332,
            ep_home = 334,
            ep_menu = 335,
            ep_completed = 336,
            ep_download_start = 338,
            ep_download_completed = 339,

            /// <summary>
            /// Top bar labels resolve to action 410 top in category 400 gnb.
            /// </summary>
            top_pass = 411,
            top_heart = 412,
            top_parent = 413,
            top_profile = 414,

            /// <summary>
            /// Parent-mode labels 511 to 572 each resolve to the p_ action sharing their tens
            /// digit, for example 561 ranktag_epidetail_play to 560 p_ranktag.
            /// </summary>
            bot_login = 511,
            bot_notice = 512,
            bot_faq = 513,
            bot_settings = 514,
            sam_signup = 521,
            sam_view = 522,
            cat_tagdetail_play = 531,
            cat_epidetail_play = 532,
            rev_updetail_play = 541,
            rev_downdetail_play = 542,
            report_epidetail_play = 551,
            ranktag_epidetail_play = 561,
            un_par_start = 571,
            un_par_complete = 572,

            info_logout = 611,
            info_signup = 612,

            push_on = 711,
            push_off = 712,

            /// <summary>
            /// Labels 811 to 841 resolve to their own store actions, while 851 to 858 all resolve
            /// to 850 app_unlock because only their last digit differs.
            /// </summary>
            obbevo_store = 811,
            lwd1_store = 821,
            lwd2_store = 831,
            lwd3_store = 841,
            un_obbevo_start = 851,
            un_obbevo_complete = 852,
            un_lwd1_start = 853,
            un_lwd1_complete = 854,
            un_lwd2_start = 855,
            un_lwd2_complete = 856,
            un_lwd3_start = 857,
            un_lwd3_complete = 858,

            /// <summary>
            /// Category 900 labels: 911 to 914 resolve to 910 promo_popup, 921 to 928 to 920
            /// promo_popup_unlock, and 931 to 934 to 930 promo_badge.
            /// </summary>
            popup_obbevo_store = 911,
            popup_lwd1_store = 912,
            popup_lwd2_store = 913,
            popup_lwd3_store = 914,
            unlock_obbevo_start = 921,
            unlock_obbevo_complete = 922,
            unlock_lwd1_start = 923,
            unlock_lwd1_complete = 924,
            unlock_lwd2_start = 925,
            unlock_lwd2_complete = 926,
            unlock_lwd3_start = 927,
            unlock_lwd3_complete = 928,
            badge_obbevo = 931,
            badge_lwd1 = 932,
            badge_lwd2 = 933,
            badge_lwd3 = 934
        }
    }
}
