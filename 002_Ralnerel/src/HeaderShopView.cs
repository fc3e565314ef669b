/*
 * Shows the season pass state in the header: localized lifetime or upgrade text, today for day 0,
 * or a day count that counts up from 0 on the main header.
 */
using UnityEngine;

public class HeaderShopView : MainView 
{
	public UILabel mainText;
	private Header headerType;
	
	#region Public
	
	public void SetHeaderType(Header _type)
	{
		headerType = _type;
	}
	
	public override void RefreshView()
	{
		// The value stays empty without a PurchaseManager and falls through to the day branch. Off
		// the main header the text gets an empty [p0]; on the main header parsing fails and the
		// text is left unchanged.
		string passDay = string.Empty;
		if(null != PritevioPlatform.PurchaseManager)
		{
			passDay = PritevioPlatform.PurchaseManager.PurchaseHistoryController.GetSeasonPassDay();
		}

		if(passDay.Equals("Pass_lifetime") || passDay.Equals("Pass_upgrade")) // 평생 구매
		{
			mainText.text = PritevioPlatform.GetLocalizeManager().ReturnId(passDay);
		}
		else if(passDay == "0")
		{
			mainText.text = PritevioPlatform.GetLocalizeManager().ReturnId("today");
		}
		else // 날짜 표시
		{
			if(headerType != Header.header_main)
			{
				mainText.text = PritevioPlatform.GetLocalizeManager().ReturnId("Pass_dday").Replace("[p0]",passDay);
			}
			else
			{
				int day = 0;
				if(int.TryParse(passDay, out day))
				{
					TextCountMotion(day);
				}
			}
		}
	}
	#endregion
	
	#region Private
	
	private void TextCountMotion(int count)
	{
		iTween.Stop(mainText.gameObject);
		iTween.ValueTo(mainText.gameObject,iTween.Hash("from",0,"to",count,"time",1.0f,"onupdatetarget",this.gameObject,"onupdate","UpdateText"));
	}
	/// <summary>
	/// Example: passDay 12 on the main header shows the Pass_dday text with [p0] running from 0 to
	/// 12 over 1 s.
	/// </summary>
	private void UpdateText(int count)
	{
		mainText.text = PritevioPlatform.GetLocalizeManager().ReturnId("Pass_dday").Replace("[p0]",count.ToString());
	}
	#endregion
}
