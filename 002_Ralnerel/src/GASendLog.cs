/*
 * Builds analytics screen and event logs with custom dimensions and sends them through GALog.
 * Callers chain setters on a LogSet from CreateBuilder and finish with SendScreenLog or
 * SendEventLog. User type and login status come from static fields that are refreshed only when
 * the OnChangeShopValue and OnLogin messages arrive, so a log sent before those messages carries
 * empty values. The screen referrer is shared state: each screen log stores its own name as the
 * referrer for the next one. PopupCloseCallBackLog re-sends a log for whichever screen is on top
 * after a popup closes.
 */
using UnityEngine;
using System.Collections.Generic;

public class GASendLog
{
    /// <summary>
    /// Signature of the hook PopupCloseCallBackLog invokes when no popup layer is open on the
    /// DLA_Main platform scene.
    /// </summary>
    public delegate void CallbackLog();
    public static CallbackLog PreSendLog;

    /// <summary>
    /// Subscribes the two listeners that keep _UserType and _LoginStatus current; it runs only
    /// through the static instance field below.
    /// </summary>
    private GASendLog()
    {
        Messenger.AddListener("OnChangeShopValue", UpdateUserType);
        Messenger.AddListener("OnLogin", UpdateLoginStatus);
    }

    /// <summary>
    /// Creating this instance during type initialization is what subscribes the listeners; the
    /// reference itself is never read in this class.
    /// </summary>
    static GASendLog instance = new GASendLog();

    /// <summary>
    /// Cached values read by LogSet.SetUserType, SetLoginStatus and IsUserPermission; they stay
    /// empty until the matching message has been received.
    /// </summary>
    private static string _UserType = string.Empty;
    private static string _LoginStatus = string.Empty;
    /// <summary>
    /// Name of the last screen sent by SendScreenLog, used as the default Screen_Referrer for the
    /// next screen log.
    /// </summary>
    private static string ScreenReferrer = string.Empty;


    public static void Init()
    {

    }

    /// <summary>
    /// Each call returns a fresh LogSet, so dimensions never carry over from one log to the next.
    /// </summary>
    public static LogSet CreateBuilder()
    {
        LogSet logSet = new LogSet();

        return logSet;
    }

    /// <summary>
    /// Checks layers in priority order and sends at most one log: any open alert suppresses
    /// logging, otherwise the top popup logs itself, then the top page modal, and only with no
    /// popup layer open on the DLA_Main platform scene does PreSendLog run, if one is registered.
    /// </summary>
    public static void PopupCloseCallBackLog()
    {
        if (PritevioPlatform.PopupManager.AlertController.GetPopupCount() > 0)
        {
            return;
        }

        if (PritevioPlatform.PopupManager.PopupController.GetPopupCount() > 0)
        {
            PritevioPlatform.PopupManager.PopupController.GetCurrentPopup().SendPopupLog();
            return;
        }

        if (PritevioPlatform.PopupManager.PageModalController.GetPopupCount() > 0)
        {
            PritevioPlatform.PopupManager.PageModalController.GetCurrentPopup().SendPopupLog();
            return;
        }

        if (PritevioPlatform.GetAppManager().IsPlatformScene() && Application.loadedLevelName == "DLA_Main")
        {
            if (PreSendLog != null)
            {
                PreSendLog();
            }
            return;
        }
    }

    public static void UpdateUserType()
    {
        _UserType = GASendLog.GetUserType();
    }

    public static void UpdateLoginStatus()
    {
        _LoginStatus = GASendLog.GetLoginStatus();
    }

    /// <summary>
    /// Returns an empty string when the purchase manager is missing or its data is not set up, free
    /// when there is no valid season pass, and otherwise the distinct pay types joined by commas in
    /// first-seen order; passes paid with POINT and then another method give heart,cash.
    /// </summary>
    public static string GetUserType()
    {
        if (PritevioPlatform.GetPurchaseManager() == null)
        {
            return string.Empty;
        }

        if (!PritevioPlatform.GetPurchaseManager().IsPurchaseDataSetup())
        {
            return string.Empty;
        }

        List<PurchaseHistoryData> seasonPassDataList = new List<PurchaseHistoryData>();
        seasonPassDataList.Clear();
        seasonPassDataList = PritevioPlatform.GetPurchaseManager().PurchaseHistoryController.GetVaildSeasonProductPurchaseHistoryDataList(PritevioPlatform.GetPurchaseManager().ListSeasonPassPurchaseHistoryData);

        List<string> payList = new List<string>();

        if (seasonPassDataList.Count > 0)
        {
            for (int i = 0; i < seasonPassDataList.Count; i++)
            {
                string payMethod;
                if (seasonPassDataList[i].pay_method.Equals("POINT"))
                {
                    payMethod = GATYPE.USERTYPE.heart;
                }
                else
                {
                    payMethod = GATYPE.USERTYPE.cash;
                }

                if (!payList.Contains(payMethod))
                {
                    payList.Add(payMethod);
                }

                // Only two distinct values can occur, so the scan stops once both have been found.
                if (payList.Count >= 2)
                {
                    break;
                }
            }
            string sendValue = string.Empty;
            for (int i = 0; i < payList.Count; i++)
            {
                sendValue += payList[i];
                if (i < payList.Count - 1)
                {
                    sendValue += ",";
                }
            }
            return sendValue;
        }
        return GATYPE.USERTYPE.free;
    }

