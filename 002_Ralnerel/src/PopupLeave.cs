/// <summary>
/// The leave-account popup posts the typed reason as an ApiRequestSecession. On success it logs out
/// and closes; on failure the network error alert shows and the popup stays open.
/// </summary>
public class PopupLeave : PopupUIView
{
	public UIInput inputReason;

	public override void RefreshView()
	{
		inputReason.value = string.Empty;
	}

	public override void ResetView()
	{
		RefreshView();
	}

	public void OnClickConfirm()
	{
		ApiRequestSecession request = new ApiRequestSecession(inputReason.value, ResultSecessionCallback);
		PritevioPlatform.PostRequest(request);
	}

	public void OnClickCancel()
	{
		CloseView();
	}

	private void ResultSecessionCallback(ApiResultData aRd)
	{
		if (aRd.Success())
		{
			PritevioPlatform.GetAccountManager().LogoutAccount();
			CloseView();
		}
		else
		{
			PritevioPlatform.GetPopupManager().GetAlertController().NetworkErrorAlertPopup();
		}
	}
}
