using UnityEngine;

public class PopupLeadDownload : MonoBehaviour, RALNERELLeadDownload
{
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
		gameObject.SetActive(false);
		LeadDownloadController.instance.EndLeadDownload();
	}
}
