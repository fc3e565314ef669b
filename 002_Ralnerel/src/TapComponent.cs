/*
 * One tab button: SetActiveTap shows onTap when the tab is selected and offTap otherwise.
 */
using UnityEngine;

public class TapComponent : MainView
{
	public GameObject onTap;
	public GameObject offTap;

	/// <summary>
	/// TapController.RefreshView overwrites this with the tab's list position; the centering
	/// coroutines read it back.
	/// </summary>
	public int tapIndex;

	// Use this for initialization
	void Start ()
	{
	}
	
	public override void ShowView()
	{
		base.ShowView ();
	}

	public override void CloseView()
	{
		base.CloseView ();
	}

	public override void RefreshView()
	{

	}

	public override void ResetView()
	{

	}

	public void SetTapIndex(int index)
	{
		tapIndex = index;
	}

	public void SetActiveTap(bool isActive)
	{
		onTap.SetActive(isActive);
		offTap.SetActive(!isActive);
	}
}
