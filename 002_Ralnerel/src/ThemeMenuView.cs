/*
 * Menu item with two visual states: ShowView activates the on object and hides the off object, and
 * CloseView does the reverse.
 */
using UnityEngine;

public class ThemeMenuView : BaseView
{
	public GameObject on;
	public GameObject off;

	private void Start() 
	{
	}

	public override void ShowView()
	{
		on.SetActive(true);
		off.SetActive(false);
	}

	public override void RefreshView()
	{
	}

	public override void CloseView()
	{
		on.SetActive(false);
		off.SetActive(true);
	}
}
