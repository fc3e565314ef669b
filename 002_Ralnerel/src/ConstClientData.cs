/*
 * Groups fixed string codes into nested structs so other code can compare against or send the same
 * spellings without retyping them. The groups cover account signup paths and account markers,
 * quest ids, product types, report objective types, a server success message, skin image types and
 * a text asset name. There is no state and no logic here. Each member is a compile-time const, so
 * its value is copied into every place that uses it, and a change here reaches those places only
 * when they are rebuilt.
 */
using UnityEngine;



public class ConstClientData
{
    /// <summary>
    /// Signup path codes and account markers. C# string equality with == is ordinal and
    /// case-sensitive, so any value compared with these must match the spelling exactly, case
    /// included.
    /// </summary>
    public struct AccountInfo
    {
        //회원가입 경로 타입.
        public const string signupPathSlp = "slp";
        public const string signupPathGoogle = "google";
        public const string signupPathFacebook = "facebook";
        public const string UDID_PW = "pw_";
        public const string UDID_EMAIL = "@guest.com";
        public const string SECESSION_Y = "Y";
    }

    /// <summary>
    /// Each quest id here is spelled exactly like its own member name, so changing a name without
    /// its value, or the value without its name, breaks that pairing. The per-series ids repeat one
    /// pattern across the suffixes lv1 to lv3 or dla1 to dla3.
    /// </summary>
    public struct ClientCheckingQuestId
    {
        public const string m_join = "m_join";
        public const string m_profile_1st = "m_profile_1st";
        public const string m_dla_lv1_down = "m_dla_lv1_down";
        public const string m_dla_lv2_down = "m_dla_lv2_down";
        public const string m_dla_lv3_down = "m_dla_lv3_down";
        public const string m_obbevo_install = "m_obbevo_install";
        public const string m_sns_fb_like = "m_sns_fb_like";
        public const string m_store_lv1_review = "m_store_lv1_review";
        public const string m_store_lv2_review = "m_store_lv2_review";
        public const string m_store_lv3_review = "m_store_lv3_review";
        public const string m_buy_month_1st_dla1 = "m_buy_month_1st_dla1";
        public const string m_buy_month_1st_dla2 = "m_buy_month_1st_dla2";
        public const string m_buy_month_1st_dla3 = "m_buy_month_1st_dla3";
        public const string m_buy_month_again_dla1 = "m_buy_month_again_dla1";
        public const string m_buy_month_again_dla2 = "m_buy_month_again_dla2";
        public const string m_buy_month_again_dla3 = "m_buy_month_again_dla3";
        public const string m_rpt_overview_dla1 = "m_rpt_overview_dla1";
        public const string m_rpt_category_dla1 = "m_rpt_category_dla1";
        public const string m_rpt_intell_dla1 = "m_rpt_intell_dla1";
        public const string m_rpt_review_dla1 = "m_rpt_review_dla1";
        public const string m_rpt_ranking_dla1 = "m_rpt_ranking_dla1";
        public const string m_rpt_stat_dla1 = "m_rpt_stat_dla1";
        public const string m_rpt_overview_dla2 = "m_rpt_overview_dla2";
        public const string m_rpt_category_dla2 = "m_rpt_category_dla2";
        public const string m_rpt_intell_dla2 = "m_rpt_intell_dla2";
        public const string m_rpt_review_dla2 = "m_rpt_review_dla2";
        public const string m_rpt_ranking_dla2 = "m_rpt_ranking_dla2";
        public const string m_rpt_stat_dla2 = "m_rpt_stat_dla2";
        public const string m_rpt_overview_dla3 = "m_rpt_overview_dla3";
        public const string m_rpt_category_dla3 = "m_rpt_category_dla3";
        public const string m_rpt_intell_dla3 = "m_rpt_intell_dla3";
        public const string m_rpt_review_dla3 = "m_rpt_review_dla3";
        public const string m_rpt_ranking_dla3 = "m_rpt_ranking_dla3";
        public const string m_rpt_stat_dla3 = "m_rpt_stat_dla3";
    }

    //product 타입.
    public struct ProductType
    {
        /// <summary>
        /// Period codes sit next to scope codes. Singular and plural forms such as EP "ep" and EPS
        /// "eps", or STEP and STEPS, are distinct values, so one never equals the other in a
        /// comparison.
        /// </summary>
        public const string LIFE_TIME_ALL = "lifetime";
        public const string ONE_YEAR_ALL = "1year";
        public const string ONE_MONTH_ALL = "1month";
        public const string ONE_WEEK_ALL = "7day";
        public const string PERIOD_PRODUCT = "all";
        public const string LEVEL = "level";
        public const string STEP = "step";
        public const string EPS = "eps";
        public const string EP = "ep";
        public const string STEPS = "steps";
        public const string LEVELS = "levels";
        public const string CATEGORY = "category";
        public const string CATEGORYS = "categorys";
    }

    public struct Quest
    {
        public const string MISSION_LINK_BLANK = "N";
    }

    public struct ReportLearningObjectiveType
    {
        public const string TIME = "time";
        public const string EPISODE = "episode";
        public const string SENTENCE = "sentence";
    }

    public struct ServerMSG
    {
        /// <summary>
        /// Same text as the code and msg fields in the success result documented for
        /// APP_VERSION_CHECK in ConstAPIUrl.
        /// </summary>
        public const string API_REWARD_MSG_SUCCESS = "success";
    }

    /// <summary>
    /// Two members reuse ProductType spellings: oneEp is "ep" and twoMoreEp is "eps". By contrast,
    /// oneCa "Ca" and twoMoreCa "Cas" begin with a capital letter, so an == comparison never
    /// matches them against the lowercase ProductType.CATEGORY codes.
    /// </summary>
    public struct SkinImageType
    {
        public const string ticket = "pass";
        public const string allEp = "epall";
        public const string oneEp = "ep";
        public const string twoMoreEp = "eps";
        public const string oneCa = "Ca";
        public const string twoMoreCa = "Cas";
        public const string obbevoLv = "obbevoLv";
        public const string oneStep = "step";
        public const string twoMorStep = "steps";
        public const string defaultUI = "default";
    }

    public struct TextAssetFileName
    {
        public const string STEP_FILE_NAME = "dla_S";
    }
}
