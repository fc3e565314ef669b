using UnityEngine;

public class LeadDownloadController : MonoBehaviour
{
	public static LeadDownloadController instance;

	public PopupLeadDownload popupLeadDownload;
	public PopupLeadDownloadNotice popupLeadDownloadNotice;

	public string recommandRandomAppId = string.Empty;

	public event Callback OnEndLeadDownload;

	void Awake()
	{
		instance = this;
	}

	// The lead download popup closed: the flow waiting on it goes on.
	public void EndLeadDownload()
	{
		if (OnEndLeadDownload != null)
		{
			OnEndLeadDownload();
		}
	}
}
