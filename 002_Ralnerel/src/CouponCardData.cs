/*
 * Bundles everything one coupon card needs: its product, skin and ticket image settings, start and
 * end dates as strings, episode and category id lists, plus coupon and UI data.
 */
using UnityEngine;

public struct CouponCardData
{
	public string				couponTitle;
	public InAppProductData		productData;
	public string				skinId;
	public string				skinImageType;
	public bool					defaultType;
	public string				specialCode;
	public string				appId;
	public string[]				couponTextTitle;
	public string				startDate;
	public string				endDate;
	public string				ticketImageTitle;
	public string				ticketImageType;
	public string				episodeAllBoxCenterTitleString;
	public string[]				epIdBundle;
	public string[]				categoryIdBundle;
	public CouponData			couponData;
	public CouponUIData			couponUIData;
	
}
