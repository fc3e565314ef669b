/*
 * Base view for report pages: ShowView activates the object and pushes it onto the shared page
 * controller, and SetPageIndex records the main and sub page indices that back navigation reads
 * through the properties.
 */
using UnityEngine;

public class ReportBase : BaseView
{
	public ReportType reportType;

	private int mainPageIndex = 0;
	private int subPageIndex = 0;

	public virtual void InitView(){}
	
	public override void ShowView()
	{
		gameObject.SetActive(true);

		ReportStaticManager.Instance.GetReportPageController().PushPage(this);
	}
	
	public override void CloseView()
	{
		gameObject.SetActive(false);
	}

	public override void RefreshView()
	{
		base.RefreshView();
	}

	public void SetPageIndex (int mainPageIndex, int subPageIndex = 0)
	{
		this.mainPageIndex = mainPageIndex;
		this.subPageIndex = subPageIndex;
	}

	public int MainPageIndex
	{
		get { return mainPageIndex; }
	}

	public int SubPageIndex
	{
		get { return subPageIndex; }
	}
}
