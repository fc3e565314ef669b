/*
 * On the first main landing, shows the lead-download notice popup for the app id chosen by
 * PromotionPopupFlow. It does so only if download popups are allowed and that id has table data.
 * Every branch continues to dla_main_scene right away; the notice is opened without waiting for it
 * to close.
 */
using UnityEngine;

public class PromotionBottomFlow : IPlatformFlow 
{
	public void FlowStart()
	{
		if(SystemGlobal.firstMainLanding == true)
		{
			PlatformUiCamera.Instance.SystemUICameraSetActive(true, true);
			
			if(DownloadAppCheck.Instance.CanOpenLeadDownloadPopup() == true)
				{
					
					// Uses recommandRandomAppId set earlier by PromotionPopupFlow.
					if(PritevioPlatform.GetTableData().GetLeadDownloadDataController().GetLeadDownloadData(LeadDownloadController.instance.recommandRandomAppId) == null)
					{
						FlowEnd(FlowName.dla_main_scene);
						return;
					}
					else
					{
						// isClose is reset before Setup and Open so the notice shows again.
						LeadDownloadController.instance.popupLeadDownloadNotice.isClose = false;
						LeadDownloadController.instance.popupLeadDownloadNotice.Setup(MoreAppsDataController.GetMoreAppsData(LeadDownloadController.instance.recommandRandomAppId), false);
						LeadDownloadController.instance.popupLeadDownloadNotice.Open();
					}
				}
				else
				{
					FlowEnd(FlowName.dla_main_scene);
					return;
				}	
		}
		else
		{
			// 이미 떳던 팝업.
			FlowEnd(FlowName.dla_main_scene);
			return;
		}
		
		// Reached only after the notice has been opened.
		FlowEnd(FlowName.dla_main_scene);
	}
	
	public void FlowEnd(FlowName nextFlowName)
	{
		PritevioPlatform.FlowController.NextFlow(nextFlowName);
	}
	
	public void SetFlowControllerCurrentFlowName()
	{
		FlowController.currentFlowName = FlowName.promotion_bottom;
	}
}
