/*
 * Chooses which popup appears when the report screen is entered. SystemGlobal.firstReportLanding
 * gates both entry points, and each branch that opens a popup sets it to false.
 * ShowSampleReportPopup handles guests and members without report data by opening the sample
 * report popup after a delay. ShowEntryPopup handles members with data by showing the first lead
 * popup whose section has not been entered recently. The delayed path turns the system UI camera
 * off, waits DELAY_TIME through Invoke, turns it back on, and shows the popup only if the report
 * scene is still active.
 */
using UnityEngine;

public class ReportPopupManager : MonoBehaviour
{
    /// <summary>
    /// Delay in seconds before the delayed popup methods run.
    /// </summary>
    private float DELAY_TIME = 1.2f; // 팝업나오는 타이밍조정용

    public void ShowSampleReportPopup()
    {
        // Once the flag is false, neither popup path runs again.
        if(SystemGlobal.firstReportLanding == false)
        {
            return;
        }

        if (PritevioPlatform.GetAccountManager().IsGuestIdMember() == true)
        {
            this.OpenGuestPopup();

            SystemGlobal.firstReportLanding = false;
        }
        else
        {
            // Members with report data get nothing here and the flag stays true, leaving it for
            // ShowEntryPopup.
            if (PritevioPlatform.GetReportManager().IsProfileReportData() == false)
            {
                this.OpenNoDataPopup();

                SystemGlobal.firstReportLanding = false;
            }
        }
    }

    public void ShowEntryPopup()
    {
        // ShowEntryPopup needs the opposite of the sample path: a non-guest member with report
        // data.
        if(PritevioPlatform.AccountManager.IsGuestIdMember() == true)
        {
            return;
        }

        if(PritevioPlatform.GetReportManager().IsProfileReportData() == false)
        {
            return;
        }

        if(SystemGlobal.firstReportLanding == false)
        {
            return;
        }

        // Checked in priority order (review, ranking, tag, intell, theme) and only the first true
        // one is shown; if none is true, the flag stays set.
        if(ReportStaticManager.Instance.GetReportHistoryManager().IsNotEntryReviewRecent() == true)
        {
			PopupLeadReview popup = (PopupLeadReview)PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_LeadReview");
			popup.ResetView(null, GotoReviewBtn);

			SystemGlobal.firstReportLanding = false;
        }
        else if(ReportStaticManager.Instance.GetReportHistoryManager().IsNotEntryRankingRecent() == true)
        {
            PopupLeadRanking popup = (PopupLeadRanking)PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_LeadRanking");
			popup.ResetView(null, GotoRankBtn);

			SystemGlobal.firstReportLanding = false;
        }
        else if(ReportStaticManager.Instance.GetReportHistoryManager().IsNotEntryTagRecent() == true)
        {
            PopupLeadTag popup = (PopupLeadTag)PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_LeadTag");
			popup.ResetView(null, GotoTagBtn);

			SystemGlobal.firstReportLanding = false;
        }
        else if(ReportStaticManager.Instance.GetReportHistoryManager().IsNotEntryIntellRecent() == true)
        {
			PopupLeadIntell popup = (PopupLeadIntell)PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_LeadIntell");
			popup.ResetView(null, GoToIntellBtn);

			SystemGlobal.firstReportLanding = false;
        }
        else if(ReportStaticManager.Instance.GetReportHistoryManager().IsNotEntryThemeRecent() == true)
        {
			PopupLeadTheme popup = (PopupLeadTheme)PritevioPlatform.GetPopupManager().GetPageModalController().Show("Popup_LeadTheme");
			popup.ResetView(null, GoToThemeBtn);

			SystemGlobal.firstReportLanding = false;
        }
    }

    private void OpenGuestPopup()
    {
        PlatformUiCamera.Instance.SystemUICameraSetActive(false, false);
        // The method is invoked by its name string, so renaming DelayGuestPopup or
        // DelayNoDataPopup breaks these calls.
        base.Invoke("DelayGuestPopup", this.DELAY_TIME);
    }

    void DelayGuestPopup()
    {
        PlatformUiCamera.Instance.SystemUICameraSetActive(true, true);

        // The camera is re-enabled before this check, so leaving the report scene during the delay
        // still restores it.
        if (PritevioPlatform.GetAppManager().IsReportScene() == false)
        {
            return;
        }

        string titleText = PritevioPlatform.GetLocalizeManager().ReturnId("sample_rpt_msg_1");
        string bodyText = PritevioPlatform.GetLocalizeManager().ReturnId("sample_rpt_msg_2");
        string leftBtnText = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_viewsample");
        string rightBtnText = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_newaccount");

        PopupSampleReport popup = (PopupSampleReport)PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_SampleReport");
        // The left callback is null, so the view sample button only logs and closes.
        popup.ResetView(titleText, bodyText, leftBtnText, rightBtnText, null, GoToNewAccount);
    }

    private void OpenNoDataPopup()
    {
        PlatformUiCamera.Instance.SystemUICameraSetActive(false, false);
        base.Invoke("DelayNoDataPopup", this.DELAY_TIME);
    }

    void DelayNoDataPopup()
    {
        PlatformUiCamera.Instance.SystemUICameraSetActive(true, true);

        if (PritevioPlatform.GetAppManager().IsReportScene() == false)
        {
            return;
        }

        string titleText = PritevioPlatform.GetLocalizeManager().ReturnId("Pop_noreport_t");
        string bodyText = PritevioPlatform.GetLocalizeManager().ReturnId("sample_rpt_msg_3");
        string leftBtnText = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_viewsample");
        string rightBtnText = PritevioPlatform.GetLocalizeManager().ReturnId("Btn_playfirst");

        PopupSampleReport popup = (PopupSampleReport)PritevioPlatform.GetPopupManager().GetPopupController().Show("Popup_SampleReport");
        popup.ResetView(titleText, bodyText, leftBtnText, rightBtnText, null, GoToEpisode);
    }

    void GotoReviewBtn()
    {
        // SelectPage pairs used here: review 1,0, rank 3,0, tag 3,1, intell 2,0 and theme 0,0;
        // rank and tag share the first value and differ in the second.
        ReportUIManager.instance.SelectPage(1, 0);
    }

    void GotoRankBtn()
    {
        ReportUIManager.instance.SelectPage(3, 0);
    }

    void GotoTagBtn()
    {
        ReportUIManager.instance.SelectPage(3, 1);
    }

    void GoToIntellBtn()
    {
        ReportUIManager.instance.SelectPage(2, 0);
    }

    void GoToThemeBtn()
    {
        ReportUIManager.instance.SelectPage(0, 0);
    }

    void GoToNewAccount()
    {
        PritevioPlatform.PopupManager.GetPopupController().Show("Popup_SignUp");
    }

    void GoToEpisode()
    {
        // Goes to the category card page with "0" as its argument.
        DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.main_categorycard.ToString(), "0");
    }
}
