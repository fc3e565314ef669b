using UnityEngine;

public class PopupLeadDownloadNotice : MonoBehaviour, RALNERELLeadDownload
{
	public bool isClose = true;

	private MoreAppsData moreAppsData;
	private bool isCheckBox;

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
