/*
 * Shows one coupon card. Setup stores a CouponCardData, fills the base labels from the app and
 * string tables, and passes the same data to the ticket, image and special sub-views. UIRefresh
 * and UIRefreshAddButton switch between the filled card and the "add coupon" slot by toggling
 * three root objects. A click opens the coupon info popup with the stored data. Setup must run
 * before UIRefresh or the click handler, since both read couponCardData.
 */
using System;
using UnityEngine;

public class CouponCardUI : MonoBehaviour 
{
	public GameObject baseUIObj;
	public GameObject specialUIObj;
	public GameObject addUIObj;
	
	public CouponTicketUI ticketUI;
	public CouponImageUI imageUI;
	public CouponSpecialUI specialUI;
	
	private CouponCardData couponCardData;
	
	/// <summary>
	/// Indices 0 to 4 hold the level, two title lines, the end date, and the New or D-day badge
	/// written by RefreshDateText.
	/// </summary>
	public UILabel[] textUILabelArr;
	
	public void ObjectVisible(bool bVlaue)
	{
		this.gameObject.SetActive(bVlaue);
	}
	
	public void SetAddCouponUI()
	{
		baseUIObj.SetActive(false);
		addUIObj.SetActive(true);
	}
	
	public void Setup(CouponCardData couponCardData)
	{
		this.couponCardData = couponCardData;
		
		BaseCardTextSetup();
		ticketUI.Setup(this.couponCardData);
		imageUI.Setup(this.couponCardData);
		specialUI.Setup(this.couponCardData);
	}
	
	public void BaseCardTextSetup()
	{
		MoreAppsData moreAppsData = MoreAppsDataController.GetMoreAppsData(couponCardData.appId);
		
		textUILabelArr[0].text = moreAppsData.moreapps_level;
		
		CouponStringTableController couponSTC = PritevioPlatform.GetTableData().GetCouponStringTableController();
		
		// The couponTextTitle entries are string-table ids, so an id that is missing from the
		// table shows as its lowercased id.
		textUILabelArr[1].text = couponSTC.ReturnId(this.couponCardData.couponTextTitle[0]);
		textUILabelArr[2].text = couponSTC.ReturnId(this.couponCardData.couponTextTitle[1]);
		textUILabelArr[3].text = couponCardData.endDate;
		RefreshDateText();
	}
	
	void RefreshDateText()
	{
		DateTime tempTime = new DateTime();
		
		DateTime.TryParse(couponCardData.couponData.regDate, out tempTime);
		
		TimeSpan tempSpan = DateTime.Now.Subtract(tempTime);
		
		int newCount = (int)tempSpan.TotalDays;
		
		// The badge shows "New" when the coupon was registered 1 to 14 whole days ago. For
		// example, a regDate 3 days ago gives newCount 3 and "New", while one registered today
		// gives 0 and falls through to the D-day check.
		if(newCount < 15 && newCount > 0)
		{
			textUILabelArr[4].text = "New";
		}
		else
		{
			DateTime tempTime2 = new DateTime();
			
			DateTime.TryParse(couponCardData.endDate, out tempTime2);
			
			tempSpan = tempTime2.Subtract(DateTime.Now);
			
			int ddayCount = (int)tempSpan.TotalDays;
			
			// An end date 20 days ahead gives ddayCount 20 and the "C_dday" message with [p0]
			// replaced by 20. One 45 days ahead gives an empty badge. An end date already past
			// also gives a count of 30 or less.
			if(ddayCount <= 30)
			{
				textUILabelArr[4].text = PritevioPlatform.GetTableData().GetCouponStringTableController().ReturnId("C_dday", new string[]{ddayCount.ToString()}) ;
			}
			else
			{
				textUILabelArr[4].text = string.Empty;
			}
		}
	}
	
	public void UIRefresh()
	{
		baseUIObj.SetActive(true);
		specialUIObj.SetActive(true);
		addUIObj.SetActive(false);
		
		ticketUI.Refresh();
		imageUI.Refresh();
		specialUI.Refresh();
	}

	public void UIRefreshAddButton()
	{
		baseUIObj.SetActive(false);
		specialUIObj.SetActive(false);
		addUIObj.SetActive(true);
	}
	
	public void OnClickOpenDetailCoupon()
	{
		PopupInfoCoupon popupInfoCoupon = PritevioPlatform.GetRalnerelPopupManager().GetRalnerelPopupController().Get("Popup_CouponInfo", false) as PopupInfoCoupon;
		// Setup comes before ShowView and RefreshView so that the popup draws this card's data.
		popupInfoCoupon.Setup(couponCardData);
		popupInfoCoupon.ShowView();
		popupInfoCoupon.RefreshView();
	}
}
