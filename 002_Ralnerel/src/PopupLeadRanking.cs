/*
 * Two-button modal popup whose ShowView plays the popup sound before the base show; ResetView
 * records a callback for each button and returns this for chaining.
 */
using UnityEngine;


public class PopupLeadRanking : PageModalView
{
	public delegate void OnClickCallback();
	
	public OnClickCallback onClickLeftButton = null;
	public OnClickCallback onClickRightButton = null;
	
	#region BASE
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

	}
	
	public PopupLeadRanking ResetView(OnClickCallback onClickLeft, OnClickCallback onClickRight)
	{
		onClickLeftButton = onClickLeft;
		onClickRightButton = onClickRight;
		
		// RefreshView is empty here, so ResetView only swaps the callbacks.
		RefreshView();
		
		return this;
	}
	
	public void OnClickLeftButton()
	{
		// Either callback may be null; the button then only closes the popup.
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
