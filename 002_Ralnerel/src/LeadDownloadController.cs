/*
 * Awake stores this component in a static field so popups such as PopupLeadDownload can report the
 * end through OnEndLeadDownload.
 */
using UnityEngine;

public class LeadDownloadController : MonoBehaviour
{
	public static LeadDownloadController instance;

	public string recommandRandomAppId;
	public PopupLeadDownload popupLeadDownload;
	public PopupLeadDownloadNotice popupLeadDownloadNotice;

	public event Callback OnEndLeadDownload;

	void Awake()
	{
		instance = this;
	}

	public void EndLeadDownload()
	{
		if (OnEndLeadDownload != null)
			OnEndLeadDownload();
	}
}
