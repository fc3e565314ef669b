/*
 * One category progress row: ResetView stores the ThemeData and copies its index, and RefreshView
 * applies the theme color, the title and a truncated percent, e.g. prgValue 0.457 shows "45%".
 */
using UnityEngine;

public class ThemeProgressView : BaseView
{
	public ApplyColor prgColor;

	public UILabel categoryNameLabel;
	public UILabel percentLabel;

	public int index;

	private ThemeData themeData;

	#region Public Func
	public override void RefreshView()
	{
		prgColor.ChangeColor(themeData.themeColor);

		categoryNameLabel.text = themeData.categorytitle;
		percentLabel.text = string.Format("{0}%", (int)(themeData.prgValue * 100f));
	}

	public override void ShowView()
	{
		gameObject.SetActive(true);
	}
	
	public override void CloseView()
	{
		gameObject.SetActive(false);
	}

	public void ResetView(ThemeData data)
	{
		themeData = data;

		index = data.index;
	}

	public int GetProgressIndex()
	{
		return index;
	}
	#endregion
}
