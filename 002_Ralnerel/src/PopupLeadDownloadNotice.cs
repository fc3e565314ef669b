/*
 * Has the same Setup and Open as PopupLeadDownload, but Close only hides it and sets isClose,
 * without signalling LeadDownloadController.
 */
using UnityEngine;

public class PopupLeadDownloadNotice : MonoBehaviour, RALNERELLeadDownload
{
	public MoreAppsData moreAppsData;
	public bool isCheckBox;
	public bool isClose;

	public void Setup(MoreAppsData moreAppsData, bool isCheckBox)
	{
		this.moreAppsData = moreAppsData;
		this.isCheckBox = isCheckBox;
	}

	public void Open()
	{
		gameObject.SetActive(true);
	}

	public void Close()
	{
		isClose = true;
		gameObject.SetActive(false);
	}
}
