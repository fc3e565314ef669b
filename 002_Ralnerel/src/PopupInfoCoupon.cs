/*
 * Shows one coupon's details and lets the user redeem it, or sends the user to the app store page
 * of the app the coupon belongs to. Setup stores the coupon and looks up its app data, and it must
 * run before RefreshView, which fills the icon, texts, dates and colors from that data. Pressing
 * OK starts a chain of server requests: coupon use, purchase history, episode permissions and then
 * the coupon list. Each request is posted only from the previous one's success callback. At the
 * end the coupon page is rebuilt and, depending on the skin type, the user can jump to the
 * coupon's episode or category.
 */
using System;
using System.Collections.Generic;
using Ralnerel;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class PopupInfoCoupon : RalnerelPopupUIView
{
	/// <summary>
	/// Read by every refresh step and by the whole request chain, so it must be set through Setup
	/// before RefreshView or OnClickOkButton.
	/// </summary>
	public CouponCardData couponCardData;

	public UISprite appIcon;

	public UISprite topLine;

	public UISprite bottomButton;

	public UILabel[] textArr;

	/// <summary>
	/// Looked up from appId in Setup; used for the info text and the store link of coupons whose
	/// appId is not 1000000005.
	/// </summary>
	private MoreAppsData moreAppsData;

	private static Dictionary<string, int> bkm;

	/// <summary>
	/// Applied when appId is 1000000005; otherColor is applied for every other id.
	/// </summary>
	private Color32 thisAppColor = new Color32(78, 202, 213, byte.MaxValue);

	private Color32 otherAppColor = new Color32(byte.MaxValue, 132, 0, byte.MaxValue);

	public override void ShowView()
	{
		base.ShowView();
	}

	public override void CloseView()
	{
		base.CloseView();
	}

	/// <summary>
	/// All three steps read couponCardData, and RefreshAppIconInfo reads moreAppsData, so both must
	/// already be set by Setup.
	/// </summary>
	public override void RefreshView()
	{
		base.RefreshView();
		ImageRefresh();
		TextRefresh();
		ColorChange();
	}

	public void Setup(CouponCardData couponCardData)
	{
		this.couponCardData = couponCardData;
		moreAppsData = MoreAppsDataController.GetMoreAppsData(couponCardData.appId);
	}

	private void ImageRefresh()
	{
		string iconName = string.Empty;
		// Four fixed ids map to sprite names. Any other id leaves iconName empty and goes to
		// SetDefaultAppIcon.
		if (couponCardData.appId == "1000000003")
		{
			iconName = "icon_heart_17";
		}
		else if (couponCardData.appId == "1000000004")
		{
			iconName = "icon_heart_18";
		}
		else if (couponCardData.appId == "1000000005")
		{
			iconName = "icon_heart_19";
		}
		else if (couponCardData.appId == "1000000001")
		{
			iconName = "icon_heart_20";
		}
		if (string.IsNullOrEmpty(iconName))
		{
			SetDefaultAppIcon();
		}
		else
		{
			appIcon.spriteName = iconName;
		}
	}

	private void SetDefaultAppIcon()
	{
	}

	private void ColorChange()
	{
		// The button, the top line and labels 1 and 3 always share one color, chosen by the same
		// id test used in TextRefresh and OnClickOkButton.
		if (couponCardData.appId == "1000000005")
		{
			Color32 color = thisAppColor;
			bottomButton.color = color;
			topLine.color = color;
			textArr[1].color = color;
			textArr[3].color = color;
		}
		else
		{
			Color32 color = otherAppColor;
			bottomButton.color = color;
			topLine.color = color;
			textArr[1].color = color;
			textArr[3].color = color;
		}
	}

	private void TextRefresh()
	{
		CouponStringTableController couponStringTableController = PritevioPlatform.GetTableData().GetCouponStringTableController();
		// textArr needs at least seven labels (indices 0 to 6), and couponTextTitle needs at least
		// three string-table keys.
		textArr[0].text = couponStringTableController.ReturnId(couponCardData.couponTextTitle[0]);
		textArr[1].text = couponStringTableController.ReturnId(couponCardData.couponTextTitle[1]);
		textArr[2].text = couponStringTableController.ReturnId(couponCardData.couponTextTitle[2]);
		// Id 1000000005 is the one OnClickOkButton redeems directly, so it gets the use texts.
		// Other ids get the texts for going to another app.
		if (couponCardData.appId == "1000000005")
		{
			string text = PritevioPlatform.GetTableData().GetCouponStringTableController().ReturnId("C_app_available");
			textArr[3].text = text;
			text = PritevioPlatform.GetTableData().GetCouponStringTableController().ReturnId("C_Btn_use");
			textArr[4].text = text;
		}
		else
		{
			string text = PritevioPlatform.GetTableData().GetCouponStringTableController().ReturnId("C_app_others");
			textArr[3].text = text;
			text = PritevioPlatform.GetTableData().GetCouponStringTableController().ReturnId("C_Btn_gotouse");
			textArr[4].text = text;
		}
		RefreshDateText();
		RefreshAppIconInfo();
	}

	private void RefreshDateText()
	{
		DateTime result = default(DateTime);
		// If endDate does not parse, result stays default(DateTime), so daysLeft is a large
		// negative number and the D-day text is used.
		DateTime.TryParse(couponCardData.endDate, out result);
		TimeSpan timeSpan = result.Subtract(DateTime.Now);
		// The cast truncates toward zero. For example, 45.7 days gives 45 and the end-date text
		// with the raw endDate string, and 10.9 days gives 10 and the D-day text with "10".
		int daysLeft = (int)timeSpan.TotalDays;
		string text;
		if (daysLeft > 30)
		{
			text = PritevioPlatform.GetTableData().GetCouponStringTableController().ReturnId("C_enddate", new string[]{couponCardData.endDate});
		}
		else
		{
			text = PritevioPlatform.GetTableData().GetCouponStringTableController().ReturnId("C_dday", new string[]{daysLeft.ToString()});
		}
		textArr[5].text = text;
	}

	private void RefreshAppIconInfo()
	{
		if (couponCardData.appId == "1000000005")
		{
			textArr[6].text = PritevioPlatform.GetTableData().GetCouponStringTableController().ReturnId("C_available");
		}
		else
		{
			// For other apps the label shows the more-apps entry's text, so moreAppsData must have
			// been found in Setup.
			textArr[6].text = moreAppsData.moreapps_linebreak;
		}
	}

	public void OnClickOkButton()
	{
		// The guest check comes first, so a guest never posts a use request or opens the store
		// from here.
		if (PritevioPlatform.GetAccountManager().IsGuestIdMember())
		{
			CouponStringTableController couponStringTableController = PritevioPlatform.GetTableData().GetCouponStringTableController();
			string title = couponStringTableController.ReturnId("C_Alert_joinfirst");
			string cancel = couponStringTableController.ReturnId("C_Btn_later");
			string submit = couponStringTableController.ReturnId("C_Btn_join");
			PritevioPlatform.GetRalnerelPopupManager().RalnerelAlertController.Show(title, cancel, submit, CallBackFunc, CallBackJoin);
		}
		else if (couponCardData.appId == "1000000005")
		{
			PDebug.Log("  쿠폰 사용  !!");
			// The request sends the code stored in couponData, not any text shown on screen.
			ApiRequestCouponUse request = new ApiRequestCouponUse(couponCardData.couponData.couponCode, ApiRequestCouponUseCallBack);
			PritevioPlatform.PostRequest(request);
		}
		else
		{
			PDebug.Log("  쿠폰 사용 가능 앱으로 이동  !!");
			// Opens the store page of the coupon's own app, with the tracking source taken from
			// the more-apps entry for 1000000005.
			RalnerelApplicationContext.GetConext().native.api.OpenAppStore(moreAppsData.GetStoreUrlWithTrackingSource(MoreAppsDataController.GetMoreAppsData("1000000005").moreapps_campaign_utm_source));
		}
	}

	private void CallBackFunc()
	{
	}

	private void CallBackJoin()
	{
		CloseView();
		PritevioPlatform.PopupManager.GetPopupController().Show("Popup_SignUp");
	}

	private void ApiRequestCouponUseCallBack(ApiResultData aRd)
	{
		CouponUseResultData couponUseResultData = aRd as CouponUseResultData;
		if (couponUseResultData.Success())
		{
			// The view closes before the chain continues. The callbacks below still run on this
			// object and read couponCardData.
			CloseView();
			ApiRequestPurchaseHistory request = new ApiRequestPurchaseHistory(ApiRequestPurchaseHistoryCallBack);
			PritevioPlatform.PostRequest(request);
		}
		else
		{
			string title = PritevioPlatform.GetTableData().GetCouponStringTableController().ReturnId("C_alert_notuse");
			string submit = PritevioPlatform.GetTableData().GetCouponStringTableController().ReturnId("C_btn_confirm");
			// A failed use only shows an alert, and the coupon page is not rebuilt.
			PritevioPlatform.GetRalnerelPopupManager().RalnerelAlertController.Show(title, submit, CallBackFunc).PreventEasyClose();
		}
	}

	private void ApiRequestPurchaseHistoryCallBack(ApiResultData aRd)
	{
		if (aRd.Success())
		{
			ApiRequestEpisodePermissionList request = new ApiRequestEpisodePermissionList(ApiRequestEpisodePermissionListCallBack, false);
			PritevioPlatform.PostRequest(request);
		}
		else
		{
			Debug.Log("쿠폰사용성공, ApiRequestPurchaseHistoryCallBack 실패");
			// Each step after a successful use clears the popup manager if it fails, and the next
			// request is not sent.
			PritevioPlatform.GetRalnerelPopupManager().Clear();
		}
	}

	private void ApiRequestEpisodePermissionListCallBack(ApiResultData aRd)
	{
		if (aRd.Success())
		{
			ApiRequestMyCouponList request = new ApiRequestMyCouponList(ApiRequestMyCouponListCallBack);
			PritevioPlatform.PostRequest(request);
		}
		else
		{
			Debug.Log("쿠폰사용성공, ApiRequestEpisodePermissionListCallBack 실패");
			PritevioPlatform.GetRalnerelPopupManager().Clear();
		}
	}

	private void ApiRequestMyCouponListCallBack(ApiResultData aRd)
	{
		if (aRd.Success())
		{
			// The coupon page is rebuilt from the refreshed list before the follow-up alert, so it
			// no longer lists a coupon the server has consumed.
			PageCoupon pageCoupon = PritevioPlatform.GetRalnerelPopupManager().GetRalnerelPageModalController().Get("Popup_Page_Coupon") as PageCoupon;
			pageCoupon.Setup();
			pageCoupon.RefreshView();
			NextFlowToCouponType();
		}
		else
		{
			Debug.Log("쿠폰사용성공, ApiRequestMyCouponListCallBack 실패");
			PritevioPlatform.GetRalnerelPopupManager().Clear();
		}
	}

	private void NextFlowToCouponType()
	{
		string skinType = couponCardData.skinImageType;
		CouponStringTableController couponStringTableController = PritevioPlatform.GetTableData().GetCouponStringTableController();
		// Skin types pass, epall and default end with a confirm alert and an OnChangeShopValue
		// broadcast. Every other type gets an alert that offers to go to the content now, and
		// choosing later does nothing.
		if (skinType == "pass" || skinType == "epall" || skinType == "default")
		{
			string title = couponStringTableController.ReturnId("C_alert_enrollfinish");
			string submit = couponStringTableController.ReturnId("C_btn_confirm");
			Messenger.Broadcast("OnChangeShopValue");
			PritevioPlatform.GetRalnerelPopupManager().RalnerelAlertController.Show(title, submit, null).PreventEasyClose();
		}
		else
		{
			string title = couponStringTableController.ReturnId("c_Alert_enrolled");
			string cancel = couponStringTableController.ReturnId("C_Btn_lateruse");
			string submit = couponStringTableController.ReturnId("C_btn_nowuse");
			PritevioPlatform.GetRalnerelPopupManager().RalnerelAlertController.Show(title, cancel, submit, null, AlertPopupCallbackGoToEp).PreventEasyClose();
		}
	}

	private void AlertPopupCallbackGoToEp()
	{
		// ep and eps jump to the category of the first episode id. Ca and Cas jump to the first
		// category id. A null or empty bundle, a blank first entry, or any other skin type does
		// nothing.
		switch (couponCardData.skinImageType)
		{
		case "ep":
			if (couponCardData.epIdBundle != null && couponCardData.epIdBundle.Length != 0 && !string.IsNullOrEmpty(couponCardData.epIdBundle[0]))
			{
				string categoryIdAtEpisodeId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(couponCardData.epIdBundle[0]);
				GoToPage(categoryIdAtEpisodeId);
			}
			break;
		case "eps":
			if (couponCardData.epIdBundle != null && couponCardData.epIdBundle.Length != 0 && !string.IsNullOrEmpty(couponCardData.epIdBundle[0]))
			{
				string categoryIdAtEpisodeId = PritevioPlatform.GetTableData().GetSequenceDataController().GetCategoryIdAtEpisodeId(couponCardData.epIdBundle[0]);
				GoToPage(categoryIdAtEpisodeId);
			}
			break;
		case "Ca":
			if (couponCardData.categoryIdBundle != null && couponCardData.categoryIdBundle.Length != 0 && !string.IsNullOrEmpty(couponCardData.categoryIdBundle[0]))
			{
				GoToPage(couponCardData.categoryIdBundle[0]);
			}
			break;
		case "Cas":
			if (couponCardData.categoryIdBundle != null && couponCardData.categoryIdBundle.Length != 0 && !string.IsNullOrEmpty(couponCardData.categoryIdBundle[0]))
			{
				string goId = couponCardData.categoryIdBundle[0];
				GoToPage(goId);
			}
			break;
		default:
			Debug.Log("coupon dla go to page : default");
			break;
		}
	}

	private void GoToPage(string goId)
	{
		// The current page modal is closed before navigating to the category episode map for goId.
		PritevioPlatform.GetRalnerelPopupManager().GetRalnerelPageModalController().GetCurrentPopup()
			.CloseView();
		DLAPageSelector.instance.GotoPage(DLAPageSelector.PageType.main_categorycard_episodemap.ToString(), goId);
	}
}
