/*
 * Base popup that adds the overlap flag the controllers read, hides by deactivating its
 * GameObject, and offers an empty logging hook.
 */
using UnityEngine;

public class PopupView : MainView 
{
	#region Property
	public bool isOverLap
	{
		get;
		set;
	}
	#endregion
	public override void ShowView()
	{
		base.ShowView();
	}

	public virtual void HideView()
	{
		gameObject.SetActive(false);
	}
	
	public virtual void SendPopupLog()
	{}
}
