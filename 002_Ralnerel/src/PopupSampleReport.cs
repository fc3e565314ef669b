/// <summary>
/// A two-button popup that ResetView fills with four texts and two callbacks, returning itself.
/// ShowView plays the alert sound, shows the popup and sends the "parent_sample" screen log. Each
/// button runs its callback if one is set, sends a fixed event (sam_view for the left button,
/// sam_signup for the right) whatever the callback, and then closes.
/// </summary>
public class PopupSampleReport : PopupUIView {
	public UILabel titleText;
	public UILabel bodyText;
	public UILabel leftBtnText;
	public UILabel rightBtnText;

	/// <summary>
	/// Either callback may be null; the click then only logs and closes.
	/// </summary>
	public OnClickCallback onClickLeftButton;
	public OnClickCallback onClickRightButton;

	public override void SendPopupLog()
	{
		base.SendPopupLog();
		GASendLog.CreateBuilder()
			.SetScreenName("parent_sample")
			.SendScreenLog();
	}

    public override void ShowView()
    {
		RALNERELSoundPlayer.PlaySoundEff(RALNERELSoundPlayer.SoundName.ON_SOUND_ALERT);
        base.ShowView();
		// The screen log is sent from ShowView rather than ResetView, so it fires once per
		// showing.
		this.SendPopupLog();
    }

    public override void CloseView()
    {
        base.CloseView();
    }

    public override void RefreshView()
    {
		
    }

	public PopupSampleReport ResetView(string titleText, string bodyText, string leftBtnText, string rightBtnText, OnClickCallback onClickLeft, OnClickCallback onClickRight)
    {
		this.titleText.text = titleText;
		this.bodyText.text = bodyText;
		this.leftBtnText.text = leftBtnText;
		this.rightBtnText.text = rightBtnText;

		this.onClickLeftButton = onClickLeft;
        this.onClickRightButton = onClickRight;

        // RefreshView is empty, so the texts set above are all that is shown.
        this.RefreshView();

		return this;
    }

	public delegate void OnClickCallback();

	public void OnClickLeftButton()
	{
		if(this.onClickLeftButton != null)
		{
			// The callback runs before the popup closes.
			this.onClickLeftButton();
		}

		GASendLog.CreateBuilder()
            .SetEventLabel(GATYPE.EVENT.LABEL.sam_view)
            .SendEventLog();

		this.CloseView();
	}

	public void OnClickRightButton()
	{
		if(this.onClickRightButton != null)
		{
			this.onClickRightButton();
		}

		GASendLog.CreateBuilder()
            .SetEventLabel(GATYPE.EVENT.LABEL.sam_signup)
            .SendEventLog();

		this.CloseView();
	}
}
