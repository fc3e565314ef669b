/*
 * Toast that shows a localized string and can run a callback adapter when it closes. ResetView and
 * PushToastMessage create a UILabel if none is assigned. Closing runs the adapter once and then
 * disposes and clears it.
 */
using UnityEngine;

public class ToastMessage : ToastView ,IRalnerelCallbackEvent
{
	public UILabel uILabel;
	private string strLabel;
	
	private RalnerelCallbackAdapter ralnerelCallbackAdapter;
	
	#region MainView Override
	public override void ShowView()
	{
		base.ShowView();
	}
	
	/// <summary>
	/// ExcuteSystem runs before Disposs, and the field is then nulled, so a second close does not
	/// run the callback again until Setup is called anew.
	/// </summary>
	public override void CloseView()
	{
		base.CloseView();
		
		EndCall();
		DispossCall();
	}
	#endregion

	public override void RefreshView()
	{
		if (uILabel != null)
		{
			uILabel.text = PritevioPlatform.GetLocalizeManager().ReturnId(strLabel);
		}
	}

	public void ResetView(string label)
	{
		if(uILabel == null)
		{
			uILabel = gameObject.AddComponent<UILabel>();
			uILabel.text = string.Empty;
		}
		
		strLabel = label;
		RefreshView();	
	}

	public void PushToastMessage(string label)
	{
		if(uILabel == null)
		{
			uILabel = gameObject.AddComponent<UILabel>();
			uILabel.text = string.Empty;
		}
		// The "[p0]" marker in the localized text is replaced by the platform date, formatted as a
		// short date for the current culture.
		string strTemp = PritevioPlatform.GetLocalizeManager().ReturnId(label);
		System.DateTime cTime = PritevioPlatform.GetAppManager().GetPlatformDateTime().GetDateTime();
		string strResult = strTemp.Replace("[p0]", cTime.ToShortDateString());
		Debug.Log ( cTime.ToShortDateString() );
		Debug.Log ( strTemp );
		Debug.Log ( strResult );					
		uILabel.text = strResult;
	}

	#region RalnerelCallbackEvent
	public void Setup(RalnerelCallbackAdapter adapter)
	{
		ralnerelCallbackAdapter = adapter;
	}
	
	public void StartCall()
	{}
	
	public void EndCall()
	{
		if(ralnerelCallbackAdapter != null)
		{
			ralnerelCallbackAdapter.ExcuteSystem();
		}
	}
	
	public void DispossCall()
	{
		if(ralnerelCallbackAdapter != null)
		{
			ralnerelCallbackAdapter.Disposs();
			ralnerelCallbackAdapter = null;
		}
	}
	#endregion
}
