using UnityEngine;


public class PopupReviewAlert : PopupUIView
{
	ReviewCardView cardView;
	
    public override void ShowView()
    {
        base.ShowView();
    }

    public override void CloseView()
    {
        base.CloseView();
    }

    public override void RefreshView()
    {
        base.RefreshView();
    }

    public void ResetView(ReviewCardView cardView)
    {
    	this.cardView = cardView;
    }

    /// <summary>
    /// The bookmark is removed first, then the toast is shown and the current report view is
    /// refreshed, and only after that does the popup close.
    /// </summary>
    public void OnClickRemove()
    {
    	ReportStaticManager.Instance.GetReportDataManager().RemoveBookMarkPlayerPrefs(cardView.GetReviewData());
		ToastMessage toast = (ToastMessage)PritevioPlatform.GetPopupManager().GetToastController().Show("Toast_Message", false);
		toast.ResetView("Toast_bookmark_delete");
    	ReportUIManager.instance.RefreshCurrentView();
    	CloseView();
    }
}
