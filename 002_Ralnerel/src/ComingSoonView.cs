/*
 * Shows a notice panel in local or global mode, keeping a first-time flag per mode that stays true
 * until the panel is closed in that mode.
 */
using UnityEngine;

public class ComingSoonView : BaseView {

	private bool isLocal = false;
	
	private bool isFirstLocalRank = true;
	private bool isFirstGlobalRank = true;
	
	public void ResetView(bool isLocal) {
		this.isLocal = isLocal;
	}
	
	public override void ShowView() {
		this.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Only this method clears a flag; deactivating the object directly leaves both flags as they
	/// were.
	/// </summary>
	public override void CloseView() {
		if(isLocal == true)
		{
			isFirstLocalRank = false;
		}
		else
		{
			isFirstGlobalRank = false;
		}
		this.gameObject.SetActive(false);
	}
	
	public override void RefreshView() {
		base.RefreshView();
	}
	
	public bool GetFirstOpenLocalRank() {
		return isFirstLocalRank;
	}
	
	public bool GetFirstOpenGlobalRank() {
		return isFirstGlobalRank;
	}
}
