/*
 * Two-button modal popup that also picks a tag image by language. ResetView stores the button
 * callbacks and calls RefreshView, which sets tagTexture from tagTextures using the service's
 * default language; button handlers run their callback, if set, then close.
 */
using UnityEngine;


public class PopupLeadTag : PageModalView
{
	public delegate void OnClickCallback();
	
	public OnClickCallback onClickLeftButton = null;
	public OnClickCallback onClickRightButton = null;

	public UITexture tagTexture;
	/// <summary>
	/// Needs at least two entries: index 0 is used for "kr", and index 1 for "en" and for every
	/// other language.
	/// </summary>
	public Texture[] tagTextures;

	#region Base
	public override void ShowView()
	{
		RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_POPUP);
		base.ShowView();
	}
	
	public override void CloseView()
	{
		base.CloseView();
	}
	
	public override void RefreshView()
	{
		if(DLAServiceClient.GetServiceData().defaultLanguage == "kr")
		{
			tagTexture.mainTexture = tagTextures[0];
		}
		else if(DLAServiceClient.GetServiceData().defaultLanguage == "en")
		{
			tagTexture.mainTexture = tagTextures[1];
		}
		else
		{
			tagTexture.mainTexture = tagTextures[1];
		}
	}
	
	public PopupLeadTag ResetView(OnClickCallback onClickLeft, OnClickCallback onClickRight)
	{
		onClickLeftButton = onClickLeft;
		onClickRightButton = onClickRight;
		
		RefreshView();
		
		return this;
	}
	
	public void OnClickLeftButton()
	{
		if(onClickLeftButton != null)
		{
			onClickLeftButton();
		}
		
		CloseView();
	}
	
	public void OnClickRightButton()
	{
		if(onClickRightButton != null)
		{
			onClickRightButton();
		}
		
		CloseView();
	}
	#endregion
}
