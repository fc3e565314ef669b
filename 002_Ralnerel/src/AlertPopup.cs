/*
 * A pooled alert dialog whose content is refilled by ResetView overloads. The content is either
 * one body label or a title plus body, with either a single center button or a left/right pair.
 * Each overload toggles the matching labels and buttons, stores the button callbacks, and returns
 * the popup itself so the caller can chain from AlertController.Show. A button click runs its
 * callback first and then CloseView. CloseView clears the callbacks, restores the X button, and
 * hands the popup through AlertView to the alert controller, which pops it and animates it out.
 */
using UnityEngine;

public class AlertPopup : AlertView
{	
	private const string CONTAINER_NAME = "Alertpopup Container";
	
	public delegate void OnSubmitCallback();
	/// <summary>
	/// Callback for the left or center button. onConfirmButton2 serves the right button.
	/// </summary>
	public OnSubmitCallback onConfirmButton1;
	public OnSubmitCallback onConfirmButton2;

	/// <summary>
	/// Indexed 0 for left, 1 for right and 2 for center. Each button is the parent object of its
	/// label.
	/// </summary>
	public UILabel[] buttonLabels;
	public UILabel titleTextLabel;
	public UILabel singleBodyTextLabel;
	public UILabel titleTypeBodyTextLabel;
	public GameObject xBtn;

	private GameObject inputBlock;
	private UIAtlas atlas;
	private int depth;
	/// <summary>
	/// Set by PreventEasyClose. While true, background clicks do nothing and the X button is
	/// hidden.
	/// </summary>
	private bool preventEasyClose;

	void OnDestroy() 
	{
		ReleaseDelegateCallback ();
	}