    /// <summary>
    /// The guest check wins over any sign path, and a sign path other than facebook, google or slp
    /// also falls back to guest.
    /// </summary>
    public static string GetLoginStatus()
    {
        if (PritevioPlatform.GetAccountManager().IsGuestIdMember())
        {
            return GATYPE.LOGINSTATUS.guest;
        }

        if (PritevioPlatform.GetAccountManager().GetSignPathType().Equals("facebook"))
        {
            return GATYPE.LOGINSTATUS.fb;
        }

        if (PritevioPlatform.GetAccountManager().GetSignPathType().Equals("google"))
        {
            return GATYPE.LOGINSTATUS.google;
        }

        if (PritevioPlatform.GetAccountManager().GetSignPathType().Equals("slp"))
        {
            return GATYPE.LOGINSTATUS.member;
        }

        Debug.Log("ConstAccountInfo.signupPath == null : guest");

        return GATYPE.LOGINSTATUS.guest;
    }

    /// <summary>
    /// True only for an exact cash match, so a combined value such as heart,cash returns false.
    /// </summary>
    public static bool IsUserPermission()
    {
        if (_UserType.Equals(GATYPE.USERTYPE.cash))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Fluent builder: every setter returns the same LogSet, so calls chain before a single Send
    /// call.
    /// </summary>
    public class LogSet
    {
        GACustomDimensionDataSet dimensionData = new GACustomDimensionDataSet();

        string screenName = string.Empty;
        GATYPE.EVENT.LABEL eventLabel;
        /// <summary>
        /// Set by SetScreenReferrer so that SendScreenLog keeps the caller's referrer instead of
        /// adding the stored previous screen.
        /// </summary>
        bool isScreenReferrer;

        public LogSet()
        {

        }

        public LogSet SetScreenName(string _screenName)
        {
            this.screenName = _screenName;

            return this;
        }

        public LogSet SetEventLabel(GATYPE.EVENT.LABEL _eventLabel)
        {
            this.eventLabel = _eventLabel;

            return this;
        }

        /// <summary>
        /// 정기결제 : cash
        /// 하트충전권 : heart 
        /// 무료 : free
        /// </summary>
        /// <returns></returns>
        public LogSet SetUserType()
        {
            this.dimensionData.AddDimension((int)GATYPE.DIMENSION.User_Type, GASendLog._UserType);

            return this;
        }

        /// <summary>
        ///  guest
        ///  fb
        ///  google
        ///  member
        /// </summary>
        /// <returns></returns>
        public LogSet SetLoginStatus()
        {
            this.dimensionData.AddDimension((int)GATYPE.DIMENSION.Login_Status, GASendLog._LoginStatus);

            return this;
        }

        public LogSet SetScreenReferrer(string _screenReferrer)
        {
            isScreenReferrer = true;
            this.dimensionData.AddDimension((int)GATYPE.DIMENSION.Screen_Referrer, _screenReferrer);

            return this;
        }

        public LogSet SetCategoryID(string category_ID)
        {
            this.dimensionData.AddDimension((int)GATYPE.DIMENSION.Category_ID, category_ID);

            return this;
        }

        public LogSet SetEpisodeID(string episode_ID)
        {
            this.dimensionData.AddDimension((int)GATYPE.DIMENSION.Episode_ID, episode_ID);

            return this;
        }

        public LogSet SetBaseScreen(string base_Screen)
        {
            this.dimensionData.AddDimension((int)GATYPE.DIMENSION.Base_Screen, base_Screen);

            return this;
        }

        public LogSet SetCheckInDay(string check_In_Day)
        {
            this.dimensionData.AddDimension((int)GATYPE.DIMENSION.Check_In_Day, check_In_Day);

            return this;
        }

        public LogSet SetMissionType(string mission_Type)
        {
            this.dimensionData.AddDimension((int)GATYPE.DIMENSION.Mission_Type, mission_Type);

            return this;
        }

        public LogSet SetMissionID(string mission_ID)
        {
            this.dimensionData.AddDimension((int)GATYPE.DIMENSION.Mission_ID, mission_ID);

            return this;
        }

        public LogSet SetProductID(string product_ID)
        {
            this.dimensionData.AddDimension((int)GATYPE.DIMENSION.Product_ID, product_ID);

            return this;
        }

        public LogSet SetStringID(string string_ID)
        {
            this.dimensionData.AddDimension((int)GATYPE.DIMENSION.String_ID, string_ID);

            return this;
        }

        public LogSet SetValue(string value)
        {
            this.dimensionData.AddDimension((int)GATYPE.DIMENSION.Value, value);

            return this;
        }

        /// <summary>
        /// Adds user type, login status and, unless already set, the previous screen as referrer,
        /// then sends and records this screen; sending home and then category gives category the
        /// referrer home.
        /// </summary>
        public void SendScreenLog()
        {
            SetUserType();
            SetLoginStatus();
            if (!isScreenReferrer)
            {
                this.dimensionData.AddDimension((int)GATYPE.DIMENSION.Screen_Referrer, GASendLog.ScreenReferrer);
            }
            GALog.SetScreenWithCustomDimensions(screenName, this.dimensionData);

            GASendLog.ScreenReferrer = screenName;
        }

        /// <summary>
        /// Derives category and action from the label's digits: label 312, map_play_episode, gives
        /// 312 / 100 * 100 = 300, home, and 312 / 10 * 10 = 310, category, using integer division
        /// and the numbering kept in GATYPE.EVENT.
        /// </summary>
        public void SendEventLog()
        {
            SetUserType();
            SetLoginStatus();
            int _tempLabel = (int)eventLabel;
            int _category = (_tempLabel / 100) * 100;
            int _action = (_tempLabel / 10) * 10;

            GATYPE.EVENT.CATEGORY category = (GATYPE.EVENT.CATEGORY)_category;
            GATYPE.EVENT.ACTION action = (GATYPE.EVENT.ACTION)_action;

            string categoryName = category.ToString();
            string actionName = action.ToString();
            GALog.SetEventWithCustomDimensions(categoryName, actionName, eventLabel.ToString(), this.dimensionData);
        }
    }
}
