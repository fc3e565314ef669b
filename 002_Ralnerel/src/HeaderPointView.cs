/*
 * Shows the user's point total in the header, counting up from 0 on the main header and setting it
 * directly on the others.
 */
using UnityEngine;

public class HeaderPointView : MainView 
{
	public UILabel mainText;
    public GameObject newIcon;

	private Header headerType;
	
	
	#region Public
	public override void RefreshView()
	{
        int currentPoint = PritevioPlatform.PurchaseManager.PlatformPointController.GetMyPoint();
		if(headerType != Header.header_main)
		{
			mainText.text = currentPoint.ToString();
		}
		else
		{
			// Zero or negative points skip the count-up.
			if(currentPoint > 0)
			{
				TextCountMotion(currentPoint);
			}
			else
			{
				mainText.text = currentPoint.ToString();
			}
		}
	}
	
	public void SetHeaderType(Header _type)
	{
		headerType = _type;
	}
	#endregion	
	#region Private
	private void TextCountMotion(int count)
	{
		// Stopping first keeps repeated refreshes from stacking tweens on the label. The count
		// runs for 1 s, with UpdateText as the update callback.
		iTween.Stop(mainText.gameObject);
		iTween.ValueTo(mainText.gameObject,iTween.Hash("from",0,"to",count,"time",1.0f,"onupdatetarget",this.gameObject,"onupdate","UpdateText"));
	}
	private void UpdateText(int count)
	{
		mainText.text = count.ToString();
	}
	#endregion
}
