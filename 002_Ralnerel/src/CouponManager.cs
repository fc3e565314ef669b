/*
 * Turns the raw CouponData list into the CouponCardData entries that the coupon card views draw.
 * SetupCouponCardData rebuilds the card list for each coupon: it looks up the skin's UI data and
 * the in-app product, copies dates and ids, then uses the skin's first parameter to choose which
 * extra fields to fill. Coupons with no matching product are flagged defaultType, and skin types
 * not listed in the switch get the "default" skin's UI data. SetCouponData stores the caller's
 * list by reference, and both list properties return the live lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class CouponManager : MonoBehaviour 
{
	private CouponController couponController = new CouponController();
	
	private List<CouponData> couponDataList = new List<CouponData>();
	
	private List<CouponCardData> couponCardDataList = new List<CouponCardData>();
	
	public List<CouponData> ListCouponData
	{
		get { return couponDataList; }	
	}
	
	public List<CouponCardData> ListCouponCardData
	{
		get { return couponCardDataList; }	
	}
	
	public CouponController GetCouponController()
	{
		return couponController;	
	}
	
	public void SetCouponData(List<CouponData> list)
	{
		this.couponDataList = list;
	}
	
	/// <summary>
	/// Call this after SetCouponData. The card list is cleared first, so repeated calls do not pile
	/// up entries.
	/// </summary>
	public void SetupCouponCardData()
	{
		CouponUIDataController couponUIData = PritevioPlatform.GetTableData().GetCouponUIDataController();
		
		couponCardDataList.Clear();
		
		for(int i = 0; i < couponDataList.Count; ++i)
		{
			//tempCouponCardData 만들어 넣기		
			CouponCardData tempCouponCardData = new CouponCardData();
			
			tempCouponCardData.couponData = couponDataList[i];

			// The coupon's skinId selects its UI data, which holds the text title ids and the
			// parameter list.
			tempCouponCardData.couponUIData = couponUIData.GetCouponUIData(couponDataList[i].skinId);
			
			tempCouponCardData.couponTitle = couponDataList[i].couponTitle;
				
			tempCouponCardData.skinId = tempCouponCardData.couponUIData.skinId;
			
			tempCouponCardData.productData = PritevioPlatform.GetTableData().GetProductDataController().GetInAppProduct(tempCouponCardData.couponData.productId);
			
			// When no product matches productId, the card is marked defaultType, and the
			// product-based cases below then skip reading productData, which is null.
			if(tempCouponCardData.productData == null)
			{
				tempCouponCardData.defaultType = true;
			}
			
			tempCouponCardData.appId = tempCouponCardData.couponData.appId;
			tempCouponCardData.startDate = tempCouponCardData.couponData.startDate;
			tempCouponCardData.endDate = tempCouponCardData.couponData.endDate;
			
			tempCouponCardData.specialCode = tempCouponCardData.couponData.specialCode;
			
			var skinImageType = string.Empty;
			
			// An empty parameter list leaves skinImageType empty, and that falls to the default
			// case.
			if(tempCouponCardData.couponUIData.listParm.Count != 0)
			{
				skinImageType = tempCouponCardData.couponUIData.listParm[0];
			}
			
			tempCouponCardData.skinImageType = skinImageType;
			
			tempCouponCardData.couponTextTitle = tempCouponCardData.couponUIData.listTextTitle.ToArray();
			
			// The "pass", "epall" and "obbevoLv" cases read listParm[1] and, for "pass", listParm[2],
			// so those skins need at least two or three parameters.
			switch(skinImageType)
			{
				case "pass" :
					
					if(tempCouponCardData.defaultType == false)
					{
						if(tempCouponCardData.couponUIData.listParm.Count != 0)
						{
							tempCouponCardData.ticketImageTitle = tempCouponCardData.couponUIData.listParm[1];
							tempCouponCardData.ticketImageType = tempCouponCardData.couponUIData.listParm[2];
						}
					}

					break;
					
				case "epall" :
					if(tempCouponCardData.couponUIData.listParm.Count != 0)
					{
						tempCouponCardData.episodeAllBoxCenterTitleString = tempCouponCardData.couponUIData.listParm[1];	
					}
					break;
					
				case "ep" :
					// For example, skin type "ep" with a found product copies its episodeId. With
					// no product, defaultType is already true, epIdBundle stays unset and
					// couponUIData keeps the original skin.
					if(tempCouponCardData.defaultType == false)
					{	
						tempCouponCardData.epIdBundle = tempCouponCardData.productData.episodeId;
					}
					break;
				
				
				case "eps" :
					if(tempCouponCardData.defaultType == false)
					{	
						tempCouponCardData.epIdBundle = tempCouponCardData.productData.episodeId;
					}
					break;	
				
				
				case "Ca" :
					if(tempCouponCardData.defaultType == false)
					{
						tempCouponCardData.categoryIdBundle = tempCouponCardData.productData.categoryId;
					}
					break;
					
			
				case "Cas" :
					if(tempCouponCardData.defaultType == false)
					{
						tempCouponCardData.categoryIdBundle = tempCouponCardData.productData.categoryId;
					}
					break;
					
				case "obbevoLv" :
					if(tempCouponCardData.defaultType == false)
					{
						if(tempCouponCardData.couponUIData.listParm.Count != 0)
						{
							tempCouponCardData.episodeAllBoxCenterTitleString = tempCouponCardData.couponUIData.listParm[1];
						}	
					}
					break;
					
				default :
					// Replaces the UI data and text titles with those of the "default" skin, while
					// skinId keeps the value copied from the original skin.
					tempCouponCardData.defaultType = true;
					tempCouponCardData.couponUIData = couponUIData.GetCouponUIData("default");
					tempCouponCardData.couponTextTitle = tempCouponCardData.couponUIData.listTextTitle.ToArray();
					break;
			}
			
			couponCardDataList.Add(tempCouponCardData);
		}
	}	
}