	public override void ShowView()
	{
		// Every show plays the alert sound, including a re-show after the popup above it closes.
		RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_ALERT);
		base.ShowView ();
	}
	
	public override void CloseView()
	{
		ReleaseDelegateCallback ();
		// Restores the X button hidden by PreventEasyClose, so the next reuse of this pooled
		// instance starts with the button visible.
		if (preventEasyClose)
		{
			xBtn.SetActive ( true );
		}
		preventEasyClose = false;
		// For AlertView this goes to AlertController.Close, which pops the popup and starts the
		// hide tween.
		base.CloseView ();
	}		
	
	public override void RefreshView()
	{
	}
	
	/// <summary>
	/// Two-button layout with the body only: the left button uses onConfirmButton1 and the right
	/// button onConfirmButton2.
	/// </summary>
	public AlertPopup ResetView(string bodyText, string leftButtonTitle, string rightButtonTitle
	                    , OnSubmitCallback onLeftButtonSubmit, OnSubmitCallback onRightButtonSubmit) 
	{
		ChangeSingleBodyType();					
		GetCenterButton().SetActive(false);
		GetLeftButton().SetActive(true);
		GetRightButton().SetActive(true);
		onConfirmButton1 = onLeftButtonSubmit;
		onConfirmButton2 = onRightButtonSubmit;
		singleBodyTextLabel.text = bodyText;
		GetLeftButtonLabel().text = leftButtonTitle;
		GetRightButtonLabel().text = rightButtonTitle;

		//뎁스, 배경정보
		atlas = GetLeftButtonSprite().atlas;
		
		RefreshView();			
		return this;
	}

	/// <summary>
	/// Single confirm button that does not change the callbacks. They stay as they were, which
	/// after a CloseView means none.
	/// </summary>
	public AlertPopup ResetView(string bodyText) 
	{
		ChangeSingleBodyType();
		GetCenterButton().SetActive(true);
		GetLeftButton().SetActive(false);
		GetRightButton().SetActive(false);
		singleBodyTextLabel.text = bodyText;
		if(PritevioPlatform.GetLocalizeManager() != null)
		{		
			// Falls back to an unlocalized label when no localize manager exists.
			GetCenterButtonLabel().text = PritevioPlatform.GetLocalizeManager().ReturnId("btn_confirm");
		}
		else
		{
			GetCenterButtonLabel().text = "Confirm";
		}
				
		//뎁스, 배경정보 
		atlas = GetCenterButtonSprite().atlas;
		
		RefreshView ();
		return this;
	}

	public AlertPopup ResetView(string bodyText, string centerButtonTitle, OnSubmitCallback onButtonSubmit) 
	{
		ChangeSingleBodyType ();
		GetCenterButton().SetActive(true);
		GetLeftButton().SetActive(false);
		GetRightButton().SetActive(false);
		GetCenterButtonLabel().text = centerButtonTitle;
		singleBodyTextLabel.text = bodyText;
		onConfirmButton1 = onButtonSubmit;
		
		//뎁스, 배경정보 
		atlas = GetCenterButtonSprite().atlas;
				
		RefreshView ();

		return this;
	}

	/// <summary>
	/// Title layout with one center button, wired to onConfirmButton1.
	/// </summary>
	public AlertPopup ResetView(string titleText, string bodyText, string centerButtonTitle,  OnSubmitCallback onButtonSubmit) 
	{
		ChangeTitleBodyType ();
		GetCenterButton().SetActive(true);
		GetLeftButton().SetActive(false);
		GetRightButton().SetActive(false);
		titleTextLabel.text = titleText;
		titleTypeBodyTextLabel.text = bodyText;
		GetCenterButtonLabel().text = centerButtonTitle;
		onConfirmButton1 = onButtonSubmit;
		
		atlas = GetCenterButtonSprite().atlas;
		
		RefreshView ();
		
		return this;
	}

	public AlertPopup ResetView(string titleText, string bodyText, string leftButtonTitle, string rightButtonTitle
	                              , OnSubmitCallback onLeftButtonSubmit, OnSubmitCallback onRightButtonSubmit) 
	{
		ChangeTitleBodyType ();
		GetCenterButton().SetActive(false);
		GetLeftButton().SetActive(true);
		GetRightButton().SetActive(true);
		titleTextLabel.text = titleText;
		titleTypeBodyTextLabel.text = bodyText;
		onConfirmButton1 = onLeftButtonSubmit;
		onConfirmButton2 = onRightButtonSubmit;
		GetLeftButtonLabel().text = leftButtonTitle;
		GetRightButtonLabel().text = rightButtonTitle;
		
		//뎁스, 배경정보
		atlas = GetLeftButtonSprite().atlas;
		
		RefreshView ();			
		return this;
	}

	//x버튼으로 닫지 못한다
	public void PreventEasyClose()
	{
		// Stays in effect until CloseView resets it.
		preventEasyClose = true;
		xBtn.SetActive ( false );
	}

	public void SetDepth ( int depth )
	{
		this.depth = depth;
	}

	public void OnClickLeftButton() 
	{
		if (onConfirmButton1 != null) 
		{
			// The callback runs before the popup closes, so a callback that loads a scene does so
			// while this popup is still on the stack.
			onConfirmButton1 ();
		}
		
		CloseView ();
	}
	
	public void OnClickRightButton() 
	{
		if (onConfirmButton2 != null) 
		{
			onConfirmButton2 ();
		}
		
		CloseView ();
	}
	
	public void OnClickCenterButton() 
	{
		if (onConfirmButton1 != null) 
		{
			onConfirmButton1 ();
		}
		
		CloseView ();
	}
	
	public void OnClickBackground()
	{
		// Background taps close the popup unless PreventEasyClose was called.
		if(preventEasyClose)
			return;

		CloseView ();
	}
	
	private UISprite GetLeftButtonSprite()
	{
		return GetLeftButton ().GetComponentInChildren<UISprite> ();
	}
	
	private UISprite GetCenterButtonSprite()
	{
		return GetCenterButton ().GetComponentInChildren<UISprite> ();
	}
	
	private UISprite GetRightButtonSprite()
	{
		return GetRightButton ().GetComponentInChildren<UISprite> ();
	}
	
	private UILabel GetLeftButtonLabel()
	{
		return buttonLabels [0];
	}
	
	private UILabel GetCenterButtonLabel()
	{
		return buttonLabels [2];
	}
	
	private UILabel GetRightButtonLabel()
	{
		return buttonLabels [1];
	}

	private GameObject GetLeftButton()
	{
		return buttonLabels [0].transform.parent.gameObject;
	}
	
	private GameObject GetCenterButton()
	{
		return buttonLabels [2].transform.parent.gameObject;
	}
	
	private GameObject GetRightButton()
	{
		return buttonLabels [1].transform.parent.gameObject;
	}	
	
	private void ReleaseDelegateCallback()
	{
		onConfirmButton1 = null;
		onConfirmButton2 = null;
	}
	
	private void CreateInputBlock(Transform parentTrans)
	{
		if ( inputBlock != null ) return;
		if (atlas == null)  return;

		UISprite spr = NGUITools.AddSprite( parentTrans.gameObject, atlas, "4x4");
		spr.color = Color.black;
		spr.alpha = 0.4f;
		spr.depth = -5;
		
		UIStretch stretch = spr.gameObject.AddComponent<UIStretch>();
		stretch.style = UIStretch.Style.Both;
		stretch.container = parentTrans.gameObject;
		
		inputBlock = spr.gameObject;	
		
		NGUITools.AddWidgetCollider( spr.gameObject );
		
		//클릭 이벤트 처리
		UIEventTrigger trigger = spr.gameObject.AddComponent<UIEventTrigger>();
		trigger.onClick.Add(new EventDelegate(this, "OnClickBackground"));
	}
	
	private void ChangeSingleBodyType()
	{
		// Only one body style is active at a time. The single body label and the title/body pair
		// are always toggled opposite to each other.
		singleBodyTextLabel.gameObject.SetActive(true);
		titleTypeBodyTextLabel.gameObject.SetActive(false);
		titleTextLabel.gameObject.SetActive(false);
	}
	
	private void ChangeTitleBodyType()
	{
		singleBodyTextLabel.gameObject.SetActive(false);
		titleTypeBodyTextLabel.gameObject.SetActive(true);
		titleTextLabel.gameObject.SetActive(true);
	}

	private bool IsSecondLine(string btnLabel)
	{
		return btnLabel.Contains("\n");
	}
}
