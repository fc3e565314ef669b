/*
 * On the first main landing, picks a random app id to promote and opens the lead-download popup.
 * The popup opens only when the id has table data and the base class allows the popup in its
 * period. Otherwise the flow goes straight to promotion_bottom. When the popup opens, Callback
 * advances the flow once the controller raises OnEndLeadDownload.
 */
using UnityEngine;

public class PromotionPopupFlow : CheckPopupVisibleInPeriod, IPlatformFlow 
{
	public void FlowStart()
	{
		if(SystemGlobal.firstMainLanding == true)
		{
			PlatformUiCamera.Instance.SystemUICameraSetActive(true, true);
			
			if(DownloadAppCheck.Instance.CanOpenLeadDownloadPopup() == true)
				{
					// Stored on the controller so PromotionBottomFlow reuses the same id.
					LeadDownloadController.instance.recommandRandomAppId = DownloadAppCheck.Instance.GetRecommendRandomAppId();
					if(PritevioPlatform.GetTableData().GetLeadDownloadDataController().GetLeadDownloadData(LeadDownloadController.instance.recommandRandomAppId) == null || IsPopupVisibleInPeriod("PopupLeadDownload", 3)==false)
					{
						FlowEnd(FlowName.promotion_bottom);
					}
					else
					{
						LeadDownloadController.instance.popupLeadDownload.Setup(MoreAppsDataController.GetMoreAppsData(LeadDownloadController.instance.recommandRandomAppId), true);
						LeadDownloadController.instance.popupLeadDownload.Open();
						// The flow waits for this event instead of ending now.
						LeadDownloadController.instance.OnEndLeadDownload += Callback;
					}
				}
				else
				{
					FlowEnd(FlowName.promotion_bottom);
				}	
		}
		else
		{
			// 이미 떳던 팝업.
			FlowEnd(FlowName.promotion_bottom);
		}
	}
	
	public void FlowEnd(FlowName nextFlowName)
	{
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName()
	{
		FlowController.currentFlowName = FlowName.promotion_popup;
	}

	public void Callback()
	{
		FlowEnd(FlowName.promotion_bottom);
		// Unsubscribing stops later events from advancing the flow again.
		LeadDownloadController.instance.OnEndLeadDownload -= Callback;
	}
}
