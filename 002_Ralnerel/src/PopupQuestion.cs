/// <summary>
/// An information popup that shows the given content text and sends a screen log chosen by the
/// logType string. ResetView stores the type, index and key, sets the content label, logs and then
/// calls RefreshView, which does nothing. A logType that matches none of the nine cases sends only
/// the base log.
/// </summary>
public class PopupQuestion : PopupUIView {
	public UILabel contentLabel;

	/// <summary>
	/// Compared against the case labels as an exact, case-sensitive string.
	/// </summary>
	private string logType = string.Empty;
	/// <summary>
	/// Passed to every screen name builder in SendPopupLog.
	/// </summary>
	private int selectIndex;
	private string stringKey = string.Empty;

	public override void SendPopupLog()
	{
		base.SendPopupLog();

		switch(this.logType)
		{
			case "Pop_ct_plays_msg":
				GASendLog.CreateBuilder()
					.SetScreenName(GATYPE.ScreenParentCatStatInfo(this.selectIndex))
					.SetStringID(this.stringKey)
					.SendScreenLog();
                break;

			case "Pop_ct_tags_msg":
				GASendLog.CreateBuilder()
					.SetScreenName(GATYPE.ScreenParentCatTagInfo(this.selectIndex))
					.SetStringID(this.stringKey)
					.SendScreenLog();
                break;

			case "Pop_i_score_msg":
				GASendLog.CreateBuilder()
					.SetScreenName(GATYPE.ScreenParentRepPointInfo(this.selectIndex))
					.SetStringID(this.stringKey)
					.SendScreenLog();
                break;

			case "Pop_i_jobnceleb_msg":
				GASendLog.CreateBuilder()
					.SetScreenName(GATYPE.ScreenParentRepJobInfo(this.selectIndex))
					.SetStringID(this.stringKey)
					.SendScreenLog();
                break;

			case "Pop_i_edu_msg":
				GASendLog.CreateBuilder()
					.SetScreenName(GATYPE.ScreenParentRepMethodInfo(this.selectIndex))
					.SetStringID(this.stringKey)
					.SendScreenLog();
                break;

			case "Pop_i_ep_msg":
				GASendLog.CreateBuilder()
					.SetScreenName(GATYPE.ScreenParentRepEpInfo(this.selectIndex))
					.SetStringID(this.stringKey)
					.SendScreenLog();
                break;

			case "time":
				GASendLog.CreateBuilder()
					.SetScreenName(GATYPE.ScreenParentStatInfo(this.selectIndex))
					.SetStringID(this.stringKey)
					.SendScreenLog();
                break;

			case "goal":
				GASendLog.CreateBuilder()
					.SetScreenName(GATYPE.ScreenParentStatGoalInfo(this.selectIndex))
					.SetStringID(this.stringKey)
					.SendScreenLog();
                break;

			case "graph":
				GASendLog.CreateBuilder()
					.SetScreenName(GATYPE.ScreenParentStatGraphInfo(this.selectIndex))
					.SetStringID(this.stringKey)
					.SendScreenLog();
                break;
		}
	}

    public override void ShowView()
    {
        base.ShowView();
    }

    public override void CloseView()
    {
        base.CloseView();
    }

    public override void RefreshView()
    {

	}

	public void ResetView(string _LogType, int _SelectIndex, string _StringKey, string content)
	{
		this.logType = _LogType;
		this.selectIndex = _SelectIndex;
		this.stringKey = _StringKey;

		// RefreshView is empty, so this is the only place the content text changes.
		this.contentLabel.text = content;

		// Sent after the fields above are set, since SendPopupLog reads all three.
		this.SendPopupLog();

		this.RefreshView();
	}
}
